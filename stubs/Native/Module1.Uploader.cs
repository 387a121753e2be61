// Stand-in for the native code only the Uploader's Module1 calls: the C++ runtime's std::string and
// std::wstring members (std.@string, std.wstring), ole32's CoInitializeEx/CoUninitialize, kernel32's Sleep, and
// libcore's file (GeFile) and RC4 (GeRC4Encrypter) functions.
// A string object keeps its heap buffer at +0 and its length in characters at +8. A GeFile handle is an
// index into this file's table of open streams.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    private static readonly List<FileStream> s_NativeFiles = new List<FileStream>();

    /// <summary>COM needs no set-up under Mono: S_OK.</summary>
    public static unsafe int CoInitializeEx(void* p0, uint p1) { return 0; }

    public static void CoUninitialize() { }

    public static void Sleep(uint milliseconds) { Thread.Sleep((int)milliseconds); }

    public static unsafe std.@string* ConstructNativeString(std.@string* p0)
    {
        *(IntPtr*)p0 = IntPtr.Zero;
        SetNativeString(p0, null, 0, null, 0, 1);
        return p0;
    }

    public static unsafe std.@string* AssignNativeString(std.@string* p0, std.@string* p1)
    {
        SetNativeString(p0, *(byte**)p1, *(int*)((byte*)p1 + 8), null, 0, 1);
        return p0;
    }

    public static unsafe std.@string* AppendNativeString(std.@string* p0, std.@string* p1)
    {
        SetNativeString(p0, *(byte**)p0, *(int*)((byte*)p0 + 8), *(byte**)p1, *(int*)((byte*)p1 + 8), 1);
        return p0;
    }

    public static unsafe sbyte* GetNativeStringChars(std.@string* p0) { return *(sbyte**)p0; }

    public static unsafe uint GetNativeStringLength(std.@string* p0) { return *(uint*)((byte*)p0 + 8); }

    public static unsafe void DestroyNativeString(std.@string* p0) { SetNativeString(p0, null, -1, null, 0, 1); }

    public static unsafe std.wstring* AssignNativeWideString(std.wstring* p0, std.wstring* p1)
    {
        SetNativeString(p0, *(byte**)p1, *(int*)((byte*)p1 + 8), null, 0, 2);
        return p0;
    }

    public static unsafe char* GetNativeWideStringChars(std.wstring* p0) { return *(char**)p0; }

    public static unsafe void DestroyNativeWideString(std.wstring* p0) { SetNativeString(p0, null, -1, null, 0, 2); }

    /// <summary>Stores a followed by b as the string's new text; a length of -1 only frees the buffer.</summary>
    private static unsafe void SetNativeString(void* t, byte* a, int na, byte* b, int nb, int charSize)
    {
        byte* buffer = null;
        if (na >= 0)
        {
            buffer = (byte*)Marshal.AllocHGlobal((na + nb + 1) * charSize);
            Buffer.MemoryCopy(a, buffer, na * charSize, na * charSize);
            Buffer.MemoryCopy(b, buffer + na * charSize, nb * charSize, nb * charSize);
            for (int i = 0; i < charSize; i++)
                buffer[(na + nb) * charSize + i] = 0;
        }
        if (*(IntPtr*)t != IntPtr.Zero)
            Marshal.FreeHGlobal(*(IntPtr*)t);
        *(byte**)t = buffer;
        *(int*)((byte*)t + 8) = Math.Max(na + nb, 0);
    }

    public static unsafe bool NativeOpenFile(libcore.GeFile* p0, char* p1, libcore.GeFileAccess p2, bool p3, libcore.GeFileCaching p4)
    {
        FileOptions[] caching = { FileOptions.None, FileOptions.SequentialScan, FileOptions.RandomAccess, FileOptions.WriteThrough };
        try
        {
            FileStream stream = new FileStream(new string(p1), p2 == libcore.GeFileAccess.Read ? FileMode.Open : p2 == libcore.GeFileAccess.Write ? FileMode.Create : FileMode.OpenOrCreate,
                p2 == libcore.GeFileAccess.Read ? FileAccess.Read : p2 == libcore.GeFileAccess.Write ? FileAccess.Write : FileAccess.ReadWrite,
                FileShare.Read, 4096, caching[(int)p4] | (p3 ? FileOptions.Asynchronous : FileOptions.None));
            s_NativeFiles.Add(stream);
            *(int*)p0 = s_NativeFiles.Count - 1;
            return true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return false;
        }
    }

    public static unsafe bool NativeWriteFile(void* p0, void* p1, uint p2)
    {
        try
        {
            new UnmanagedMemoryStream((byte*)p1, p2).CopyTo(s_NativeFiles[(int)(long)p0]);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
    }

    public static unsafe ulong NativeGetFileSize(void* p0) { return (ulong)s_NativeFiles[(int)(long)p0].Length; }

    public static unsafe void NativeCloseFile(libcore.GeFile* p0)
    {
        s_NativeFiles[*(int*)p0].Dispose();
        s_NativeFiles[*(int*)p0] = null;
        *(int*)p0 = -1;
    }

    /// <summary>RC4 key schedule from the 8-byte key at +0 into the table at +8; the two indexes at +264 and +268.</summary>
    public static unsafe void NativeRc4Reset(libcore.GeRC4Encrypter* p0)
    {
        byte* key = (byte*)p0, s = key + 8;
        for (int i = 0; i < 256; i++)
            s[i] = (byte)i;
        for (int i = 0, j = 0; i < 256; i++)
        {
            j = (j + s[i] + key[i % 8]) & 255;
            byte swap = s[i]; s[i] = s[j]; s[j] = swap;
        }
        *(int*)(key + 264) = 0;
        *(int*)(key + 268) = 0;
    }

    /// <summary>RC4 keystream XORed over the data in place; encrypting again decrypts.</summary>
    public static unsafe void NativeRc4Encrypt(libcore.GeRC4Encrypter* p0, void* p1, uint p2)
    {
        byte* s = (byte*)p0 + 8, data = (byte*)p1;
        int* i = (int*)((byte*)p0 + 264), j = (int*)((byte*)p0 + 268);
        for (uint n = 0; n < p2; n++)
        {
            *i = (*i + 1) & 255;
            *j = (*j + s[*i]) & 255;
            byte swap = s[*i]; s[*i] = s[*j]; s[*j] = swap;
            data[n] ^= s[(s[*i] + s[*j]) & 255];
        }
    }
}
