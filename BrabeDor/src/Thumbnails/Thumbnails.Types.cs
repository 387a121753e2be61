// The gallery program's thumbnail types that Module1 points at through byte offsets.
using System.Runtime.InteropServices;

namespace Thumbnails
{
    /// <summary>Vector element: 1056 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 1056)]
    public struct CaThumbnail { }
    public struct CaThumbnailHeader { }
}
