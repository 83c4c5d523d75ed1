// The start: does the SIMPL program's part for one BLUARC module. It creates and initializes the
// module, takes one input change a line from standard input ("ALL_VOL 35", "FROM_DEVICE$ text"
// with \r, \n and \\ as escapes) and prints each output change as it happens, in the same form.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;
using UserModule_BLUARC_S_;

var module = new UserModuleClass_BLUARC_S_( "BLUARC", "1", CrestronStringEncoding.eEncodingASCII );
module.LogosSplusInitialize();
module.LogosSimplSharpInitialize();

// The signals are found by the module's own fields; FROM_DEVICE__DOLLAR__ is FROM_DEVICE$.
var inputs = new Dictionary<string, object>();
foreach ( FieldInfo field in typeof( UserModuleClass_BLUARC_S_ ).GetFields( BindingFlags.Instance | BindingFlags.NonPublic ) )
{
    string name = field.Name.Replace( "__DOLLAR__", "$" );
    object signal = field.GetValue( module );
    switch ( signal )
    {
        case AnalogInput or StringInput: inputs[name] = signal; break;
        case SplusOutput<ushort> output: output.Changed += value => Console.WriteLine( $"{name} {value}" ); break;
        case SplusOutput<string> output: output.Changed += text => Console.WriteLine( $"{name} {Escape( text )}" ); break;
    }
}

string line;
while ( ( line = Console.ReadLine() ) != null )
{
    string[] parts = line.Split( ' ', 2 );
    string value = parts.Length > 1 ? parts[1] : "";
    inputs.TryGetValue( parts[0], out object input );
    if ( input is StringInput serial )
        serial.Change( Regex.Replace( value, @"\\(.)", m => m.Groups[1].Value switch { "r" => "\r", "n" => "\n", var c => c } ) );
    else if ( input is AnalogInput analog && ushort.TryParse( value, out ushort level ) )
        analog.Change( level );
    else if ( input is AnalogInput )
        Console.WriteLine( $"{parts[0]} takes a number from 0 to 65535, not \"{value}\"" );
    else
        Console.WriteLine( $"no input named \"{parts[0]}\"" );
}

static string Escape( string text ) { return text.Replace( "\\", "\\\\" ).Replace( "\r", "\\r" ).Replace( "\n", "\\n" ); }
