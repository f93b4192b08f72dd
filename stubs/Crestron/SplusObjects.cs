// Stand-in for the Crestron control processor's SIMPL+ runtime (Crestron.Logos.SplusObjects), written
// from what the user module calls. The processor's own part is left to the host: it reaches the inputs
// and outputs through the lists that the module fills, and one Drive call per input type sets the
// value and runs the handlers that the module registered, in order, on the caller's thread.
using System;
using System.Collections.Generic;
using System.Net;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SignalEventArgs : EventArgs { }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class InputChangeHandlerWrapper
    {
        private readonly Func<object, object> _handler;

        // The flag is taken as the module passes it; the stand-in runs every handler the same way.
        public InputChangeHandlerWrapper(Func<object, object> handler, bool flag) { _handler = handler; }

        internal static void RunAll(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (var wrapper in handlers)
                wrapper._handler(new SignalEventArgs());
        }
    }

    public abstract class SplusObject
    {
        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public SplusStructureBase NVRAM;

        /// <summary>
        /// The constructor discards the instance name, the reference ID and the encoding, so
        /// nothing in this stub can use them.
        /// </summary>
        protected SplusObject(string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType) { }

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args) { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler(Exception e) { ErrorLog.Error(e.ToString()); }
        protected void ObjectFinallyHandler(SignalEventArgs args) { }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalRelease = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint number, SplusObject owner) { }

        /// <summary>
        /// Every call with true runs the push handlers, even if the input is already high, and
        /// every call with false runs the release handlers. On the processor, a push fires only
        /// when the input goes from low to high, and a release only when it goes from high to low.
        /// </summary>
        public void Drive(bool high) { InputChangeHandlerWrapper.RunAll(high ? OnDigitalPush : OnDigitalRelease); }
    }

    public class AnalogInput
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }

        public AnalogInput(uint number, SplusObject owner) { }

        public void Drive(ushort value)
        {
            UshortValue = value;
            InputChangeHandlerWrapper.RunAll(OnAnalogChange);
        }
    }

    public class StringInput
    {
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        private readonly int _maxLength;
        internal string Text = string.Empty;

        public StringInput(uint number, int maxLength, SplusObject owner) { _maxLength = maxLength; }

        public void Drive(string text)
        {
            Text = CrestronString.Fit(text, _maxLength);
            InputChangeHandlerWrapper.RunAll(OnSerialChange);
        }
    }

    public class StringOutput
    {
        public string Value { get; private set; }
        public event Action<string> Written;

        public StringOutput(uint number, SplusObject owner) { }

        public void UpdateValue(SimplSharpString value)
        {
            Value = value.ToString();
            Written?.Invoke(Value);
        }
    }

    public class CrestronString
    {
        private readonly int _capacity;
        private string _text = string.Empty;

        public CrestronString(CrestronStringEncoding encoding, int capacity, SplusObject owner) { _capacity = capacity; }

        public void UpdateValue(StringInput input) { _text = Fit(input.Text, _capacity); }
        public SimplSharpString ToSimplSharpString() { return _text; }

        internal static string Fit(string text, int capacity) { return text.Substring(0, Math.Min(text.Length, capacity)); }
    }

    public class SocketInfo
    {
        public SocketInfo(int number, SplusObject owner) { }

        public string ResolveHostName(string hostName) { return Dns.GetHostAddresses(hostName)[0].ToString(); }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName;
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner) { }

        // The processor keeps the structure's fields in non-volatile memory; the stand-in has none.
        public void PopulateCustomAttributeList(bool flag) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int number, bool flag1, bool flag2) { }
    }
}
