// Stand-in for the native 3D engine's own types (Ge*, ColorHdr): scene, entity, light, mesh, material,
// texture, render and effect types as pointer targets of the Builder's native code, and the enums it
// uses as values.
using System.Runtime.InteropServices;

public struct ColorHdr { }
public struct GeActiveLights { }
public struct GeAmbientLight { }
public struct GeAmbientLightProperties { }
/// <summary>Vector element: 12 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct GeAnimationKey { }
public struct GeApplicationEntity { }
public struct GeAtomPhysicsProperties { }
public struct GeBitmapPacker { }
public enum GeBlendMode { }
public enum GeBlendOperation { }
public struct GeCamera { }
public enum GeCoreEntityType { }
public struct GeDirectShowMovieTexture { }
public struct GeDirectionalLight { }
public struct GeDisplayCharacteristics
{
    public enum GePostProcessType { }
}
public struct GeEntity { }
public struct GeEntityControl { }
public struct GeEntityOrder { }
public struct GeEntityProperties { }
public struct GeExtendedLightRange { }
public struct GeFrustum { }
public struct GeGeneralStatic { }
public struct GeGeneralStaticPropertiesV2 { }
public struct GeLensFlareOverlay { }
public struct GeLightCone { }
public struct GeLightControl { }
public struct GeLightMapVertex { }
public struct GeLightRange { }
public struct GeMTRandom { }
public struct GeMaterial { }
public struct GeMaterialProperties { }
/// <summary>Vector element: 20 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
public struct GeMeshGeometry
{
    public enum GeType { GeType_Transparent = 1 }
}
/// <summary>Vector element: 176 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 176)]
public struct GeMeshLight { }
/// <summary>Vector element: 436 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 436)]
public struct GeMeshMaterial { }
/// <summary>Vector element: 136 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 136)]
public struct GeMeshNode { }
public struct GeMeshRenderer { }
/// <summary>Vector element: 1128 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 1128)]
public struct GeMeshTexture { }
public struct GeNode { }
/// <summary>Vector element: 56 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
public struct GeNodeAnimation { }
public struct GeNodeAnimationKeys { }
public struct GeObjectLightMap { }
public struct GeOctree
{
    public struct GeNode { }
}
public struct GeParticle { }
public struct GePhase2ThreadParams { }
public struct GePhase4ThreadParams { }
public struct GePointLight { }
public struct GePointLightProperties { }
public struct GePolygon { }
public enum GePolygonType { }
public struct GePrimitiveBuffer { }
public enum GePrimitiveType { GE_TRIANGLES, GE_POINT_LIST, GE_LINE_LIST, GE_LINE_STRIP, GE_TRIANGLE_LIST, GE_TRIANGLE_STRIP, GE_TRIANGLE_FAN }
public struct GeQuadPolygon { }
public struct GeRect { }
public struct GeRectangleSpacialiser { }
public struct GeRenderCache { }
public struct GeRenderEffect
{
    public enum GeBasicEffect { eFullSmooth }
    /// <summary>Vector element: 40 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    public struct GeParameter
    {
        public enum GeType { Float, Vector4, Matrix44, GeType_Vector4 = Vector4 }
    }
}
public struct GeRenderEffectSampler { }
/// <summary>Render groups are walked by pointer increment; the bounding sphere at +32 ends the group.</summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
public struct GeRenderGroup { }
public struct GeRenderManager { }
public struct GeRenderOptions { }
public struct GeRenderTarget { }
public struct GeRenderer { }
/// <summary>Stepped by pointer increment; the vectors holding them count (end - begin) / 24.</summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct GeReplaceTexture { }
public struct GeSceneView { }
public struct GeSimpleList { }
public struct GeSplitMipBitmapTexture { }
public struct GeSpotLight { }
public struct GeSpotLightProperties { }
public struct GeStandardTexture { }
public struct GeStaticLightIndex { }
public struct GeStaticLightManager
{
    public struct GeStaticGeometry
    {
        public struct GeStaticTriangle { }
    }
}
public struct GeStaticLightingAlphaMap { }
public struct GeTextureInterface { }
public struct GeUVCoordinate { }
public struct GeUVRectangle { }
public struct GeVertexBuffer { }
