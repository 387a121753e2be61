/*
 * Raw-pointer helpers that manage several vector-like buffers, read and write fields at fixed byte
 * offsets of engine objects, and supply fixed default results for application callbacks. Each
 * buffer header keeps an allocator at +8 and three pointers: storage start at +12, used end at +16
 * and end of storage at +20. The Reserve* methods null that triple, check the requested capacity
 * against a maximum and then allocate. The Clear/Release* methods destroy each element in [start,
 * used end), free the block with a count worked out from (end of storage − start) / element size,
 * and null the triple again. Freeing a list node clears its vector of CaObjectReplaceTexture, and
 * each of those in turn clears the replace-texture list held at +28 inside it.
 */
using static Module1;

internal unsafe partial class Module1
{
    /// <summary>
    /// Ignores both allocators and always reports them as equal.
    /// </summary>
    internal static bool AllocatorsEqual(StdTypes.Allocator2* a, StdTypes.Allocator2* b)
    {
        var     c = true;
        return c;
    }

    /// <summary>
    /// Swaps the two pointer values in place. When both arguments are the same address, the swap is
    /// skipped, so a self-swap leaves the value unchanged.
    /// </summary>
    internal static void SwapObjectReplaceTexturePointers(BrabeDor.CaObjectReplaceTexture** _Left, BrabeDor.CaObjectReplaceTexture** _Right)
    {
        if (_Left != _Right)
        {
            var     _Tmp = *_Left;
            *_Left  = *_Right;
            *_Right = _Tmp;
        }
    }

    /// <summary>
    /// Reads each slot as a 32-bit int and exchanges those four bytes, so only the low 32 bits of
    /// each pointer slot are swapped.
    /// </summary>
    internal static void SwapAuxContPointers(StdTypes._Aux_cont** _Left, StdTypes._Aux_cont** _Right)
    {
        if (_Left != _Right)
        {
            var     _Tmp = *(int*) _Left;
            *(int*) _Left  = *(int*) _Right;
            *(int*) _Right = _Tmp;
        }
    }

    /// <summary>
    /// Swaps the stored aux pointers first and only then reads them back for
    /// SwapAuxContainerOwners. That call therefore receives the values after the swap: a now holds
    /// the pointer that _Right held before, and the other way round.
    /// </summary>
    internal static void SwapContainerBaseAux(StdTypes._Container_base_aux* a, StdTypes._Container_base_aux* _Right)
    {
        SwapAuxContPointers((StdTypes._Aux_cont**) a, (StdTypes._Aux_cont**) _Right);
        SwapAuxContainerOwners((StdTypes._Aux_cont*) *(int*) a, (StdTypes._Aux_cont*) *(int*) _Right);
    }

    /// <summary>
    /// Always clears the contained CaObjectReplaceTexture vector. The node's own memory is freed
    /// only when bit 0 of b is set: b = 1 clears and deletes, while b = 0 or 2 only clears. The
    /// same address is returned in every case.
    /// </summary>
    internal static void* DestroyNode(StdTypes.ListHead* a, uint b)
    {
        ClearObjectReplaceTextureVector(a);
        if ((b & 1) is not 0)
            delete(a);
        var     c = (void*) a;
        return c;
    }

    /// <summary>
    /// Passes 0 so the node is emptied but not freed. The node's memory belongs to the block that
    /// DeallocateNodeBlock frees later.
    /// </summary>
    internal static void ReleaseNode(StdTypes.ListHead* _Ptr)
    {
        DestroyNode(_Ptr, 0);
    }

    /// <summary>
    /// The allocator argument is ignored, and the node is released the same way as by ReleaseNode.
    /// </summary>
    internal static void ReleaseNodeWithAllocator(StdTypes.ListHeadAllocator* a, StdTypes.ListHead* _Ptr)
    {
        ReleaseNode(_Ptr);
    }

    /// <summary>
    /// Walks [_First, _Last) one ListHead at a time, releasing each node in turn. The iterator-tag
    /// argument is not read.
    /// </summary>
    internal static void DestroyNodeRange(StdTypes.ListHead* _First, StdTypes.ListHead* _Last, StdTypes.ListHeadAllocator* _Al, StdTypes._Nonscalar_ptr_iterator_tag _)
    {
        for (;_First != _Last; ++_First)
        {
            ReleaseNodeWithAllocator(_Al, _First);
        }
    }

    /// <summary>
    /// Returns the default tag value without looking at either pointer.
    /// </summary>
    internal static StdTypes._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(StdTypes.ListHead** a, StdTypes.ListHead** b)
    {
        return default;
    }

    /// <summary>
    /// Uses the allocator stored 8 bytes into the list header.
    /// </summary>
    internal static void DestroyNodeRangeInList(StdTypes.ListBase* a, StdTypes.ListHead* _First, StdTypes.ListHead* _Last)
    {
        DestroyNodeRange(_First, _Last, (StdTypes.ListHeadAllocator*) ((byte*) a + 8), default);
    }

    /// <summary>
    /// Frees the whole block with a single delete, so the element count in the third argument is
    /// ignored.
    /// </summary>
    internal static void DeallocateNodeBlock(StdTypes.ListHeadAllocator* a, StdTypes.ListHead* _Ptr, uint _)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// When storage exists, every node in [start, used end) is destroyed before the block is freed.
    /// The count passed is (end of storage − start) / 24; for example, a 72-byte span gives 3. The
    /// three pointers are nulled afterwards in every case, so calling this again on a cleared list
    /// does nothing.
    /// </summary>
    internal static void ClearNodeList(StdTypes.ListBase* a)
    {
        if (*(StdTypes.ListHead**) ((byte*) a + 12) != null)
        {
            DestroyNodeRangeInList(a, *(StdTypes.ListHead**) ((byte*) a + 12), *(StdTypes.ListHead**) ((byte*) a + 16));
            DeallocateNodeBlock((StdTypes.ListHeadAllocator*) ((byte*) a + 8), *(StdTypes.ListHead**) ((byte*) a + 12), (uint) ((*(byte**) ((byte*) a + 20) - *(byte**) ((byte*) a + 12)) / 24));
        }

        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
    }

