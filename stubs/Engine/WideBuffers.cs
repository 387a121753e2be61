// Stand-in for the engine's fixed wide-character buffers: FixedWideString, a wchar_t[512] (1024 bytes),
// and BitmapName, the file-name type derived from it, which the code always casts to FixedWideString*.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1024)]
public struct FixedWideString { }

[StructLayout(LayoutKind.Sequential, Size = 1024)]
public struct BitmapName { }
