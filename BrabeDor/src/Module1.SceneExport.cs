/*
 * Small unsafe helpers for the scene export and gallery code, most of them reading or writing raw
 * memory at fixed byte offsets rather than through typed fields. One group returns fixed settings
 * or does nothing, whatever its argument. Another reads and writes flags, colours, timer, camera,
 * HUD and octree fields at set offsets. A third serves vector containers, which keep their buffer
 * start, used end and capacity end at offsets 12, 16 and 20 with an allocator at 8, and tree
 * containers, which keep a head node at 24 and a size at 28. Indexed accessors check the index
 * against the count derived from those offsets before computing an address, and each reserve
 * helper is paired with a release helper that frees what it set up. Addresses are held as 32-bit
 * ints throughout, and the statics dva, dwq and dwu are set from other statics.
 */
using System;

unsafe partial class Module1
{
    /// <summary>
    /// Takes no action, and the application pointer is not read.
    /// </summary>
    internal static void ResetApplication(cApplication* application)
    {
        return ;
    }

    /// <summary>
    /// Returns 10240 for any gallery application; the argument is not read, as in the other
    /// fixed-value getters below.
    /// </summary>
    internal static int GetGalleryBufferSize(cGalleryApplication* galleryApplication)
    {
        return 10240;
    }

    internal static int GetInitialMode(cApplication* application)
    {
        return 0;
    }

    internal static int GetUnitValue(cApplication* application)
    {
        return 1;
    }

    /// <summary>
    /// Returns 60 whatever the application holds.
    /// </summary>
    internal static int GetFrameRateLimit(cApplication* application)
    {
        return 60;
    }

    internal static int GetTextureSize(cApplication* application)
    {
        return 256;
    }

    internal static int GetGalleryTextureSize(cGalleryApplication* galleryApplication)
    {
        return 2048;
    }

    internal static bool IsDefaultEnabled(cApplication* application)
    {
        return true;
    }

    /// <summary>
    /// Accepts the text but does nothing with it or with the application.
    /// </summary>
    internal static void SetStatusText(cApplication* application, sbyte* String)
    {
        return ;
    }

    internal static bool IsVisibleFlag(cApplication* application)
    {
        return true;
    }

    internal static int GetStartIndex(cApplication* application)
    {
        return 0;
    }

    internal static int GetMaxItems(cApplication* application)
    {
        return 128;
    }

    internal static int GetDefaultIndex(cApplication* application)
    {
        return 0;
    }

    /// <summary>
    /// The Paused argument is not stored, so IsPausedFlag keeps returning false after this call.
    /// </summary>
    internal static void SetPaused(cApplication* application, bool Paused)
    {
        return ;
    }

    internal static bool IsPausedFlag(cApplication* application)
    {
        return false;
    }

    internal static bool IsGalleryReady(cGalleryApplication* galleryApplication)
    {
        return true;
    }

    internal static int GetWindowHeight(cApplication* application)
    {
        return 400;
    }

    internal static int GetWindowPadding(cApplication* application)
    {
        return 20;
    }

    /// <summary>
    /// The byte at offset 5 acts as a presence flag. When it is nonzero, the signed 16-bit value at
    /// offset 0 is widened to int, so a stored -3 comes back as -3. When the flag is zero, the
    /// result is 0 whatever the first two bytes hold.
    /// </summary>
    internal static int GetEffectValueOrZero(GeRenderEffect* effect)
    {
        int value;
        if (*(sbyte*)((byte*)effect + 5) != 0)
        {
            value = *(short*)effect;
        }
        else
        {
            value = 0;
        }

        return value;
    }

    internal static void ResetApplicationState(cApplication* application)
    {
        return ;
    }

    /// <summary>
    /// Writes the byte at offset 17; SetGalleryFlagB writes the neighbouring byte at 16, so the two
    /// flags are independent.
    /// </summary>
    internal static void SetGalleryFlagA(cGalleryApplication* galleryApplication, bool on)
    {
        *(bool*)((byte*)galleryApplication + 17) = on;
    }

    internal static cGalleryApplication* GetActiveGalleryApplication()
    {
        return ActiveGalleryApplication;
    }

    internal static void SetGalleryFlagB(cGalleryApplication* galleryApplication, bool on)
    {
        *(bool*)((byte*)galleryApplication + 16) = on;
    }

    /// <summary>
    /// Shifts the first 32-bit word as unsigned, then masks with 3, so the result is always 0 to 3;
    /// for example 0xC0000000 gives 3.
    /// </summary>
    internal static int GetEntityControlMode(GeEntityControl* control)
    {
        return (int)(*(uint*)control >> 30 & 3);
    }

    /// <summary>
    /// Reads bit 29 of the same word that GetEntityControlMode reads. The mask with 1 makes the
    /// arithmetic shift of a negative int harmless.
    /// </summary>
    internal static bool IsEntityControlFlagA(GeEntityControl* control)
    {
        return (*(int*)control >> 29 &1) != 0;
    }

    internal static bool IsEntityControlFlagB(GeEntityControl* control)
    {
        return (*(int*)control >> 28 &1) != 0;
    }

    /// <summary>
    /// Returns a pointer into the effect at offset 8, not a copy, so writes through it change the
    /// effect.
    /// </summary>
    internal static libcore.GeWideString* GetEffectWideString(GeRenderEffect* effect)
    {
        return (libcore.GeWideString*)((byte*)effect + 8);
    }

