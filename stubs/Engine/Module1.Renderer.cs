// Stand-in for the native engine's renderer (Direct3D render manager, render targets, effects,
// textures, light maps, reflections, picking), its application object and libaudio's track list,
// as the Builder's native code calls them. The 3D renderer is not rebuilt: render and submit calls
// do nothing and release calls have nothing to free. What the code queries is answered from the
// stand-in's own plain data: the scene camera (sort depth), the materials by id, the texture
// handles by name, the static lights applied by name, the active file redirection and the display
// characteristics. Nothing is drawn, so ray picking finds no geometry.
using System;
using System.Collections.Generic;
using System.IO;
using BrabeDor;
using libcore;
using libimage;
using libmaths;

internal unsafe partial class Module1
{
    private static readonly Dictionary<int, int> rendererMaterials = new Dictionary<int, int>();
    private static readonly Dictionary<string, int> rendererTextures = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    private static readonly HashSet<string> appliedStaticLights = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    private static string redirectFrom, redirectTo;

    /// <summary>The application object, and with it the render manager gpRenderer: zeroed records in the low arena.</summary>
    internal static cApplication* CreateApplication()
    {
        if (gpRenderer == null) {
            gpRenderer = (GeRenderManager*)ArenaAllocate(4096);
        }
        return (cApplication*)ArenaAllocate(0x10000);
    }

    private static GeDisplayCharacteristics* displayCharacteristics;

    /// <summary>The renderer's display characteristics (size, depth, full screen at 12, ...): a zeroed record in the low arena.</summary>
    internal static GeDisplayCharacteristics* TheDisplayCharacteristics()
    {
        if (displayCharacteristics == null) {
            displayCharacteristics = (GeDisplayCharacteristics*)ArenaAllocate(48);
        }
        return displayCharacteristics;
    }

    /// <summary>The renderer is ready once it exists.</summary>
    internal static bool QueryReady() => gpRenderer != null;

    // Drawing: nothing is drawn.
    internal static void AddRenderCallback(GeRenderManager* renderer, int layer, void* callbackObject, float depth, int flags) { }
    internal static void SubmitEntity(GeRenderManager* renderer, int layer, GeEntity* entity, int cache, int pass) { }
    internal static void RenderEntity(GeRenderManager* renderer, int layer, GeEntity* entity, int cache, int pass) { }
    internal static void RenderLayoutEntity(GeRenderManager* renderer, int layer, GeEntity* entity, int cache, int pass) { }
    internal static void ApplyRenderGroupMaterial(CaGalleryModel* model, GeRenderGroup* group, GeNode* node) { }
    internal static void ResetRenderGroupMaterial(CaGalleryModel* model, GeRenderGroup* group) { }
    internal static void ApplyTransparentGeometry(CaGalleryModel* model, GeMeshGeometry* geometry, GeNode* node) { }
    internal static void UpdateClouds(cClouds* clouds) { }
    internal static void SwapTechniqueEffect(GeD3D9RenderTechniques* techniques, int fromEffectID, int toEffectID) { }
    internal static void CreateReflectionTextures() { }
    internal static void DestroyReflectionTextures() { }
    internal static void EnableGalleriaReflections(cGalleria* galleria, bool reflections) { }
    internal static void DisableGalleriaReflections(cGalleria* galleria, bool reflections) { }
    internal static void RemoveReflectionPlane(int plane) { }
    internal static void RunStaticLightingPhase2(void* staticLighting, GePhase2ThreadParams* threadParams) { }
    internal static void RunStaticLightingPhase4(void* staticLighting, GePhase4ThreadParams* threadParams) { }
    internal static void RemoveStaticLightingObject(void* staticLighting, ObjectName* name) { }
    internal static void* GetLightMapSystem(GeRenderManager* renderer) => renderer;
    internal static void RegenerateLightMaps(void* lightMapSystem) { }
    internal static void* GetStaticLighting(GeRenderManager* renderer) => renderer;

    /// <summary>The depth of a point in front of the scene camera: along its view direction (row 2 of its world matrix) from its position (row 3).</summary>
    internal static float GetSortDepth(GeRenderManager* renderer, GeVector3* point)
    {
        GetActiveScene();
        float* world = (float*)GetTransformMatrix(*(int*)((byte*)GetManagerCamera(null) + 60));
        float depth = 0;
        for (int i = 0; i < 3; i++) {
            depth += (((float*)point)[i] - world[12 + i]) * world[8 + i];
        }
        return depth;
    }

