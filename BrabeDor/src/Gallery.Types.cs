// The gallery program's own native types (Ca*, c*, s*) that Module1 points at. Module1 reads them only
// through byte offsets; sizes are given where it steps through arrays of them.
using System.Runtime.InteropServices;

/// <summary>Vector element: 2048 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 2048)]
public struct CaFileRedirection { }
/// <summary>
/// Declared without a size, so as an empty C# struct its sizeof is 1: it serves as a pointer
/// target, but pointer arithmetic on it steps one byte, not an element size like the sized types
/// above.
/// </summary>
public struct CaGalleryArtwork { }
public struct CaGalleryArtworkPropertiesV3 { }
public struct CaGalleryLRUList { }
/// <summary>
/// The outer struct has no fields; it only scopes the nested names, which are reached as
/// CaGalleryLayout.CaLink and so on.
/// </summary>
public struct CaGalleryLayout
{
    public struct CaCustomObject { }
    public struct CaLink { }
    public struct CaLinkModel { }
    public struct CaModel { }
    public struct CaRoomObject { }
    public struct CaVisibility { }
}
public struct CaGalleryLayoutObject { }
/// <summary>
/// V1, V2 and V3 are unrelated types, so a pointer to one converts to another only by an explicit
/// cast.
/// </summary>
public struct CaGalleryLayoutPropertiesV1 { }
public struct CaGalleryLayoutPropertiesV2 { }
public struct CaGalleryLayoutPropertiesV3 { }
public struct CaGalleryModel { }
public struct CaGalleryModelPropertiesV2 { }
public struct CaGalleryPointLight { }
public struct CaGalleryPointLightPropertiesV4 { }
public struct CaGalleryPropertiesV3 { }
public struct CaGalleryPropertiesV4 { }
public struct CaGalleryPropertiesV5 { }
public struct CaGallerySpotLight { }
public struct CaGallerySpotLightPropertiesV4 { }
/// <summary>Vector element: 1052 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 1052)]
public struct CaLayoutDescriptor { }
/// <summary>Vector element: 2172 bytes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 2172)]
public struct CaLightDescriptor { }
public struct CaLightInfo { }
public struct CaLightModelV1 { }
public struct CaLightModelV2 { }
public struct CaLightModelV3 { }
public struct CaLightModelV4 { }
/// <summary>
/// Without explicit values Location is 0, Furniture 1 and Light 2; reordering or inserting members
/// changes these numbers.
/// </summary>
public enum CaPackageType { Location, Furniture, Light }
public struct cApplication { }
public struct cClouds
{
    public struct sCloud { }
}
public struct cFadeBlackTransition { }
public struct cFadeWhiteTransition { }
public struct cFireEffect { }
public struct cFrameModels
{
    public struct sFrame { }
}
/// <summary>
/// Holds only the nested element type; at 12 bytes, 5 selected objects span 60 bytes and element i
/// starts 12 × i bytes in.
/// </summary>
public struct cGalleria
{
    /// <summary>Vector element: 12 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public struct GeSelectedObject { }
}
public struct cGalleryApplication { }
public struct cGalleryCamera { }
/// <summary>
/// cCollisionTriangle is 84 bytes and GeIntersection 28, so 10 triangles span 840 bytes;
/// GeCollisionSphere has no size and its sizeof is 1.
/// </summary>
public struct cGalleryCollision
{
    public struct GeCollisionSphere { }
    /// <summary>Vector element: 28 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    public struct GeIntersection { }
    /// <summary>Vector element: 84 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 84)]
    public struct cCollisionTriangle { }
}
public struct cGalleryEnvironment
{
    public struct sBillboard { }
}
public struct cLavaSheet { }
public struct cLightEffect { }
public struct cM3UPlayList { }
public struct cScreenTransitions { }
public struct cShadowMapEdge { }
public struct cShadowMapEdgeList { }
public struct cShadowMapList { }
public struct cShadowMapTriangleList { }
public struct cShadowMapVertexList { }
public struct cShadowMapVertexUVList { }
public struct cSkySphere { }
public struct cStaticLight { }
public struct cStaticShadowCaster { }
public struct cStaticVertexLight { }
public struct cSunFlare
{
    public struct sSunFlareBitmap { }
    public struct sSunFlareReflection { }
}
public struct cTrianglePointerList { }
public struct cWaterSheet { }
public struct cWindowsApplication { }
public struct sFader { }
public struct sGalleryFileItem { }
public struct sGalleryHUD { }
public struct sHelpHUD { }
public struct sLightMapTriangle { }
public struct sPictureHUD { }
public struct sShadowMap { }
public struct sShadowMapTriangle { }
public struct sShadowMapVertexUV { }
public struct sSkySphereProperties { }
public struct sSupportInfo { }