    internal static float GetMaterialOpacity(GeMaterialProperties* material)
    {
        return *(float*)((byte*)material + 68);
    }

    /// <summary>
    /// Any nonzero 32-bit value at offset 72 counts as true, not just 1.
    /// </summary>
    internal static bool HasMaterialTexture(GeMaterialProperties* material)
    {
        uint flag;
        if (*(int*)((byte*)material + 72) != 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return flag != 0;
    }

    internal static bool HasMaterialNormalMap(GeMaterialProperties* material)
    {
        uint flag;
        if (*(sbyte*)((byte*)material + 80) != 0)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return flag != 0;
    }

    /// <summary>
    /// Views the material's first bytes as an HDR colour; GetMaterialHdrColor gives a second
    /// colour-shaped region at offset 32.
    /// </summary>
    internal static ColorHdr* AsHdrColor(GeMaterialProperties* material)
    {
        return (ColorHdr*)material;
    }

    /// <summary>
    /// Bit 6 of the 32-bit word at offset 76; IsMaterialFlagTwentyEight reads bit 28 of the same
    /// word.
    /// </summary>
    internal static bool IsMaterialFlagSix(GeMaterialProperties* material)
    {
        return (*(int*)((byte*)material + 76) >> 6 &1) != 0;
    }

    internal static bool IsMaterialFlagTwentyEight(GeMaterialProperties* material)
    {
        return (*(int*)((byte*)material + 76) >> 28 &1) != 0;
    }

    internal static ColorHdr* GetMaterialHdrColor(GeMaterialProperties* material)
    {
        return (ColorHdr*)((byte*)material + 32);
    }

    /// <summary>
    /// Reads the 32-bit value at offset 30980 of the preferences block; any nonzero value is true.
    /// </summary>
    internal static bool IsPreferenceEnabled(CaGalleryPreferences* preferences)
    {
        uint flag;
        if (*(int*)((byte*)preferences + 30980) != 0)
        {
            flag = 1;
        } else {
            flag = 0;
        }
        return flag != 0;
    }

    /// <summary>
    /// Copies the static duz into the static dva.
    /// </summary>
    internal static void ResetDefaultValue()
    {
        dva = duz;
    }

    /// <summary>
    /// Sets the byte at offset 110 to 1; nothing here clears it again.
    /// </summary>
    internal static void MarkGalleriaDirty(cGalleria* galleria)
    {
        *(sbyte*)((byte*)galleria + 110) = 1;
    }

    /// <summary>
    /// The radius goes to offset 0 first because the angle at offset 8 divides the Y component by
    /// that stored radius. The angle from ComputeAtan2(z, x) goes to offset 4. Example: the vector
    /// (1, 0, 0) gives radius 1 and acosf(0), about 1.5708, at offset 8.
    /// </summary>
    internal static libmaths.GeSpherical3LH* SetSphericalFromVector(libmaths.GeSpherical3LH* spherical, libmaths.GeVector3* rhs)
    {
        *(float*)spherical = GetVector3Length(rhs);
        *(float*)((byte*)spherical + 8) = acosf((float)((double)GetVector3Y(rhs) / *(float*)spherical));
        *(float*)((byte*)spherical + 4) = ComputeAtan2(GetVector3Z(rhs), GetVector3X(rhs));
        return spherical;
    }

    internal static libmaths.GeSpherical3LH* ResetSphericalFromVector(libmaths.GeSpherical3LH* spherical, libmaths.GeVector3* rhs)
    {
        // Clears the struct through its GeSpherical3 view before SetSphericalFromVector overwrites
        // the three floats at offsets 0, 4 and 8.
        ZeroSpherical3((libmaths.GeSpherical3*)spherical);
        SetSphericalFromVector(spherical, rhs);
        return spherical;
    }

    internal static libmaths.GeMatrix44* GetCameraMatrix(cGalleryCamera* camera)
    {
        // The cast makes this call bind to the GeCamera* overload, so it forwards instead of
        // calling itself.
        return GetCameraMatrix((GeCamera*)camera);
    }

    internal static bool IsCameraActive(cGalleryCamera* camera)
    {
        // Nonzero means active; ResetCameraState sets this byte to 1.
        return *((byte*)camera + 248) != 0;
    }

    /// <summary>
    /// Stores the flag at offset 256, which ResetCameraState clears back to 0.
    /// </summary>
    internal static void SetCameraDoubleClick(cGalleryCamera* camera, bool DoubleClick)
    {
        *(bool*)((byte*)camera + 256) = DoubleClick;
    }

    /// <summary>
    /// Refreshes the derived timing fields from one seconds-per-frame value. Offset 0 keeps the raw
    /// value, but only when baseTime is true. The value scaled by the factor at offset 40 goes to
    /// offsets 20 and 4, its reciprocal to 8, and the scaled value times 60 to 24 and 12, with that
    /// figure's reciprocal at 16. Example: 0.02 with factor 0.5 gives 0.01, then 100, then 0.6 and
    /// about 1.667.
    /// </summary>
    internal static void UpdateFrameTimer(libcore.GeFrameTimer* timer, float secondsPerFrame, bool baseTime)
    {
        bool isBase = baseTime;
        bool expected = true;
        if (isBase == expected)
        {
            *(float*)timer = secondsPerFrame;
        }
        
        // Reuses the parameter for the scaled value, so offset 0 above always holds the unscaled
        // input. A zero factor makes the reciprocals at 8 and 16 infinite, because the division is
        // done in double.
        secondsPerFrame = (float)((double)secondsPerFrame * *(float*)((byte*)timer + 40));
        *(float*)((byte*)timer + 20) = secondsPerFrame;
        *(float*)((byte*)timer + 4) = secondsPerFrame;
        *(float*)((byte*)timer + 8) = (float)(1d / *(float*)((byte*)timer + 4));
        *(float*)((byte*)timer + 24) = (float)(*(float*)((byte*)timer + 4) * 60d);
        *(float*)((byte*)timer + 12) = *(float*)((byte*)timer + 24);
        *(float*)((byte*)timer + 16) = (float)(1d / *(float*)((byte*)timer + 12));
    }

    internal static libcore.GeFrameTimer* StartFrameTimer(libcore.GeFrameTimer* timer, float secondsPerFrame)
    {
        // Passes true, so a freshly started timer also records the raw rate at offset 0.
        UpdateFrameTimer(timer, secondsPerFrame, true);
        return timer;
    }

    internal static bool IsRecordingValid(BrabeDor.CaTourRecording* recording)
    {
        int valid;
        // Valid only when the first 32-bit value is exactly 1 and the byte at offset 4 is exactly
        // 1; any other value, such as 2, fails.
        if (*(int*)recording == 1 && *((byte*)recording + 4) == 1)
        {
            valid = 1;
        } else {
            valid = 0;
        }
        return valid != 0;
    }

    internal static tagRECT* GetPreferenceRect(CaGalleryPreferences* preferences)
    {
        // Returns a pointer to the rectangle stored inside the preferences at offset 30964, so
        // callers edit it in place.
        return (tagRECT*)((byte*)preferences + 30964);
    }

    internal static void DecrementPreferenceCounter(CaGalleryPreferences* preferences)
    {
        // Decrements only a positive counter, so a counter at 0 stays at 0 instead of going
        // negative.
        if (*(int*)((byte*)preferences + 30916) > 0)
        {
            (*(int*)((byte*)preferences + 30916))--;
        }
    }

    /// <summary>
    /// Overwrites the first 32-bit word of the generator with the seed; nothing else in the
    /// generator is touched.
    /// </summary>
    internal static void SeedRandom(libmaths.GeRandom* random, uint seed)
    {
        *(uint*)random = seed;
    }

    internal static void ResetFadeBlack(cFadeBlackTransition* transition)
    {
        // Both fade transitions keep their render effect at offset 96, so ResetFadeBlack and
        // ResetFadeWhite destruct it the same way.
        DestructRenderEffect((GeRenderEffect*)((byte*)transition + 96));
    }

    internal static void ResetFadeWhite(cFadeWhiteTransition* transition)
    {
        DestructRenderEffect((GeRenderEffect*)((byte*)transition + 96));
    }

    internal static void ReleaseCamera(cGalleryCamera* camera)
    {
        DestructCamera((GeCamera*)camera);
    }

    /// <summary>
    /// Restores the camera defaults. Offset 248 becomes 1, so IsCameraActive reports true; offset
    /// 256 becomes 0, clearing the double-click flag. The int at 244 and the float at 252 are
    /// zeroed.
    /// </summary>
    internal static void ResetCameraState(cGalleryCamera* camera)
    {
        *(sbyte*)((byte*)camera + 248) = 1;
        *(sbyte*)((byte*)camera + 256) = 0;
        *(int*)((byte*)camera + 244) = 0;
        *(float*)((byte*)camera + 252) = 0f;
    }

    internal static int SetCurrentDirectory(char* lpPathName)
    {
        // Returns the Win32 SetCurrentDirectoryW result, nonzero on success and zero on failure.
        return SetCurrentDirectoryW(lpPathName);
    }

    internal static GeOctree* InitializeOctree(GeOctree* octree)
    {
        ClearVector3((libmaths.GeVector3*)octree);
        ClearVector3((libmaths.GeVector3*)((byte*)octree + 16));
        *(int*)((byte*)octree + 48) = 0;
        return octree;
    }

    internal static StdTypes.AllocatorBase* ConstructIterator(StdTypes.AllocatorBase* allocator, StdTypes.TourKeyPtrAllocator* other)
    {
        // Returns the first allocator unchanged; other is not read.
        return allocator;
    }

    internal static StdTypes.TourKeyPtrAllocator* GetAllocatorPointer(StdTypes.TourKeyPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Sets up an empty buffer for the given number of 4-byte slots.
    /// </summary>
    internal static bool ReserveCapacity(StdTypes.TourKeyPtrVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // A request larger than the allowed maximum goes to TourKeyVectorLengthError instead of allocating.
            if (TourKeyVectorMaxSize(vector) < _Capacity)
            {
                TourKeyVectorLengthError();
            }
            else
            {
                *(int*)((byte*)vector + 12) = (int)AllocateTourKeyBuffer((StdTypes.TourKeyPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }
            
            result = true;
        }
        
        return result;
    }

    internal static BrabeDor.CaUserInterfaceWidgets* InitializeWidgets(BrabeDor.CaUserInterfaceWidgets* widgets)
    {
        *(int*)widgets = 0;
        *(int*)((byte*)widgets + 4) = 0;
        return widgets;
    }

    internal static void ResetEnvironment(cGalleryEnvironment* environment)
    {
        return ;
    }

    /// <summary>
    /// Reports false for any environment, without reading it.
    /// </summary>
    internal static bool IsEnvironmentReady(cGalleryEnvironment* environment)
    {
        return false;
    }

    internal static cGalleryEnvironment.sBillboard* InitializeBillboard(cGalleryEnvironment.sBillboard* billboard)
    {
        // The billboard holds two bitmap names, at offsets 0 and 1028, followed by a small vector
        // at 2056; all three are cleared in order.
        ClearBitmapName((libcore.BitmapName*)billboard);
        ClearBitmapName((libcore.BitmapName*)((byte*)billboard + 1028));
        ZeroVectorLite((libmaths.GeVector3Lite*)((byte*)billboard + 2056));
        return billboard;
    }

    internal static sHelpHUD* InitializeHelpHud(sHelpHUD* hud)
    {
        // The help HUD begins with the common gallery HUD fields, so those are set first. Its own
        // fields follow: a float at 8, the int at 12 set to -1 rather than 0, and ints at 16 and
        // 20.
        InitializeGalleryHud((sGalleryHUD*)hud);
        *(float*)((byte*)hud + 8) = 0f;
        *(int*)((byte*)hud + 12) = -1;
        *(int*)((byte*)hud + 16) = 0;
        *(int*)((byte*)hud + 20) = 0;
        return hud;
    }

    /// <summary>
    /// Sets up the shared 8-byte prefix (an int and a float) that InitializeHelpHud and
    /// InitializePictureHud build on.
    /// </summary>
    internal static sGalleryHUD* InitializeGalleryHud(sGalleryHUD* hud)
    {
        *(int*)hud = 0;
        *(float*)((byte*)hud + 4) = 0f;
        return hud;
    }

    internal static sPictureHUD* InitializePictureHud(sPictureHUD* hud)
    {
        // Same base prefix first, then two object names at offsets 8 and 32, five ints from 56 to
        // 72 and a byte at 76.
        InitializeGalleryHud((sGalleryHUD*)hud);
        ClearObjectName((libcore.ObjectName*)((byte*)hud + 8));
        ClearObjectName((libcore.ObjectName*)((byte*)hud + 32));
        *(int*)((byte*)hud + 56) = 0;
        *(int*)((byte*)hud + 60) = 0;
        *(int*)((byte*)hud + 64) = 0;
        *(int*)((byte*)hud + 68) = 0;
        *(int*)((byte*)hud + 72) = 0;
        *(sbyte*)((byte*)hud + 76) = 0;
        return hud;
    }

    internal static void ClearContainerNe(StdTypes.ne* container)
    {
        DestroyTourKeyVectorBase((StdTypes.ns*)container);
    }
    /// <summary>
    /// Undoes ReserveCapacity. Only when a buffer exists are the used slots in [start, used end)
    /// destroyed and the whole capacity freed. The slot count is the byte span from start to
    /// capacity end shifted right by 2, so 40 bytes free 10 slots.
    /// </summary>
    internal static void ReleaseBuffer(StdTypes.TourKeyPtrVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            DestroyTourKeyVectorRange(vector, *(int*)((byte*)vector + 12), *(int*)((byte*)vector + 16));
            FreeTourKeyBuffer((StdTypes.TourKeyPtrAllocator*)((byte*)vector + 8), *(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }
        
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }
    internal static void ReleaseOctreeNodes(GeOctree* octree)
    {
        // The node pointer is cleared after deletion, so a repeated call finds 0 and deletes
        // nothing twice.
        if (*(int*)((byte*)octree + 48) != 0)
        {
            GeOctree.GeNode* node = (GeOctree.GeNode*)*(int*)((byte*)octree + 48);
            if (node != null)
            {
                DeleteOctreeNode(node, 3u);
            }
            *(int*)((byte*)octree + 48) = 0;
        }
    }

    internal static void UpdateScaledDwq()
    {
        // Doubles dws in double precision, then narrows the result to float for dwq.
        dwq = (float)(2d * dws);
    }

    internal static float PowerFloat(float _X, float _Y)
    {
        // Computes the power in double, then narrows it to float.
        return (float)pow(_X, _Y);
    }

    /// <summary>
    /// The lower bound is tested first, so when l is greater than h a value below l returns l.
    /// Example: (300, 0, 256) gives 256, and (5, 10, 3) gives 10.
    /// </summary>
    internal static uint ClampUnsigned(uint v, uint l, uint h)
    {
        uint clamped;
        if (v < l)
        {
            clamped = l;
        }
        else
        {
            uint bounded;
            if (v > h)
            {
                bounded = h;
            }
            else
            {
                bounded = v;
            }
            clamped = bounded;
        }
        
        return clamped;
    }

    internal static libimage.ColorRgba* ScaleColorAlpha(libimage.ColorRgba* color, float rhs)
    {
        // Turns the factor into a fixed-point multiplier out of 256 and clamps it to 0..256. Each
        // of the four bytes is read unsigned, multiplied and shifted right by 8. Example: factor
        // 0.5 gives 128, so a channel of 200 becomes 100; factor 1.0 gives 256 and leaves every
        // channel unchanged.
        uint scale = (uint)TruncateFloatToInt((float)(rhs * 256d));
        scale = ClampUnsigned(scale, 0u, 256u);
        *(sbyte*)((byte*)color + 2) = (sbyte)(*((byte*)color + 2) * (int)scale >> 8);
        *(sbyte*)((byte*)color + 1) = (sbyte)(*((byte*)color + 1) * (int)scale >> 8);
        *(sbyte*)color = (sbyte)(*(byte*)color * (int)scale >> 8);
        *(sbyte*)((byte*)color + 3) = (sbyte)(*((byte*)color + 3) * (int)scale >> 8);
        return color;
    }

    internal static void UpdateScaledDwu()
    {
        dwu = (float)(3d * dwt);
    }

    internal static void WriteChecksummedBlock(libcore.GeFile* Destination, libcore.GeMD5Checksum* MD5State, void* pFile, int Size)
    {
        // The same bytes and size go to the checksum and then to the file, so the digest covers
        // exactly what was written.
        UpdateMD5Checksum(MD5State, pFile, Size);
        WriteFileData(Destination, pFile, (uint)Size);
    }

    internal static libcore.GeFile* ResetFile(libcore.GeFile* file)
    {
        *(int*)file = -1;
        *(sbyte*)((byte*)file + 4) = 0;
        *(int*)((byte*)file + 8) = 0;
        *(int*)((byte*)file + 12) = 0;
        return file;
    }

    /// <summary>
    /// Returns SquareRoot(magnitude) carrying the sign of the second argument; negative zero is not less
    /// than zero, so it counts as positive.
    /// </summary>
    internal static float CopySignedSquareRoot(float magnitude, float sign)
    {
        float value;
        if (sign < 0d)
        {
            value = -SquareRoot(magnitude);
        }
        else
        {
            value = SquareRoot(magnitude);
        }
        
        return value;
    }

    /// <summary>
    /// The quaternion stores x, y, z and w as consecutive floats at offsets 0, 4, 8 and 12, the
    /// layout SetQuaternion writes.
    /// </summary>
    internal static float GetQuaternionW(libmaths.GeQuaternion* quaternion)
    {
        return *(float*)((byte*)quaternion + 12);
    }

    internal static float GetQuaternionZ(libmaths.GeQuaternion* quaternion)
    {
        return *(float*)((byte*)quaternion + 8);
    }

    internal static float GetQuaternionY(libmaths.GeQuaternion* quaternion)
    {
        return *(float*)((byte*)quaternion + 4);
    }

    internal static float GetQuaternionX(libmaths.GeQuaternion* quaternion)
    {
        return *(float*)quaternion;
    }

    internal static libmaths.GeQuaternion* SetQuaternion(libmaths.GeQuaternion* quaternion, float x, float y, float z, float w)
    {
        *(float*)quaternion = x;
        *(float*)((byte*)quaternion + 4) = y;
        *(float*)((byte*)quaternion + 8) = z;
        *(float*)((byte*)quaternion + 12) = w;
        return quaternion;
    }

    internal static int GetEntityCount(GeScene* scene)
    {
        // The scene keeps its entity pointer vector at offset 252.
        return (int)GetEntityListCount((StdTypes.SceneEntityPtrVector*)((byte*)scene + 252));
    }

    internal static GeEntity* GetEntityAt(GeScene* scene, int entityIndex)
    {
        // The index is cast to uint, so a negative entityIndex becomes a very large position and
        // fails the count check in GetEntityListAt.
        return *GetEntityListAt((StdTypes.SceneEntityPtrVector*)((byte*)scene + 252), (uint)entityIndex);
    }

    /// <summary>
    /// Packs the two pointers as 32-bit ints at offsets 0 and 4, giving the 8-byte entry size that
    /// GetAnimationListAt steps by.
    /// </summary>
    internal static BrabeDor.JSONAnimation* InitializeJsonAnimation(BrabeDor.JSONAnimation* animation, GeNodeAnimation* pAnimation, GeMeshRenderer* pMeshRenderer)
    {
        *(int*)animation = (int)pAnimation;
        *(int*)((byte*)animation + 4) = (int)pMeshRenderer;
        return animation;
    }

    internal static void ClearVm(StdTypes.vm* container)
    {
        ClearList((StdTypes.vj*)container);
    }

    internal static void ClearVn(StdTypes.vn* container)
    {
        ClearListK((StdTypes.vk*)container);
    }

    /// <summary>
    /// Returns the power of two nearest to value, with a tie going to the larger one. Example: 5
    /// lies between 4 and 8 and gives 4; 6 is equally far from both and gives 8; 12 gives 16.
    /// </summary>
    internal static int NextPowerOfTwo(int value)
    {
        // At shift 31, 1 << 31 is negative, so no positive value above 2^30 passes the test and
        // the loop falls through to return 0.
        for (int shift = 0; shift < 32; shift = shift + 1)
        {
            if (value <= 1 << shift)
            {
                if (shift == 0)
                {
                    // Any input of 1 or below gives 1, the lowest power of two.
                    return 1 << shift;
                }

                int upper = 1 << shift;
                int lower = 1 << shift - 1;
                if (Math.Abs(lower - value) < Math.Abs(upper - value))
                {
                    return lower;
                }
                
                return upper;
            }
        }
        
        return 0;
    }

    internal static BrabeDor.JSONMaterial* InitializeJsonMaterial(BrabeDor.JSONMaterial* material)
    {
        // Sets the material up as a render effect with the eFullSmooth basic effect;
        // ResetJsonMaterial later destructs it.
        InitRenderEffect((GeRenderEffect*)material, 1, GeRenderEffect.GeBasicEffect.eFullSmooth, 0);
        return material;
    }

    internal static void ResetJsonMaterial(BrabeDor.JSONMaterial* material)
    {
        DestructRenderEffect((GeRenderEffect*)material);
    }

    internal static void ReleaseJsonWriter(BrabeDor.JSONWriter* writer)
    {
        // The writer is closed through its GeFile view.
        CloseFile((libcore.GeFile*)writer);
    }

    internal static void* DisposeJsonTexture(BrabeDor.JSONTexture* texture, uint flags)
    {
        // The texture is always destructed, but its memory is freed only when bit 0 of flags is
        // set. In that case the pointer returned no longer refers to a live object.
        DestructJsonTexture(texture);
        bool shouldDelete = (flags & 1u) != 0u;
        if (shouldDelete) {
            delete(texture);
        }
        
        return texture;
    }

    internal static uint GetAnimationKeyCount(StdTypes.AnimationKeyVector* keys)
    {
        // Entries are 12 bytes wide, so a used span of 36 bytes gives 3 keys.
        return (uint)((*(int*)((byte*)keys + 16) - *(int*)((byte*)keys + 12)) / 12);
    }

    internal static GeAnimationKey* GetAnimationKeyAt(StdTypes.AnimationKeyVector* keys, uint _Pos)
    {
        // A position at or past the count goes to _invalid_parameter_noinfo before the entry
        // address, start plus position times 12, is formed.
        if (_Pos >= GetAnimationKeyCount(keys))
        {
            _invalid_parameter_noinfo();
        }

        return (GeAnimationKey*)(*(int*)((byte*)keys + 12) + (int)(_Pos * 12u));
    }

    internal static bool IsIteratorEqual(StdTypes.bg* iterator, StdTypes.bg* _Right)
    {
        // The iterator must have a container and must pass IteratorBaseEquals against _Right
        // before the node pointers at offset 4 are compared.
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        
        uint equal;
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4))
        {
            equal = 1;
        } else {
            equal = 0;
        }
        return equal != 0;
    }

    internal static bool IsIteratorNotEqual(StdTypes.bg* iterator, StdTypes.bg* _Right)
    {
        uint notEqual;
        // Returns the negation of IsIteratorEqual, so it runs the same container checks.
        if (!IsIteratorEqual(iterator, _Right))
        {
            notEqual = 1;
        } else {
            notEqual = 0;
        }
        return notEqual != 0;
    }

    internal static uint GetEntityListCount(StdTypes.SceneEntityPtrVector* list)
    {
        // The used byte span is shifted right by 2 because each entry is a 4-byte pointer.
        return (uint)(*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12) >> 2);
    }

    internal static GeEntity** GetEntityListAt(StdTypes.SceneEntityPtrVector* list, uint _Pos)
    {
        if (_Pos >= GetEntityListCount(list))
        {
            _invalid_parameter_noinfo();
        }
        
        // Returns the address of the slot, not the entity, so GetEntityAt dereferences it once
        // more.
        return (GeEntity**)(*(int*)((byte*)list + 12) + (int)(_Pos * 4u));
    }

    internal static uint GetTextureListCount(StdTypes.JsonTexturePtrVector* list)
    {
        return (uint)(*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12) >> 2);
    }