    /// <summary>
    /// Returns its first argument unchanged, and the second argument is not used.
    /// </summary>
    internal static StdTypes.AllocatorBase* ForwardIterator(StdTypes.AllocatorBase* a, StdTypes.ListHeadAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Returns the allocator it is given.
    /// </summary>
    internal static StdTypes.ListHeadAllocator* GetAllocatorSelf(StdTypes.ListHeadAllocator* a)
    {
        return a;
    }

    internal static void ReleaseDataBlock(StdTypes.DataBlock* a)
    {
        ReleaseDataBlockBase((StdTypes.DataBlockBase*) a);
    }

    /// <summary>
    /// The allocator argument is ignored. Because the constant is greater than zero, the
    /// conditional always yields that constant and never 1.
    /// </summary>
    internal static uint GetMaxAllocationCount(StdTypes.ListHeadAllocator* a)
    {
        var     b = 178956970u;
        var     c = 0u < b ? b : 1u;
        return c;
    }

    /// <summary>
    /// Reads the maximum from the allocator at +8, which makes it the same fixed value for every
    /// list.
    /// </summary>
    internal static uint GetListMaxSize(StdTypes.ListBase* a)
    {
        var     b = GetMaxAllocationCount((StdTypes.ListHeadAllocator*) ((byte*) a + 8));
        return b;
    }

    /// <summary>
    /// Forwards the count to AllocateListHeadArray with 0 as the second argument.
    /// </summary>
    internal static StdTypes.ListHead* AllocateNodes(StdTypes.ListHeadAllocator* a, uint _Count)
    {
        var     b = AllocateListHeadArray(_Count, 0);
        return b;
    }

    /// <summary>
    /// Nulls the pointer triple first, so a zero capacity or an oversize request leaves the list
    /// empty. A zero capacity returns false without allocating anything. Otherwise b becomes true
    /// after either branch. For example, a capacity of 4 sets start to the new block, sets the used
    /// end equal to start (an empty list) and sets the end of storage to start plus 96 bytes.
    /// </summary>
    internal static bool ReserveListCapacity(StdTypes.ListBase* a, uint _Capacity)
    {
        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
        bool    b;
        if (_Capacity is 0)
        {
            b = false;
        }
        else
        {
            if (GetListMaxSize(a) < _Capacity)
            {
                ReportNodeListLengthError();
            }
            else
            {
                *(StdTypes.ListHead**) ((byte*) a + 12) = AllocateNodes((StdTypes.ListHeadAllocator*) ((byte*) a + 8), _Capacity);
                *(StdTypes.ListHead**) ((byte*) a + 16) = *(StdTypes.ListHead**) ((byte*) a + 12);
                *(byte**) ((byte*) a + 20) = *(byte**) ((byte*) a + 12) + (int) _Capacity * 24;
            }

            b = true;
        }

        return b;
    }

    /// <summary>
    /// Forwards to the three-argument overload with false as the last argument.
    /// </summary>
    internal static bool LoadBitmapFromFile(libimage.GeBitmap* a, char* pFileName)
    {
        var     b = LoadBitmapFromFile(a, pFileName, false);
        return b;
    }

    /// <summary>
    /// Treats the clearable object as its core type and clears it.
    /// </summary>
    internal static void ClearClearable(StdTypes.ClearableBase* a)
    {
        ClearClearableCore((StdTypes.ClearableCore*) a);
    }

    /// <summary>
    /// Treats the releasable object as its core type and releases it.
    /// </summary>
    internal static void ReleaseReleasable(StdTypes.ReleasableBase* a)
    {
        ReleaseReleasableCore((StdTypes.ReleasableCore*) a);
    }

    /// <summary>
    /// The body is empty, so destroying a GeReplaceTexture element does nothing per element.
    /// </summary>
    internal static void DestroyReplaceTexture(GeReplaceTexture* _Ptr)
    {
    }

    internal static void ReleaseReplaceTexture(StdTypes.ReplaceTextureAllocator* a, GeReplaceTexture* _Ptr)
    {
        DestroyReplaceTexture(_Ptr);
    }

    /// <summary>
    /// Steps through [_First, _Last) one GeReplaceTexture at a time. Because per-element
    /// destruction is empty, this only walks the range.
    /// </summary>
    internal static void DestroyReplaceTextureRange(GeReplaceTexture* _First, GeReplaceTexture* _Last, StdTypes.ReplaceTextureAllocator* _Al, StdTypes._Nonscalar_ptr_iterator_tag _)
    {
        for (;_First != _Last; ++_First)
        {
            ReleaseReplaceTexture(_Al, _First);
        }
    }

    internal static StdTypes._Nonscalar_ptr_iterator_tag GetReplaceTextureIteratorTag(GeReplaceTexture** a, GeReplaceTexture** b)
    {
        return default;
    }

    /// <summary>
    /// Uses the allocator at +8 of the list header.
    /// </summary>
    internal static void DestroyReplaceTextureList(StdTypes.ReplaceTextureList* a, GeReplaceTexture* _First, GeReplaceTexture* _Last)
    {
        DestroyReplaceTextureRange(_First, _Last, (StdTypes.ReplaceTextureAllocator*) ((byte*) a + 8), default);
    }

    /// <summary>
    /// Frees the block with one delete, so the count argument is ignored.
    /// </summary>
    internal static void DeallocateReplaceTextures(StdTypes.ReplaceTextureAllocator* a, GeReplaceTexture* _Ptr, uint _)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Reads and writes the three pointer fields as 32-bit ints, not as pointers. When start is
    /// nonzero, the elements are destroyed and the block is freed with a count of (end of storage −
    /// start) / 24. The fields are then zeroed, so calling it again does nothing.
    /// </summary>
    internal static void ClearReplaceTextureList(StdTypes.ReplaceTextureList* a)
    {
        if (*(int*) ((byte*) a + 12) != 0)
        {
            DestroyReplaceTextureList(a, (GeReplaceTexture*) *(int*) ((byte*) a + 12), (GeReplaceTexture*) *(int*) ((byte*) a + 16));
            DeallocateReplaceTextures((StdTypes.ReplaceTextureAllocator*) ((byte*) a + 8), (GeReplaceTexture*) *(int*) ((byte*) a + 12), (uint) ((*(int*) ((byte*) a + 20) - *(int*) ((byte*) a + 12)) / 24));
        }

        *(int*) ((byte*) a + 12) = 0;
        *(int*) ((byte*) a + 16) = 0;
        *(int*) ((byte*) a + 20) = 0;
    }

    /// <summary>
    /// The replace-texture list starts 28 bytes into each CaObjectReplaceTexture.
    /// </summary>
    internal static void ClearObjectReplaceTextureList(BrabeDor.CaObjectReplaceTexture* a)
    {
        ClearReplaceTextureList((StdTypes.ReplaceTextureList*) ((byte*) a + 28));
    }

    /// <summary>
    /// Always clears the inner list, then frees the object only when bit 0 of b is set. The same
    /// address is returned either way.
    /// </summary>
    internal static void* DeleteObjectReplaceTexture(BrabeDor.CaObjectReplaceTexture* a, uint b)
    {
        ClearObjectReplaceTextureList(a);
        if ((b & 1) is not 0)
            delete(a);
        var     c = (void*) a;
        return c;
    }

    /// <summary>
    /// Passes 0 so the object is emptied but stays allocated. Its storage is freed together with
    /// its vector's block.
    /// </summary>
    internal static void ReleaseObjectReplaceTexture2(BrabeDor.CaObjectReplaceTexture* _Ptr)
    {
        DeleteObjectReplaceTexture(_Ptr, 0);
    }

    internal static void ReleaseObjectReplaceTextureNode(StdTypes.Allocator2* a, BrabeDor.CaObjectReplaceTexture* _Ptr)
    {
        ReleaseObjectReplaceTexture2(_Ptr);
    }

    /// <summary>
    /// Releases each CaObjectReplaceTexture in [_First, _Last), stepping by that type's size.
    /// </summary>
    internal static void DestroyObjectReplaceTextureRange(BrabeDor.CaObjectReplaceTexture* _First, BrabeDor.CaObjectReplaceTexture* _Last, StdTypes.Allocator2* _Al, StdTypes._Nonscalar_ptr_iterator_tag _)
    {
        for (;_First != _Last; ++_First)
        {
            ReleaseObjectReplaceTextureNode(_Al, _First);
        }
    }

    /// <summary>
    /// Returns the default tag value without looking at either pointer.
    /// </summary>
    internal static StdTypes._Nonscalar_ptr_iterator_tag GetObjectReplaceTextureIteratorTag(BrabeDor.CaObjectReplaceTexture** a, BrabeDor.CaObjectReplaceTexture** b)
    {
        return default;
    }

    /// <summary>
    /// Uses the allocator at +8 of the owning header.
    /// </summary>
    internal static void DestroyObjectReplaceTextureListNodes(StdTypes.ListHead* a, BrabeDor.CaObjectReplaceTexture* _First, BrabeDor.CaObjectReplaceTexture* _Last)
    {
        DestroyObjectReplaceTextureRange(_First, _Last, (StdTypes.Allocator2*) ((byte*) a + 8), default);
    }

    /// <summary>
    /// Frees the whole block with one delete, so the count argument is ignored.
    /// </summary>
    internal static void DeallocateObjectReplaceTextures(StdTypes.Allocator2* a, BrabeDor.CaObjectReplaceTexture* _Ptr, uint _)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Elements here are 52 bytes each, so the count is (end of storage − start) / 52; for example,
    /// a 104-byte span gives 2. The triple is nulled at the end, so calling this again does
    /// nothing.
    /// </summary>
    internal static void ClearObjectReplaceTextureVector(StdTypes.ListHead* a)
    {
        if (*(BrabeDor.CaObjectReplaceTexture**) ((byte*) a + 12) != null)
        {
            DestroyObjectReplaceTextureListNodes(a, *(BrabeDor.CaObjectReplaceTexture**) ((byte*) a + 12), *(BrabeDor.CaObjectReplaceTexture**) ((byte*) a + 16));
            DeallocateObjectReplaceTextures((StdTypes.Allocator2*) ((byte*) a + 8), *(BrabeDor.CaObjectReplaceTexture**) ((byte*) a + 12), (uint) ((*(byte**) ((byte*) a + 20) - *(byte**) ((byte*) a + 12)) / 52));
        }

        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
    }

    /// <summary>
    /// Reports idle (true) when the fixed wide string at +2056 is not set, and busy once it is set.
    /// </summary>
    internal static bool IsTextureSwapIdle(BrabeDor.CaTextureSwap* a)
    {
        var     c = !IsFixedWideStringSet((libcore.FixedWideString*) ((byte*) a + 2056)) ? 1 : 0;
        var     b = c != 0;
        return b;
    }

    /// <summary>
    /// Returns the address of the bitmap name embedded at +1032. Nothing is copied.
    /// </summary>
    internal static libcore.BitmapName* GetTextureSwapBitmapName(BrabeDor.CaTextureSwap* a)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 1032);
        return b;
    }

    /// <summary>
    /// Returns the address of the name embedded 28 bytes into the interface.
    /// </summary>
    internal static libcore.BitmapName* GetTextureInterfaceName(GeTextureInterface* a)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 28);
        return b;
    }

    /// <summary>
    /// Computes the product in double and narrows it to float. For example, a GammaValue of 0.5
    /// gives a GammaFactor of 1.5. This must run again after GammaValue changes, or GammaFactor
    /// keeps its old value.
    /// </summary>
    internal static void UpdateGammaFactor()
    {
        GammaFactor = (float) (3.0 * GammaValue);
    }

    /// <summary>
    /// Returns a pointer into the layout at +1192, so writes through it change the layout itself.
    /// </summary>
    internal static libmaths.GeVector3Lite* GetLayoutVector(CaGalleryLayout* a)
    {
        var     b = (libmaths.GeVector3Lite*) ((byte*) a + 1192);
        return b;
    }

    /// <summary>
    /// Reads the float stored directly after the vector, at +1204.
    /// </summary>
    internal static float GetLayoutFloat(CaGalleryLayout* a)
    {
        var     b = *(float*) ((byte*) a + 1204);
        return b;
    }

    /// <summary>
    /// Front entries are 1024 bytes apart starting at +1220, so index 1 is at +2244. Back entries
    /// begin at +3268, which leaves room for only indices 0 and 1 here. Index 2 would land on the
    /// first back entry. The index is not range-checked.
    /// </summary>
    internal static libcore.BitmapName* GetLayoutFrontEntry(CaGalleryLayout* a, int Index)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 1220 + Index * 1024);
        return b;
    }

    /// <summary>
    /// Back entries start at +3268, 1024 bytes apart. Index 2 would reach +5316, where
    /// GetLayoutNameA's field lies, so only indices 0 and 1 fit.
    /// </summary>
    internal static libcore.BitmapName* GetLayoutBackEntry(CaGalleryLayout* a, int Index)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 3268 + Index * 1024);
        return b;
    }

    /// <summary>
    /// Returns the address of the name at +5316.
    /// </summary>
    internal static libcore.BitmapName* GetLayoutNameA(CaGalleryLayout* a)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 5316);
        return b;
    }

    /// <summary>
    /// Returns the address of the name at +6340, 1024 bytes after the one at +5316.
    /// </summary>
    internal static libcore.BitmapName* GetLayoutNameB(CaGalleryLayout* a)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 6340);
        return b;
    }

    /// <summary>
    /// Writes the float at +128 of the scene view.
    /// </summary>
    internal static void SetBackPlane(GeSceneView* a, float backPlane)
    {
        *(float*) ((byte*) a + 128) = backPlane;
    }

    /// <summary>
    /// Any nonzero byte at +12 counts as true.
    /// </summary>
    internal static bool GetUseFullScreen(GeDisplayCharacteristics* a)
    {
        var     b = *((byte*) a + 12) != 0;
        return b;
    }

    /// <summary>
    /// Returns the raw scale stored at +16, whatever the full-screen flag at +12 says.
    /// </summary>
    internal static float GetDisplayScale(GeDisplayCharacteristics* a)
    {
        var     b = *(float*) ((byte*) a + 16);
        return b;
    }

    /// <summary>
    /// When the flag at +12 is set, the raw scale at +16 is returned. Otherwise it is multiplied by
    /// the float at +28, with the product done in double. For example, a scale of 2 and a factor of
    /// 0.5 give 1 when the flag is clear.
    /// </summary>
    internal static float GetEffectiveDisplayScale(GeDisplayCharacteristics* a)
    {
        var     b = *((byte*) a + 12) != 0 ? *(float*) ((byte*) a + 16) : (float) ((double) *(float*) ((byte*) a + 16) * *(float*) ((byte*) a + 28));
        return b;
    }

    /// <summary>
    /// Writes the same byte that GetUseFullScreen and GetEffectiveDisplayScale read.
    /// </summary>
    internal static void SetUseFullScreen(GeDisplayCharacteristics* a, bool UseFullScreen)
    {
        *(bool*) ((byte*) a + 12) = UseFullScreen;
    }

    /// <summary>
    /// Writes the int stored at +40.
    /// </summary>
    internal static void SetDisplayValue(GeDisplayCharacteristics* a, int Value)
    {
        *(int*) ((byte*) a + 40) = Value;
    }

    /// <summary>
    /// Writes the single byte at +44.
    /// </summary>
    internal static void SetFlagAt44(GeDisplayCharacteristics* a, bool Value)
    {
        *(bool*) ((byte*) a + 44) = Value;
    }

    /// <summary>
    /// Writes the single byte at +45.
    /// </summary>
    internal static void SetFlagAt45(GeDisplayCharacteristics* a, bool Value)
    {
        *(bool*) ((byte*) a + 45) = Value;
    }

    /// <summary>
    /// Per-process records are 24 bytes each, starting at +56, and the type sits 4 bytes into a
    /// record. Process 1 therefore writes at +84. Process is not range-checked.
    /// </summary>
    internal static void SetPostProcessType(GeDisplayCharacteristics* a, int Process, GeDisplayCharacteristics.GePostProcessType PostProcess)
    {
        *(int*) ((byte*) a + 56 + Process * 24 + 4) = (int) PostProcess;
    }

    /// <summary>
    /// Writes the single byte at +52.
    /// </summary>
    internal static void SetFlagAt52(GeDisplayCharacteristics* a, bool Will)
    {
        *(bool*) ((byte*) a + 52) = Will;
    }

    /// <summary>
    /// Textures sit 8 bytes into each 24-byte record at 4 bytes each, so only indices 0 and 1 fit
    /// before the factors at +16. Process 0 with index 1 writes at +68.
    /// </summary>
    internal static void SetProcessTexture(GeDisplayCharacteristics* a, int Process, int Index, int Texture)
    {
        *(int*) ((byte*) a + 56 + Process * 24 + 8 + Index * 4) = Texture;
    }

    /// <summary>
    /// Factors sit 16 bytes into each record, so indices 0 and 1 fill the record. Process 1 with
    /// index 1 writes at 56 + 24 + 16 + 4 = 100.
    /// </summary>
    internal static void SetProcessFactor(GeDisplayCharacteristics* a, int Process, int Index, float Factor)
    {
        *(float*) ((byte*) a + 56 + Process * 24 + 16 + Index * 4) = Factor;
    }

    /// <summary>
    /// A Scale or TimeRatio of zero or less leaves *Target unchanged. Otherwise *Target is divided
    /// by PowerFloat(1 / Scale, TimeRatio); for example, a Scale of 0.5 passes a base of 2.
    /// </summary>
    internal static void ScaleTowardTime(float* Target, float Scale, float TimeRatio)
    {
        if (Scale > 0 && TimeRatio > 0)
        {
            double  b = 1.0 / Scale;
            var     a = PowerFloat((float) b, TimeRatio);
            *Target /= a;
        }
    }

    /// <summary>
    /// Looks up the techniques object through the pointer stored in the manager, then swaps the two
    /// effect IDs on it.
    /// </summary>
    internal static void SwapRenderEffect(D3D9RenderManager* a, int fromEffectID, int toEffectID)
    {
        SwapTechniqueEffect(GetRenderTechniques(a), fromEffectID, toEffectID);
    }

    /// <summary>
    /// Reads the techniques pointer stored at +1192 and dereferences it. The address of the field
    /// itself is not returned.
    /// </summary>
    internal static GeD3D9RenderTechniques* GetRenderTechniques(D3D9RenderManager* a)
    {
        var     b = *(GeD3D9RenderTechniques**) ((byte*) a + 1192);
        return b;
    }

    /// <summary>
    /// Deletes the critical section held at the start of the lock object and always returns 0.
    /// </summary>
    internal static int DeleteCriticalSectionLock(ATL.CComCriticalSection* a)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*) a);
        var     b = 0;
        return b;
    }

    /// <summary>
    /// Returns the pointer it is given.
    /// </summary>
    internal static ATL.CAtlReleaseManagedClassFactories* ReturnSelfClassFactories(ATL.CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    /// <summary>
    /// Writes the looping flag byte at +1065.
    /// </summary>
    internal static void SetLooped(GeDirectShowMovieTexture* a, bool Looped)
    {
        *(bool*) ((byte*) a + 1065) = Looped;
    }

    /// <summary>
    /// Treats the visualisation as its render list and resets that list.
    /// </summary>
    internal static void ReleaseVisualisation(nVisualisation.cVisualisation* a)
    {
        ResetRenderList((nVisualisation.cRenderList*) a);
    }

    /// <summary>
    /// Clears the tour embedded 16 bytes into the recording.
    /// </summary>
    internal static void ClearTourRecording(BrabeDor.CaTourRecording* a)
    {
        ClearTour((BrabeDor.CaTour*) ((byte*) a + 16));
    }

    /// <summary>
    /// Always tears the texture down, then frees the memory only when bit 0 of b is set. The same
    /// address is returned either way.
    /// </summary>
    internal static void* DeleteMovieTexture(GeDirectShowMovieTexture* a, uint b)
    {
        DestroyMovieTexture(a);
        if ((b & 1) is not 0)
            delete(a);
        var     c = (void*) a;
        return c;
    }

    /// <summary>
    /// Uses the same bit-0 rule as DeleteMovieTexture: destruction always runs, and deletion only
    /// when the bit is set.
    /// </summary>
    internal static void* DeleteScreenTransitions(cScreenTransitions* a, uint b)
    {
        DestroyScreenTransitions(a);
        if ((b & 1) is not 0)
            delete(a);
        var     c = (void*) a;
        return c;
    }

    /// <summary>
    /// Clears three 8-byte slots starting at +84, each a byte flag followed by a float at +4. For
    /// example, i = 2 clears +100 and +104. The lone byte at +111 is cleared afterwards.
    /// </summary>
    internal static void ResetGalleriaSlots(cGalleria* a)
    {
        for (var i = 0; i < 3; i++)
        {
            *(sbyte*) ((byte*) a + 84 + i * 8) = 0;
            *(float*) ((byte*) a + 84 + i * 8 + 4) = 0.0f;
        }

        *(sbyte*) ((byte*) a + 111) = 0;
    }

    /// <summary>
    /// Returns -1 when there is no layout object. Otherwise it searches the layout found 56 bytes
    /// into that object.
    /// </summary>
    internal static int FindLayoutIndexAt(cGalleria* a, libmaths.GeVector3Lite* Position)
    {
        int     b;
        var     c = GetGalleryLayoutObject(a);
        if (c != null)
        {
            b = FindModelIndexAtPosition((CaGalleryLayout*) ((byte*) c + 56), Position);
        }
        else
        {
            b = -1;
        }

        return b;
    }

    /// <summary>
    /// Reads the entity pointer stored at +120.
    /// </summary>
    internal static GeApplicationEntity* GetGalleriaEntity(cGalleria* a)
    {
        var     b = *(GeApplicationEntity**) ((byte*) a + 120);
        return b;
    }

    /// <summary>
    /// Index 0 sets the int at +80 to 2 before the target is checked. The target is refreshed only
    /// while it is active, whatever the index.
    /// </summary>
    internal static void OnIndexChanged(cGalleria* a, int index)
    {
        if (index is 0)
        {
            *(int*) ((byte*) a + 80) = 2;
        }

        if (IsGalleriaTargetActive(GetGalleriaTarget(a)))
        {
            RefreshGalleriaTarget(GetGalleriaTarget(a));
        }
    }

    /// <summary>
    /// Checks for a null form before using it. Get is called a second time to reach the same form,
    /// and the galleria argument is not used.
    /// </summary>
    internal static void RefreshRibbonBar(cGalleria* a)
    {
        if (BrabeDor.ApplicationForm.Get() is not null)
        {
            BrabeDor.ApplicationForm.Get().UpdateAllRibbonBarControls();
        }
    }

    /// <summary>
    /// The list at +57500 is cleared first and then released; both calls go to the same embedded
    /// list.
    /// </summary>
    internal static void ResetUndoableTextureSwaps(cGalleria* a)
    {
        ClearUndoableTextureSwaps((BrabeDor.CaUndoableTextureSwapList*) ((byte*) a + 57500));
        ReleaseUndoableTextureSwaps((BrabeDor.CaUndoableTextureSwapList*) ((byte*) a + 57500));
    }

    /// <summary>
    /// Consults GetRedirectedFile, with no flag and 0, only while the application's ready byte is
    /// clear. Once the application is ready, this returns false and the redirection is not looked
    /// up.
    /// </summary>
    internal static bool RedirectFile(cGalleryApplication* a, libcore.BitmapName* originalName, libcore.BitmapName* redirectedName)
    {
        var     b = !IsApplicationReady((cApplication*) a) ? GetRedirectedFile(GetBitmapNameText(originalName), redirectedName, false, 0) : false;
        return b;
    }

    /// <summary>
    /// Zeroes all 200 bytes, which leaves an empty, terminated string.
    /// </summary>
    internal static libcore.StringBuffer* InitStringBuffer(libcore.StringBuffer* a)
    {
        memset(a, 0, 200);
        return a;
    }

    /// <summary>
    /// The characters start at the beginning of the buffer, so the buffer's own address is
    /// returned.
    /// </summary>
    internal static char* GetStringChars(libcore.StringBuffer* a)
    {
        var     b = (char*) a;
        return b;
    }

    /// <summary>
    /// Counts UTF-16 units up to the first zero, so it relies on the buffer being terminated.
    /// </summary>
    internal static int GetStringLength(libcore.StringBuffer* a)
    {
        var     b = (int) wcslen((char*) a);
        return b;
    }

    /// <summary>
    /// Only the first UTF-16 unit is checked; a zero there means empty.
    /// </summary>
    internal static bool IsEmptyString(libcore.StringBuffer* a)
    {
        var     c = *(ushort*) a is 0 ? 1 : 0;
        var     b = c != 0;
        return b;
    }

    /// <summary>
    /// Releases the list through its base type.
    /// </summary>
    internal static void ReleaseUqList(StdTypes.UqList* a)
    {
        ReleaseUqBase((StdTypes.UqBase*) a);
    }

    /// <summary>
    /// Releases the list through its base type.
    /// </summary>
    internal static void ReleaseUrList(StdTypes.UrList* a)
    {
        ReleaseUrBase((StdTypes.UrBase*) a);
    }

    /// <summary>
    /// Releases the list through its base type.
    /// </summary>
    internal static void ReleaseUsList(StdTypes.UsList* a)
    {
        ReleaseUsBase((StdTypes.UsBase*) a);
    }

    /// <summary>
    /// Follows the same reserve pattern as ReserveListCapacity but with 84-byte triangles. For
    /// example, a capacity of 10 puts the end of storage 840 bytes past start. Zero returns false,
    /// and an oversize request reports a length error and leaves the pointers null.
    /// </summary>
    internal static bool ReserveVector84List(StdTypes.Vector84List* a, uint _Capacity)
    {
        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
        bool    b;
        if (_Capacity is 0)
        {
            b = false;
        }
        else
        {
            if (GetTriangleCapacity(a) < _Capacity)
            {
                ReportTriangleLengthError();
            }
            else
            {
                *(cCollisionTriangle**) ((byte*) a + 12) = AllocateTriangles((StdTypes.Vector84Allocator*) ((byte*) a + 8), _Capacity);
                *(cCollisionTriangle**) ((byte*) a + 16) = *(cCollisionTriangle**) ((byte*) a + 12);
                *(byte**) ((byte*) a + 20) = *(byte**) ((byte*) a + 12) + (int) _Capacity * 84;
            }

            b = true;
        }

        return b;
    }

    /// <summary>
    /// Destroys the triangles in [start, used end), then frees the block with a count of (end of
    /// storage − start) / 84, then nulls all three pointers.
    /// </summary>
    internal static void ReleaseVector84List(StdTypes.Vector84List* a)
    {
        if (*(cCollisionTriangle**) ((byte*) a + 12) != null)
        {
            DestroyTriangleRange(a, *(cCollisionTriangle**) ((byte*) a + 12), *(cCollisionTriangle**) ((byte*) a + 16));
            DeallocateTriangleBuffer((StdTypes.Vector84Allocator*) ((byte*) a + 8), *(cCollisionTriangle**) ((byte*) a + 12), (uint) ((*(byte**) ((byte*) a + 20) - *(byte**) ((byte*) a + 12)) / 84));
        }

        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
    }

    /// <summary>
    /// Returns the allocator it is given.
    /// </summary>
    internal static StdTypes.Vector84Allocator* GetVector84AllocatorSelf(StdTypes.Vector84Allocator* a)
    {
        return a;
    }

    /// <summary>
    /// Returns the first allocator unchanged, and the second is not read.
    /// </summary>
    internal static StdTypes.Vector84Allocator* AssignVector84Allocator(StdTypes.Vector84Allocator* a, StdTypes.Vector84Allocator* b)
    {
        return a;
    }

    /// <summary>
    /// Slots are 4-byte sphere pointers, so a capacity of 8 reserves 32 bytes. Zero returns false.
    /// </summary>
    internal static bool ReserveIntVector(StdTypes.IntVectorBase* a, uint _Capacity)
    {
        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
        bool    b;
        if (_Capacity is 0)
        {
            b = false;
        }
        else
        {
            if (GetSphereCapacity(a) < _Capacity)
            {
                ReportSphereLengthError();
            }
            else
            {
                *(GeCollisionSphere***) ((byte*) a + 12) = AllocateSpheres((StdTypes.IntAllocator*) ((byte*) a + 8), _Capacity);
                *(GeCollisionSphere***) ((byte*) a + 16) = *(GeCollisionSphere***) ((byte*) a + 12);
                *(byte**) ((byte*) a + 20) = *(byte**) ((byte*) a + 12) + (int) _Capacity * 4;
            }

            b = true;
        }

        return b;
    }

    /// <summary>
    /// The byte span shifted right by 2 gives the slot count, the same as dividing by 4; for
    /// example, 32 bytes gives 8.
    /// </summary>
    internal static void ReleaseIntVector(StdTypes.IntVectorBase* a)
    {
        if (*(GeCollisionSphere***) ((byte*) a + 12) != null)
        {
            DestroySphereRange(a, *(GeCollisionSphere***) ((byte*) a + 12), *(GeCollisionSphere***) ((byte*) a + 16));
            DeallocateSphereBuffer((StdTypes.IntAllocator*) ((byte*) a + 8), *(GeCollisionSphere***) ((byte*) a + 12), (uint) ((*(byte**) ((byte*) a + 20) - *(byte**) ((byte*) a + 12)) >> 2));
        }

        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
    }

    /// <summary>
    /// Returns the allocator it is given.
    /// </summary>
    internal static StdTypes.IntAllocator* GetIntAllocatorSelf(StdTypes.IntAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Returns the first allocator unchanged, and the second is not read.
    /// </summary>
    internal static StdTypes.IntAllocator* AssignIntAllocator(StdTypes.IntAllocator* a, StdTypes.IntAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Selection entries are 12 bytes each, so a capacity of 5 sets the end of storage 60 bytes
    /// past start. A zero capacity returns false.
    /// </summary>
    internal static bool ReserveTsVector(StdTypes.SelectionVector* a, uint _Capacity)
    {
        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
        bool    b;
        if (_Capacity is 0)
        {
            b = false;
        }
        else
        {
            if (GetSelectionCapacity(a) < _Capacity)
            {
                ReportSelectionLengthError();
            }
            else
            {
                *(GeSelectedObject**) ((byte*) a + 12) = AllocateSelectionBuffer((StdTypes.SelectionAllocator*) ((byte*) a + 8), _Capacity);
                *(GeSelectedObject**) ((byte*) a + 16) = *(GeSelectedObject**) ((byte*) a + 12);
                *(byte**) ((byte*) a + 20) = *(byte**) ((byte*) a + 12) + (int) _Capacity * 12;
            }

            b = true;
        }

        return b;
    }

    /// <summary>
    /// Destroys the entries, then frees the block with a count of (end of storage − start) / 12,
    /// then nulls the triple.
    /// </summary>
    internal static void ReleaseTsVector(StdTypes.SelectionVector* a)
    {
        if (*(GeSelectedObject**) ((byte*) a + 12) != null)
        {
            DestroySelectionRange(a, *(GeSelectedObject**) ((byte*) a + 12), *(GeSelectedObject**) ((byte*) a + 16));
            FreeSelectionBuffer((StdTypes.SelectionAllocator*) ((byte*) a + 8), *(GeSelectedObject**) ((byte*) a + 12), (uint) ((*(byte**) ((byte*) a + 20) - *(byte**) ((byte*) a + 12)) / 12));
        }

        *(void**) ((byte*) a + 12) = null;
        *(void**) ((byte*) a + 16) = null;
        *(void**) ((byte*) a + 20) = null;
    }

    /// <summary>
    /// Returns the allocator it is given.
    /// </summary>
    internal static StdTypes.SelectionAllocator* GetSelectionAllocatorSelf(StdTypes.SelectionAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Returns the first allocator unchanged, and the second is not read.
    /// </summary>
    internal static StdTypes.SelectionAllocator* AssignSelectionAllocator(StdTypes.SelectionAllocator* a, StdTypes.SelectionAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// A null source leaves the buffer untouched. Otherwise the UTF-16 unit at byte 198 (index 99)
    /// is zeroed, and at most 99 characters are copied into the 100-unit buffer, so the result
    /// always stays terminated.
    /// </summary>
    internal static libcore.StringBuffer* InitStringBuffer(libcore.StringBuffer* a, char* v0)
    {
        if (v0 != null)
        {
            *(short*) ((byte*) a + 198) = 0;
            wcsncpy_s((char*) a, 100, v0, 99);
        }

        return a;
    }

    /// <summary>
    /// Returns the first argument unchanged.
    /// </summary>
    internal static StdTypes.AllocatorBase* GetIteratorFromPs(StdTypes.AllocatorBase* a, StdTypes.Vector84Allocator* b)
    {
        return a;
    }

    /// <summary>
    /// Returns the first argument unchanged.
    /// </summary>
    internal static StdTypes.AllocatorBase* GetIteratorFromQd(StdTypes.AllocatorBase* a, StdTypes.IntAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Returns the first argument unchanged.
    /// </summary>
    internal static StdTypes.AllocatorBase* GetIteratorFromTs(StdTypes.AllocatorBase* a, StdTypes.SelectionAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Reads the signed 16-bit value at +2 and widens it to int, keeping its sign.
    /// </summary>
    internal static int GetRenderEffectId(GeRenderEffect* a)
    {
        int     b = *(short*) ((byte*) a + 2);
        return b;
    }

    /// <summary>
    /// Writes the byte at +6 of the descriptor.
    /// </summary>
    internal static void SetFlagAt6(libimage.GeImageDescriptor* a, bool value)
    {
        *(bool*) ((byte*) a + 6) = value;
    }

    /// <summary>
    /// Writes the byte at +4 of the descriptor.
    /// </summary>
    internal static void SetFlagAt4(libimage.GeImageDescriptor* a, bool value)
    {
        *(bool*) ((byte*) a + 4) = value;
    }

    /// <summary>
    /// Any nonzero byte at +5 counts as true.
    /// </summary>
    internal static bool GetFlagAt5(libimage.GeImageDescriptor* a)
    {
        var     b = *((byte*) a + 5) != 0;
        return b;
    }

    /// <summary>
    /// Reads the same byte that SetFlagAt4 writes.
    /// </summary>
    internal static bool GetFlagAt4(libimage.GeImageDescriptor* a)
    {
        var     b = *((byte*) a + 4) != 0;
        return b;
    }

    /// <summary>
    /// The ready state is the byte at +8. RedirectFile reads it to decide whether to look up a
    /// redirection.
    /// </summary>
    internal static bool IsApplicationReady(cApplication* a)
    {
        var     b = *((byte*) a + 8) != 0;
        return b;
    }

    /// <summary>
    /// Returns the address of the second bitmap name at +3080, 2048 bytes after the one
    /// GetTextureSwapBitmapName returns.
    /// </summary>
    internal static libcore.BitmapName* GetTextureSwapBitmapNameAlt(BrabeDor.CaTextureSwap* a)
    {
        var     b = (libcore.BitmapName*) ((byte*) a + 3080);
        return b;
    }

    /// <summary>
    /// From here on, the application callbacks ignore their arguments and return fixed values.
    /// Callers therefore get the same answer for every application.
    /// </summary>
    internal static int GetDefaultMinusOne(cApplication* a)
    {
        var     b = -1;
        return b;
    }

    internal static void OnStatusUpdate(cApplication* a, sbyte* pStatus)
    {
    }

    internal static bool ShouldRedraw(cApplication* a)
    {
        var     b = false;
        return b;
    }

    internal static bool IsPaused(cApplication* a)
    {
        var     b = false;
        return b;
    }

    internal static uint GetFlagsValue(cApplication* a)
    {
        var     b = 0u;
        return b;
    }

    internal static uint GetCountValue(cApplication* a)
    {
        var     b = 0u;
        return b;
    }

    internal static bool IsEnabled(cApplication* a)
    {
        var     b = true;
        return b;
    }

    internal static bool TryLoadBitmap(cApplication* a, libcore.BitmapName* bitmapName, libcore.BitmapName* textureName)
    {
        var     b = false;
        return b;
    }

    internal static bool TryRedirectFile(cApplication* a, libcore.BitmapName* originalName, libcore.BitmapName* redirectedName)
    {
        var     b = false;
        return b;
    }

    /// <summary>
    /// Always returns 4096 as the maximum texture size.
    /// </summary>
    internal static int GetMaxTextureSize(cApplication* a)
    {
        var     b = 4096;
        return b;
    }

    /// <summary>
    /// Always returns 512 as the minimum texture size.
    /// </summary>
    internal static int GetMinTextureSize(cApplication* a)
    {
        var     b = 512;
        return b;
    }

    internal static bool SupportsFeature(cApplication* a)
    {
        var     b = true;
        return b;
    }

    /// <summary>
    /// Always returns false and never writes through pRenderEffect.
    /// </summary>
    internal static bool TryGetRenderEffect(cApplication* a, GeRenderGroup* renderGroup, GeRenderEffect** pRenderEffect)
    {
        var     b = false;
        return b;
    }

    internal static bool ReportError(cApplication* a, sbyte* pErrorReport)
    {
        var     b = true;
        return b;
    }

    /// <summary>
    /// Always returns false, and neither Bitmap nor BitmapInfo is filled.
    /// </summary>
    internal static bool TryLoadMipmapFile(cApplication* a, char* pFileName, libimage.GeMipmap* Bitmap, libimage.GeImageDescriptor* BitmapInfo)
    {
        var     b = false;
        return b;
    }

    internal static bool TryLoadTexture(cApplication* a, char* pTextureName, libimage.GeMipmap* Bitmap)
    {
        var     b = false;
        return b;
    }

    internal static bool IsLoaded(cApplication* a)
    {
        var     b = false;
        return b;
    }

    /// <summary>
    /// Always returns null for any name.
    /// </summary>
    internal static GeApplicationEntity* FindEntity(cApplication* a, libcore.ObjectName* objectName)
    {
        return null;
    }

    /// <summary>
    /// Always returns false and never writes through pObject.
    /// </summary>
    internal static bool FindEntity(cApplication* a, sbyte* pObjectClass, sbyte* pObjectSubClass, int Index, GeApplicationEntity** pObject)
    {
        var     b = false;
        return b;
    }

    internal static void Reset(cApplication* a)
    {
    }

    internal static void Shutdown(cApplication* a)
    {
    }

    internal static bool TryRender(cApplication* a, GeRenderGroup* renderGroup)
    {
        var     b = false;
        return b;
    }

    /// <summary>
    /// Always reports one gallery.
    /// </summary>
    internal static int GetGalleryCount(cGalleryApplication* a)
    {
        var     b = 1;
        return b;
    }

    internal static bool IsRunning(cApplication* a)
    {
        var     b = true;
        return b;
    }

    internal static bool CanUndoGallery(cGalleryApplication* a)
    {
        var     b = true;
        return b;
    }

    internal static bool CanRedoGallery(cGalleryApplication* a)
    {
        var     b = true;
        return b;
    }

    internal static bool IsMinimized(cApplication* a)
    {
        var     b = false;
        return b;
    }

    internal static bool IsDirty(cApplication* a)
    {
        var     b = false;
        return b;
    }

    internal static bool HandleMessage(cApplication* a, void* pMessage)
    {
        var     b = true;
        return b;
    }

    internal static bool ProcessIdle(cApplication* a)
    {
        var     b = true;
        return b;
    }

    internal static void OnInitialize(cApplication* a)
    {
    }

    internal static void OnTerminate(cApplication* a)
    {
    }

    /// <summary>
    /// Always returns 1, whatever the message and parameters.
    /// </summary>
    internal static uint HandleWindowMessage(cApplication* a, uint hwnd, uint Message, uint wParam, uint lParam)
    {
        var     b = 1u;
        return b;
    }

    internal static uint GetGalleryFlagsA(cGalleryApplication* a)
    {
        var     b = 0u;
        return b;
    }

    internal static uint GetGalleryFlagsB(cGalleryApplication* a)
    {
        var     b = 0u;
        return b;
    }

    internal static int GetExitCode(cApplication* a)
    {
        var     b = 0;
        return b;
    }

    internal static void OnCleanup(cApplication* a)
    {
    }
}
