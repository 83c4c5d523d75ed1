/*
 * Checks the BLUARC module end to end: levels and device replies go in through its input signals,
 * and the recorded output text is compared with the expected sequence. xUnit builds a new
 * ModuleTests for each test, so each test gets a fresh module and an empty change list. Handlers
 * run on the caller's thread, so every output change an input causes is already in changes when
 * the helper call returns. Signals are looked up by their raw private field names, while recorded
 * output names use $ in place of __DOLLAR__.
 */
using System.Collections.Generic;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using UserModule_BLUARC_S_;
using Xunit;

/// <summary>
/// Each test drives the module as its host does: it creates and initializes it, changes its
/// inputs and reads every output change, in order, as "NAME value" (a pulse is "NAME 1", "NAME 0").
/// </summary>
public class ModuleTests
{
    /// <summary>
    /// Commands the module sends end with a carriage return alone, while the replies fed in end
    /// their lines with carriage return and line feed.
    /// </summary>
    const string Cr = "\r", CrLf = "\r\n";
    readonly UserModuleClass_BLUARC_S_ module = new UserModuleClass_BLUARC_S_( "BLUARC", "1", CrestronStringEncoding.eEncodingASCII );
    /// <summary>
    /// A pulse adds two entries, "NAME 1" then "NAME 0", because Pulse sets the output to 1 and
    /// then back to 0.
    /// </summary>
    readonly List<string> changes = new List<string>();

    public ModuleTests()
    {
        module.LogosSplusInitialize();
        module.LogosSimplSharpInitialize();
        // Only outputs are subscribed: DigitalOutput and AnalogOutput derive from
        // SplusOutput<ushort>, and StringOutput derives from SplusOutput<string>. Anything set
        // before this loop, such as the "" a StringOutput sets on construction, is not recorded.
        foreach ( FieldInfo field in typeof( UserModuleClass_BLUARC_S_ ).GetFields( BindingFlags.Instance | BindingFlags.NonPublic ) )
        {
            string name = field.Name.Replace( "__DOLLAR__", "$" );
            object signal = field.GetValue( module );
            if ( signal is SplusOutput<ushort> output )
                output.Changed += value => changes.Add( name + " " + value );
            else if ( signal is SplusOutput<string> serial )
                serial.Changed += text => changes.Add( name + " " + text );
        }
    }