    internal static BrabeDor.JSONTexture** GetTextureListAt(StdTypes.JsonTexturePtrVector* list, uint _Pos)
    {
        if (_Pos >= GetTextureListCount(list))
        {
            _invalid_parameter_noinfo();
        }
        
        return (BrabeDor.JSONTexture**)(*(int*)((byte*)list + 12) + (int)(_Pos * 4u));
    }

    internal static uint GetStringListCount(StdTypes.GeStringVector* list)
    {
        // Strings take 28 bytes each, so the used span is divided by 28, not shifted.
        return (uint)((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) / 28);
    }

    internal static libcore.GeString* GetStringListAt(StdTypes.GeStringVector* list, uint _Pos)
    {
        if (_Pos >= GetStringListCount(list))
        {
            _invalid_parameter_noinfo();
        }
        
        return (libcore.GeString*)(*(int*)((byte*)list + 12) + (int)(_Pos * 28u));
    }

    internal static StdTypes.vj.iterator* GetBeginIterator(StdTypes.vj* tree, StdTypes.vj.iterator* iterator)
    {
        // Begin starts at the node found through RootLeftLink, while end is the head node at
        // offset 24, so an empty tree gives equal iterators.
        InitIteratorAtNode(iterator, *RootLeftLink(tree), tree);
        return iterator;
    }

