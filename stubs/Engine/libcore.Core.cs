// Stand-in for the native engine's core library (libcore): the file, string, lock and RC4 types that
// both the Builder's and the Uploader's native code point at. Sizes follow the 32-bit layout that code reads.
using System.Runtime.InteropServices;

namespace libcore
{
    /// <summary>int handle at +0 (-1 when closed), bool asynchronous at +4, two ints at +8 and +12.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct GeFile { }

    /// <summary>A std::string of the 32-bit runtime.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct GeString { }

    /// <summary>A std::wstring of the 32-bit runtime.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct GeWideString { }

    /// <summary>The 8-byte key at +0, then the cipher state (256-byte table and two indexes).</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8 + 256 + 8)]
    public struct GeRC4Encrypter { }

    /// <summary>An int lock word at +0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct GeStaticLockMechanism { }

    public enum GeFileAccess { Read, Write, ReadWrite }

    public enum GeFileCaching { Normal, Sequential, Random, NoBuffering }
}
