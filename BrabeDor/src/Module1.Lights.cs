/*
 * Small unmanaged helpers that read and write fields of native lighting, mesh, scene, file and
 * gallery structures at fixed byte offsets, together with a bounds-checked growable vector of
 * 2172-byte light descriptors and its iterators. Gallery point and spot lights reach their light
 * model through a properties pointer, and reach their renderer through an entity pointer; when
 * that entity pointer is null, the parent and selection helpers do nothing. The vector-like
 * containers keep a begin pointer at +12 and an end pointer at +16, and the descriptor vector also
 * keeps a capacity-end pointer at +20. Element counts are byte differences divided by the element
 * size. Checked accessors report bad positions through _invalid_parameter_noinfo.
 */
#pragma warning disable RECS0001, S1066, S1121, S1206, S1215, S1301, S1449, S1481, S2325, S2486, S3241, S3242, S3391, S3398, S3398, S3949, S3990, S6757, SA1107
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Copies the pointer range [_First, _Last) to _Dest and returns the end of the copied
    /// destination range. For example, a 12-byte source range copies three pointers and returns
    /// _Dest + 12. An empty range copies nothing and returns _Dest itself.
    /// </summary>
    internal static unsafe CaGalleryLayout.CaCustomObject** CopyCustomObjectPointers(CaGalleryLayout.CaCustomObject** _First, CaGalleryLayout.CaCustomObject** _Last, CaGalleryLayout.CaCustomObject** _Dest, StdTypes.CustomObjectPtrAllocator* operand, StdTypes._Scalar_ptr_iterator_tag scalarTag, StdTypes._Range_checked_iterator_tag checkedTag)
    {
        // Shifting the byte distance right by 2 divides it by 4, so each element is treated as a
        // 4-byte pointer.
        uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        CaGalleryLayout.CaCustomObject** end = (CaGalleryLayout.CaCustomObject**)((byte*)_Dest + (int)(count * 4u));
        if (count > 0u)
        {
            // memmove_s tolerates overlapping source and destination ranges. The call is skipped
            // when there is nothing to copy.
            memmove_s(_Dest, count * 4u, _First, count * 4u);
        }
        return end;
    }

    /// <summary>
    /// Returns a pointer into the camera at offset 4, so writes through the result change the
    /// camera itself.
    /// </summary>
    internal static unsafe libmaths.GeMatrix44* GetCameraMatrix(libdcc.GeCamera* a)
    {
        return (libmaths.GeMatrix44*)((byte*)a + 4);
    }

    /// <summary>
    /// The scene's entry list is embedded at offset 120, and its address is returned.
    /// </summary>
    internal static unsafe StdTypes.SceneEntryList* GetSceneEntries(libdcc.GeScene* a)
    {
        return (StdTypes.SceneEntryList*)((byte*)a + 120);
    }

    /// <summary>
    /// The current position is stored as a 32-bit value at +56 and compared against the limit held
    /// at +52. A position beyond that limit is silently ignored and the old position is kept.
    /// </summary>
    internal static unsafe void SetFilePosition(libcore.GeASCIIFile* a, sbyte* pPosition)
    {
        if (!(pPosition > (sbyte*)*(int*)((byte*)a + 52)))
        {
            *(int*)((byte*)a + 56) = (int)pPosition;
        }
    }

    /// <summary>
    /// Reads back the position that SetFilePosition stored at +56.
    /// </summary>
    internal static unsafe sbyte* GetFilePosition(libcore.GeASCIIFile* a)
    {
        return (sbyte*)*(int*)((byte*)a + 56);
    }

    /// <summary>
    /// Sets bit 3 (value 8) of the control word. ClearEntityFlag3 and IsEntityFlag3Set work on the
    /// same bit, and the light update methods switch the light on only while this bit is clear.
    /// </summary>
    internal static unsafe void SetEntityFlag3(GeEntityControl* a)
    {
        *(int*)a = *(int*)a | 8;
    }

    /// <summary>
    /// Indexes a vector of 176-byte mesh lights whose begin pointer is at +12. For example,
    /// position 2 yields begin + 352. A position at or past the count is reported before the
    /// address is formed.
    /// </summary>
    internal static unsafe GeMeshLight* GetMeshLightAt(StdTypes.MeshLightVector* a, uint _Pos)
    {
        if (_Pos >= CountMeshLights(a))
        {
            _invalid_parameter_noinfo();
        }
        return (GeMeshLight*)(*(byte**)((byte*)a + 12) + (int)(_Pos * 176u));
    }

    /// <summary>
    /// The mesh's light vector is embedded at offset 88. A negative index converts to a very large
    /// unsigned value, for example -1 becomes 4294967295, so it fails the bound check in
    /// GetMeshLightAt.
    /// </summary>
    internal static unsafe GeMeshLight* GetMeshLight(GeMesh* a, int index)
    {
        return GetMeshLightAt((StdTypes.MeshLightVector*)((byte*)a + 88), (uint)index);
    }

    internal static unsafe uint CountMeshLights(StdTypes.MeshLightVector* a)
    {
        // The count is (end - begin) / 176. For example, a 528-byte span holds 3 lights.
        return (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 176);
    }

    internal static unsafe int GetMeshLightCount(GeMesh* a)
    {
        return (int)CountMeshLights((StdTypes.MeshLightVector*)((byte*)a + 88));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWideStringEmpty(libcore.GeWideString* a)
    {
        return IsWideCharPointerEmpty((StdTypes.WideCharPointer*)a);
    }

    internal static unsafe void ClearWideString(libcore.GeWideString* a)
    {
        ClearWideCharPointer((StdTypes.WideCharPointer*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasArtworkIndex(CaGalleryArtwork* a)
    {
        // An index of -1 at +128 marks an artwork that has no index.
        return *(int*)((byte*)a + 128) != -1;
    }

    /// <summary>
    /// Each component is multiplied in double precision and narrowed back to float, in place. The
    /// same pointer is returned so calls can be chained.
    /// </summary>
    internal static unsafe libmaths.GeVector3Lite* ScaleVector3Lite(libmaths.GeVector3Lite* a, float rhs)
    {
        *(float*)a = (float)((double)(*(float*)a) * (double)rhs);
        *(float*)((byte*)a + 4) = (float)((double)(*(float*)((byte*)a + 4)) * (double)rhs);
        *(float*)((byte*)a + 8) = (float)((double)(*(float*)((byte*)a + 8)) * (double)rhs);
        return a;
    }

    internal static void InitTripleTolerance()
    {
        // Reads Tolerance at the moment of the call, so a later change to Tolerance does not
        // update TripleTolerance until this runs again.
        TripleTolerance = (float)(3d * Tolerance);
    }

    /// <summary>
    /// The mask -9 is every bit except 8, so only bit 3 is cleared.
    /// </summary>
    internal static unsafe void ClearEntityFlag3(GeEntityControl* a)
    {
        *(int*)a = *(int*)a & -9;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEntityFlag3Set(GeEntityControl* a)
    {
        // Shifts bit 3 down to bit 0 and masks it, giving true for any control word with the
        // value-8 bit set.
        return (((uint)*(int*)a >> 3) & 1u) != 0u;
    }

    /// <summary>
    /// The shared point-light fields are initialised first, then the light model is copied to
    /// offset 128. GetPointLightModel reads the model from that same offset.
    /// </summary>
    internal static unsafe CaGalleryPointLightPropertiesV4* InitGalleryPointLightProperties(CaGalleryPointLightPropertiesV4* a, GeEntityProperties* iState, GeLightControl* LightControl, libimage.ColorRgbaHdr* AmbientColour, libimage.ColorRgbaHdr* DiffuseColour, libimage.ColorRgbaHdr* SpecularColour, libmaths.GeVector3Lite* Position, GeLightRange* LightRange, int AttenuationMap, CaLightModelV4* LightModel)
    {
        InitPointLightProperties((GePointLightProperties*)a, iState, LightControl, AmbientColour, DiffuseColour, SpecularColour, Position, LightRange);
        CopyLightModel((CaLightModelV4*)((byte*)a + 128), LightModel);
        return a;
    }

    /// <summary>
    /// The properties are held behind a pointer stored at +140, not embedded in the light, so the
    /// model is found two steps away.
    /// </summary>
    internal static unsafe CaGalleryPointLightPropertiesV4* GetPointLightProperties(CaGalleryPointLight* a)
    {
        return *(CaGalleryPointLightPropertiesV4**)((byte*)a + 140);
    }

    internal static unsafe CaLightModelV4* GetPointLightModel(CaGalleryPointLight* a)
    {
        return (CaLightModelV4*)((byte*)GetPointLightProperties(a) + 128);
    }

    /// <summary>
    /// Same pattern as the point-light version, except the spot-light model sits at offset 152,
    /// after the larger spot-light fields.
    /// </summary>
    internal static unsafe CaGallerySpotLightPropertiesV4* InitGallerySpotLightProperties(CaGallerySpotLightPropertiesV4* a, GeEntityProperties* iState, GeLightControl* LightControl, libimage.ColorRgbaHdr* AmbientColour, libimage.ColorRgbaHdr* DiffuseColour, libimage.ColorRgbaHdr* SpecularColour, libmaths.GeVector3Lite* Position, libmaths.GeVector3Lite* Direction, GeLightRange* LightRange, float InnerRadius, float OuterRadius, float Falloff, CaLightModelV4* LightModel)
    {
        InitSpotLightProperties((GeSpotLightProperties*)a, iState, LightControl, AmbientColour, DiffuseColour, SpecularColour, Position, Direction, LightRange, InnerRadius, OuterRadius, Falloff);
        CopyLightModel((CaLightModelV4*)((byte*)a + 152), LightModel);
        return a;
    }

    /// <summary>
    /// Spot lights keep their properties pointer at +164, 24 bytes later than point lights keep
    /// theirs.
    /// </summary>
    internal static unsafe CaGallerySpotLightPropertiesV4* GetSpotLightProperties(CaGallerySpotLight* a)
    {
        return *(CaGallerySpotLightPropertiesV4**)((byte*)a + 164);
    }

    internal static unsafe CaLightModelV4* GetSpotLightModel(CaGallerySpotLight* a)
    {
        return (CaLightModelV4*)((byte*)GetSpotLightProperties(a) + 152);
    }

    internal static unsafe libmaths.GeVector3* GetParticlePosition(GeParticle* a)
    {
        return (libmaths.GeVector3*)((byte*)a + 16);
    }

    /// <summary>
    /// Only the alpha channel of the particle colour at +44 is changed.
    /// </summary>
    internal static unsafe void SetParticleAlpha(GeParticle* a, byte Alpha)
    {
        SetAlphaChannel((libimage.ColorRgba*)((byte*)a + 44), Alpha);
    }

    internal static unsafe void DestroyLightTransformAction(BrabeDor.GeActionLightTransform* a)
    {
        DestroyAction((BrabeDor.GeAction*)a);
    }

    internal static unsafe void DestroyLightScaleAction(BrabeDor.GeActionLightScale* a)
    {
        DestroyAction((BrabeDor.GeAction*)a);
    }

    internal static unsafe void DestroyLightAngleAction(BrabeDor.GeActionLightAngle* a)
    {
        DestroyAction((BrabeDor.GeAction*)a);
    }

    /// <summary>
    /// Resets a light info block to its fixed defaults. The colour at +24 is set from a value with
    /// every bit set, the colour at +32 from zero, and the float fields from +28 through +56
    /// receive the constants shown. The angular-falloff choice is stored as the integer 1 or 0, the
    /// two vectors at +64 and +76 are zeroed, and the light model at +88 is freshly initialised.
    /// </summary>
    internal static unsafe CaLightInfo* InitLightInfo(CaLightInfo* a, [MarshalAs(UnmanagedType.U1)] bool UseAngularFalloff)
    {
        ClearObjectName((libcore.ObjectName*)a);
        SetRgbaFromUInt((libimage.ColorRgba*)((byte*)a + 24), uint.MaxValue);
        *(float*)((byte*)a + 28) = 1f;
        SetRgbaFromInt((libimage.ColorRgba*)((byte*)a + 32), 0);
        *(float*)((byte*)a + 36) = 0f;
        *(float*)((byte*)a + 40) = 10f;
        *(float*)((byte*)a + 44) = 1f;
        *(float*)((byte*)a + 48) = 30f;
        *(float*)((byte*)a + 52) = 100f;
        *(float*)((byte*)a + 56) = 1f;
        *(int*)((byte*)a + 60) = UseAngularFalloff ? 1 : 0;
        ZeroVectorLite((libmaths.GeVector3Lite*)((byte*)a + 64));
        ZeroVectorLite((libmaths.GeVector3Lite*)((byte*)a + 76));
        InitLightModel((CaLightModelV4*)((byte*)a + 88));
        return a;
    }

    internal static unsafe void SetLightEffectType(cLightEffect* a, int Type)
    {
        *(int*)((byte*)a + 20) = Type;
    }

    internal static unsafe void RenderFireEffect(cFireEffect* a)
    {
        // The same bounding sphere at +4 is used for the frustum test and for the depth that
        // orders this render callback.
        libmaths.GeSphere* bounds = (libmaths.GeSphere*)((byte*)a + 4);
        // An effect whose sphere lies outside the active view's frustum registers no callback, so
        // it is not drawn this frame.
        if (IsVolumeInFrustum(GetActiveSceneView(), bounds))
        {
            AddRenderCallback(gpRenderer, 0, a, GetSortDepth(gpRenderer, SphereAsVector(bounds)), 0);
        }
    }

    internal static unsafe void ReleaseFireEffectResource(cFireEffect* a)
    {
        ReleaseRendererResource(gpRenderer, *(int*)((byte*)a + 24));
    }

    internal static unsafe void RandomizeFireRotation(cFireEffect* a, int* Rotation, float RandomValue)
    {
        // The effect embeds its own random generator at +15400, so each effect produces its own
        // sequence.
        libmaths.GeRandom* random = (libmaths.GeRandom*)((byte*)a + 15400);
        // The speed stays in the low 16 bits, scaled by 256. For example, a random result of 0.25
        // with RandomValue 0.5 gives (0.25 + 0.5) * 256 = 192.
        int speed = (int)(((double)NextRandomScaled(random, RandomValue) + (double)RandomValue) * 256d);
        *Rotation = (int)((double)NextRandomScaled(random, TwoPi) * 256d) << 16;
        // Bit 16 is the lowest bit of the scaled angle in the upper half. When the truncated angle
        // × 256 is odd, the speed is negated, so the spin direction follows that parity.
        if ((*Rotation & 65536) != 0)
        {
            speed = -speed;
        }
        *Rotation = *Rotation | (speed & 65535);
    }

    /// <summary>
    /// Destroying a light effect only resets its bounding sphere at +4.
    /// </summary>
    internal static unsafe void DestructLightEffect(cLightEffect* a)
    {
        ResetSphere((libmaths.GeSphere*)((byte*)a + 4));
    }

    internal static unsafe void UpdatePointLightParent(CaGalleryPointLight* a)
    {
        // A point light with no entity at +144 has no renderer to attach, so nothing is updated.
        GeEntity* entity = *(GeEntity**)((byte*)a + 144);
        if (entity != null)
        {
            // The parent object lives at +1124 inside the light model, and the size applied on the
            // next line is read from +1120 of the same model.
            AttachParentObject((BrabeDor.CaParentObject*)((byte*)GetPointLightModel(a) + 1124), GetRendererOfEntity(entity));
            ApplyPointLightSize(a, *(float*)((byte*)GetPointLightModel(a) + 1120));
        }
    }

    internal static unsafe void UpdateSpotLightParent(CaGallerySpotLight* a)
    {
        // Spot lights keep their entity pointer at +168. Apart from that offset, the steps match
        // UpdatePointLightParent.
        GeEntity* entity = *(GeEntity**)((byte*)a + 168);
        if (entity != null)
        {
            AttachParentObject((BrabeDor.CaParentObject*)((byte*)GetSpotLightModel(a) + 1124), GetRendererOfEntity(entity));
            ApplySpotLightSize(a, *(float*)((byte*)GetSpotLightModel(a) + 1120));
        }
    }

    [SpecialName]
    internal static unsafe GeUVCoordinate* CopyUVCoordinate(GeUVCoordinate* a, GeUVCoordinate* b)
    {
        CopyVector2((libmaths.GeVector2*)a, (libmaths.GeVector2*)b);
        return a;
    }

    internal static unsafe void RenderSpotLight(CaGallerySpotLight* a)
    {
        // Spot lights are submitted to the global renderer as entities without any visibility test
        // here.
        SubmitEntity(gpRenderer, 0, (GeEntity*)a, 0, 0);
    }

    /// <summary>
    /// Selection reaches the renderer only when an entity is attached. Without one, the call has no
    /// effect.
    /// </summary>
    internal static unsafe void SetPointLightSelected(CaGalleryPointLight* a, [MarshalAs(UnmanagedType.U1)] bool selected, int part)
    {
        GeEntity* entity = *(GeEntity**)((byte*)a + 144);
        if (entity != null)
        {
            SetRendererSelected(GetRendererOfEntity(entity), selected);
        }
    }

    internal static unsafe void SetSpotLightSelected(CaGallerySpotLight* a, [MarshalAs(UnmanagedType.U1)] bool selected, int part)
    {
        GeEntity* entity = *(GeEntity**)((byte*)a + 168);
        if (entity != null)
        {
            SetRendererSelected(GetRendererOfEntity(entity), selected);
        }
    }

    /// <summary>
    /// Always runs the destructor step. The memory is freed only when bit 0 of flags is set, and
    /// the pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* DeleteLightEffect(cLightEffect* a, uint flags)
    {
        DestructLightEffect(a);
        if ((flags & 1u) != 0u)
        {
            @delete(a);
        }
        return a;
    }

    /// <summary>
    /// The light's own position is set first, then mirrored to the effect stored at +148 if one
    /// exists, so the two positions stay in step.
    /// </summary>
    internal static unsafe void SetGalleryPointLightPosition(CaGalleryPointLight* a, libmaths.GeVector3Lite* Position)
    {
        SetPointLightPosition((GePointLight*)a, Position);
        cLightEffect* effect = *(cLightEffect**)((byte*)a + 148);
        if (effect != null)
        {
            SetLightEffectPosition(effect, Position);
        }
    }

    /// <summary>
    /// Reads x, y and z as three consecutive floats. With Normal set, the vector is made usable as
    /// a direction.
    /// </summary>
    internal static unsafe void ReadVector3(libcore.GeASCIIFile* File, libmaths.GeVector3Lite* ToVector, [MarshalAs(UnmanagedType.U1)] bool Normal)
    {
        *(float*)ToVector = ReadFloat(File);
        *(float*)((byte*)ToVector + 4) = ReadFloat(File);
        *(float*)((byte*)ToVector + 8) = ReadFloat(File);
        if (Normal)
        {
            // A near-zero vector cannot be normalised. Its Y component is set to 1 instead,
            // leaving X and Z as read, so (0, 0, 0) becomes (0, 1, 0).
            if ((double)GetVector3LiteLengthSquared(ToVector) < TripleEpsilon)
            {
                SetVectorY(ToVector, 1f);
            }
            else
            {
                NormalizeVector3Lite(ToVector);
            }
        }
    }

    /// <summary>
    /// Reads red, green and blue in that order. Alpha is left untouched.
    /// </summary>
    internal static unsafe void ReadColour(libcore.GeASCIIFile* File, libimage.ColorRgbaHdr* ToColour)
    {
        SetHdrRed(ToColour, ReadFloat(File));
        SetHdrGreen(ToColour, ReadFloat(File));
        SetHdrBlue(ToColour, ReadFloat(File));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RebuildLightMaps(BrabeDor.ProcessForm processForm)
    {
        RegenerateLightMaps(GetLightMapSystem(gpRenderer));
        return true;
    }

    internal static void ReloadLightMaps()
    {
        // Runs RebuildLightMaps through a progress dialog with localised title and message, shown
        // modally over the application's main form.
        new BrabeDor.ProcessForm(GetLocalizedText("IAB-338"), GetLocalizedText("IAB-339"), true, false, false, new BrabeDor.ProcessForm.ProcessDelegate(RebuildLightMaps)).ShowDialog(BrabeDor.ApplicationForm.Get());
    }

    internal static unsafe int GetObjectNameLength(libcore.ObjectName* a)
    {
        // Treats the name as a null-terminated byte string starting at its first byte, and narrows
        // the length to int.
        return (int)strlen((sbyte*)a);
    }

    internal static unsafe uint CountSceneLights(StdTypes.SceneLightVector* a)
    {
        // Scene lights are 180-byte elements, so a 540-byte span counts as 3.
        return (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 180);
    }

    internal static unsafe libdcc.GeLight* GetSceneLightAt(StdTypes.SceneLightVector* a, uint _Pos)
    {
        // Any position at or past the count is reported before the element address (begin + _Pos ×
        // 180) is formed.
        if (_Pos >= CountSceneLights(a))
        {
            _invalid_parameter_noinfo();
        }
        return (libdcc.GeLight*)(*(byte**)((byte*)a + 12) + (int)(_Pos * 180u));
    }

    internal static unsafe libmaths.FixedPoint16* SetFixedPoint(libmaths.FixedPoint16* a, float rhs)
    {
        *(short*)a = (short)RoundToInt((float)(rhs * 256d));
        return a;
    }

    internal static unsafe CaLightDescriptor* DereferenceLightIterator(StdTypes.LightIterator* a)
    {
        // Both light iterator wrappers forward to the checked iterator versions, which perform the
        // container and range checks.
        return DereferenceCheckedLightIterator((StdTypes.CheckedLightIterator*)a);
    }

    internal static unsafe StdTypes.LightIterator* IncrementLightIterator(StdTypes.LightIterator* a)
    {
        IncrementCheckedLightIterator((StdTypes.CheckedLightIterator*)a);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckedLightIteratorsDiffer(StdTypes.CheckedLightIterator* a, StdTypes.CheckedLightIterator* _Right)
    {
        return !CheckedLightIteratorsEqual(a, _Right);
    }

    internal static unsafe void DestroyLightVectorContainer(StdTypes.LightVectorContainer* a)
    {
        DestroyLightVectorContainerBase((StdTypes.LightVectorContainerBase*)a);
    }

    /// <summary>
    /// A vector with no storage (a null begin pointer) reports capacity 0. Otherwise the capacity
    /// is (capacity end - begin) / 2172.
    /// </summary>
    internal static unsafe uint GetLightVectorCapacity(StdTypes.LightVector* a)
    {
        int capacity;
        if (*(int*)((byte*)a + 12) == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) / 2172;
        }
        return (uint)capacity;
    }

    internal static unsafe uint GetLightVectorMaxSize(StdTypes.LightVector* a)
    {
        // The descriptor allocator is embedded at offset 8, and every allocation and construction
        // helper is handed that address.
        return GetAllocatorMaxSize((StdTypes.LightDescriptorAllocator*)((byte*)a + 8));
    }

    /// <summary>
    /// All three pointers are cleared first, so the vector is left empty even when a zero capacity
    /// returns false. Above the allocator's maximum a length error is raised. Otherwise the end
    /// pointer equals begin, because no element is constructed yet, and the capacity end is begin +
    /// _Capacity × 2172; for example, 3 gives begin + 6516.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BuyLightVectorStorage(StdTypes.LightVector* a, uint _Capacity)
    {
        *(CaLightDescriptor**)((byte*)a + 12) = null;
        *(CaLightDescriptor**)((byte*)a + 16) = null;
        *(CaLightDescriptor**)((byte*)a + 20) = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (GetLightVectorMaxSize(a) < _Capacity)
        {
            ThrowLengthError();
        }
        else
        {
            *(CaLightDescriptor**)((byte*)a + 12) = AllocateLightDescriptors((StdTypes.LightDescriptorAllocator*)((byte*)a + 8), _Capacity);
            *(CaLightDescriptor**)((byte*)a + 16) = *(CaLightDescriptor**)((byte*)a + 12);
            *(byte**)((byte*)a + 20) = (byte*)*(CaLightDescriptor**)((byte*)a + 12) + (int)_Capacity * 2172;
        }
        return true;
    }

    internal static unsafe void DestroyLightVectorRange(StdTypes.LightVector* a, CaLightDescriptor* _First, CaLightDescriptor* _Last)
    {
        DestroyLightDescriptorRange(_First, _Last, (StdTypes.LightDescriptorAllocator*)((byte*)a + 8), default(StdTypes._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Destroys the live elements [begin, end), frees the block, then nulls all three pointers.
    /// With a null begin, only the pointer reset happens.
    /// </summary>
    internal static unsafe void TidyLightVector(StdTypes.LightVector* a)
    {
        if (*(CaLightDescriptor**)((byte*)a + 12) != null)
        {
            DestroyLightVectorRange(a, *(CaLightDescriptor**)((byte*)a + 12), *(CaLightDescriptor**)((byte*)a + 16));
            DeallocateLightDescriptors((StdTypes.LightDescriptorAllocator*)((byte*)a + 8), *(CaLightDescriptor**)((byte*)a + 12), (uint)((*(int*)((byte*)a + 20) - *(int*)((byte*)a + 12)) / 2172));
        }
        *(CaLightDescriptor**)((byte*)a + 12) = null;
        *(CaLightDescriptor**)((byte*)a + 16) = null;
        *(CaLightDescriptor**)((byte*)a + 20) = null;
    }

    /// <summary>
    /// Constructs _Count copies of _Val into raw storage and returns one past the last copy. For
    /// example, a count of 2 returns _Ptr + 4344.
    /// </summary>
    internal static unsafe CaLightDescriptor* FillLightVectorStorage(StdTypes.LightVector* a, CaLightDescriptor* _Ptr, uint _Count, CaLightDescriptor* _Val)
    {
        UninitializedFillLightDescriptors(_Ptr, _Count, _Val, (StdTypes.LightDescriptorAllocator*)((byte*)a + 8));
        return (CaLightDescriptor*)((byte*)_Ptr + (int)(_Count * 2172u));
    }

    /// <summary>
    /// The descriptor allocator keeps no state, so both initialisers return the pointer unchanged.
    /// </summary>
    internal static unsafe StdTypes.LightDescriptorAllocator* InitLightDescriptorAllocator(StdTypes.LightDescriptorAllocator* a)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe StdTypes.LightDescriptorAllocator* InitLightDescriptorAllocator(StdTypes.LightDescriptorAllocator* a, StdTypes.LightDescriptorAllocator* other)
    {
        return a;
    }

    /// <summary>
    /// The whole block is released with a single delete, whatever count is passed.
    /// </summary>
    internal static unsafe void DeallocateLightDescriptors(StdTypes.LightDescriptorAllocator* a, CaLightDescriptor* _Ptr, uint count)
    {
        @delete(_Ptr);
    }

    internal static unsafe CaLightDescriptor* AllocateLightDescriptors(StdTypes.LightDescriptorAllocator* a, uint _Count)
    {
        return AllocateLightDescriptorArray(_Count, (CaLightDescriptor*)null);
    }

    internal static unsafe libmaths.FixedPoint16* SetFixedPoint(libmaths.FixedPoint16* a, int rhs)
    {
        *(short*)a = (short)rhs;
        return a;
    }

    /// <summary>
    /// A dereference is allowed only for an iterator bound to a container whose pointer at +4 lies
    /// before the container's end at +16. This rejects dereferencing the end position.
    /// </summary>
    internal static unsafe CaLightDescriptor* DereferenceCheckedLightIterator(StdTypes.CheckedLightIterator* a)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(byte**)((byte*)a + 4) >= *(byte**)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)a) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return *(CaLightDescriptor**)((byte*)a + 4);
    }

    /// <summary>
    /// Applies the same checks as DereferenceCheckedLightIterator before stepping one 2172-byte
    /// element. Incrementing an iterator already at the end is therefore reported.
    /// </summary>
    internal static unsafe StdTypes.CheckedLightIterator* IncrementCheckedLightIterator(StdTypes.CheckedLightIterator* a)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        if (*(byte**)((byte*)a + 4) >= *(byte**)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)a) + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(byte**)((byte*)a + 4) = *(byte**)((byte*)a + 4) + 2172;
        return a;
    }

    /// <summary>
    /// Both iterators must belong to the same container. Equality then compares their element
    /// pointers held at +4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CheckedLightIteratorsEqual(StdTypes.CheckedLightIterator* a, StdTypes.CheckedLightIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)a) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)a, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4);
    }

    internal static unsafe uint GetAllocatorMaxSize(StdTypes.LightDescriptorAllocator* a)
    {
        // 1977425 elements of 2172 bytes come to 4294967100 bytes, which still fits in 32 bits.
        // Because the constant is positive, the conditional always returns it.
        uint maxCount = 1977425u;
        return 0u < maxCount ? maxCount : 1u;
    }

    internal static unsafe StdTypes.LightIterator* AdvanceLightIterator(StdTypes.LightIterator* a, int _Off)
    {
        AdvanceCheckedLightIterator((StdTypes.CheckedLightIterator*)a, _Off);
        return a;
    }

    /// <summary>
    /// Moves the iterator by _Off whole elements in either direction. The target may equal the
    /// container's begin or end but not go past either, so stepping back from begin by 1 is
    /// reported while landing exactly on end is accepted.
    /// </summary>
    internal static unsafe StdTypes.CheckedLightIterator* AdvanceCheckedLightIterator(StdTypes.CheckedLightIterator* a, int _Off)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)a))
        {
            _invalid_parameter_noinfo();
        }
        byte* container = (byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)a);
        byte* target = *(byte**)((byte*)a + 4) + _Off * 2172;
        if (target > *(byte**)(container + 16) || target < *(byte**)(container + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(byte**)((byte*)a + 4) = *(byte**)((byte*)a + 4) + _Off * 2172;
        return a;
    }

    /// <summary>
    /// Both range-copy helpers construct copies into raw storage through the vector's embedded
    /// allocator at +8.
    /// </summary>
    internal static unsafe CaLightDescriptor* CopyIteratorRangeToStorage(StdTypes.LightVector* a, StdTypes.LightIterator _First, StdTypes.LightIterator _Last, CaLightDescriptor* _Ptr)
    {
        return UninitializedCopyLightIterators(_First, _Last, _Ptr, (StdTypes.LightDescriptorAllocator*)((byte*)a + 8));
    }

    internal static unsafe CaLightDescriptor* CopyDescriptorRangeToStorage(StdTypes.LightVector* a, CaLightDescriptor* _First, CaLightDescriptor* _Last, CaLightDescriptor* _Ptr)
    {
        return UninitializedCopyLightDescriptors(_First, _Last, _Ptr, (StdTypes.LightDescriptorAllocator*)((byte*)a + 8));
    }

    internal static unsafe StdTypes.AllocatorBase* InitAllocatorBase(StdTypes.AllocatorBase* a, StdTypes.LightDescriptorAllocator* other)
    {
        return a;
    }

    /// <summary>
    /// Destroys each element in turn, stepping 2172 bytes. An empty range does nothing, and _Last
    /// must be reachable from _First in whole steps.
    /// </summary>
    internal static unsafe void DestroyLightDescriptorRange(CaLightDescriptor* _First, CaLightDescriptor* _Last, StdTypes.LightDescriptorAllocator* _Al, StdTypes._Nonscalar_ptr_iterator_tag nonscalarTag)
    {
        while (_First != _Last)
        {
            DestroyLightDescriptor(_Al, _First);
            _First = (CaLightDescriptor*)((byte*)_First + 2172);
        }
    }

    /// <summary>
    /// Assigns into elements that already exist, unlike UninitializedFillLightDescriptors, which
    /// constructs into raw memory.
    /// </summary>
    internal static unsafe void FillLightDescriptorRange(CaLightDescriptor* _First, CaLightDescriptor* _Last, CaLightDescriptor* _Val)
    {
        while (_First != _Last)
        {
            AssignLightDescriptor(_First, _Val);
            _First = (CaLightDescriptor*)((byte*)_First + 2172);
        }
    }

    internal static unsafe StdTypes._Undefined_move_tag GetMoveCategory(CaLightDescriptor** a)
    {
        return default(StdTypes._Undefined_move_tag);
    }

    internal static unsafe void ConstructLightDescriptor(StdTypes.LightDescriptorAllocator* a, CaLightDescriptor* _Ptr, CaLightDescriptor* _Val)
    {
        ConstructLightDescriptorCopy(_Ptr, _Val);
    }

    internal static unsafe void DestroyLightDescriptor(StdTypes.LightDescriptorAllocator* a, CaLightDescriptor* _Ptr)
    {
        DestroyLightDescriptorObject(_Ptr);
    }

    internal static unsafe CaLightDescriptor* MoveLightDescriptors(CaLightDescriptor* _First, CaLightDescriptor* _Last, CaLightDescriptor* _Dest, StdTypes.LightDescriptorAllocator* _Al, StdTypes._Undefined_move_tag moveTag, StdTypes._Range_checked_iterator_tag checkedTag)
    {
        return UninitializedMoveLightDescriptors(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Copies front to back by assignment into existing destination elements and returns one past
    /// the last element written.
    /// </summary>
    internal static unsafe CaLightDescriptor* CopyLightDescriptors(CaLightDescriptor* _First, CaLightDescriptor* _Last, CaLightDescriptor* _Dest, StdTypes.forward_iterator_tag forwardTag, StdTypes._Nonscalar_ptr_iterator_tag nonscalarTag, StdTypes._Range_checked_iterator_tag checkedTag)
    {
        while (_First != _Last)
        {
            AssignLightDescriptor(_Dest, _First);
            _Dest = (CaLightDescriptor*)((byte*)_Dest + 2172);
            _First = (CaLightDescriptor*)((byte*)_First + 2172);
        }
        return _Dest;
    }

    internal static unsafe void DestroyLightDescriptorObject(CaLightDescriptor* _Ptr)
    {
        // A flag of 0 runs the destructor without freeing memory, as required for elements inside
        // a block that is released as a whole.
        DeleteLightDescriptor(_Ptr, 0u);
    }

    /// <summary>
    /// Same destroy-then-optionally-free pattern as DeleteLightEffect, with bit 0 of flags deciding
    /// whether the memory is freed.
    /// </summary>
    internal static unsafe void* DeleteLightDescriptor(CaLightDescriptor* a, uint flags)
    {
        DestructLightDescriptor(a);
        if ((flags & 1u) != 0u)
        {
            @delete(a);
        }
        return a;
    }

    internal static unsafe libmaths.GeVector3Lite* InitUnitScale(libmaths.GeVector3Lite* a)
    {
        SetVectorLite(a, 1f, 1f, 1f);
        return a;
    }

    internal static unsafe libmaths.GeVector4* InitZeroVector4(libmaths.GeVector4* a)
    {
        SetVector4(a, 0f, 0f, 0f, 0f);
        return a;
    }

    internal static unsafe libmaths.GeVector4* SetVector4(libmaths.GeVector4* a, float v0, float v1, float v2, float v3)
    {
        *(float*)a = v0;
        *(float*)((byte*)a + 4) = v1;
        *(float*)((byte*)a + 8) = v2;
        *(float*)((byte*)a + 12) = v3;
        return a;
    }

    internal static unsafe libmaths.GeVector4* InitOneVector4(libmaths.GeVector4* a)
    {
        SetVector4(a, 1f, 1f, 1f, 1f);
        return a;
    }

    /// <summary>
    /// The HDR colour is treated as four consecutive floats, so the vector's components map to its
    /// channels in order.
    /// </summary>
    internal static unsafe libimage.ColorRgbaHdr* SetHdrFromVector4(libimage.ColorRgbaHdr* a, libmaths.GeVector4* rhs)
    {
        CopyVector4((libmaths.GeVector4*)a, rhs);
        return a;
    }

    /// <summary>
    /// The scene's light vector is embedded at offset 96. Its elements are the 180-byte lights read
    /// by GetSceneLightAt.
    /// </summary>
    internal static unsafe StdTypes.SceneLightVector* GetSceneLights(libdcc.GeScene* a)
    {
        return (StdTypes.SceneLightVector*)((byte*)a + 96);
    }

    /// <summary>
    /// The mesh light fields are embedded: the cone at +164, the colours at +24 and +40, the
    /// extended range at +124, the type at +4 and the matrix at +56.
    /// </summary>
    internal static unsafe GeLightCone* GetMeshLightCone(GeMeshLight* a)
    {
        return (GeLightCone*)((byte*)a + 164);
    }

    internal static unsafe void SetLightControlOn(GeLightControl* a, [MarshalAs(UnmanagedType.U1)] bool On)
    {
        // Bit 5 (value 32) records "off". Passing false sets it, so a word of 0 becomes 32, and
        // passing true clears it while leaving the other bits unchanged.
        uint off = On ? 0u : 1u;
        *(int*)a = *(int*)a & -33 | ((int)off & 1) << 5;
    }

    internal static unsafe libimage.ColorRgbaHdr* GetMeshLightPrimaryColour(GeMeshLight* a)
    {
        return (libimage.ColorRgbaHdr*)((byte*)a + 24);
    }

    internal static unsafe libimage.ColorRgbaHdr* GetMeshLightSecondaryColour(GeMeshLight* a)
    {
        return (libimage.ColorRgbaHdr*)((byte*)a + 40);
    }

    internal static unsafe GeExtendedLightRange* GetMeshLightExtendedRange(GeMeshLight* a)
    {
        return (GeExtendedLightRange*)((byte*)a + 124);
    }

    internal static unsafe GeLightRange* SetLightRange(GeLightRange* a, float range, float attenuation)
    {
        *(float*)a = range;
        *(float*)((byte*)a + 4) = attenuation;
        return a;
    }

    internal static unsafe GeLight.GeType GetMeshLightType(GeMeshLight* a)
    {
        return (GeLight.GeType)(*(int*)((byte*)a + 4));
    }

    internal static unsafe libmaths.GeMatrix44* GetMeshLightMatrix(GeMeshLight* a)
    {
        return (libmaths.GeMatrix44*)((byte*)a + 56);
    }

    /// <summary>
    /// The wide string is assigned from the narrow string's C-string form.
    /// </summary>
    internal static unsafe libcore.GeWideString* AssignWideString(libcore.GeWideString* a, libcore.GeString* v0)
    {
        AssignWideCharPointer((StdTypes.WideCharPointer*)a, GetStringAsCString(v0));
        return a;
    }

    internal static unsafe void SetVectorY(libmaths.GeVector3Lite* a, float v0)
    {
        *(float*)((byte*)a + 4) = v0;
    }

    /// <summary>
    /// The origin is copied to offset 0 and the normal to offset 16. The normal is stored as given,
    /// without normalising.
    /// </summary>
    internal static unsafe libmaths.GePlane* InitPlane(libmaths.GePlane* a, libmaths.GeVector3* origin, libmaths.GeVector3* normal)
    {
        CopyVector((libmaths.GeVector3*)a, origin);
        CopyVector((libmaths.GeVector3*)((byte*)a + 16), normal);
        return a;
    }

    /// <summary>
    /// The position sits at +120 for both point and spot lights.
    /// </summary>
    internal static unsafe void SetPointLightPosition(GePointLight* a, libmaths.GeVector3Lite* Position)
    {
        AssignVectorLite((libmaths.GeVector3Lite*)((byte*)a + 120), Position);
    }

    internal static unsafe void SetRendererSelected(GeMeshRenderer* a, [MarshalAs(UnmanagedType.U1)] bool selected)
    {
        *(int*)((byte*)a + 12) = *(int*)((byte*)a + 12) & -5 | (selected ? 1 : 0) << 2;
    }

    internal static void InitDefaultValueCopy()
    {
        // Copies DefaultValue as it is at the time of the call.
        DefaultValueCopy = DefaultValue;
    }

    internal static unsafe libmaths.GeVector3* InitUnitX(libmaths.GeVector3* a)
    {
        SetVector3(a, 1f, 0f, 0f);
        return a;
    }

    internal static unsafe void SetSpotLightPosition(GeSpotLight* a, libmaths.GeVector3Lite* Position)
    {
        AssignVectorLite((libmaths.GeVector3Lite*)((byte*)a + 120), Position);
    }

    internal static void InitTripleEpsilon()
    {
        // Like InitTripleTolerance, this uses the current Epsilon. ReadVector3 compares squared
        // lengths against the result.
        TripleEpsilon = (float)(3d * Epsilon);
    }

    internal static void InitTwoPi()
    {
        // Uses the current Pi. RandomizeFireRotation draws its angle scale from TwoPi.
        TwoPi = (float)(2d * Pi);
    }

    /// <summary>
    /// When flag 23 is clear, the embedded light at +56 is invalidated before the entity and
    /// transform updates. After the transform is refreshed, the light is enabled exactly when flag
    /// 3 is clear.
    /// </summary>
    internal static unsafe void UpdateSpotLight(GeSpotLight* a)
    {
        if (!IsEntityFlag23Set(GetEntityControl((GeEntity*)a)))
        {
            InvalidateLight((GeLight*)((byte*)a + 56));
        }
        UpdateEntity((GeEntity*)a);
        UpdateSpotLightTransform(a);
        uint enabled = !IsEntityFlag3Set(GetEntityControl((GeEntity*)a)) ? 1u : 0u;
        SetLightEnabled((GeLight*)((byte*)a + 56), enabled);
    }

    internal static unsafe void DestroySpotLight(GeSpotLight* a)
    {
        // The entity part is released first, then the light embedded at +56.
        ReleaseEntity((GeEntity*)a);
        ReleaseLight((GeLight*)((byte*)a + 56));
    }

    internal static unsafe GeLightCone* SetLightCone(GeLightCone* a, float innerRadius, float outerRadius, float falloff)
    {
        *(float*)a = innerRadius;
        *(float*)((byte*)a + 4) = outerRadius;
        *(float*)((byte*)a + 8) = falloff;
        return a;
    }

    internal static unsafe void UpdatePointLight(GePointLight* a)
    {
        // Same sequence as UpdateSpotLight, but refreshing the point-light transform.
        if (!IsEntityFlag23Set(GetEntityControl((GeEntity*)a)))
        {
            InvalidateLight((GeLight*)((byte*)a + 56));
        }
        UpdateEntity((GeEntity*)a);
        UpdatePointLightTransform(a);
        uint enabled = !IsEntityFlag3Set(GetEntityControl((GeEntity*)a)) ? 1u : 0u;
        SetLightEnabled((GeLight*)((byte*)a + 56), enabled);
    }

    internal static unsafe void DestroyPointLight(GePointLight* a)
    {
        ReleaseEntity((GeEntity*)a);
        ReleaseLight((GeLight*)((byte*)a + 56));
    }

    internal static unsafe float GetHdrAlpha(ColorHdr* a)
    {
        return *(float*)((byte*)a + 12);
    }

    /// <summary>
    /// Fills the destination b from a's four channels and returns b, not a.
    /// </summary>
    internal static unsafe libimage.ColorRgbaHdr* ConvertToRgbaHdr(ColorHdr* a, libimage.ColorRgbaHdr* b)
    {
        SetHdrChannels(b, GetColourRed(a), GetColourGreen(a), GetColourBlue(a), GetHdrAlpha(a));
        return b;
    }

    /// <summary>
    /// Stores both pointers as given, the hull at +64 and the node at +68, without copying what
    /// they point to.
    /// </summary>
    internal static unsafe void SetModelHull(CaGalleryModel* a, GeMeshGeometry* pHull, GeNode* pNode)
    {
        *(GeMeshGeometry**)((byte*)a + 64) = pHull;
        *(GeNode**)((byte*)a + 68) = pNode;
    }

    internal static unsafe void DestroyGalleryModel(CaGalleryModel* a)
    {
        DestroyGeneralStatic((GeGeneralStatic*)a);
    }
}
