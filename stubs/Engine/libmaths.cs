// Stand-in for the native engine's maths library (libmaths): the vector, matrix, quaternion, geometry and
// random-number types the Builder's native code points at (it reads them through byte offsets).

namespace libmaths
{
    public struct FixedPoint16 { }
    public struct GeAxisAlignedBox { }
    public struct GeLineSegment2 { }
    public struct GeLineSegment3 { }
    public struct GeMatrix33 { }
    public struct GeMatrix44 { }
    public struct GePlane { }
    public struct GeQuaternion { }
    public struct GeRandom { }
    public struct GeRay3 { }
    public struct GeSphere { }
    public struct GeSpherical3 { }
    public struct GeSpherical3LH { }
    public struct GeSpherical3RH { }
    public struct GeTriangle3 { }
    public struct GeVector2 { }
    public struct GeVector3 { }
    public struct GeVector3Lite { }
    public struct GeVector4 { }
}
