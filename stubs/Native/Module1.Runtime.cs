// Stand-in for the C runtime's wide-string functions (wcslen, wcsncpy_s, wcscat_s) and kernel32's
// InterlockedExchange, which the decompiled Module1 code of the Uploader and the Builder calls unqualified.
// Error returns follow the C runtime: 0 on success, EINVAL (22) for a null argument, ERANGE (34) when the
// result does not fit, in which case the destination is left empty.
using System.Threading;

internal partial class Module1
{
    internal static unsafe uint wcslen(char* p0)
    {
        uint n = 0;
        while (p0[n] != '\0')
            n++;
        return n;
    }

    /// <summary>Copies at most p3 characters of p2 into the p1-character buffer p0 and terminates it.</summary>
    internal static unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3)
    {
        if (p0 == null || p1 == 0)
            return 22;
        uint n = 0;
        while (p2 != null && n < p3 && p2[n] != '\0')
            n++;
        if (p2 == null || n >= p1)
        {
            *p0 = '\0';
            return p2 == null ? 22 : 34;
        }
        for (uint i = 0; i < n; i++)
            p0[i] = p2[i];
        p0[n] = '\0';
        return 0;
    }

    /// <summary>Appends p2 to the terminated string in the p1-character buffer p0.</summary>
    internal static unsafe int wcscat_s(char* p0, uint p1, char* p2)
    {
        if (p0 == null || p1 == 0)
            return 22;
        uint length = 0;
        while (length < p1 && p0[length] != '\0')
            length++;
        if (p2 == null || length == p1)
        {
            *p0 = '\0';
            return 22;
        }
        int result = wcsncpy_s(p0 + length, p1 - length, p2, uint.MaxValue);
        if (result != 0)
            *p0 = '\0';
        return result;
    }

    internal static unsafe int InterlockedExchange(int* p0, int p1)
    {
        return Interlocked.Exchange(ref *p0, p1);
    }
}
