// Stand-in for the Active Template Library (ATL) types the Builder's native code points at.

namespace ATL
{
    public struct CAtlReleaseManagedClassFactories { }
    public struct CComCriticalSection { }
}
