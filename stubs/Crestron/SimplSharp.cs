// Stand-in for the Crestron control processor's SIMPL# runtime (Crestron.SimplSharp), written from
// what this project calls. The processor's error log is standard error here.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        private readonly string _text;

        public SimplSharpString(string text) { _text = text ?? string.Empty; }

        public static implicit operator SimplSharpString(string text) { return new SimplSharpString(text); }

        public override string ToString() { return _text; }
    }

    public static class ErrorLog
    {
        public static void Error(string message) { Console.Error.WriteLine("Error: " + message); }
    }

    /// <summary>
    /// This stub has an empty body, while Crestron's CCriticalSection provides Enter and Leave.
    /// </summary>
    public class CCriticalSection { }

    public class CEvent
    {
        private readonly ManualResetEvent _event = new ManualResetEvent(false);

        public bool Set() { return _event.Set(); }
        public bool Reset() { return _event.Reset(); }
        public bool Wait(int timeOutInMs) { return _event.WaitOne(timeOutInMs); }
        public void Close() { _event.Close(); }
    }

    public class CMutex
    {
        private readonly Mutex _mutex = new Mutex();

        public bool WaitForMutex() { return _mutex.WaitOne(); }
        public void ReleaseMutex() { _mutex.ReleaseMutex(); }
        public void Close() { _mutex.Close(); }
    }
}
