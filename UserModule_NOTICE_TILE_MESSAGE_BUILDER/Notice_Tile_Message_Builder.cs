/*
 * Gathers a notice's title, message, priority, time-to-live and sensitive flag from module inputs,
 * keeps the latest value of each in module fields, and on a SEND push passes them to
 * MessageBuilder.BuildMessage, writing the result to MESSAGEOUT. The change handlers only update
 * their stored field and never produce output, so SEND uses whatever was last received, or the
 * initial values for inputs that never changed. LogosSplusInitialize creates the buffers and
 * signals and registers the handlers. LogosSimplSharpInitialize creates the builder that
 * SEND_OnPush_6 calls.
 */
using System;
using Crestron.SimplSharp;                          	// For Basic SIMPL#
using Crestron.SimplSharpPro;                       	// For Basic SIMPL#Pro classes
using Crestron.SimplSharpPro.CrestronThread;        	// For Threading
using Crestron.SimplSharpPro.Diagnostics;		    	// For System Monitor Access
using Crestron.SimplSharpPro.DeviceSupport;         	// For Generic Device Support
using Crestron.SimplSharpPro.UI;
using Crestron.Logos.SplusObjects;
using Zenvatix.SimplSharp.NoticeTileMessageBuilder;
namespace UserModule_NOTICE_TILE_MESSAGE_BUILDER
{
    public class UserModuleClass_NOTICE_TILE_MESSAGE_BUILDER : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Join indexes are counted separately for digital and for analog/serial signals, so TITLE and
        /// SENSITIVE can both use 0 without clashing.
        /// </summary>
        const uint TITLE__AnalogSerialInput__ = 0;
        const uint MESSAGE__AnalogSerialInput__ = 1;
        const uint PRIORITY__AnalogSerialInput__ = 2;
        const uint TTL__AnalogSerialInput__ = 3;
        const uint SENSITIVE__DigitalInput__ = 0;
        const uint SEND__DigitalInput__ = 1;
        /// <summary>
        /// The single serial output uses index 0 in the output list, which is kept apart from the
        /// input lists.
        /// </summary>
        const uint MESSAGEOUT__AnalogSerialOutput__ = 0;
        
        DigitalInput SENSITIVE;
        DigitalInput SEND;
        
        StringInput TITLE;
        StringInput MESSAGE;
        StringInput PRIORITY;
        AnalogInput TTL;
        
        StringOutput MESSAGEOUT;
        
        /// <summary>
        /// Assigned only in LogosSimplSharpInitialize, and SEND_OnPush_6 calls it.
        /// </summary>
        MessageBuilder G_MESSAGEBUILDER; 
        /// <summary>
        /// The three string buffers get capacities of 30, 60 and 6 characters in
        /// LogosSplusInitialize, the same as the maximum lengths of their matching inputs.
        /// </summary>
        CrestronString G_TITLE;
        CrestronString G_MESSAGE;
        CrestronString G_PRIORITY;
        /// <summary>
        /// Stays 0 until TTL reports its first change.
        /// </summary>
        ushort G_TIMETOLIVE = 0;
        /// <summary>
        /// Holds only 0 or 1 and follows the level of SENSITIVE, not a toggle.
        /// </summary>
        ushort G_SENSITIVE = 0;
        
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Copies the new TITLE text into G_TITLE and sends nothing. The object return value is
        /// what the handler wrapper signature requires.
        /// </summary>
        private object TITLE_OnChange_0 (object __EventInfo__)
        
            { 
            SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
             
            // ObjectCatchHandler takes any exception instead of letting it leave the handler, and
            // the finally block runs ObjectFinallyHandler for this event either way.
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(Data);
                
                __context__.SourceCodeLine = 34;
                G_TITLE  .UpdateValue ( TITLE  ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( Data ); }
                return this;
        }
        
    
    /// <summary>
    /// Stores the new MESSAGE text in G_MESSAGE for the next SEND.
    /// </summary>
    private object MESSAGE_OnChange_1 (object __EventInfo__)
    
        { 
        SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
         
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(Data);
            
            __context__.SourceCodeLine = 39;
            G_MESSAGE  .UpdateValue ( MESSAGE  ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( Data ); }
            return this;
    }
    
/// <summary>
/// Stores the new PRIORITY text, up to 6 characters, in G_PRIORITY.
/// </summary>
private object PRIORITY_OnChange_2 (object __EventInfo__)

    { 
    SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
     
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Data);
        
        __context__.SourceCodeLine = 44;
        G_PRIORITY  .UpdateValue ( PRIORITY  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( Data ); }
        return this;
}

/// <summary>
/// Stores the new analog TTL level for the next SEND.
/// </summary>
private object TTL_OnChange_3 (object __EventInfo__)

    { 
    SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
     
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Data);
        
        __context__.SourceCodeLine = 49;
        // Analog inputs carry 0 to 65535, which fits a ushort exactly.
        G_TIMETOLIVE = TTL  .UshortValue ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( Data ); }
        return this;
}

/// <summary>
/// Together with the release handler below, this keeps G_SENSITIVE at 1 only while SENSITIVE is
/// high. To mark a notice sensitive, SENSITIVE must still be held when SEND is pushed.
/// </summary>
private object SENSITIVE_OnPush_4 (object __EventInfo__)

    { 
    SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
     
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Data);
        
        __context__.SourceCodeLine = 54;
        G_SENSITIVE = 1 ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( Data ); }
        return this;
}

