// The gallery program's own native types in namespace BrabeDor (tour, texture swaps, undo actions,
// JSON export) that Module1 points at through byte offsets.
using System.Runtime.InteropServices;

namespace BrabeDor
{
    /// <summary>Vector element: 2084 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 2084)]
    public struct CaFurnitureDescriptor { }
    public struct CaGalleryFurniture { }
    public struct CaGalleryFurniturePropertiesV3 { }
    /// <summary>Stepped by pointer increment; the vectors holding them count (end - begin) / 52.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 52)]
    public struct CaObjectReplaceTexture { }
    public struct CaParentObject { }
    public struct CaTextureSwap { }
    public struct CaTour
    {
        public struct CaArtworkSelection { }
        public struct CaCameraTransform { }
        public struct CaKey { }
        public struct CaTourHeader { }
    }
    public struct CaTourRecording { }
    public struct CaUndoRedo { }
    public struct CaUndoableTextureSwapList { }
    public struct CaUserInterfaceWidgets { }
    public struct GeAction { }
    public struct GeActionArtworkHeight { }
    public struct GeActionArtworkTransform { }
    public struct GeActionArtworkWidth { }
    public struct GeActionFurnitureAngle { }
    public struct GeActionFurnitureScale { }
    public struct GeActionFurnitureTransform { }
    public struct GeActionLightAngle { }
    public struct GeActionLightScale { }
    public struct GeActionLightTransform { }
    /// <summary>Vector element: 8 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct JSONAnimation { }
    /// <summary>Vector element: 132 bytes.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 132)]
    public struct JSONMaterial { }
    public struct JSONTexture { }
    public struct JSONWriter { }
}
