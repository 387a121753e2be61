// Stand-in for the C++ standard library string objects the native code points at: std::string (std.aa) and
// std::wstring (std.cl), sized as the 32-bit runtime lays them out. Only their addresses are passed around.
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct aa { }

    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct cl { }
}
