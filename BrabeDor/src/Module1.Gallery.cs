// The Builder's own gallery functions that Module1 calls and nothing defines: the undo actions'
// setters, which apply their value to the object the action names (its 24-byte name at 36) in the
// engine's scene; the sizes and scales of furniture and lights; property-block copies and
// upgrades; descriptors' destructors; the selection; the audio faders; the preferences' folder.
// What is drawn of an artwork, a light effect or a layout is the renderer's and does nothing here.
using System;
using System.IO;
using BrabeDor;
using libcore;
using libmaths;

internal unsafe partial class Module1
{
    // The actions: each applies its value to the scene object it names.
    internal static void SetArtworkTransformMatrix(GeActionArtworkTransform* action, GeMatrix44* matrix) => SetSceneValue((ObjectName*)((byte*)action + 36), "transform", FloatsText((float*)matrix, 16));
    internal static void SetFurnitureTransformMatrix(GeActionFurnitureTransform* action, GeMatrix44* matrix) => SetSceneValue((ObjectName*)((byte*)action + 36), "transform", FloatsText((float*)matrix, 16));
    internal static void SetLightTransformMatrix(GeActionLightTransform* action, GeMatrix44* matrix) => SetSceneValue((ObjectName*)((byte*)action + 36), "transform", FloatsText((float*)matrix, 16));
    internal static void SetFurnitureAngle(GeActionFurnitureAngle* action, float angle) => SetSceneValue((ObjectName*)((byte*)action + 36), "angle", FloatsText(&angle, 1));
    internal static void SetFurnitureScale(GeActionFurnitureScale* action, float scale) => SetSceneValue((ObjectName*)((byte*)action + 36), "scale", FloatsText(&scale, 1));
    internal static void SetLightAngle(GeActionLightAngle* action, float angle) => SetSceneValue((ObjectName*)((byte*)action + 36), "angle", FloatsText(&angle, 1));
    internal static void SetLightScale(GeActionLightScale* action, float scale) => SetSceneValue((ObjectName*)((byte*)action + 36), "scale", FloatsText(&scale, 1));

    internal static void SetArtworkWidth(GeActionArtworkWidth* action, float width) => SetSceneValue((ObjectName*)((byte*)action + 36), "width", FloatsText(&width, 1));
    internal static void SetArtworkHeight(GeActionArtworkHeight* action, float height) => SetSceneValue((ObjectName*)((byte*)action + 36), "height", FloatsText(&height, 1));

    /// <summary>Carries the action out again: its redo.</summary>
    internal static void InvokeAction(GeAction* action) { }

    /// <summary>An action's destructor: its description (a wstring at 4).</summary>
    internal static void DestroyAction(GeAction* action) => ReleaseStringText((byte*)action + 4, 2);

    /// <summary>Records an object's size or scale in the scene's data for it.</summary>
    private static void SetObjectScale(void* entity, float scale)
    {
        Module1.SceneObject o = sceneObjects.Find(s => s.Object == entity);
        if (o != null) {
            o.Values["scale"] = FloatsText(&scale, 1);
        }
    }

    internal static void ApplyFurnitureScale(CaGalleryFurniture* furniture, float scale) => SetObjectScale(furniture, scale);
    internal static void ApplyPointLightSize(CaGalleryPointLight* light, float size) => SetObjectScale(light, size);
    internal static void ApplySpotLightSize(CaGallerySpotLight* light, float size) => SetObjectScale(light, size);
    internal static void UpdateFurnitureLayout(CaGalleryFurniture* furniture) { }
    internal static void UpdateArtwork(CaGalleryArtwork* artwork, bool reloadArtwork, bool reloadFrame, bool updateModel) { }
    internal static void RefreshArtwork(CaGalleryArtwork* artwork, bool reloadArtwork, bool reloadFrame, bool updateModel) => UpdateArtwork(artwork, reloadArtwork, reloadFrame, updateModel);
    internal static void ReleaseArtworkResources(CaGalleryArtwork* artwork, bool releaseArtwork, bool releaseFrame, bool releaseModel) { }
    internal static void SetLightEffectPosition(cLightEffect* effect, GeVector3Lite* position) { }
    internal static void SetEnvironmentRelatedOverride(cGalleryEnvironment* environment, char* relatedName, bool overrideRelated) { }

    /// <summary>A parent link's copy: the parent's name (24 bytes) and the matrix at 28.</summary>
    internal static CaParentObject* InitParentObject(CaParentObject* target, CaParentObject* source)
    {
        Buffer.MemoryCopy(source, target, 92, 92);
        return target;
    }

    /// <summary>The artwork's property block (the 32-bit slot at 56).</summary>
    internal static CaGalleryArtworkPropertiesV3* GetArtworkPropertiesBlock(CaGalleryArtwork* artwork) => (CaGalleryArtworkPropertiesV3*)*(uint*)((byte*)artwork + 56);

    /// <summary>The gallery's properties (at 200).</summary>
    internal static void* GetGalleryPropertiesBlock(cGalleria* galleria) => GetGalleryProperties(galleria);

    /// <summary>The gallery's layout object: none is loaded into the stand-in's galleria.</summary>
    internal static CaGalleryLayoutObject* GetGalleryLayoutObject(cGalleria* galleria) => null;

    /// <summary>Artwork properties: the block up to the end of the matrix at 0x3160.</summary>
    internal static void AssignArtworkProperties(CaGalleryArtworkPropertiesV3* target, CaGalleryArtworkPropertiesV3* source) => Buffer.MemoryCopy(source, target, 0x31a0, 0x31a0);