    internal static StdTypes.vj.iterator* GetEndIterator(StdTypes.vj* tree, StdTypes.vj.iterator* iterator)
    {
        InitIteratorAtNode(iterator, *(int*)((byte*)tree + 24), tree);
        return iterator;
    }

    internal static uint GetListSize(StdTypes.vj* tree)
    {
        // The element count is kept directly at offset 28, not computed by walking the tree.
        return (uint)(*(int*)((byte*)tree + 28));
    }

    internal static void ClearList(StdTypes.vj* tree)
    {
        // Destroys every node below the root, then points the root, leftmost and rightmost links
        // back at the head node and zeroes the size. This restores the empty state in which
        // GetBeginIterator and GetEndIterator both yield the head.
        DestroyTree(tree, *RootParentLink(tree));
        *RootParentLink(tree) = *(int*)((byte*)tree + 24);
        *(int*)((byte*)tree + 28) = 0;
        *RootLeftLink(tree) = *(int*)((byte*)tree + 24);
        *RootRightLink(tree) = *(int*)((byte*)tree + 24);
    }

    internal static StdTypes.vk.iterator* GetBeginIteratorK(StdTypes.vk* tree, StdTypes.vk.iterator* iterator)
    {
        // Builds the iterator on the node held at offset 24 of the set, with the set as its
        // container.
        InitSetIteratorAtNode(iterator, *(int*)((byte*)tree + 24), tree);
        return iterator;
    }

