// Stand-in for the processor's Crestron.SimplSharp namespace: only what the BLUARC module uses,
// written from its calls. The event and the mutex work over System.Threading.
using System.Threading;

namespace Crestron.SimplSharp
{
    public enum CrestronStringEncoding { eEncodingASCII }

    /// <summary>The module only creates one; nothing locks it.</summary>
    public class CCriticalSection { }

    public class CEvent
    {
        readonly ManualResetEvent handle = new ManualResetEvent( false );
        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait( int timeOutInMs ) { return handle.WaitOne( timeOutInMs ); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();
        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }
}