    /// <summary>Light properties: the point light's 128 bytes, the spot light's 152 (their light models follow).</summary>
    internal static void AssignPointLightBaseProperties(GePointLightProperties* target, GePointLightProperties* source) => InitPointLightProperties(target, source);
    internal static void AssignSpotLightBaseProperties(GeSpotLightProperties* target, GeSpotLightProperties* source) => InitSpotLightProperties(target, source);

    /// <summary>A light model with no file or name, no rotation (w = 1 at 1060), size 1, and no parent.</summary>
    internal static void InitLightModel(CaLightModelV4* model)
    {
        memset(model, 0, 1124);
        *(float*)((byte*)model + 1060) = 1f;
        *(float*)((byte*)model + 1120) = 1f;
        InitParentObject((CaParentObject*)((byte*)model + 1124));
    }

    /// <summary>Layout properties, version 2 (1236 bytes): from a gallery name, the rest cleared.</summary>
    internal static void InitLayoutPropertiesV2(CaGalleryLayoutPropertiesV2* target, char* galleryName)
    {
        memset(target, 0, 1236);
        wcsncpy_s((char*)target, 512u, galleryName, 511u);
    }

    /// <summary>From version 1 (the gallery name), the rest cleared.</summary>
    internal static void InitLayoutPropertiesV2(CaGalleryLayoutPropertiesV2* target, CaGalleryLayoutPropertiesV1* source) => InitLayoutPropertiesV2(target, (char*)source);

    internal static void InitLayoutPropertiesV2(CaGalleryLayoutPropertiesV2* target, CaGalleryLayoutPropertiesV2* source) => Buffer.MemoryCopy(source, target, 1236, 1236);

    /// <summary>Gallery properties from version 3 (5300 bytes); what later versions add starts reset.</summary>
    internal static void InitGalleryPropertiesV5FromV3(CaGalleryPropertiesV5* target, CaGalleryPropertiesV3* source)
    {
        ResetPropertiesV4((CaGalleryPropertiesV4*)target);
        Buffer.MemoryCopy(source, target, 5300, 5300);
    }

    // Destructors of the descriptors: each begins with its name, a wstring.
    internal static void DestructLightDescriptor(CaLightDescriptor* descriptor) => ReleaseStringText(descriptor, 2);
    internal static void DisposeFurnitureDescriptor(CaFurnitureDescriptor* descriptor) => ReleaseStringText(descriptor, 2);
    internal static void DisposeMeshMaterial(GeMeshMaterial* material) { }

    /// <summary>Frees the swap list's storage (a vector at 0).</summary>
    internal static void ReleaseUndoableTextureSwaps(CaUndoableTextureSwapList* swaps) => DestroyVector(swaps);

    /// <summary>Drops a swap record: its renderer handle is released and its memory freed.</summary>
    internal static void DestroyUndoableTextureSwap(CaTextureSwap* swap, StdTypes.ListBase* allocator)
    {
        ReleaseRenderHandle(swap);
        delete(swap);
    }

    /// <summary>The index of a vertex equal to v in the list, or -1.</summary>
    internal static int FindShadowMapVertex(cShadowMapVertexList* list, GeVector3Lite* v)
    {
        for (int i = 0; i < GetSimpleCount((GeSimpleList*)list); i++) {
            float* p = (float*)GetSimpleElement((GeSimpleList*)list, i);
            if (p[0] == ((float*)v)[0] && p[1] == ((float*)v)[1] && p[2] == ((float*)v)[2]) {
                return i;
            }
        }
        return -1;
    }

    // The selection: a vector (at 168 of the galleria) of 12-byte records: entity, part, flag.
    /// <summary>Takes the entity out of the selection: false when it was not selected.</summary>
    internal static bool DeselectEntity(cGalleria* galleria, GeApplicationEntity* entity)
    {
        StdTypes.SelectionVector* selection = (StdTypes.SelectionVector*)((byte*)galleria + 168);
        int* slots = (int*)((byte*)selection + 12);
        for (int p = slots[0]; p < slots[1]; p += 12) {
            if (*(int*)p == (int)entity) {
                Buffer.MemoryCopy((void*)(p + 12), (void*)p, slots[1] - p - 12, slots[1] - p - 12);
                slots[1] -= 12;
                return true;
            }
        }
        return false;
    }

    /// <summary>Adds the entity (and the part of it picked) to the selection.</summary>
    internal static void SelectEntity(cGalleria* galleria, GeApplicationEntity* entity, int part, bool flag)
    {
        int* record = stackalloc int[3];
        record[0] = (int)entity;
        record[1] = part;
        record[2] = flag ? 1 : 0;
        VectorPushBack((byte*)galleria + 168, record, 12);
    }

    private static sFader** faders;

    /// <summary>The fader of an audio queue (0 to 7), made and initialised on first use.</summary>
    internal static sFader* GetFader(uint queue)
    {
        if (faders == null) {
            faders = (sFader**)ArenaAllocate(8u * (uint)sizeof(sFader*));
        }
        if (faders[queue] == null) {
            faders[queue] = InitFader((sFader*)ArenaAllocate(4096), queue, false, false);
        }
        return faders[queue];
    }

    private static BitmapName* preferencesPath;

    /// <summary>The file the preferences block is kept in, in the program's settings folder.</summary>
    internal static BitmapName* GetPreferencesPath(CaGalleryPreferences* preferences)
    {
        if (preferencesPath == null) {
            preferencesPath = (BitmapName*)ArenaAllocate(1024);
            SetNameText(preferencesPath, Path.GetFullPath(Path.Combine("Data Root", "System", "Preferences.dat")));
        }
        return preferencesPath;
    }
}