    // Resources: handles the stand-in never filled, so there is nothing to release.
    internal static void ReleaseGroupHandle(GeRenderManager* renderer, int handle) { }
    internal static void ReleaseBufferHandle(GeRenderManager* renderer, int handle) { }
    internal static void ReleaseRendererResource(GeRenderManager* renderer, int handle) { }
    internal static void ReleaseResource(int handle) { }
    internal static int GetLightResource(int index, BitmapName* uniqueName) => -1;
    internal static int GetShadowResource(int index, BitmapName* uniqueName) => -1;
    internal static void DestroyRenderGroup(GeRenderGroup* group) { }
    internal static void DestructRenderEffect(GeRenderEffect* effect) { }
    internal static void DestructJsonTexture(JSONTexture* texture) { }
    internal static void DestroyMovieTexture(GeDirectShowMovieTexture* texture) { }
    internal static void DestroyScreenTransitions(cScreenTransitions* transitions) { }
    internal static void DestructSpatialiser(GeRectangleSpacialiser* spatialiser) { }
    internal static void DestroyMeshRenderer(GeMeshRenderer* renderer, bool release) { }
    internal static void krv(CaTextureSwap* swap, bool newId) { }
    internal static void krw(CaTextureSwap* swap) { }
    internal static void LoadPatternAndTexture(cGalleria* galleria, int reason, BitmapName* patternFileName, BitmapName* textureFileName) { }
    internal static void LoadPattern(cGalleria* galleria, int reason, BitmapName* patternFileName) { }
    internal static void DestructTrackList(libaudio.GeTrackList* trackList) { }

    /// <summary>A texture's handle by file name: the same name always gives the same handle.</summary>
    internal static int GetTextureHandle(GeRenderManager* renderer, BitmapName* fileName, int flags)
    {
        string name = new string((char*)fileName);
        if (!rendererTextures.TryGetValue(name, out int handle)) {
            rendererTextures[name] = handle = rendererTextures.Count;
        }
        return handle;
    }

    internal static void ReleaseTexture(GeRenderManager* renderer, int texture) { }
    internal static void ReleaseTexture(GeRenderManager* renderer, GeSplitMipBitmapTexture* texture) { }

    /// <summary>The material of a render group: its id at 0.</summary>
    internal static int GetRenderGroupMaterialId(GeRenderGroup* group) => *(int*)group;

    /// <summary>A material by id: a visible default material (flag bit 27 at 0x4c) made on first use.</summary>
    internal static GeMaterial* GetMaterialById(GeRenderManager* renderer, int materialId)
    {
        if (!rendererMaterials.TryGetValue(materialId, out int material)) {
            rendererMaterials[materialId] = material = (int)ArenaAllocate(128);
            *(uint*)(material + 0x4c) = 1u << 27;
        }
        return (GeMaterial*)material;
    }

    /// <summary>A sampler's texture index (the short at 4 that SetSamplerTextureIndex writes).</summary>
    internal static int GetSamplerTextureIndex(GeRenderEffectSampler* sampler) => *(short*)((byte*)sampler + 4);

    /// <summary>Sets up an effect: its id (the short at 0) is the first argument.</summary>
    internal static void InitRenderEffect(GeRenderEffect* effect, int effectID, GeRenderEffect.GeBasicEffect basicEffect, int flags) => SetRenderEffectId(effect, effectID);

    /// <summary>A parameter's destructor: its name (a std::string at 0) and its value buffer (at 32).</summary>
    internal static void DestructParameter(GeRenderEffect.GeParameter* parameter)
    {
        ReleaseStringText(parameter, 1);
        ArenaFree((void*)*(int*)((byte*)parameter + 32));
        *(int*)((byte*)parameter + 32) = 0;
        *(int*)((byte*)parameter + 36) = 0;
    }

    /// <summary>An engine bitmap's destructor: frees its pixels (the pointer at 4).</summary>
    internal static void FreeBitmap(GeBitmap* bitmap)
    {
        core_free(*(int*)((byte*)bitmap + 4));
        *(int*)((byte*)bitmap + 4) = 0;
    }

    internal static void DestructBitmap(GeBitmap* bitmap) => FreeBitmap(bitmap);

