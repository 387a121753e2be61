// Stand-in for the C++ standard library string objects the native code points at: std::string (std.@string) and
// std::wstring (std.wstring), sized as the 32-bit runtime lays them out. Only their addresses are passed around.
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct @string { }

    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct wstring { }
}
