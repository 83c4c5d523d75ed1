/*
 * Bridges a serial-controlled audio device to the S+ signal world in both directions. Each analog
 * input handler checks its value against a fixed range and, if it passes, writes one
 * carriage-return-terminated command to TO_DEVICE$. Two serial handlers parse what comes back. The
 * FROM_DEVICE$ handler reads single replies, mostly ones marked "[SUCCESS]". The STATUS_FB handler
 * reads a multi-section status dump, consuming it piece by piece with Remove. Both parsers drive
 * the same feedback outputs, pulsing digital outputs and setting analog or string values.
 * LogosSplusInitialize must run first, because it creates every signal and attaches the handlers.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_BLUARC_S_
{
    public class UserModuleClass_BLUARC_S_ : SplusObject
    {
        /// <summary>
        /// A single lock object, static and therefore shared by every instance of this module
        /// rather than one per instance.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        /// <summary>
        /// Indices of the inputs in the module's input lists. String, buffer and analog inputs
        /// share one numbering, 0 through 10, and LogosSplusInitialize registers each signal under
        /// its constant, so a renumbering here changes which physical input a handler is bound to.
        /// </summary>
        const uint FROM_DEVICE__DOLLAR____AnalogSerialInput__ = 0;
        const uint STATUS_FB__AnalogSerialInput__ = 1;
        const uint ALL_VOL__AnalogSerialInput__ = 2;
        const uint AUX_VOL__AnalogSerialInput__ = 3;
        const uint BT_VOL__AnalogSerialInput__ = 4;
        const uint BT_RX_CON__AnalogSerialInput__ = 5;
        const uint BT_RX_DIS__AnalogSerialInput__ = 6;
        const uint BT_RX_DEL__AnalogSerialInput__ = 7;
        const uint BT_TX_CON__AnalogSerialInput__ = 8;
        const uint BT_TX_DIS__AnalogSerialInput__ = 9;
        const uint BT_TX_DEL__AnalogSerialInput__ = 10;
        /// <summary>
        /// Indices 0 through 15 of the digital outputs. Each of these outputs is only ever pulsed
        /// by the parsers, never latched, so a downstream consumer sees a short high edge per
        /// matching reply.
        /// </summary>
        const uint DISPLAY_AUX__DigitalOutput__ = 0;
        const uint DISPLAY_BT__DigitalOutput__ = 1;
        const uint POWERON__DigitalOutput__ = 2;
        const uint POWEROFF__DigitalOutput__ = 3;
        const uint TRIGON__DigitalOutput__ = 4;
        const uint TRIGOFF__DigitalOutput__ = 5;
        const uint ALLHDMION__DigitalOutput__ = 6;
        const uint ALLHDMIOFF__DigitalOutput__ = 7;
        const uint HDMI1ON__DigitalOutput__ = 8;
        const uint HDMI1OFF__DigitalOutput__ = 9;
        const uint HDMI2ON__DigitalOutput__ = 10;
        const uint HDMI2OFF__DigitalOutput__ = 11;
        const uint AUXMUTEON__DigitalOutput__ = 12;
        const uint AUXMUTEOFF__DigitalOutput__ = 13;
        const uint BTMUTEON__DigitalOutput__ = 14;
        const uint BTMUTEOFF__DigitalOutput__ = 15;
        /// <summary>
        /// Indices 0 through 13 of the outputs. String outputs take 0 to 8 and analog outputs
        /// continue from 9 to 13 in the same numbering, which is why AUX_VOL_FB starts at 9.
        /// </summary>
        const uint TO_DEVICE__DOLLAR____AnalogSerialOutput__ = 0;
        const uint FW__AnalogSerialOutput__ = 1;
        const uint WEB__AnalogSerialOutput__ = 2;
        const uint BT_VER__AnalogSerialOutput__ = 3;
        const uint BT_NAME__AnalogSerialOutput__ = 4;
        const uint UPTIME__AnalogSerialOutput__ = 5;
        const uint TEMP__AnalogSerialOutput__ = 6;
        const uint BT_RX_LIST__AnalogSerialOutput__ = 7;
        const uint BT_TX_LIST__AnalogSerialOutput__ = 8;
        const uint AUX_VOL_FB__AnalogSerialOutput__ = 9;
        const uint BT_VOL_FB__AnalogSerialOutput__ = 10;
        const uint INPUT_FB__AnalogSerialOutput__ = 11;
        const uint BT_MODE_FB__AnalogSerialOutput__ = 12;
        const uint BT_RX_FB__AnalogSerialOutput__ = 13;
        /// <summary>
        /// Holds the latest reply from the device as one string of up to 500 characters, per its
        /// construction in LogosSplusInitialize. Each change runs FROM_DEVICE__DOLLAR___OnChange_9
        /// against the whole reply.
        /// </summary>
        StringInput FROM_DEVICE__DOLLAR__;
        /// <summary>
        /// Accumulating buffer of up to 1200 characters for the status dump. The status handler
        /// extracts fields with Remove, which takes text out of the buffer, so each parse step sees
        /// only what earlier steps left.
        /// </summary>
        BufferInput STATUS_FB;
        /// <summary>
        /// Volume requests for three outputs. Only 0 to 100 is forwarded, and each input maps to
        /// its own output number in the command: ALL 0, AUX 1, BT 2.
        /// </summary>
        AnalogInput ALL_VOL;
        AnalogInput AUX_VOL;
        AnalogInput BT_VOL;
        /// <summary>
        /// Bluetooth slot selectors for receive and transmit connect, disconnect and delete
        /// actions. Only values 1 to 8 are forwarded, and the value is sent verbatim as the slot
        /// number.
        /// </summary>
        AnalogInput BT_RX_CON;
        AnalogInput BT_RX_DIS;
        AnalogInput BT_RX_DEL;
        AnalogInput BT_TX_CON;
        AnalogInput BT_TX_DIS;
        AnalogInput BT_TX_DEL;
        /// <summary>
        /// Feedback edges pulsed from parsed replies. ON and OFF come in pairs, so a consumer
        /// tracking state must latch on whichever of the pair last pulsed.
        /// </summary>
        DigitalOutput DISPLAY_AUX;
        DigitalOutput DISPLAY_BT;
        DigitalOutput POWERON;
        DigitalOutput POWEROFF;
        DigitalOutput TRIGON;
        DigitalOutput TRIGOFF;
        DigitalOutput ALLHDMION;
        DigitalOutput ALLHDMIOFF;
        DigitalOutput HDMI1ON;
        DigitalOutput HDMI1OFF;
        DigitalOutput HDMI2ON;
        DigitalOutput HDMI2OFF;
        DigitalOutput AUXMUTEON;
        DigitalOutput AUXMUTEOFF;
        DigitalOutput BTMUTEON;
        DigitalOutput BTMUTEOFF;
        /// <summary>
        /// Every command to the device goes out on this output, one MakeString per input change.
        /// </summary>
        StringOutput TO_DEVICE__DOLLAR__;
        /// <summary>
        /// Text fields cut from the replies. FW, WEB and BT_VER carry 6 characters, UPTIME carries
        /// 13 and TEMP carries 5; the names and lists carry variable-length text.
        /// </summary>
        StringOutput FW;
        StringOutput WEB;
        StringOutput BT_VER;
        StringOutput BT_NAME;
        StringOutput UPTIME;
        StringOutput TEMP;
        StringOutput BT_RX_LIST;
        StringOutput BT_TX_LIST;
        /// <summary>
        /// Numeric feedback. INPUT_FB takes codes 1 to 5 for L/R, optical, HDMI, ARC and Bluetooth.
        /// BT_MODE_FB takes 1 to 3 for auto, TX only and RX only. BT_RX_FB takes 1 to 3 for auto,
        /// off and manual. The volume feedbacks take the parsed number as is.
        /// </summary>
        AnalogOutput AUX_VOL_FB;
        AnalogOutput BT_VOL_FB;
        AnalogOutput INPUT_FB;
        AnalogOutput BT_MODE_FB;
        AnalogOutput BT_RX_FB;
        /// <summary>
        /// Non-volatile storage structure with no fields; it is still created and attached to NVRAM
        /// in LogosSplusInitialize.
        /// </summary>
        [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        SplusNVRAM _SplusNVRAM = null;
        
        /// <summary>
        /// Wraps CEvent so Reset, Set and Wait return 1 or 0 instead of bool, the integer truth
        /// form the rest of this code tests with Functions.TestForTrue.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        /// <summary>
        /// Wraps CMutex with the same bool-to-int convention: WaitForMutex yields 1 when the wait
        /// succeeds and 0 otherwise.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
        /// <summary>
        /// Runs on every change of ALL_VOL and sends the volume command for output 0. Each handler
        /// here follows the same frame: SplusThreadStartCode opens the execution context,
        /// exceptions go to ObjectCatchHandler, ObjectFinallyHandler runs on every exit path, and
        /// the handler returns the module itself.
        /// </summary>
        private object ALL_VOL_OnChange_0 ( Object __EventInfo__ )
        {
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
                
                
                __context__.SourceCodeLine = 181;
                // The forwarding window is 0 to 100 inclusive. A value such as 150 sends nothing,
                // and no feedback or error signal reports the rejection.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( ALL_VOL  .UshortValue >= 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( ALL_VOL  .UshortValue <= 100 ) ) ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 183;
                    // For ALL_VOL = 45, ItoA yields "45" and the device receives "OUT 0 VOL 45"
                    // followed by a carriage return.
                    MakeString ( TO_DEVICE__DOLLAR__ , "OUT 0 VOL {0}\u000D", Functions.ItoA ( ALL_VOL  .UshortValue ) ) ; 
                    } 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Same as the ALL_VOL handler but addressed to output 1, so AUX_VOL = 20 sends "OUT 1 VOL 20"
    /// plus a carriage return.
    /// </summary>
    private object AUX_VOL_OnChange_1 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 189;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( AUX_VOL  .UshortValue >= 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( AUX_VOL  .UshortValue <= 100 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 191;
                MakeString ( TO_DEVICE__DOLLAR__ , "OUT 1 VOL {0}\u000D", Functions.ItoA ( AUX_VOL  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Same pattern addressed to output 2, so BT_VOL = 70 sends "OUT 2 VOL 70" plus a carriage return.
/// </summary>
private object BT_VOL_OnChange_2 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 197;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_VOL  .UshortValue >= 0 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_VOL  .UshortValue <= 100 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 199;
                MakeString ( TO_DEVICE__DOLLAR__ , "OUT 2 VOL {0}\u000D", Functions.ItoA ( BT_VOL  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Sends the receive-side connect command for a Bluetooth slot. The four handlers that follow have
/// the same shape and differ only in the command word.
/// </summary>
private object BT_RX_CON_OnChange_3 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 207;
            // Slots are accepted only from 1 to 8. A value of 0, which an analog input shows when
            // it is cleared, sends nothing.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_RX_CON  .UshortValue >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_RX_CON  .UshortValue <= 8 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 209;
                // For BT_RX_CON = 3 the device receives "BT RXCD 3" followed by a carriage return.
                MakeString ( TO_DEVICE__DOLLAR__ , "BT RXCD {0}\u000D", Functions.ItoA ( BT_RX_CON  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Receive-side disconnect. For BT_RX_DIS = 2 it sends "BT RXDIS 2" plus a carriage return; values
/// outside 1 to 8 are dropped.
/// </summary>
private object BT_RX_DIS_OnChange_4 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 215;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_RX_DIS  .UshortValue >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_RX_DIS  .UshortValue <= 8 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 217;
                MakeString ( TO_DEVICE__DOLLAR__ , "BT RXDIS {0}\u000D", Functions.ItoA ( BT_RX_DIS  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Receive-side delete. For BT_RX_DEL = 8 it sends "BT RXDEL 8" plus a carriage return; values
/// outside 1 to 8 are dropped.
/// </summary>
private object BT_RX_DEL_OnChange_5 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 223;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_RX_DEL  .UshortValue >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_RX_DEL  .UshortValue <= 8 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 225;
                MakeString ( TO_DEVICE__DOLLAR__ , "BT RXDEL {0}\u000D", Functions.ItoA ( BT_RX_DEL  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Transmit-side connect, sending the command word exactly as written below followed by the slot
/// number; values outside 1 to 8 are dropped.
/// </summary>
private object BT_TX_CON_OnChange_6 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 233;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_TX_CON  .UshortValue >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_TX_CON  .UshortValue <= 8 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 235;
                MakeString ( TO_DEVICE__DOLLAR__ , "BT TXCPD {0}\u000D", Functions.ItoA ( BT_TX_CON  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Transmit-side disconnect. For BT_TX_DIS = 1 it sends "BT TXDIS 1" plus a carriage return.
/// </summary>
private object BT_TX_DIS_OnChange_7 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 241;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_TX_DIS  .UshortValue >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_TX_DIS  .UshortValue <= 8 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 243;
                MakeString ( TO_DEVICE__DOLLAR__ , "BT TXDIS {0}\u000D", Functions.ItoA ( BT_TX_DIS  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Transmit-side delete. For BT_TX_DEL = 5 it sends "BT TXDEL 5" plus a carriage return.
/// </summary>
private object BT_TX_DEL_OnChange_8 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            
            
            __context__.SourceCodeLine = 249;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( BT_TX_DEL  .UshortValue >= 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt ( BT_TX_DEL  .UshortValue <= 8 ) ) ))  )  ) 
                { 
                __context__.SourceCodeLine = 251;
                MakeString ( TO_DEVICE__DOLLAR__ , "BT TXDEL {0}\u000D", Functions.ItoA ( BT_TX_DEL  .UshortValue ) ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Classifies each reply by substring search and updates feedback. A reply containing "[SUCCESS]"
/// is a command acknowledgement, and one that also mentions volume or mute runs several independent
/// checks, so one reply can set more than one output. Any other acknowledgement walks an else-if
/// chain in which only the first match acts. Replies without "[SUCCESS]" are checked for uptime,
/// temperature or a trigger table.
/// </summary>
private object FROM_DEVICE__DOLLAR___OnChange_9 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            CrestronString __SPlusLocalVar__COMMAND;
            CrestronString __SPlusLocalVar__PARAM;
            // COMMAND gets a working copy of the reply. Remove cuts text off the front of it,
            // while the match tests keep searching the untouched FROM_DEVICE$, so tests and
            // extraction can see different text.
            __SPlusLocalVar__COMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
            __SPlusLocalVar__PARAM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            
            
            __context__.SourceCodeLine = 262;
            // Find returns the 1-based position of the text, or 0 when absent, and TestForTrue
            // treats any nonzero position as true. The same idiom is used for every match below.
            if ( Functions.TestForTrue  ( ( Functions.Find( "[SUCCESS]" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                { 
                __context__.SourceCodeLine = 264;
                // Copied before any extraction so the volume parsing below can consume COMMAND and
                // leave FROM_DEVICE$ intact for the remaining tests.
                __SPlusLocalVar__COMMAND  .UpdateValue ( FROM_DEVICE__DOLLAR__  ) ; 
                __context__.SourceCodeLine = 266;
                // A reply qualifies here if "volume" or "mute" appears anywhere in it. Such a
                // reply never reaches the power, routing or Bluetooth chain below, even if it also
                // holds one of those phrases.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue  ( Functions.Find( "volume" , FROM_DEVICE__DOLLAR__ ) ) || Functions.TestForTrue ( Functions.Find( "mute" , FROM_DEVICE__DOLLAR__ ) )))  )  ) 
                    { 
                    __context__.SourceCodeLine = 268;
                    // The mute checks for L/R and BT are separate ifs, so one reply reporting both
                    // channels pulses one output for each.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "output L/R mute on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 270;
                        Functions.Pulse ( 10, AUXMUTEON ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 272;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "output L/R mute off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 274;
                            Functions.Pulse ( 10, AUXMUTEOFF ) ; 
                            } 
                        
                        }
                    
                    __context__.SourceCodeLine = 277;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "output BT mute on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 279;
                        Functions.Pulse ( 10, BTMUTEON ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 281;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "output BT mute off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 283;
                            Functions.Pulse ( 10, BTMUTEOFF ) ; 
                            } 
                        
                        }
                    
                    __context__.SourceCodeLine = 286;
                    // "volume to" must be tested before plain "volume", because "output L/R
                    // volume" is also a prefix of the longer form; in the reverse order the wrong
                    // delimiter would be removed.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "output L/R volume to" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 288;
                        // Remove deletes everything up to and including "volume to " from COMMAND,
                        // leaving the number at its front. Atoi then reads the first run of
                        // digits. For example, COMMAND "…output L/R volume to 35\r\n" becomes
                        // "35\r\n" and AUX_VOL_FB becomes 35.
                        __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "volume to " , __SPlusLocalVar__COMMAND )  ) ; 
                        __context__.SourceCodeLine = 290;
                        AUX_VOL_FB  .Value = (ushort) ( Functions.Atoi( __SPlusLocalVar__COMMAND ) ) ; 
                        __context__.SourceCodeLine = 291;
                        // Consumes the rest of the L/R line through its CR LF, so the BT parse
                        // below starts from the text after it. The L/R parse must therefore come
                        // first whenever one reply carries both volumes.
                        __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "\u000D\u000A" , __SPlusLocalVar__COMMAND )  ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 293;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "output L/R volume" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 295;
                            // Same extraction when the reply lacks "to". After "volume " is cut,
                            // "…output L/R volume 60\r\n" leaves "60\r\n", so AUX_VOL_FB becomes
                            // 60.
                            __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "volume " , __SPlusLocalVar__COMMAND )  ) ; 
                            __context__.SourceCodeLine = 296;
                            AUX_VOL_FB  .Value = (ushort) ( Functions.Atoi( __SPlusLocalVar__COMMAND ) ) ; 
                            __context__.SourceCodeLine = 297;
                            __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "\u000D\u000A" , __SPlusLocalVar__COMMAND )  ) ; 
                            } 
                        
                        }
                    
                    __context__.SourceCodeLine = 300;
                    // Reads the BT volume from whatever COMMAND holds after the L/R step. The "to"
                    // form is again tested first so the right delimiter is cut; Atoi of "50…"
                    // gives BT_VOL_FB 50.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "output BT volume to" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 302;
                        __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "volume to " , __SPlusLocalVar__COMMAND )  ) ; 
                        __context__.SourceCodeLine = 303;
                        BT_VOL_FB  .Value = (ushort) ( Functions.Atoi( __SPlusLocalVar__COMMAND ) ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 306;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "output BT volume" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 308;
                            __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "volume " , __SPlusLocalVar__COMMAND )  ) ; 
                            __context__.SourceCodeLine = 309;
                            BT_VOL_FB  .Value = (ushort) ( Functions.Atoi( __SPlusLocalVar__COMMAND ) ) ; 
                            } 
                        
                        }
                    
                    __context__.SourceCodeLine = 313;
                    // Display-selection acknowledgements; only one of the two display pulses can
                    // fire per reply.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "Set L/R volume display" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 315;
                        Functions.Pulse ( 10, DISPLAY_AUX ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 317;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "Set BT volume display" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 319;
                            Functions.Pulse ( 10, DISPLAY_BT ) ; 
                            } 
                        
                        }
                    
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 323;
                    // First match wins from here down through the Bluetooth lists. A reply is
                    // checked against power, trigger, all-output, output 1, output 2, input
                    // source, Bluetooth mode, pairing mode, and then the source and paired-device
                    // lists, in that order.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "system power on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 325;
                        Functions.Pulse ( 10, POWERON ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 327;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "system power off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 329;
                            Functions.Pulse ( 10, POWEROFF ) ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 332;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "trigger on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                { 
                                __context__.SourceCodeLine = 334;
                                Functions.Pulse ( 10, TRIGON ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 336;
                                if ( Functions.TestForTrue  ( ( Functions.Find( "trigger off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                    { 
                                    __context__.SourceCodeLine = 338;
                                    Functions.Pulse ( 10, TRIGOFF ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 341;
                                    // Whole-output switching comes before the per-output tests.
                                    // "all output on" does not contain "output 1 on" or "output 2
                                    // on", so those need no extra guard.
                                    if ( Functions.TestForTrue  ( ( Functions.Find( "all output on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                        { 
                                        __context__.SourceCodeLine = 343;
                                        Functions.Pulse ( 10, ALLHDMION ) ; 
                                        } 
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 345;
                                        if ( Functions.TestForTrue  ( ( Functions.Find( "all output off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                            { 
                                            __context__.SourceCodeLine = 347;
                                            Functions.Pulse ( 10, ALLHDMIOFF ) ; 
                                            } 
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 350;
                                            if ( Functions.TestForTrue  ( ( Functions.Find( "output 1 on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                { 
                                                __context__.SourceCodeLine = 352;
                                                Functions.Pulse ( 10, HDMI1ON ) ; 
                                                } 
                                            
                                            else 
                                                {
                                                __context__.SourceCodeLine = 354;
                                                if ( Functions.TestForTrue  ( ( Functions.Find( "output 1 off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                    { 
                                                    __context__.SourceCodeLine = 356;
                                                    Functions.Pulse ( 10, HDMI1OFF ) ; 
                                                    } 
                                                
                                                else 
                                                    {
                                                    __context__.SourceCodeLine = 359;
                                                    if ( Functions.TestForTrue  ( ( Functions.Find( "output 2 on" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                        { 
                                                        __context__.SourceCodeLine = 361;
                                                        Functions.Pulse ( 10, HDMI2ON ) ; 
                                                        } 
                                                    
                                                    else 
                                                        {
                                                        __context__.SourceCodeLine = 363;
                                                        if ( Functions.TestForTrue  ( ( Functions.Find( "output 2 off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                            { 
                                                            __context__.SourceCodeLine = 365;
                                                            Functions.Pulse ( 10, HDMI2OFF ) ; 
                                                            } 
                                                        
                                                        else 
                                                            {
                                                            __context__.SourceCodeLine = 369;
                                                            // Maps the selected source to INPUT_FB: L/R 1,
                                                            // OPTICAL 2, HDMI 3, ARC 4, BLUETOOTH 5. The status
                                                            // dump parser writes the same codes, so both paths
                                                            // must keep this mapping identical.
                                                            if ( Functions.TestForTrue  ( ( Functions.Find( "all output from input L/R" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                { 
                                                                __context__.SourceCodeLine = 371;
                                                                INPUT_FB  .Value = 1 ; 
                                                                } 
                                                            
                                                            else 
                                                                {
                                                                __context__.SourceCodeLine = 373;
                                                                if ( Functions.TestForTrue  ( ( Functions.Find( "all output from input OPTICAL" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                    { 
                                                                    __context__.SourceCodeLine = 375;
                                                                    INPUT_FB  .Value = 2 ; 
                                                                    } 
                                                                
                                                                else 
                                                                    {
                                                                    __context__.SourceCodeLine = 377;
                                                                    if ( Functions.TestForTrue  ( ( Functions.Find( "all output from input HDMI" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                        { 
                                                                        __context__.SourceCodeLine = 379;
                                                                        INPUT_FB  .Value = 3 ; 
                                                                        } 
                                                                    
                                                                    else 
                                                                        {
                                                                        __context__.SourceCodeLine = 381;
                                                                        if ( Functions.TestForTrue  ( ( Functions.Find( "all output from input ARC" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                            { 
                                                                            __context__.SourceCodeLine = 383;
                                                                            INPUT_FB  .Value = 4 ; 
                                                                            } 
                                                                        
                                                                        else 
                                                                            {
                                                                            __context__.SourceCodeLine = 385;
                                                                            if ( Functions.TestForTrue  ( ( Functions.Find( "all output from input BLUETOOTH" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                { 
                                                                                __context__.SourceCodeLine = 387;
                                                                                INPUT_FB  .Value = 5 ; 
                                                                                } 
                                                                            
                                                                            else 
                                                                                {
                                                                                __context__.SourceCodeLine = 391;
                                                                                // Bluetooth working mode to BT_MODE_FB: auto 1, TX
                                                                                // only 2, RX only 3.
                                                                                if ( Functions.TestForTrue  ( ( Functions.Find( "BT working mode to auto" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                    { 
                                                                                    __context__.SourceCodeLine = 393;
                                                                                    BT_MODE_FB  .Value = 1 ; 
                                                                                    } 
                                                                                
                                                                                else 
                                                                                    {
                                                                                    __context__.SourceCodeLine = 395;
                                                                                    if ( Functions.TestForTrue  ( ( Functions.Find( "BT working mode to TX only" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                        { 
                                                                                        __context__.SourceCodeLine = 397;
                                                                                        BT_MODE_FB  .Value = 2 ; 
                                                                                        } 
                                                                                    
                                                                                    else 
                                                                                        {
                                                                                        __context__.SourceCodeLine = 399;
                                                                                        if ( Functions.TestForTrue  ( ( Functions.Find( "BT working mode to RX only" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                            { 
                                                                                            __context__.SourceCodeLine = 401;
                                                                                            BT_MODE_FB  .Value = 3 ; 
                                                                                            } 
                                                                                        
                                                                                        else 
                                                                                            {
                                                                                            __context__.SourceCodeLine = 406;
                                                                                            // Receive pairing mode to BT_RX_FB: auto 1, off 2,
                                                                                            // manual 3.
                                                                                            if ( Functions.TestForTrue  ( ( Functions.Find( "BT RX pairing mode: auto" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                                { 
                                                                                                __context__.SourceCodeLine = 408;
                                                                                                BT_RX_FB  .Value = 1 ; 
                                                                                                } 
                                                                                            
                                                                                            else 
                                                                                                {
                                                                                                __context__.SourceCodeLine = 410;
                                                                                                if ( Functions.TestForTrue  ( ( Functions.Find( "BT RX pairing mode: off" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                                    { 
                                                                                                    __context__.SourceCodeLine = 412;
                                                                                                    BT_RX_FB  .Value = 2 ; 
                                                                                                    } 
                                                                                                
                                                                                                else 
                                                                                                    {
                                                                                                    __context__.SourceCodeLine = 414;
                                                                                                    if ( Functions.TestForTrue  ( ( Functions.Find( "BT RX pairing mode: manual" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                                        { 
                                                                                                        __context__.SourceCodeLine = 416;
                                                                                                        BT_RX_FB  .Value = 3 ; 
                                                                                                        } 
                                                                                                    
                                                                                                    else 
                                                                                                        {
                                                                                                        __context__.SourceCodeLine = 419;
                                                                                                        // The source list is cut from FROM_DEVICE$ itself
                                                                                                        // rather than the COMMAND copy. The first Remove
                                                                                                        // drops everything through "BT sources:" and the
                                                                                                        // second takes the text after it through the closing
                                                                                                        // marker.
                                                                                                        if ( Functions.TestForTrue  ( ( Functions.Find( "BT sources:" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                                            { 
                                                                                                            __context__.SourceCodeLine = 421;
                                                                                                            __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "BT sources:" , FROM_DEVICE__DOLLAR__ )  ) ; 
                                                                                                            __context__.SourceCodeLine = 422;
                                                                                                            __SPlusLocalVar__COMMAND  .UpdateValue ( Functions.Remove ( "\u000D\u000ABLU11ARC>" , FROM_DEVICE__DOLLAR__ )  ) ; 
                                                                                                            __context__.SourceCodeLine = 423;
                                                                                                            // Left with Find minus 1 strips the trailing marker.
                                                                                                            // If COMMAND is "abc" followed by the
                                                                                                            // seven-character marker, Find returns 4 and Left
                                                                                                            // keeps 3 characters, "abc".
                                                                                                            BT_RX_LIST  .UpdateValue ( Functions.Left ( __SPlusLocalVar__COMMAND , Functions.Find( "\u000D\u000ABLU11ARC>", __SPlusLocalVar__COMMAND ) - 1 )  ) ; 
                                                                                                            } 
                                                                                                        
                                                                                                        else 
                                                                                                            {
                                                                                                            __context__.SourceCodeLine = 427;
                                                                                                            if ( Functions.TestForTrue  ( ( Functions.Find( "BT paired devices:" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                                                                                                { 
                                                                                                                __context__.SourceCodeLine = 429;
                                                                                                                // Cuts the header together with its line break, so
                                                                                                                // the list starts on the first device line.
                                                                                                                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "BT paired devices:\u000D\u000A" , FROM_DEVICE__DOLLAR__ )  ) ; 
                                                                                                                __context__.SourceCodeLine = 430;
                                                                                                                __SPlusLocalVar__COMMAND  .UpdateValue ( Functions.Remove ( "\u000D\u000ABT" , FROM_DEVICE__DOLLAR__ )  ) ; 
                                                                                                                __context__.SourceCodeLine = 431;
                                                                                                                // Same trimming as the source list but ends at CR LF
                                                                                                                // followed by "BT": the text before that delimiter
                                                                                                                // becomes BT_TX_LIST.
                                                                                                                BT_TX_LIST  .UpdateValue ( Functions.Left ( __SPlusLocalVar__COMMAND , Functions.Find( "\u000D\u000ABT", __SPlusLocalVar__COMMAND ) - 1 )  ) ; 
                                                                                                                } 
                                                                                                            
                                                                                                            }
                                                                                                        
                                                                                                        }
                                                                                                    
                                                                                                    }
                                                                                                
                                                                                                }
                                                                                            
                                                                                            }
                                                                                        
                                                                                        }
                                                                                    
                                                                                    }
                                                                                
                                                                                }
                                                                            
                                                                            }
                                                                        
                                                                        }
                                                                    
                                                                    }
                                                                
                                                                }
                                                            
                                                            }
                                                        
                                                        }
                                                    
                                                    }
                                                
                                                }
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    } 
                
                } 
            
            else 
                {
                __context__.SourceCodeLine = 435;
                // Non-acknowledgement replies are matched by their fixed lead-in text. The lead-in
                // is cut from a copy and a fixed number of following characters is kept.
                if ( Functions.TestForTrue  ( ( Functions.Find( "The uptime of the system is" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 437;
                    __SPlusLocalVar__COMMAND  .UpdateValue ( FROM_DEVICE__DOLLAR__  ) ; 
                    __context__.SourceCodeLine = 438;
                    __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "The uptime of the system is " , __SPlusLocalVar__COMMAND )  ) ; 
                    __context__.SourceCodeLine = 439;
                    // Keeps exactly the 13 characters after the lead-in, whatever they are. A
                    // longer uptime is truncated and a shorter one takes along whatever text
                    // follows it.
                    UPTIME  .UpdateValue ( Functions.Left ( __SPlusLocalVar__COMMAND , 13 )  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 442;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "The temperature of the system is" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 444;
                        __SPlusLocalVar__COMMAND  .UpdateValue ( FROM_DEVICE__DOLLAR__  ) ; 
                        __context__.SourceCodeLine = 445;
                        __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "The temperature of the system is " , __SPlusLocalVar__COMMAND )  ) ; 
                        __context__.SourceCodeLine = 446;
                        // Keeps the 5 characters after "The temperature of the system is ".
                        TEMP  .UpdateValue ( Functions.Left ( __SPlusLocalVar__COMMAND , 5 )  ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 449;
                        // A trigger table is recognised by its header with three spaces. The state
                        // is read from "IOPin" followed by a line break and "On" or "Off", and the
                        // On test runs first.
                        if ( Functions.TestForTrue  ( ( Functions.Find( "Trigger   Type" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 451;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "IOPin\u000D\u000AOn" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                { 
                                __context__.SourceCodeLine = 453;
                                Functions.Pulse ( 10, TRIGON ) ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 455;
                                if ( Functions.TestForTrue  ( ( Functions.Find( "IOPin\u000D\u000AOff" , FROM_DEVICE__DOLLAR__ ))  )  ) 
                                    { 
                                    __context__.SourceCodeLine = 457;
                                    Functions.Pulse ( 10, TRIGOFF ) ; 
                                    } 
                                
                                }
                            
                            } 
                        
                        }
                    
                    }
                
                
            }
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    /// <summary>
    /// Parses the buffered status dump in sections. Each section is tested on its own, so one
    /// buffer can update many outputs. The steps consume the buffer with Remove, so their order is
    /// significant. Left only reads and does not consume. The two locals are scratch space: M takes
    /// row text of up to 100 characters, and PARAM receives text that is discarded.
    /// </summary>
    private object STATUS_FB_OnChange_10 ( Object __EventInfo__ )
    {
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
            CrestronString __SPlusLocalVar__M;
            CrestronString __SPlusLocalVar__PARAM;
            __SPlusLocalVar__M  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
            __SPlusLocalVar__PARAM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
            
            
            __context__.SourceCodeLine = 468;
            // The test looks for "FW Version:" but the cut needs the longer "FW Version:MCU_Main
            // ". FW then gets the 6 characters that follow it at the new front of the buffer.
            if ( Functions.TestForTrue  ( ( Functions.Find( "FW Version:" , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 470;
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "FW Version:MCU_Main " , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 471;
                FW  .UpdateValue ( Functions.Left ( STATUS_FB , 6 )  ) ; 
                } 
            
            __context__.SourceCodeLine = 474;
            if ( Functions.TestForTrue  ( ( Functions.Find( "Web_GUI" , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 476;
                // Cuts through "Web_GUI " and publishes the next 6 characters as WEB.
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "Web_GUI " , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 477;
                WEB  .UpdateValue ( Functions.Left ( STATUS_FB , 6 )  ) ; 
                } 
            
            __context__.SourceCodeLine = 480;
            // The test needs "Bluetooth V", but only "Bluetooth " is cut, so BT_VER starts with
            // the "V". For "Bluetooth V1.2.3" BT_VER becomes "V1.2.3".
            if ( Functions.TestForTrue  ( ( Functions.Find( "Bluetooth V" , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 482;
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "Bluetooth " , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 483;
                BT_VER  .UpdateValue ( Functions.Left ( STATUS_FB , 6 )  ) ; 
                } 
            
            __context__.SourceCodeLine = 486;
            // Power state is read from a closing parenthesis, a line break and then On or Off.
            // This runs after the version cuts, so it only sees the buffer that remains.
            if ( Functions.TestForTrue  ( ( Functions.Find( "Power" , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 488;
                if ( Functions.TestForTrue  ( ( Functions.Find( ")\u000D\u000AOn" , STATUS_FB ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 489;
                    Functions.Pulse ( 10, POWERON ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 491;
                    if ( Functions.TestForTrue  ( ( Functions.Find( ")\u000D\u000AOff" , STATUS_FB ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 492;
                        Functions.Pulse ( 10, POWEROFF ) ; 
                        } 
                    
                    }
                
                }
            
            __context__.SourceCodeLine = 495;
            if ( Functions.TestForTrue  ( ( Functions.Find( "HDMIout" , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 497;
                // Skips the buffer through the "OSP" header line and the "01" row label, then
                // takes output 01's row into M up to the line break before "02". What stays in the
                // buffer starts with output 02's row.
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "OSP\u000D\u000A01" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 498;
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( "\u000D\u000A02" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 501;
                // Source names are tested in this order and only the first hit counts: L/R 1,
                // Optical 2, HDMI 3, ARC 4, Bluetooth 5. These are the same codes the reply parser
                // uses.
                if ( Functions.TestForTrue  ( ( Functions.Find( "L/R" , __SPlusLocalVar__M ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 503;
                    INPUT_FB  .Value = 1 ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 505;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "Optical" , __SPlusLocalVar__M ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 507;
                        INPUT_FB  .Value = 2 ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 509;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "HDMI" , __SPlusLocalVar__M ))  )  ) 
                            { 
                            __context__.SourceCodeLine = 511;
                            INPUT_FB  .Value = 3 ; 
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 513;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "ARC" , __SPlusLocalVar__M ))  )  ) 
                                { 
                                __context__.SourceCodeLine = 515;
                                INPUT_FB  .Value = 4 ; 
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 517;
                                if ( Functions.TestForTrue  ( ( Functions.Find( "Bluetooth" , __SPlusLocalVar__M ))  )  ) 
                                    { 
                                    __context__.SourceCodeLine = 519;
                                    INPUT_FB  .Value = 5 ; 
                                    } 
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 523;
                // Spaces around Yes and No keep the match to whole words inside output 01's row.
                // The result pulses the HDMI1 pair.
                if ( Functions.TestForTrue  ( ( Functions.Find( " Yes " , __SPlusLocalVar__M ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 525;
                    Functions.Pulse ( 10, HDMI1ON ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 527;
                    if ( Functions.TestForTrue  ( ( Functions.Find( " No " , __SPlusLocalVar__M ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 529;
                        Functions.Pulse ( 10, HDMI1OFF ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 533;
                // Searches the rest of the buffer, whose front is output 02's row after the cut
                // above, and pulses the HDMI2 pair on the first " Yes " or " No " found there.
                if ( Functions.TestForTrue  ( ( Functions.Find( " Yes " , STATUS_FB ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 535;
                    Functions.Pulse ( 10, HDMI2ON ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 537;
                    if ( Functions.TestForTrue  ( ( Functions.Find( " No " , STATUS_FB ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 539;
                        Functions.Pulse ( 10, HDMI2OFF ) ; 
                        } 
                    
                    }
                
                } 
            
            __context__.SourceCodeLine = 543;
            if ( Functions.TestForTrue  ( ( Functions.Find( "Output " , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 545;
                // Skips to the L/R row of the output table. M then receives the row text through
                // the first " O", which holds the volume digits.
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "\u000D\u000AL/R" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 546;
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( " O" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 547;
                // Atoi reads the first digit run in M, so a row fragment of "  35 O" gives
                // AUX_VOL_FB 35.
                AUX_VOL_FB  .Value = (ushort) ( Functions.Atoi( __SPlusLocalVar__M ) ) ; 
                __context__.SourceCodeLine = 549;
                // The previous cut ate the " O" that begins the mute field, so the next fragment
                // starts with "ff " for Off or "n " for On. "ff " is tested first, and only its
                // absence allows the On pulse.
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( " O" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 550;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ff " , __SPlusLocalVar__M ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 551;
                    Functions.Pulse ( 10, AUXMUTEOFF ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 552;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "n " , __SPlusLocalVar__M ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 553;
                        Functions.Pulse ( 10, AUXMUTEON ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 555;
                // Takes the rest of the L/R row. DISPLAY_AUX pulses only when that text has "n "
                // and no "ff ", so a row that shows both gives no pulse.
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( "\u000D\u000A" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 556;
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.Find( "ff " , __SPlusLocalVar__M ) == 0 ))  ) 
                    { 
                    __context__.SourceCodeLine = 558;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "n " , __SPlusLocalVar__M ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 559;
                        Functions.Pulse ( 10, DISPLAY_AUX ) ; 
                        } 
                    
                    } 
                
                __context__.SourceCodeLine = 561;
                // Moves to the Bluetooth row and repeats the L/R sequence: the volume digits go to
                // BT_VOL_FB, the next " O" field drives the BT mute pair, and the rest of the row
                // decides DISPLAY_BT.
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( "Bluetooth" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 562;
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( " O" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 563;
                BT_VOL_FB  .Value = (ushort) ( Functions.Atoi( __SPlusLocalVar__M ) ) ; 
                __context__.SourceCodeLine = 565;
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( " O" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 566;
                if ( Functions.TestForTrue  ( ( Functions.Find( "ff " , __SPlusLocalVar__M ))  )  ) 
                    { 
                    __context__.SourceCodeLine = 567;
                    Functions.Pulse ( 10, BTMUTEOFF ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 568;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "n " , __SPlusLocalVar__M ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 569;
                        Functions.Pulse ( 10, BTMUTEON ) ; 
                        } 
                    
                    }
                
                __context__.SourceCodeLine = 571;
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( "\u000D\u000A" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 572;
                // Same rule as the L/R row: DISPLAY_BT pulses only when "n " is present and "ff "
                // is absent in the rest of the Bluetooth row.
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.Find( "ff " , __SPlusLocalVar__M ) == 0 ))  ) 
                    { 
                    __context__.SourceCodeLine = 574;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "n " , __SPlusLocalVar__M ))  )  ) 
                        { 
                        __context__.SourceCodeLine = 575;
                        Functions.Pulse ( 10, DISPLAY_BT ) ; 
                        } 
                    
                    } 
                
                } 
            
            __context__.SourceCodeLine = 578;
            if ( Functions.TestForTrue  ( ( Functions.Find( "Bluetooth_Mode " , STATUS_FB ))  )  ) 
                { 
                __context__.SourceCodeLine = 580;
                // Skips through the " Name" column header and its line break to the start of the
                // data row.
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( " Name\u000D\u000A" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 582;
                // Takes the first 17 characters of the row, and the following Remove cuts through
                // the first occurrence of that same text. This skips a fixed-width column of 17
                // characters so that the name field comes next.
                __SPlusLocalVar__M  .UpdateValue ( Functions.Left ( STATUS_FB , 17 )  ) ; 
                __context__.SourceCodeLine = 583;
                __SPlusLocalVar__PARAM  .UpdateValue ( Functions.Remove ( __SPlusLocalVar__M , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 585;
                __SPlusLocalVar__M  .UpdateValue ( Functions.Remove ( "\u000D\u000A" , STATUS_FB )  ) ; 
                __context__.SourceCodeLine = 587;
                // The name runs to the carriage return. For M "abc" plus CR LF, Find gives 4 and
                // BT_NAME becomes "abc".
                BT_NAME  .UpdateValue ( Functions.Left ( __SPlusLocalVar__M , Functions.Find( "\u000D", __SPlusLocalVar__M ) - 1 )  ) ; 
                } 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Creates every signal object under its index constant and adds it to the matching list. Handlers
/// are attached only after all signals exist, so no handler can run against a missing field. NVRAM
/// is attached last.
/// </summary>
public override void LogosSplusInitialize()
    {
        InitialParametersClass.ResolveHostName = new SocketInfo( 1, this ).ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Digital outputs are created first, in index order 0 to 15.
        DISPLAY_AUX = new DigitalOutput( DISPLAY_AUX__DigitalOutput__, this );
        m_DigitalOutputList.Add( DISPLAY_AUX__DigitalOutput__, DISPLAY_AUX );
        
        DISPLAY_BT = new DigitalOutput( DISPLAY_BT__DigitalOutput__, this );
        m_DigitalOutputList.Add( DISPLAY_BT__DigitalOutput__, DISPLAY_BT );
        
        POWERON = new DigitalOutput( POWERON__DigitalOutput__, this );
        m_DigitalOutputList.Add( POWERON__DigitalOutput__, POWERON );
        
        POWEROFF = new DigitalOutput( POWEROFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( POWEROFF__DigitalOutput__, POWEROFF );
        
        TRIGON = new DigitalOutput( TRIGON__DigitalOutput__, this );
        m_DigitalOutputList.Add( TRIGON__DigitalOutput__, TRIGON );
        
        TRIGOFF = new DigitalOutput( TRIGOFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( TRIGOFF__DigitalOutput__, TRIGOFF );
        
        ALLHDMION = new DigitalOutput( ALLHDMION__DigitalOutput__, this );
        m_DigitalOutputList.Add( ALLHDMION__DigitalOutput__, ALLHDMION );
        
        ALLHDMIOFF = new DigitalOutput( ALLHDMIOFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( ALLHDMIOFF__DigitalOutput__, ALLHDMIOFF );
        
        HDMI1ON = new DigitalOutput( HDMI1ON__DigitalOutput__, this );
        m_DigitalOutputList.Add( HDMI1ON__DigitalOutput__, HDMI1ON );
        
        HDMI1OFF = new DigitalOutput( HDMI1OFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( HDMI1OFF__DigitalOutput__, HDMI1OFF );
        
        HDMI2ON = new DigitalOutput( HDMI2ON__DigitalOutput__, this );
        m_DigitalOutputList.Add( HDMI2ON__DigitalOutput__, HDMI2ON );
        
        HDMI2OFF = new DigitalOutput( HDMI2OFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( HDMI2OFF__DigitalOutput__, HDMI2OFF );
        
        AUXMUTEON = new DigitalOutput( AUXMUTEON__DigitalOutput__, this );
        m_DigitalOutputList.Add( AUXMUTEON__DigitalOutput__, AUXMUTEON );
        
        AUXMUTEOFF = new DigitalOutput( AUXMUTEOFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( AUXMUTEOFF__DigitalOutput__, AUXMUTEOFF );
        
        BTMUTEON = new DigitalOutput( BTMUTEON__DigitalOutput__, this );
        m_DigitalOutputList.Add( BTMUTEON__DigitalOutput__, BTMUTEON );
        
        BTMUTEOFF = new DigitalOutput( BTMUTEOFF__DigitalOutput__, this );
        m_DigitalOutputList.Add( BTMUTEOFF__DigitalOutput__, BTMUTEOFF );
        
        // Analog inputs share their numbering with the string and buffer inputs registered further
        // down, so index 0 stays free for FROM_DEVICE$ and index 1 for STATUS_FB.
        ALL_VOL = new AnalogInput( ALL_VOL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( ALL_VOL__AnalogSerialInput__, ALL_VOL );
        
        AUX_VOL = new AnalogInput( AUX_VOL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( AUX_VOL__AnalogSerialInput__, AUX_VOL );
        
        BT_VOL = new AnalogInput( BT_VOL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_VOL__AnalogSerialInput__, BT_VOL );
        
        BT_RX_CON = new AnalogInput( BT_RX_CON__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_RX_CON__AnalogSerialInput__, BT_RX_CON );
        
        BT_RX_DIS = new AnalogInput( BT_RX_DIS__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_RX_DIS__AnalogSerialInput__, BT_RX_DIS );
        
        BT_RX_DEL = new AnalogInput( BT_RX_DEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_RX_DEL__AnalogSerialInput__, BT_RX_DEL );
        
        BT_TX_CON = new AnalogInput( BT_TX_CON__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_TX_CON__AnalogSerialInput__, BT_TX_CON );
        
        BT_TX_DIS = new AnalogInput( BT_TX_DIS__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_TX_DIS__AnalogSerialInput__, BT_TX_DIS );
        
        BT_TX_DEL = new AnalogInput( BT_TX_DEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( BT_TX_DEL__AnalogSerialInput__, BT_TX_DEL );
        
        AUX_VOL_FB = new AnalogOutput( AUX_VOL_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AUX_VOL_FB__AnalogSerialOutput__, AUX_VOL_FB );
        
        BT_VOL_FB = new AnalogOutput( BT_VOL_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BT_VOL_FB__AnalogSerialOutput__, BT_VOL_FB );
        
        INPUT_FB = new AnalogOutput( INPUT_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( INPUT_FB__AnalogSerialOutput__, INPUT_FB );
        
        BT_MODE_FB = new AnalogOutput( BT_MODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BT_MODE_FB__AnalogSerialOutput__, BT_MODE_FB );
        
        BT_RX_FB = new AnalogOutput( BT_RX_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BT_RX_FB__AnalogSerialOutput__, BT_RX_FB );
        
        // FROM_DEVICE$ holds at most 500 characters, which matches the 500-character COMMAND copy
        // in its handler.
        FROM_DEVICE__DOLLAR__ = new StringInput( FROM_DEVICE__DOLLAR____AnalogSerialInput__, 500, this );
        m_StringInputList.Add( FROM_DEVICE__DOLLAR____AnalogSerialInput__, FROM_DEVICE__DOLLAR__ );
        
        TO_DEVICE__DOLLAR__ = new StringOutput( TO_DEVICE__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TO_DEVICE__DOLLAR____AnalogSerialOutput__, TO_DEVICE__DOLLAR__ );
        
        FW = new StringOutput( FW__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FW__AnalogSerialOutput__, FW );
        
        WEB = new StringOutput( WEB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( WEB__AnalogSerialOutput__, WEB );
        
        BT_VER = new StringOutput( BT_VER__AnalogSerialOutput__, this );
        m_StringOutputList.Add( BT_VER__AnalogSerialOutput__, BT_VER );
        
        BT_NAME = new StringOutput( BT_NAME__AnalogSerialOutput__, this );
        m_StringOutputList.Add( BT_NAME__AnalogSerialOutput__, BT_NAME );
        
        UPTIME = new StringOutput( UPTIME__AnalogSerialOutput__, this );
        m_StringOutputList.Add( UPTIME__AnalogSerialOutput__, UPTIME );
        
        TEMP = new StringOutput( TEMP__AnalogSerialOutput__, this );
        m_StringOutputList.Add( TEMP__AnalogSerialOutput__, TEMP );
        
        BT_RX_LIST = new StringOutput( BT_RX_LIST__AnalogSerialOutput__, this );
        m_StringOutputList.Add( BT_RX_LIST__AnalogSerialOutput__, BT_RX_LIST );
        
        BT_TX_LIST = new StringOutput( BT_TX_LIST__AnalogSerialOutput__, this );
        m_StringOutputList.Add( BT_TX_LIST__AnalogSerialOutput__, BT_TX_LIST );
        
        // The status buffer gets 1200 characters and is registered in the string input list like
        // FROM_DEVICE$, under index 1.
        STATUS_FB = new BufferInput( STATUS_FB__AnalogSerialInput__, 1200, this );
        m_StringInputList.Add( STATUS_FB__AnalogSerialInput__, STATUS_FB );
        
        
        // Every analog input fires on each value change and every serial input fires on each new
        // data. There is no debounce, so each change becomes one command or one parse.
        ALL_VOL.OnAnalogChange.Add( new InputChangeHandlerWrapper( ALL_VOL_OnChange_0, true ) );
        AUX_VOL.OnAnalogChange.Add( new InputChangeHandlerWrapper( AUX_VOL_OnChange_1, true ) );
        BT_VOL.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_VOL_OnChange_2, true ) );
        BT_RX_CON.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_RX_CON_OnChange_3, true ) );
        BT_RX_DIS.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_RX_DIS_OnChange_4, true ) );
        BT_RX_DEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_RX_DEL_OnChange_5, true ) );
        BT_TX_CON.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_TX_CON_OnChange_6, true ) );
        BT_TX_DIS.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_TX_DIS_OnChange_7, true ) );
        BT_TX_DEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( BT_TX_DEL_OnChange_8, true ) );
        FROM_DEVICE__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( FROM_DEVICE__DOLLAR___OnChange_9, true ) );
        STATUS_FB.OnSerialChange.Add( new InputChangeHandlerWrapper( STATUS_FB_OnChange_10, true ) );
        // Builds the attribute list for the empty NVRAM structure before it is exposed through
        // NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// The instance name, reference ID and encoding go straight to SplusObject; all signal setup
    /// happens in LogosSplusInitialize instead.
    /// </summary>
    public UserModuleClass_BLUARC_S_ ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    /// <summary>
    /// Returns 1 for null and 0 otherwise, the same integer truth convention the event and mutex
    /// wrappers use.
    /// </summary>
    public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
    
    
}
}
