/*
 * Runs the module through the stub runtime. Serial inputs 0 to 2 and analog input 3 are cached
 * first. Each push on digital input 1 then writes string output 0, using digital input 0 as the
 * flag. The event and mutex wrappers must report success as 1 and failure as 0.
 */
using Crestron.Logos.SplusObjects;
using UserModule_NOTICE_TILE_MESSAGE_BUILDER;
using Xunit;

public class UserModuleTests
{
    [Fact]
    public void SendWritesMessageBuiltFromCachedInputs()
    {
        var module = new UserModuleClass_NOTICE_TILE_MESSAGE_BUILDER("NoticeTile", "1", CrestronStringEncoding.eEncodingASCII);
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        var send = module.m_DigitalInputList[1];
        var sensitive = module.m_DigitalInputList[0];
        var messageOut = module.m_StringOutputList[0];

        module.m_StringInputList[0].Drive("Fire drill");
        module.m_StringInputList[1].Drive("Leave by the east stairs");
        module.m_StringInputList[2].Drive("HIGH");
        module.m_AnalogInputList[3].Drive(300);
        sensitive.Drive(true);
        send.Drive(true);
        Assert.Equal("Fire drill|Leave by the east stairs|high|300|true\n", messageOut.Value);

        sensitive.Drive(false);
        // Send goes high again with no release in between. The stub runs the push handlers on
        // every high drive, and this sequence depends on that.
        send.Drive(true);
        Assert.Equal("Fire drill|Leave by the east stairs|high|300|false\n", messageOut.Value);

        module.m_StringInputList[2].Drive("urgent");
        send.Drive(true);
        Assert.Equal("", messageOut.Value);
    }

    [Fact]
    public void EventAndMutexWrappersGiveOneOrZero()
    {
        var signal = new UserModuleClass_NOTICE_TILE_MESSAGE_BUILDER.__CEvent__();
        signal.Set();
        Assert.Equal(1, signal.Wait(0));
        signal.Reset();
        Assert.Equal(0, signal.Wait(0));

        var mutex = new UserModuleClass_NOTICE_TILE_MESSAGE_BUILDER.__CMutex__();
        Assert.Equal(1, mutex.WaitForMutex());
        mutex.ReleaseMutex();
    }
}