    /// <summary>
    /// Takes the raw field name, for example FROM_DEVICE__DOLLAR__. An unknown name makes GetField
    /// return null, so GetValue throws, and a wrong T throws InvalidCastException.
    /// </summary>
    T Signal<T>( string name ) { return (T)typeof( UserModuleClass_BLUARC_S_ ).GetField( name, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( module ); }
    void Level( string input, ushort level ) { Signal<AnalogInput>( input ).Change( level ); }
    /// <summary>
    /// StringInput.Change replaces the input's text, so each call is a reply on its own.
    /// </summary>
    void Reply( string text ) { Signal<StringInput>( "FROM_DEVICE__DOLLAR__" ).Change( text ); }
    /// <summary>
    /// STATUS_FB is a BufferInput, so the text is appended to whatever the handlers left from
    /// earlier calls; the split-report test depends on this.
    /// </summary>
    void Status( string text ) { Signal<BufferInput>( "STATUS_FB" ).Change( text ); }

    [Fact]
    public void Volume_levels_become_OUT_commands()
    {
        // 0 and 100 are the volume edges and both are sent. ALL_VOL maps to OUT 0, AUX_VOL to OUT
        // 1 and BT_VOL to OUT 2.
        Level( "ALL_VOL", 0 );
        Level( "AUX_VOL", 35 );
        Level( "BT_VOL", 100 );
        Assert.Equal( new[] { "TO_DEVICE$ OUT 0 VOL 0" + Cr, "TO_DEVICE$ OUT 1 VOL 35" + Cr, "TO_DEVICE$ OUT 2 VOL 100" + Cr }, changes );
    }

    [Fact]
    public void Bluetooth_receiver_slots_become_RX_commands()
    {
        Level( "BT_RX_CON", 1 );
        Level( "BT_RX_DIS", 8 );
        Level( "BT_RX_DEL", 3 );
        Assert.Equal( new[] { "TO_DEVICE$ BT RXCD 1" + Cr, "TO_DEVICE$ BT RXDIS 8" + Cr, "TO_DEVICE$ BT RXDEL 3" + Cr }, changes );
    }

    [Fact]
    public void Bluetooth_transmitter_slots_become_TX_commands()
    {
        Level( "BT_TX_CON", 1 );
        Level( "BT_TX_DIS", 8 );
        Level( "BT_TX_DEL", 5 );
        Assert.Equal( new[] { "TO_DEVICE$ BT TXCPD 1" + Cr, "TO_DEVICE$ BT TXDIS 8" + Cr, "TO_DEVICE$ BT TXDEL 5" + Cr }, changes );
    }

    /// <summary>
    /// Each level is one step outside a range that other tests accept: volumes 0 to 100, and
    /// receiver and transmitter slots 1 to 8.
    /// </summary>
    [Theory]
    [InlineData( "ALL_VOL", 101 )]
    [InlineData( "AUX_VOL", 101 )]
    [InlineData( "BT_VOL", 101 )]
    [InlineData( "BT_RX_CON", 0 )]
    [InlineData( "BT_RX_DIS", 9 )]
    [InlineData( "BT_RX_DEL", 0 )]
    [InlineData( "BT_TX_CON", 9 )]
    [InlineData( "BT_TX_DIS", 0 )]
    [InlineData( "BT_TX_DEL", 9 )]
    public void Levels_out_of_range_send_nothing( string input, ushort level )
    {
        Level( input, level );
        Assert.Empty( changes );
    }

    [Fact]
    public void Volume_acknowledgement_of_both_outputs_sets_both_feedbacks()
    {
        // A single reply that carries two lines gives both feedback changes, in the order the
        // lines appear.
        Reply( "[SUCCESS]Set output L/R volume to 35\r\n[SUCCESS]Set output BT volume to 40\r\n" );
        Assert.Equal( new[] { "AUX_VOL_FB 35", "BT_VOL_FB 40" }, changes );
    }

    [Theory]
    [InlineData( "[SUCCESS]Get output L/R volume 20\r\n[SUCCESS]Get output BT volume 30\r\n", "AUX_VOL_FB 20", "BT_VOL_FB 30" )]
    [InlineData( "[SUCCESS]Set output BT volume to 7\r\n", "BT_VOL_FB 7" )]
    [InlineData( "[SUCCESS]Set output L/R mute on\r\n[SUCCESS]Set output BT mute off\r\n", "AUXMUTEON 1", "AUXMUTEON 0", "BTMUTEOFF 1", "BTMUTEOFF 0" )]
    [InlineData( "[SUCCESS]Set output L/R mute off\r\n[SUCCESS]Set output BT mute on\r\n", "AUXMUTEOFF 1", "AUXMUTEOFF 0", "BTMUTEON 1", "BTMUTEON 0" )]
    [InlineData( "[SUCCESS]Set L/R volume display\r\n", "DISPLAY_AUX 1", "DISPLAY_AUX 0" )]
    [InlineData( "[SUCCESS]Set BT volume display\r\n", "DISPLAY_BT 1", "DISPLAY_BT 0" )]
    [InlineData( "Set output L/R volume to 35\r\n" )]
    public void Volume_and_mute_acknowledgements( string reply, params string[] expected )
    {
        Reply( reply );
        Assert.Equal( expected, changes );
    }

    [Theory]
    [InlineData( "system power on", "POWERON 1", "POWERON 0" )]
    [InlineData( "system power off", "POWEROFF 1", "POWEROFF 0" )]
    [InlineData( "trigger on", "TRIGON 1", "TRIGON 0" )]
    [InlineData( "trigger off", "TRIGOFF 1", "TRIGOFF 0" )]
    [InlineData( "all output on", "ALLHDMION 1", "ALLHDMION 0" )]
    [InlineData( "all output off", "ALLHDMIOFF 1", "ALLHDMIOFF 0" )]
    [InlineData( "output 1 on", "HDMI1ON 1", "HDMI1ON 0" )]
    [InlineData( "output 1 off", "HDMI1OFF 1", "HDMI1OFF 0" )]
    [InlineData( "output 2 on", "HDMI2ON 1", "HDMI2ON 0" )]
    [InlineData( "output 2 off", "HDMI2OFF 1", "HDMI2OFF 0" )]
    [InlineData( "all output from input L/R", "INPUT_FB 1" )]
    [InlineData( "all output from input OPTICAL", "INPUT_FB 2" )]
    [InlineData( "all output from input HDMI", "INPUT_FB 3" )]
    [InlineData( "all output from input ARC", "INPUT_FB 4" )]
    [InlineData( "all output from input BLUETOOTH", "INPUT_FB 5" )]
    [InlineData( "BT working mode to auto", "BT_MODE_FB 1" )]
    [InlineData( "BT working mode to TX only", "BT_MODE_FB 2" )]
    [InlineData( "BT working mode to RX only", "BT_MODE_FB 3" )]
    [InlineData( "BT RX pairing mode: auto", "BT_RX_FB 1" )]
    [InlineData( "BT RX pairing mode: off", "BT_RX_FB 2" )]
    [InlineData( "BT RX pairing mode: manual", "BT_RX_FB 3" )]
    [InlineData( "system power on\r\n[SUCCESS]Set trigger off", "POWERON 1", "POWERON 0" )]
    public void Other_acknowledgements_raise_the_first_match( string reply, params string[] expected )
    {
        // The prefix and CR LF are added here. In the last case a second acknowledgement follows
        // in the same reply, yet only the first one gives output.
        Reply( "[SUCCESS]Set " + reply + CrLf );
        Assert.Equal( expected, changes );
    }

    [Fact]
    public void Bluetooth_lists_become_RX_and_TX_lists()
    {
        Reply( "[SUCCESS]BT sources:\r\n1 Phone\r\n2 Tablet\r\nBLU11ARC>" );
        Reply( "[SUCCESS]BT paired devices:\r\n1 Speaker\r\n2 Headset\r\nBT TX ready\r\n" );
        // The receiver list keeps its leading CR LF and drops the trailing prompt. The transmitter
        // list drops the "BT TX ready" line.
        Assert.Equal( new[] { "BT_RX_LIST \r\n1 Phone\r\n2 Tablet", "BT_TX_LIST 1 Speaker\r\n2 Headset" }, changes );
    }

    [Fact]
    public void Answers_without_SUCCESS_give_uptime_temperature_and_trigger()
    {
        Reply( "The uptime of the system is 100d 04:05:06\r\n" );
        Reply( "The temperature of the system is 45.5C\r\n" );
        Reply( "Trigger   Type   IOPin\r\nOff\r\n" );
        Reply( "Trigger   Type   IOPin\r\nOn\r\n" );
        Reply( "system power on\r\n" );
        // The final "system power on" has no [SUCCESS], so it adds nothing after the two trigger
        // pulses.
        Assert.Equal( new[] { "UPTIME 100d 04:05:06", "TEMP 45.5C", "TRIGOFF 1", "TRIGOFF 0", "TRIGON 1", "TRIGON 0" }, changes );
    }

    /// <summary>
    /// One full status report covering firmware versions, power, HDMI output rows, volume and mute
    /// rows, and the Bluetooth name.
    /// </summary>
    const string Report = "FW Version:MCU_Main V1.2.3\r\nWeb_GUI V2.0.1\r\nBluetooth V3.0.0\r\n"
        + "System Power (state)\r\nOn\r\nHDMIout  Input    Enable  OSP\r\n01  Optical  Yes  \r\n02  Optical  No  \r\n"
        + "Output  Volume  Mute  Display\r\nL/R  25 On  Off \r\nBluetooth  40 Off  On \r\n"
        + "Bluetooth_Mode    Name\r\nAuto             Room\r\n";
    static readonly string[] StatusOutputs =
    {
        "FW V1.2.3", "WEB V2.0.1", "BT_VER V3.0.0", "POWERON 1", "POWERON 0", "INPUT_FB 2", "HDMI1ON 1", "HDMI1ON 0",
        "HDMI2OFF 1", "HDMI2OFF 0", "AUX_VOL_FB 25", "AUXMUTEON 1", "AUXMUTEON 0", "BT_VOL_FB 40", "BTMUTEOFF 1",
        "BTMUTEOFF 0", "DISPLAY_BT 1", "DISPLAY_BT 0", "BT_NAME Room",
    };

    [Fact]
    public void Status_report_sets_every_feedback()
    {
        Status( Report );
        Assert.Equal( StatusOutputs, changes );
    }

    [Fact]
    public void Status_report_in_two_pieces_gives_the_same_feedback()
    {
        // The split falls inside the "Output  Volume" header, so that line arrives in two pieces.
        // The buffer must join them and give exactly the same outputs.
        int split = Report.IndexOf( "ut  Volume" );
        Status( Report.Substring( 0, split ) );
        Status( Report.Substring( split ) );
        Assert.Equal( StatusOutputs, changes );
    }

    [Fact]
    public void Status_rows_read_the_other_states()
    {
        // Uses the opposite states to Report: L/R input, output 1 disabled, output 2 enabled, and
        // mute and display flipped on each row.
        Status( "HDMIout  Input  Enable  OSP\r\n01  L/R  No  \r\n02  L/R  Yes  \r\n"
            + "Output  Volume  Mute  Display\r\nL/R  5 Off  On \r\nBluetooth  6 On  Off \r\n" );
        Assert.Equal( new[] { "INPUT_FB 1", "HDMI1OFF 1", "HDMI1OFF 0", "HDMI2ON 1", "HDMI2ON 0", "AUX_VOL_FB 5",
            "AUXMUTEOFF 1", "AUXMUTEOFF 0", "DISPLAY_AUX 1", "DISPLAY_AUX 0", "BT_VOL_FB 6", "BTMUTEON 1", "BTMUTEON 0" }, changes );
    }

    [Fact]
    public void Wrappers_give_1_and_0()
    {
        // The wrappers return 1 or 0 instead of bool. Wait(0) polls without blocking, and the
        // event stays set from Set until Reset.
        var signal = new UserModuleClass_BLUARC_S_.__CEvent__();
        Assert.Equal( 0, signal.Wait( 0 ) );
        Assert.Equal( 1, signal.Set() );
        Assert.Equal( 1, signal.Wait( 0 ) );
        Assert.Equal( 1, signal.Reset() );
        Assert.Equal( 0, signal.Wait( 0 ) );
        signal.Close();
        var mutex = new UserModuleClass_BLUARC_S_.__CMutex__();
        // The mutex is created unowned, so WaitForMutex acquires it at once. ReleaseMutex must
        // then run on this same thread.
        Assert.Equal( 1, mutex.WaitForMutex() );
        mutex.ReleaseMutex();
        mutex.Close();
        // IsNull returns 1 for null and 0 for any object.
        Assert.Equal( 1, module.IsNull( null ) );
        Assert.Equal( 0, module.IsNull( module ) );
    }
}