    internal static uint GetListSizeK(StdTypes.vk* tree)
    {
        return (uint)(*(int*)((byte*)tree + 28));
    }

    internal static void ClearListK(StdTypes.vk* tree)
    {
        // Same empty-state reset as ClearList, applied to the set through its own link helpers.
        DestroySubtree(tree, *SetRootParentLink(tree));
        *SetRootParentLink(tree) = *(int*)((byte*)tree + 24);
        *(int*)((byte*)tree + 28) = 0;
        *SetRootLeftLink(tree) = *(int*)((byte*)tree + 24);
        *SetRootRightLink(tree) = *(int*)((byte*)tree + 24);
    }

    internal static uint GetMaterialListCount(StdTypes.JsonMaterialVector* list)
    {
        // Each material entry is 132 bytes, so the used span is divided by 132.
        return (uint)((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) / 132);
    }

    internal static BrabeDor.JSONMaterial* GetMaterialListAt(StdTypes.JsonMaterialVector* list, uint _Pos)
    {
        if (_Pos >= GetMaterialListCount(list))
        {
            _invalid_parameter_noinfo();
        }
        
        return (BrabeDor.JSONMaterial*)(*(int*)((byte*)list + 12) + (int)(_Pos * 132u));
    }

    internal static uint GetAnimationListCount(StdTypes.JsonAnimationVector* list)
    {
        // Each animation entry is 8 bytes, two packed pointers, so the span is shifted right by 3.
        return (uint)(*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12) >> 3);
    }

    internal static BrabeDor.JSONAnimation* GetAnimationListAt(StdTypes.JsonAnimationVector* list, uint _Pos)
    {
        if (_Pos >= GetAnimationListCount(list))
        {
            _invalid_parameter_noinfo();
        }

        return (BrabeDor.JSONAnimation*)(*(int*)((byte*)list + 12) + (int)(_Pos * 8u));
    }

    internal static StdTypes.vr* DereferenceIterator(StdTypes.vj.iterator* iterator)
    {
        // The mutable iterator is reinterpreted as a const iterator, so both share the same
        // checks.
        return DereferenceConstIterator((StdTypes.vj.const_iterator*)iterator);
    }
    internal static StdTypes.vr* DereferenceConstIterator(StdTypes.vj.const_iterator* iterator)
    {
        // Two checks run before the node storage is returned: the iterator must belong to a
        // container, and its node at offset 4 must not be that container's head node at offset 24,
        // which marks the end.
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 24))
        {
            _invalid_parameter_noinfo();
        }
        
        return NodeStoragePtr(*(int*)((byte*)iterator + 4));
    }

    internal static StdTypes.vj.const_iterator* AdvanceConstIterator(StdTypes.vj.const_iterator* iterator)
    {
        // Moves the iterator through NormalizeIterator and returns the same pointer so calls can
        // be chained.
        NormalizeIterator(iterator);
        return iterator;
    }

    internal static bool IsConstIteratorEqual(StdTypes.vj.const_iterator* iterator, StdTypes.vj.const_iterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        
        uint equal;
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4))
        {
            equal = 1;
        } else {
            equal = 0;
        }
        return equal != 0;
    }

    internal static bool IsConstIteratorNotEqual(StdTypes.vj.const_iterator* iterator, StdTypes.vj.const_iterator* _Right)
    {
        uint notEqual;
        // Negates IsConstIteratorEqual, so the container checks still apply.
        if (!IsConstIteratorEqual(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        
        return notEqual != 0;
    }

    internal static StdTypes.vt* DereferenceIteratorK(StdTypes.vk.iterator* iterator)
    {
        return DerefSetIterator(iterator);
    }
    internal static bool IsConstIteratorKEqual(StdTypes.vk.const_iterator* iterator, StdTypes.vk.const_iterator* _Right)
    {
        // Same container checks and node comparison at offset 4 as IsConstIteratorEqual, for the
        // set iterator type.
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        
        uint equal;
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4))
        {
            equal = 1;
        } else {
            equal = 0;
        }

        return equal != 0;
    }

    internal static void ClearVz(StdTypes.vz* container)
    {
        DestroyJsonTextureListBase((StdTypes.wv*)container);
    }
    internal static void ClearWd(StdTypes.wd* container)
    {
        DestroyStringListBase((StdTypes.wx*)container);
    }
    /// <summary>
    /// ClearWe passes through ClearWo, ClearWq and ClearWs down to DestroyTreeBase; ClearWf follows
    /// the matching chain through ClearWp, ClearWr and ClearWt to DestroySetBase.
    /// </summary>
    internal static void ClearWe(StdTypes.we* container)
    {
        ClearWo((StdTypes.wo*)container);
    }
    internal static void ClearWf(StdTypes.wf* container)
    {
        ClearWp((StdTypes.wp*)container);
    }
    internal static void ClearWj(StdTypes.wj* container)
    {
        DestroyJsonMaterialListBase((StdTypes.xp*)container);
    }
    internal static void ClearWn(StdTypes.wn* container)
    {
        DestroyJsonAnimationListBase((StdTypes.xr*)container);
    }
    internal static void ClearWo(StdTypes.wo* container)
    {
        ClearWq((StdTypes.wq*)container);
    }
    internal static void ClearWp(StdTypes.wp* container)
    {
        ClearWr((StdTypes.wr*)container);
    }
    internal static void ClearWq(StdTypes.wq* container)
    {
        ClearWs((StdTypes.ws*)container);
    }
    internal static void ClearWr(StdTypes.wr* container)
    {
        ClearWt((StdTypes.wt*)container);
    }
    internal static void ClearWs(StdTypes.ws* container)
    {
        DestroyTreeBase((StdTypes.xf*)container);
    }
    internal static void ClearWt(StdTypes.wt* container)
    {
        DestroySetBase((StdTypes.xn*)container);
    }

    internal static bool IsBoundsEqual(StdTypes.BitmapNameLess* comparer, libcore.BitmapName* _Left, libcore.BitmapName* _Right)
    {
        // Returns the result of IsLessThanKey on the two names viewed as fixed wide strings, which
        // is an ordering test rather than an equality test.
        return IsLessThanKey((libcore.FixedWideString*)_Left, (libcore.FixedWideString*)_Right);
    }

    /// <summary>
    /// Reports the capacity, from start to capacity end, in 4-byte slots rather than the used
    /// count, and gives 0 when no buffer is allocated.
    /// </summary>
    internal static uint GetTextureListSize(StdTypes.JsonTexturePtrVector* list)
    {
        int capacity;
        if (*(int*)((byte*)list + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = *(int*)((byte*)list + 20) - *(int*)((byte*)list + 12) >> 2;
        }
        
        return (uint)capacity;
    }

    internal static StdTypes.JsonTexturePtrIterator* GetTextureListBegin(StdTypes.JsonTexturePtrVector* list, StdTypes.JsonTexturePtrIterator* iterator)
    {
        // Builds the iterator from the pointer stored at offset 16, with the list as its
        // container.
        InitTextureIterator((StdTypes.TextureIterator*)iterator, (BrabeDor.CaTextureSwap**)*(int*)((byte*)list + 16), (StdTypes._Container_base_aux*)list);
        return iterator;
    }

    /// <summary>
    /// Same reserve rule as ReserveCapacity: the pointers are reset first, a zero capacity returns
    /// false and leaves the list empty, and an oversized request goes to JsonTextureListLengthError.
    /// </summary>
    internal static bool ReserveTextureList(StdTypes.JsonTexturePtrVector* list, uint _Capacity)
    {
        *(int*)((byte*)list + 12) = 0;
        *(int*)((byte*)list + 16) = 0;
        *(int*)((byte*)list + 20) = 0;
        // Example: a capacity of 3 sets the capacity end 12 bytes past the new buffer start, and
        // the used end starts equal to the start.
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (CapacityVo(list) < _Capacity)
            {
                JsonTextureListLengthError();
            }
            else
            {
                *(int*)((byte*)list + 12) = (int)AllocateTextureBlock((StdTypes.JsonTexturePtrAllocator*)((byte*)list + 8), _Capacity);
                *(int*)((byte*)list + 16) = *(int*)((byte*)list + 12);
                *(int*)((byte*)list + 20) = *(int*)((byte*)list + 12) + (int)_Capacity * 4;
            }
            
            result = true;
        }
        
        return result;
    }

    /// <summary>
    /// Mirrors ReleaseBuffer: the used range is destroyed and the whole capacity freed only when a
    /// buffer exists, then all three pointers are zeroed.
    /// </summary>
    internal static void ReleaseTextureList(StdTypes.JsonTexturePtrVector* list)
    {
        if (*(int*)((byte*)list + 12) != 0)
        {
            DeallocateRangeVo(list, (BrabeDor.JSONTexture**)*(int*)((byte*)list + 12), (BrabeDor.JSONTexture**)*(int*)((byte*)list + 16));
            FreeTextureBlock((StdTypes.JsonTexturePtrAllocator*)((byte*)list + 8), (BrabeDor.JSONTexture**)*(int*)((byte*)list + 12), (uint)(*(int*)((byte*)list + 20) - *(int*)((byte*)list + 12) >> 2));
        }
        
        *(int*)((byte*)list + 12) = 0;
        *(int*)((byte*)list + 16) = 0;
        *(int*)((byte*)list + 20) = 0;
    }

    internal static BrabeDor.JSONTexture** UninitializedCopyTextures(StdTypes.JsonTexturePtrVector* list, BrabeDor.JSONTexture** _Ptr, uint _Count, BrabeDor.JSONTexture** _Val)
    {
        // Fills _Count slots starting at _Ptr with _Val through the list's allocator. The return
        // value is the slot just past the last one filled, so a count of 3 returns _Ptr plus 12
        // bytes.
        UninitializedFillJsonTextures(_Ptr, _Count, _Val, (StdTypes.JsonTexturePtrAllocator*)((byte*)list + 8));
        return (BrabeDor.JSONTexture**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    internal static StdTypes.JsonTexturePtrAllocator* GetAllocatorBase(StdTypes.JsonTexturePtrAllocator* allocator)
    {
        // Returns the allocator unchanged; SetAllocatorBase below also ignores other.
        return allocator;
    }
    internal static StdTypes.JsonTexturePtrAllocator* SetAllocatorBase(StdTypes.JsonTexturePtrAllocator* allocator, StdTypes.JsonTexturePtrAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Reports capacity in 28-byte strings, and 0 when no buffer is allocated, matching the stride
    /// GetStringListCount uses.
    /// </summary>
    internal static uint GetStringListSize(StdTypes.GeStringVector* list)
    {
        int capacity;
        if (*(int*)((byte*)list + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((byte*)list + 20) - *(int*)((byte*)list + 12)) / 28;
        }
        
        return (uint)capacity;
    }
}
