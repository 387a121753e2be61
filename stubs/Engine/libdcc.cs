// Stand-in for the native engine's model-import library (libdcc): the imported scene, mesh, light and
// camera types and the conversion settings (with the conversion-control flags the Builder sets).
using System;
using System.Runtime.InteropServices;

namespace libdcc
{
    /// <summary>Vector element: 68 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 68)]
    public struct GeCamera { }
    [Flags]
    public enum GeConversionControl { CADDCC3D_SOLID = 1, CADDCC3D_MILLIMETER_UNITS = 2, CADDCC3D_TREE_VIA_META = 4, CADDCC3D_ANIMATION = 8, CADDCC3D_LIGHT = 16, CADDCC3D_CAMERA = 32 }
    public struct GeConversionParameters { }
    /// <summary>Vector element: 180 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 180)]
    public struct GeLight
    {
        public enum GeType { GeType_Point, GeType_Spot, GeType_Directional, gvPoint = GeType_Point, gvSpot = GeType_Spot }
    }
    public struct GeMesh { }
    public struct GeScene { }
}
