// Stand-in for the native engine's core library (libcore): the further name, text-buffer, file, timer and
// lock types that the Builder's native code (Module1) points at. Sizes follow the 32-bit layout where
// that code steps through arrays of them.
using System.Runtime.InteropServices;

namespace libcore
{
    /// <summary>A fixed name of 512 wide characters (1024 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 1024)]
    public struct BitmapName { }
    public struct ByteString { }
    public struct CoreCharBuffer { }
    public struct CoreNameBuffer { }
    public struct FixedWideString { }
    public struct GeASCIIFile { }
    public struct GeFrameTimer { }
    public struct GeLockMechanism { }
    public struct GeMD5Checksum { }
    public struct ImageProperty { }
    public struct NameBuffer { }
    public struct NativeText { }
    /// <summary>A fixed name, vector element: 24 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    public struct ObjectName { }
    public struct PropertyBlockLarge { }
    public struct PropertyBlockSmall { }
    public struct StringBuffer { }
    public struct WideBuffer1000 { }
    public struct FixedNarrowName { }
    public struct FixedNarrowString { }
}
