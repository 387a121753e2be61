// Stand-in for the C runtime functions the Builder's native code calls (memory, narrow and wide
// strings, the secure _s forms and the invalid-parameter handler), as managed code. Case mapping
// follows the "C" locale the program runs in: only A-Z and a-z change. The _s forms return as
// wcsncpy_s does (stubs/Native/Module1.Runtime.cs, with wcslen and wcscat_s): 0 on success, EINVAL
// (22) for a null argument, ERANGE (34) when the result does not fit.
using System;

internal unsafe partial class Module1
{
    /// <summary>
    /// The CRT's handler for an invalid argument, a checked iterator out of range or a buffer too
    /// small: the CRT ends the program there, so nothing after the call runs.
    /// </summary>
    internal static void _invalid_parameter_noinfo()
    {
        throw new InvalidOperationException("C runtime: invalid parameter");
    }

    internal static void* memset(void* dest, int value, uint count)
    {
        byte* d = (byte*)dest;
        byte b = (byte)value;
        ulong wide = b * 0x0101010101010101ul;
        for (; count >= 8; count -= 8, d += 8) {
            *(ulong*)d = wide;
        }
        for (; count > 0; count--) {
            *d++ = b;
        }
        return dest;
    }

    /// <summary>memset on a block whose address is held in a 32-bit slot.</summary>
    internal static void* memset(int dest, int value, uint count)
    {
        return memset((void*)dest, value, count);
    }

    internal static void* memcpy(void* dest, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    internal static void* memcpy(int dest, void* src, uint count)
    {
        return memcpy((void*)dest, src, count);
    }

    /// <summary>
    /// Copies count bytes between ranges that may overlap. A destination smaller than count is
    /// zeroed.
    /// </summary>
    internal static int memmove_s(void* dest, uint destSize, void* src, uint count)
    {
        if (count == 0) {
            return 0;
        }
        if (dest == null || src == null) {
            return 22;
        }
        if (destSize < count) {
            memset(dest, 0, destSize);
            return 34;
        }
        Buffer.MemoryCopy(src, dest, destSize, count);
        return 0;
    }

    internal static int memcmp(void* a, void* b, uint count)
    {
        byte* p = (byte*)a, q = (byte*)b;
        for (uint i = 0; i < count; i++) {
            if (p[i] != q[i]) {
                return p[i] < q[i] ? -1 : 1;
            }
        }
        return 0;
    }

    internal static uint strlen(sbyte* text)
    {
        sbyte* end = text;
        while (*end != 0) {
            end++;
        }
        return (uint)(end - text);
    }

    /// <summary>Compares as unsigned chars; the sign of the result orders the two texts.</summary>
    internal static int strcmp(sbyte* a, sbyte* b)
    {
        while (*a != 0 && *a == *b) {
            a++;
            b++;
        }
        return (byte)*a - (byte)*b;
    }

    /// <summary>
    /// Copies at most count chars of src and a terminator into dest (destSize bytes). A text that
    /// does not fit leaves dest empty.
    /// </summary>
    internal static int strncpy_s(sbyte* dest, uint destSize, sbyte* src, uint count)
    {
        if (dest == null || destSize == 0) {
            return 22;
        }
        if (src == null) {
            *dest = 0;
            return 22;
        }
        uint n = 0;
        while (n < count && src[n] != 0) {
            n++;
        }
        if (n >= destSize) {
            *dest = 0;
            return 34;
        }
        for (uint i = 0; i < n; i++) {
            dest[i] = src[i];
        }
        dest[n] = 0;
        return 0;
    }

    internal static int wcscmp(char* a, char* b)
    {
        while (*a != 0 && *a == *b) {
            a++;
            b++;
        }
        return *a - *b;
    }

    private static char LowerAscii(char c) => c >= 'A' && c <= 'Z' ? (char)(c + 32) : c;

    private static char UpperAscii(char c) => c >= 'a' && c <= 'z' ? (char)(c - 32) : c;

    /// <summary>wcscmp after lower-casing both sides.</summary>
    internal static int _wcsicmp(char* a, char* b)
    {
        while (*a != 0 && LowerAscii(*a) == LowerAscii(*b)) {
            a++;
            b++;
        }
        return LowerAscii(*a) - LowerAscii(*b);
    }

    /// <summary>
    /// Upper-cases a terminated text in place within size chars. A buffer with no terminator
    /// within size chars is left empty.
    /// </summary>
    internal static int _wcsupr_s(char* text, uint size)
    {
        return MapWideCase(text, size, true);
    }

    internal static int _wcslwr_s(char* text, uint size)
    {
        return MapWideCase(text, size, false);
    }

    private static int MapWideCase(char* text, uint size, bool upper)
    {
        if (text == null) {
            return 22;
        }
        uint n = 0;
        while (n < size && text[n] != 0) {
            n++;
        }
        if (n == size) {
            if (size != 0) {
                *text = '\0';
            }
            return 22;
        }
        for (uint i = 0; i < n; i++) {
            text[i] = upper ? UpperAscii(text[i]) : LowerAscii(text[i]);
        }
        return 0;
    }

    // maths and search functions, called by their three-letter names
    internal static double pow(double x, double y) => Math.Pow(x, y);

    /// <summary>floorf.</summary>
    internal static float floorf(float x) => (float)Math.Floor(x);

    /// <summary>acosf.</summary>
    internal static float acosf(float x) => (float)Math.Acos(x);

    /// <summary>The compiler's float-to-int conversion (_ftol): truncates toward zero.</summary>
    internal static int TruncateToInt(float x) => (int)x;

    internal static int TruncateFloatToInt(float x) => (int)x;

    /// <summary>sincos: the sine to the first pointer, the cosine to the second.</summary>
    internal static void SinCos(float angle, float* sine, float* cosine)
    {
        *sine = (float)Math.Sin(angle);
        *cosine = (float)Math.Cos(angle);
    }

    /// <summary>wcsstr: the first place find occurs in text, or null; an empty find matches at once.</summary>
    internal static char* wcsstr(char* text, char* find)
    {
        for (; ; text++) {
            int i = 0;
            while (find[i] != 0 && text[i] == find[i]) {
                i++;
            }
            if (find[i] == 0) {
                return text;
            }
            if (*text == 0) {
                return null;
            }
        }
    }
}