    /// <summary>
    /// Reads an image file into an engine bitmap: 32 bits a pixel (bytes blue, green, red, alpha),
    /// rows top down, its pixels (at 4) in the low arena, width at 8, height at 12, format code 0
    /// at 16, bits a pixel at 68. False, with the bitmap untouched, when the file is no image.
    /// </summary>
    internal static bool LoadBitmapFromFile(GeBitmap* bitmap, char* fileName, bool flag)
    {
        try {
            using (FileStream file = File.OpenRead(new string(fileName))) {
                return LoadBitmap(bitmap, file);
            }
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
    }

    /// <summary>The same from an image file's fileSize bytes in memory; the format is read from the data.</summary>
    internal static bool LoadBitmap(GeBitmap* bitmap, sbyte* file, uint fileSize, GeBitmap.GeFileFormat fileFormat, bool flag)
    {
        using (UnmanagedMemoryStream data = new UnmanagedMemoryStream((byte*)file, fileSize)) {
            return LoadBitmap(bitmap, data);
        }
    }

    private static bool LoadBitmap(GeBitmap* bitmap, Stream data)
    {
        System.Drawing.Bitmap image;
        try {
            image = new System.Drawing.Bitmap(data);
        } catch (ArgumentException) {
            return false;
        }
        using (image) {
            int width = image.Width, height = image.Height;
            System.Drawing.Imaging.BitmapData lockData = image.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            byte* pixels = (byte*)ArenaAllocate((uint)(width * height * 4));
            for (int y = 0; y < height; y++) {
                Buffer.MemoryCopy((byte*)lockData.Scan0 + y * lockData.Stride, pixels + y * width * 4, width * 4, width * 4);
            }
            image.UnlockBits(lockData);
            FreeBitmap(bitmap);
            *(int*)((byte*)bitmap + 4) = (int)pixels;
            *(int*)((byte*)bitmap + 8) = width;
            *(int*)((byte*)bitmap + 12) = height;
            *(int*)((byte*)bitmap + 16) = 0;
            *(int*)((byte*)bitmap + 68) = 32;
            return true;
        }
    }

    // Render targets
    internal static void* GetRenderManager() => gpRenderer;
    internal static void* GetRenderTargetSurface(GeRenderTarget* target, int level) => null;
    internal static void ReleaseSurface(void* surface) { }
    internal static void RemoveRenderTarget(void* manager, GeRenderTarget* target) { }

    /// <summary>A render target's destructor; bit 0 of flags frees it.</summary>
    internal static void* DestroyRenderTarget(GeRenderTarget* target, uint flags)
    {
        if ((flags & 1) != 0) {
            delete(target);
        }
        return target;
    }

    /// <summary>A quad polygon starts empty.</summary>
    internal static void InitQuadPolygon(GeQuadPolygon* polygon) => memset(polygon, 0, 64);

    // Picking: nothing is drawn, so no ray meets the scene's geometry.
    internal static bool IntersectRay(GeVector3* position, GeVector3* direction, GeVector3* intersection, GeVector3* normal, GeRenderGroup** group, GeMeshRenderer* renderer, int mode) => false;
    internal static bool IntersectModelRay(GeVector3* position, GeVector3* direction, GeVector3* intersection, GeVector3* normal, GeRenderGroup** group, GeMeshRenderer* renderer, int mode) => false;
    internal static bool ModelContainsPosition(CaGalleryLayout.CaModel* model, GeVector3Lite* position) => false;

    // Static lighting: the lights applied, by name.
    internal static bool CanApplyStaticLight(GeStaticLightManager* manager, BitmapName* uniqueName, bool extractName) => File.Exists(StaticLightName(uniqueName, extractName));

    internal static void ApplyStaticLight(GeStaticLightManager* manager, BitmapName* uniqueName, bool extractName, bool resetDynamicLighting) => appliedStaticLights.Add(StaticLightName(uniqueName, extractName));

    internal static void UnloadStaticLight(GeStaticLightManager* manager, BitmapName* uniqueName, bool extractName) => appliedStaticLights.Remove(StaticLightName(uniqueName, extractName));

    internal static void UpdateStaticLights(GeStaticLightManager* manager) { }

    private static string StaticLightName(BitmapName* uniqueName, bool extractName)
    {
        string name = new string((char*)uniqueName);
        return extractName ? name.Substring(name.LastIndexOfAny(new[] { '\\', '/' }) + 1) : name;
    }

    // File redirection: while one is active, files under its first folder are looked for under its second.
    internal static void BeginRedirect(GeRenderManager* renderer, BitmapName* from, BitmapName* to)
    {
        redirectFrom = new string((char*)from);
        redirectTo = new string((char*)to);
    }

    internal static void EndRedirect(GeRenderManager* renderer) => redirectFrom = redirectTo = null;

    /// <summary>Gives the redirected name of a file under the active redirection's folder; false when none applies.</summary>
    internal static bool GetRedirectedFile(char* fileName, BitmapName* redirectedName, bool mustExist, int flags)
    {
        string name = new string(fileName);
        if (string.IsNullOrEmpty(redirectFrom) || !name.StartsWith(redirectFrom, StringComparison.OrdinalIgnoreCase)) {
            return false;
        }
        string redirected = redirectTo + name.Substring(redirectFrom.Length);
        if (mustExist && !File.Exists(redirected)) {
            return false;
        }
        SetNameText(redirectedName, redirected);
        return true;
    }

    // The galleria's render target (a second view) is never active in the stand-in.
    internal static void* GetGalleriaTarget(cGalleria* galleria) => null;
    internal static bool IsGalleriaTargetActive(void* target) => false;
    internal static void RefreshGalleriaTarget(void* target) { }

    // Containers the renderer hands over: vectors of 4-byte slots (begin, end, capacity end at 12, 16, 20).
    internal static uint GetPointerVectorSize(StdTypes.kx* vector) => (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / 4;
    internal static uint CapacityVo(StdTypes.JsonTexturePtrVector* vector) => (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12)) / 4;

    internal static void ClearVectorStorage(StdTypes.VectorBaseImpl* vector)
    {
        ArenaFree((void*)*(int*)((byte*)vector + 12));
        *(int*)((byte*)vector + 12) = *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 20) = 0;
    }
}
