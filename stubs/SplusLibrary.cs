// Stand-in for the processor's Crestron.Logos.SplusLibrary namespace: the S+ functions that the
// BLUARC module calls, written from its calls and comments. Positions are 1-based; 0 is "absent".
using System;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }
        public static int BoolToInt( bool value ) { return value ? 1 : 0; }

        public static int Find( string match, string source ) { return source.IndexOf( match, StringComparison.Ordinal ) + 1; }

        /// <summary>Cuts source's front up to and including the first match and returns it; when
        /// match is absent, returns "" and leaves source as it was.</summary>
        public static string Remove( string match, CrestronString source )
        {
            string text = source;
            int at = Find( match, text );
            if ( at == 0 )
                return "";
            int end = at - 1 + match.Length;
            source.UpdateValue( text.Substring( end ) );
            return text.Substring( 0, end );
        }

        public static string Left( string source, int length )
        {
            return length <= 0 ? "" : source.Substring( 0, Math.Min( length, source.Length ) );
        }

        /// <summary>The first run of digits, leading non-digits skipped; 0 when there is none.</summary>
        public static int Atoi( string text )
        {
            int i = 0, value = 0;
            while ( i < text.Length && !char.IsAsciiDigit( text[i] ) )
                i++;
            for ( ; i < text.Length && char.IsAsciiDigit( text[i] ); i++ )
                value = unchecked( value * 10 + ( text[i] - '0' ) );
            return value;
        }

        public static string ItoA( int value ) { return value.ToString(); }

        /// <summary>Drives the output to 1, and back to 0 after the time, in hundredths of a second.</summary>
        public static void Pulse( int hundredths, DigitalOutput output )
        {
            output.Value = 1;
            Thread.Sleep( hundredths * 10 );
            output.Value = 0;
        }
    }
}
