// Stand-in for the engine's fixed wide-character buffers: dx, a wchar_t[512] (1024 bytes), and dw, the
// file-name type derived from it, which the code always casts to dx*.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1024)]
public struct dx { }

[StructLayout(LayoutKind.Sequential, Size = 1024)]
public struct dw { }