/// <summary>
/// Clears the flag, so a later SEND builds an ordinary notice.
/// </summary>
private object SENSITIVE_OnRelease_5 (object __EventInfo__)

    { 
    SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
     
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Data);
        
        __context__.SourceCodeLine = 59;
        G_SENSITIVE = 0 ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( Data ); }
        return this;
}

/// <summary>
/// Builds and sends one message from the stored values at the moment of the push. For example, with
/// title "Fire", message "Exit now", priority "high", TTL 300 and SENSITIVE held, the call is
/// BuildMessage("Fire", "Exit now", "high", 300, 1). Pushing again without any input change sends
/// the same arguments again.
/// </summary>
private object SEND_OnPush_6 (object __EventInfo__)

    { 
    SignalEventArgs Data = (SignalEventArgs)__EventInfo__;
     
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(Data);
        
        __context__.SourceCodeLine = 64;
        // The CrestronString buffers are turned into .NET strings before the call. Whatever
        // BuildMessage returns becomes the new MESSAGEOUT value.
        MESSAGEOUT  .UpdateValue ( G_MESSAGEBUILDER . BuildMessage ( G_TITLE . ToSimplSharpString ( ) , G_MESSAGE . ToSimplSharpString ( ) , G_PRIORITY . ToSimplSharpString ( ) , G_TIMETOLIVE , G_SENSITIVE )  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( Data ); }
        return this;
}

/// <summary>
/// Each signal is created with its join index and then added to the list for its kind under that
/// index. Handlers are attached only after every signal exists, because each Add call needs the
/// signal object it is attached to.
/// </summary>
public override void LogosSplusInitialize()
{
    InitialParametersClass.ResolveHostName = new SocketInfo( 1, this ).ResolveHostName;
    _SplusNVRAM = new SplusNVRAM( this );
    // These buffers are created here, before any handler that writes to them is registered.
    G_TITLE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 30, this );
    G_MESSAGE  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 60, this );
    G_PRIORITY  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 6, this );
    
    SENSITIVE = new DigitalInput( SENSITIVE__DigitalInput__, this );
    m_DigitalInputList.Add( SENSITIVE__DigitalInput__, SENSITIVE );
    
    SEND = new DigitalInput( SEND__DigitalInput__, this );
    m_DigitalInputList.Add( SEND__DigitalInput__, SEND );
    
    TTL = new AnalogInput( TTL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( TTL__AnalogSerialInput__, TTL );
    
    TITLE = new StringInput( TITLE__AnalogSerialInput__, 30, this );
    m_StringInputList.Add( TITLE__AnalogSerialInput__, TITLE );
    
    MESSAGE = new StringInput( MESSAGE__AnalogSerialInput__, 60, this );
    m_StringInputList.Add( MESSAGE__AnalogSerialInput__, MESSAGE );
    
    PRIORITY = new StringInput( PRIORITY__AnalogSerialInput__, 6, this );
    m_StringInputList.Add( PRIORITY__AnalogSerialInput__, PRIORITY );
    
    MESSAGEOUT = new StringOutput( MESSAGEOUT__AnalogSerialOutput__, this );
    m_StringOutputList.Add( MESSAGEOUT__AnalogSerialOutput__, MESSAGEOUT );
    
    
    // Each serial or analog change sends its new value to the matching store handler. SENSITIVE
    // gets both push and release handlers, and SEND gets only a push handler.
    TITLE.OnSerialChange.Add( new InputChangeHandlerWrapper( TITLE_OnChange_0, false ) ); 
    MESSAGE.OnSerialChange.Add( new InputChangeHandlerWrapper( MESSAGE_OnChange_1, false ) ); 
    PRIORITY.OnSerialChange.Add( new InputChangeHandlerWrapper( PRIORITY_OnChange_2, false ) ); 
    TTL.OnAnalogChange.Add( new InputChangeHandlerWrapper( TTL_OnChange_3, false ) ); 
    SENSITIVE.OnDigitalPush.Add( new InputChangeHandlerWrapper( SENSITIVE_OnPush_4, false ) ); 
    SENSITIVE.OnDigitalRelease.Add( new InputChangeHandlerWrapper( SENSITIVE_OnRelease_5, false ) ); 
    SEND.OnDigitalPush.Add( new InputChangeHandlerWrapper( SEND_OnPush_6, false ) ); 
    
    // SplusNVRAM declares no members, so the module keeps no values in it.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Creates the single builder that every SEND push reuses.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    G_MESSAGEBUILDER  = new Zenvatix.SimplSharp.NoticeTileMessageBuilder.MessageBuilder();
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding straight to SplusObject.
/// </summary>
public UserModuleClass_NOTICE_TILE_MESSAGE_BUILDER ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
/// <summary>
/// Gives 1 for null and 0 otherwise, as an integer rather than a bool.
/// </summary>
public int IsNull (object obj){ return ( (obj == null) ? 1 : 0 ); }
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

/// <summary>
/// Wraps CEvent so that each bool result comes back as 1 or 0.
/// </summary>
public class __CEvent__ : CEvent
{ 
    public __CEvent__() : base() {} 
    public void Close() { base.Close(); } 
    public int Reset() { return base.Reset() ? 1 : 0; } 
    public int Set() { return base.Set() ? 1 : 0; } 
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; } 
} 
/// <summary>
/// Wraps CMutex in the same way: WaitForMutex gives 1 on success and 0 otherwise.
/// </summary>
public class __CMutex__ : CMutex
{ 
    public __CMutex__() : base() {} 
    public void Close() { base.Close(); } 
    public void ReleaseMutex() { base.ReleaseMutex(); } 
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; } 
} 
}

}
