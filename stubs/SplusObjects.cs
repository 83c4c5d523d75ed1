// Stand-in for the processor's Crestron.Logos.SplusObjects namespace: the module's base class and
// its signals, only what the BLUARC module uses, written from its calls. The host's side (Change
// on the inputs, Value and Changed on the outputs) is what the example and the tests drive.
// Handlers run on the caller's thread, so an input's outputs are set when its Change returns.
using System;
using System.Collections.Generic;
using System.Net;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public abstract class SplusObject
    {
        readonly string instanceName;
        protected readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding )
        {
            this.instanceName = instanceName;
        }

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }

        /// <summary>Reports a handler's exception, as the processor's error log would.</summary>
        protected void ObjectCatchHandler( Exception e ) { Console.Error.WriteLine( "{0}: {1}", instanceName, e ); }

        protected void ObjectFinallyHandler( SignalEventArgs args ) { }

        protected void MakeString( StringOutput output, string format, params object[] args ) { output.UpdateValue( string.Format( format, args ) ); }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs { }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;
        public InputChangeHandlerWrapper( Func<object, object> handler, bool flag ) { this.handler = handler; }

        internal static void RunAll( List<InputChangeHandlerWrapper> handlers )
        {
            foreach ( InputChangeHandlerWrapper wrapper in handlers )
                wrapper.handler( new SignalEventArgs() );
        }
    }

    public class AnalogInput
    {
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }
        public AnalogInput( uint index, SplusObject owner ) { }

        /// <summary>Host side: the input takes the level, then its handlers run.</summary>
        public void Change( ushort level )
        {
            UshortValue = level;
            InputChangeHandlerWrapper.RunAll( OnAnalogChange );
        }
    }

    /// <summary>Text of at most maxLength characters; what is longer is cut at the end.</summary>
    public class CrestronString
    {
        readonly int maxLength;
        string text = "";

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner ) : this( maxLength ) { }
        protected CrestronString( int maxLength ) { this.maxLength = maxLength; }

        public void UpdateValue( string value ) { text = value.Length > maxLength ? value.Substring( 0, maxLength ) : value; }
        public override string ToString() { return text; }
        public static implicit operator string( CrestronString value ) { return value.text; }
    }

    public class StringInput : CrestronString
    {
        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        public StringInput( uint index, int maxLength, SplusObject owner ) : base( maxLength ) { }

        /// <summary>Host side: the text that comes in replaces the input's text, then its handlers run.</summary>
        public virtual void Change( string text )
        {
            UpdateValue( text );
            InputChangeHandlerWrapper.RunAll( OnSerialChange );
        }
    }

    public class BufferInput : StringInput
    {
        public BufferInput( uint index, int maxLength, SplusObject owner ) : base( index, maxLength, owner ) { }

        /// <summary>Host side: the text that comes in is appended to what the handlers left.</summary>
        public override void Change( string text ) { base.Change( ToString() + text ); }
    }

    /// <summary>Host side of an output: its value, and Changed each time the module sets it.</summary>
    public class SplusOutput<T>
    {
        T value;
        public event Action<T> Changed;
        public T Value
        {
            get { return value; }
            set { this.value = value; if ( Changed != null ) Changed( value ); }
        }
    }

    public class DigitalOutput : SplusOutput<ushort>
    {
        public DigitalOutput( uint index, SplusObject owner ) { }
    }

    public class AnalogOutput : SplusOutput<ushort>
    {
        public AnalogOutput( uint index, SplusObject owner ) { }
    }

    public class StringOutput : SplusOutput<string>
    {
        public StringOutput( uint index, SplusObject owner ) { Value = ""; }
        public void UpdateValue( string text ) { Value = text; }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int value, bool first, bool second ) { }
    }

    /// <summary>Base of the module's NVRAM structure. The module's has no fields, so there is
    /// nothing to list and nothing to keep.</summary>
    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject owner ) { }
        public void PopulateCustomAttributeList( bool populate ) { }
    }

    public class SocketInfo
    {
        public SocketInfo( int count, SplusObject owner ) { }
        public string ResolveHostName( string hostName ) { return Dns.GetHostAddresses( hostName )[0].ToString(); }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName;
    }
}
