/*
 * Reads and writes native records through raw byte offsets, with pointers held as 4-byte values.
 * Several growable arrays share one layout: an allocator at offset 8, then begin, last and
 * end-of-storage words at 12, 16 and 20. These arrays hold texture-swap record pointers, 12-byte
 * selection entries and 24-byte replacement-texture entries. Selection iterators check the
 * container and bounds before each move or read, and send any violation to
 * _invalid_parameter_noinfo. Texture-swap records are reset, assigned, written, read back
 * according to file version, looked up by texture index and object handle, and released, with -1
 * marking an empty render handle. Galleria accessors read flags, a scale, render groups and
 * selection entries at fixed offsets.
 */
using System.Runtime.InteropServices;
using BrabeDor;

internal partial class Module1
{
    /// <summary>
    /// The result is a default-valued tag and takes nothing from the range or the iterator.
    /// </summary>
    internal unsafe static StdTypes._Scalar_ptr_iterator_tag GetSwapScalarTag(StdTypes.TextureRange* range, CaTextureSwap*** iterator)
    {
        return default(StdTypes._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Copies a run of 4-byte record pointers into Dest and returns the slot just past the copied
    /// run.
    /// </summary>
    internal unsafe static CaTextureSwap** CopyTextureSwapRange(CaTextureSwap** _First, CaTextureSwap** _Last, CaTextureSwap** _Dest, StdTypes.Allocator* allocator, StdTypes._Scalar_ptr_iterator_tag iteratorTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        // Element count is the byte distance shifted right by 2, because each slot is 4 bytes; if
        // First and Last are 12 bytes apart, num is 3.
        uint num = (uint)(int)((nint)_Last - (nint)_First >> 2);
        // The end pointer is worked out before the copy: with num 3 it is Dest plus 12, and for an
        // empty range it is Dest itself.
        CaTextureSwap** result = (CaTextureSwap**)((nint)_Dest + (int)(num * 4U));
        // An empty range skips memmove_s entirely.
        if (num > 0U)
        {
            // memmove_s tolerates overlapping source and destination, so a run can be shifted
            // within its own buffer.
            memmove_s(_Dest, num * 4U, _First, num * 4U);
        }
        return result;
    }

    /// <summary>
    /// Stores the pointer held at Val into Count consecutive 4-byte slots; a Count of 0 writes
    /// nothing.
    /// </summary>
    internal unsafe static void FillTextureSwapPointers(CaTextureSwap** _First, uint _Count, CaTextureSwap** _Val, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        while (_Count > 0U)
        {
            *(int*)_First = *(int*)_Val;
            _Count -= 1U;
            // Moves one 4-byte slot per pass, so with Count 3 the slots at First, First+4 and
            // First+8 receive the value.
            _First = (CaTextureSwap**)((nint)_First + 4);
        }
    }

    /// <summary>
    /// Same fill as FillTextureSwapPointers, applied to entity-pointer slots.
    /// </summary>
    internal unsafe static void FillApplicationEntityPointers(GeApplicationEntity** _First, uint _Count, GeApplicationEntity** _Val, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        while (_Count > 0U)
        {
            *(int*)_First = *(int*)_Val;
            _Count -= 1U;
            _First = (GeApplicationEntity**)((nint)_First + 4);
        }
    }

    /// <summary>
    /// Entity-pointer form of CopyTextureSwapRange: the count is the byte span divided by 4, and
    /// the return value is Dest plus the bytes copied.
    /// </summary>
    internal unsafe static GeApplicationEntity** CopyApplicationEntityRange(GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Dest, StdTypes.EntityAllocator* allocator, StdTypes._Scalar_ptr_iterator_tag iteratorTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        uint num = (uint)(int)((nint)_Last - (nint)_First >> 2);
        GeApplicationEntity** result = (GeApplicationEntity**)((nint)_Dest + (int)(num * 4U));
        if (num > 0U)
        {
            memmove_s(_Dest, num * 4U, _First, num * 4U);
        }
        return result;
    }

    /// <summary>
    /// Writes a swap record field by field in its fixed layout, and SerializeTextureSwapByVersion
    /// reads the same sequence back.
    /// </summary>
    internal unsafe static void WriteTextureSwap(CaTextureSwap* me, libcore.GeFile* file)
    {
        WriteFileData(file, me, 4u);
        WriteFileData(file, (void*)((nint)me + 4), 4u);
        // The four 1024-byte name blocks at 8, 1032, 2056 and 3080 are written in full, however
        // much of each block holds text.
        WriteFileData(file, (void*)((nint)me + 8), 1024u);
        WriteFileData(file, (void*)((nint)me + 1032), 1024u);
        WriteFileData(file, (void*)((nint)me + 2056), 1024u);
        WriteFileData(file, (void*)((nint)me + 3080), 1024u);
        // After the 24-byte object handle at 4104, the write jumps to 4136, so the texture index
        // at 4128 and the render handle at 4132 never go to the file.
        WriteFileData(file, (void*)((nint)me + 4104), 24u);
        WriteFileData(file, (void*)((nint)me + 4136), 4u);
    }

    /// <summary>
    /// Reads the blend operation as a raw int at 4136; FindTextureSwapFileName matches only when
    /// this value is 0.
    /// </summary>
    internal unsafe static GeBlendOperation GetSwapBlendOperation(CaTextureSwap* me)
    {
        return (GeBlendOperation)(*(int*)((nint)me + 4136));
    }

    internal unsafe static int GetSwapSourceId(CaTextureSwap* me)
    {
        // The source id sits at offset 4, right after the swap id, and ResetTextureSwap sets it to
        // -1.
        return *(int*)((nint)me + 4);
    }

    internal unsafe static int GetSwapTextureIndex(CaTextureSwap* me)
    {
        // The texture index is at 4128; ResetTextureSwap sets it to -1, and AssignTextureSwap
        // fills it from the renderer when it is still -1.
        return *(int*)((nint)me + 4128);
    }

    internal unsafe static int GetSwapRenderHandle(CaTextureSwap* me)
    {
        // The render handle is at 4132; -1 means no renderer texture is held, and
        // ReleaseRenderHandle relies on that.
        return *(int*)((nint)me + 4132);
    }

    internal unsafe static libcore.ObjectName* GetSwapObjectHandle(CaTextureSwap* me)
    {
        // Returns the address of the handle embedded in the record rather than a copy, so writing
        // through it changes the swap.
        return (libcore.ObjectName*)((nint)me + 4104);
    }

    /// <summary>
    /// The body is empty, so destroying a range of slots leaves the records they point to alive;
    /// DeleteTextureSwapList destroys those records itself before clearing the list.
    /// </summary>
    internal unsafe static void DestroyTextureSwapRange(CaTextureSwap** _First, CaTextureSwap** _Last, StdTypes.Allocator* _Al, StdTypes._Scalar_ptr_iterator_tag iteratorTag)
    {
    }

    internal unsafe static StdTypes._Scalar_ptr_iterator_tag GetSwapScalarTagPair(CaTextureSwap*** first, CaTextureSwap*** last)
    {
        return default(StdTypes._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Passes the allocator found 8 bytes into the list, together with a default tag from
    /// GetSwapScalarTagPair.
    /// </summary>
    internal unsafe static void DestroyTextureSwapElements(StdTypes.TextureSwapList* me, CaTextureSwap** _First, CaTextureSwap** _Last)
    {
        DestroyTextureSwapRange(_First, _Last, (StdTypes.Allocator*)((nint)me + 8), GetSwapScalarTagPair(&_First, &_Last));
    }

    internal unsafe static void FreeTextureSwapBuffer(StdTypes.Allocator* me, CaTextureSwap** _Ptr, uint count)
    {
        // Releases the slot buffer with delete.
        delete(_Ptr);
    }

    /// <summary>
    /// Frees the slot buffer and leaves the begin, last and end-of-storage words all zero, which is
    /// the same empty state ReserveTextureSwapCapacity starts from.
    /// </summary>
    internal unsafe static void ClearTextureSwapList(StdTypes.TextureSwapList* me)
    {
        // A zero begin word means no buffer exists, so only the reset below runs.
        if (*(int*)((nint)me + 12) != 0)
        {
            DestroyTextureSwapElements(me, *(CaTextureSwap***)((nint)me + 12), *(CaTextureSwap***)((nint)me + 16));
            // Capacity in slots is end of storage minus begin, divided by 4; 40 bytes of storage
            // gives 10.
            FreeTextureSwapBuffer((StdTypes.Allocator*)((nint)me + 8), *(CaTextureSwap***)((nint)me + 12), (uint)(*(int*)((nint)me + 20) - *(int*)((nint)me + 12) >> 2));
        }
        *(int*)((nint)me + 12) = 0;
        *(int*)((nint)me + 16) = 0;
        *(int*)((nint)me + 20) = 0;
    }

    /// <summary>
    /// Returns result unchanged.
    /// </summary>
    internal unsafe static StdTypes.AllocatorBase* PassThroughIterator(StdTypes.AllocatorBase* result, StdTypes.Allocator* al)
    {
        return result;
    }

    internal unsafe static StdTypes.Allocator* PassThroughAllocator(StdTypes.Allocator* result)
    {
        return result;
    }

    /// <summary>
    /// Treats the holder as list storage and hands it to DestroyTextureSwapListBase.
    /// </summary>
    internal unsafe static void ReleaseContainerStorage(StdTypes.TextureSwapListHolder* me)
    {
        DestroyTextureSwapListBase((StdTypes.TextureSwapListStorage*)me);
    }

    internal unsafe static uint GetMaxAllocationCount(StdTypes.Allocator* me)
    {
        // This is the upper bound on how many slots one allocation may request.
        uint num = 1073741823U;
        uint result;
        // The constant is positive, so this branch always returns it and the fallback of 1 is
        // never reached.
        if (0U < num)
        {
            result = num;
        }
        else
        {
            result = 1U;
        }
        return result;
    }

    internal unsafe static uint GetTextureSwapCapacity(StdTypes.TextureSwapList* me)
    {
        // Despite its name, this returns the allocator's maximum slot count, not the current
        // buffer size; ReserveTextureSwapCapacity checks requests against it.
        return GetMaxAllocationCount((StdTypes.Allocator*)((nint)me + 8));
    }

    internal unsafe static CaTextureSwap** AllocateTextureSwapBuffer(StdTypes.Allocator* me, uint _Count)
    {
        // Forwards the slot count to AllocateTextureSwapMemory with 0 as the second argument.
        return AllocateTextureSwapMemory(_Count, 0);
    }

    /// <summary>
    /// Always resets the list to empty first, then allocates room for Capacity slots with last
    /// equal to begin; for Capacity 5 the end of storage is begin plus 20. Returns false only for a
    /// Capacity of 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveTextureSwapCapacity(StdTypes.TextureSwapList* me, uint _Capacity)
    {
        *(int*)((nint)me + 12) = 0;
        *(int*)((nint)me + 16) = 0;
        *(int*)((nint)me + 20) = 0;
        bool result;
        // A capacity of 0 allocates nothing and leaves all three words zero.
        if (_Capacity == 0U)
        {
            result = false;
        }
        else
        {
            // A request above the allocator maximum goes to TextureSwapListLengthError and never allocates, yet the
            // method still returns true if TextureSwapListLengthError returns.
            if (GetTextureSwapCapacity(me) < _Capacity)
            {
                TextureSwapListLengthError();
            }
            else
            {
                *(CaTextureSwap***)((nint)me + 12) = AllocateTextureSwapBuffer((StdTypes.Allocator*)((nint)me + 8), _Capacity);
                *(int*)((nint)me + 16) = *(int*)((nint)me + 12);
                *(int*)((nint)me + 20) = *(int*)((nint)me + 12) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }

    internal unsafe static int GetGalleryFileItemSize(sGalleryFileItem* item)
    {
        // Returns 48 whatever item points to.
        return 48;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsGalleriaFlag54880(cGalleria* me)
    {
        // Reads the byte at 54880; any nonzero value counts as true.
        return *(byte*)((nint)me + 54880) != 0;
    }

    internal unsafe static int GetSwapId(CaTextureSwap* me)
    {
        // The swap id is the record's first int; AssignTextureSwap replaces it whenever a uid
        // other than -1 is given.
        return *(int*)me;
    }

    /// <summary>
    /// Reads fields in the order WriteTextureSwap writes them, skipping later fields when
    /// fileVersion is too old for them.
    /// </summary>
    internal unsafe static void SerializeTextureSwapByVersion(CaTextureSwap* me, libcore.GeFile* file, uint fileVersion)
    {
        ReadFileBytes(file, me, 4u);
        ReadFileBytes(file, (void*)((nint)me + 4), 4u);
        ReadFileBytes(file, (void*)((nint)me + 8), 1024u);
        ReadFileBytes(file, (void*)((nint)me + 1032), 1024u);
        ReadFileBytes(file, (void*)((nint)me + 2056), 1024u);
        ReadFileBytes(file, (void*)((nint)me + 3080), 1024u);
        // Files below version 6 do not contain the object handle, so those 24 bytes keep whatever
        // the record held before the read.
        if (fileVersion >= 6U)
        {
            ReadFileBytes(file, (void*)((nint)me + 4104), 24u);
        }
        // The blend operation is present only from version 7. A version 6 file supplies the handle
        // but not the blend operation, and a version 5 file supplies neither.
        if (fileVersion >= 7U)
        {
            ReadFileBytes(file, (void*)((nint)me + 4136), 4u);
        }
    }

    internal unsafe static GeEntityProperties* GetGalleryItemProperties(sGalleryFileItem* item)
    {
        // Returns the address 52 bytes into the item, pointing inside the item rather than to a
        // copy.
        return (GeEntityProperties*)((nint)item + 52);
    }

    internal unsafe static CaGalleryPropertiesV5* UpgradeGalleryPropertiesToV5(CaGalleryPropertiesV5* result, CaGalleryPropertiesV4* rhs)
    {
        // Builds the V5 result by viewing the V4 source as V3 and running
        // InitGalleryPropertiesV5FromV3; the same result pointer is returned.
        InitGalleryPropertiesV5FromV3(result, (CaGalleryPropertiesV3*)rhs);
        return result;
    }

    internal static void UpdateDhbScale()
    {
        // Sets dhb to three times dha, narrowed to float; a dha of 2.5 gives a dhb of 7.5.
        dhb = (float)(3.0 * dha);
    }

    internal unsafe static HWND__* GetWindowHandleAt(cWindowsApplication* me, int index)
    {
        // Window handles are 4-byte slots that start 4 bytes into the application, so index 0
        // reads offset 4 and index 2 reads offset 12. No range check is made here, so the index
        // must fall within the stored handles.
        int num = 4 + index * 4;
        return *(HWND__**)((nint)me + num);
    }

    /// <summary>
    /// Each pass removes the entry at position 0 through DeselectEntity, so the loop ends only if DeselectEntity shrinks
    /// the selection every time.
    /// </summary>
    internal unsafe static void ClearGalleriaSelection(cGalleria* me)
    {
        // The selection vector lies 168 bytes into the galleria, and GetMonitorVectorSize gives
        // its entry count.
        while (GetMonitorVectorSize((StdTypes.SelectionVector*)((nint)me + 168)) > 0U)
        {
            // The entity pointer is read from the first 4 bytes of the 12-byte entry at position
            // 0.
            DeselectEntity(me, (GeApplicationEntity*)*(uint*)GetSelectionElementAt((StdTypes.SelectionVector*)((nint)me + 168), 0U));
        }
        // The selected state is cleared only after the vector is empty.
        SetGallerySelected(me, false);
    }

    /// <summary>
    /// SelectEntity is called only when DeselectEntity returns false for this entity, and it is passed true as its last
    /// argument.
    /// </summary>
    internal unsafe static void ToggleEntitySelection(cGalleria* me, GeApplicationEntity* pAppObject, int Part)
    {
        if (!DeselectEntity(me, pAppObject))
        {
            SelectEntity(me, pAppObject, Part, true);
        }
    }

    internal unsafe static GeApplicationEntity* GetSelectedEntityAt(cGalleria* me, int index)
    {
        // An index of -1 means the last entry, so with 3 entries it becomes 2; with an empty
        // selection it becomes -1 and the range test below yields null.
        if (index == -1)
        {
            index = (int)GetMonitorVectorSize((StdTypes.SelectionVector*)((nint)me + 168)) - 1;
        }
        GeApplicationEntity* result;
        // The range is tested before GetSelectionElementAt is called, so an index outside 0 to
        // size minus 1 returns null and never reaches that method's _invalid_parameter_noinfo
        // path.
        if (index >= 0 && index < (int)GetMonitorVectorSize((StdTypes.SelectionVector*)((nint)me + 168)))
        {
            result = (GeApplicationEntity*)*(uint*)GetSelectionElementAt((StdTypes.SelectionVector*)((nint)me + 168), (uint)index);
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Uses the same index rules as GetSelectedEntityAt, but returns the part stored 4 bytes into
    /// the entry, or 0 when the index is out of range.
    /// </summary>
    internal unsafe static int GetSelectedEntityPartAt(cGalleria* me, int index)
    {
        if (index == -1)
        {
            index = (int)GetMonitorVectorSize((StdTypes.SelectionVector*)((nint)me + 168)) - 1;
        }
        int result;
        if (index >= 0 && index < (int)GetMonitorVectorSize((StdTypes.SelectionVector*)((nint)me + 168)))
        {
            result = *(int*)((nint)GetSelectionElementAt((StdTypes.SelectionVector*)((nint)me + 168), (uint)index) + 4);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal unsafe static StdTypes.SelectionIteratorWrapper* GetSelectionBegin(StdTypes.SelectionVector* me, StdTypes.SelectionIteratorWrapper* result)
    {
        // Builds an iterator at the begin word (offset 12) that is tied to this vector, so later
        // moves are checked against it.
        InitSelectionIterator(result, *(cGalleria.GeSelectedObject**)((nint)me + 12), (StdTypes._Container_base_aux*)me);
        return result;
    }

    internal unsafe static StdTypes.SelectionIteratorWrapper* GetSelectionEnd(StdTypes.SelectionVector* me, StdTypes.SelectionIteratorWrapper* result)
    {
        // Builds the end iterator from the last word at offset 16; SetSelectionIteratorPosition
        // accepts a position equal to last.
        InitSelectionIterator(result, *(cGalleria.GeSelectedObject**)((nint)me + 16), (StdTypes._Container_base_aux*)me);
        return result;
    }

    internal unsafe static cGalleria.GeSelectedObject* GetSelectionElementAt(StdTypes.SelectionVector* me, uint _Pos)
    {
        // A position at or past the size goes to _invalid_parameter_noinfo.
        if (_Pos >= GetMonitorVectorSize(me))
        {
            _invalid_parameter_noinfo();
        }
        // Entries are 12 bytes, so position 2 maps to begin plus 24.
        return (cGalleria.GeSelectedObject*)(*(int*)((nint)me + 12) + (int)(_Pos * 12U));
    }

    internal unsafe static cGalleria.GeSelectedObject* DereferenceSelectionIterator(StdTypes.SelectionIteratorWrapper* me)
    {
        // Unwraps to the checked iterator and dereferences it, so the container and end checks of
        // GetSelectionIteratorTarget apply.
        return GetSelectionIteratorTarget((StdTypes.SelectionIterator*)me);
    }

    internal unsafe static StdTypes.SelectionIteratorWrapper* AdvanceSelectionIterator(StdTypes.SelectionIteratorWrapper* me)
    {
        // Moves one entry forward through IncrementSelectionIterator and returns the same wrapper.
        IncrementSelectionIterator((StdTypes.SelectionIterator*)me);
        return me;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSelectionIteratorDifferent(StdTypes.SelectionIterator* me, StdTypes.SelectionIterator* _Right)
    {
        bool result;
        // Simply negates IsSelectionIteratorEqual, so it keeps that method's same-container check.
        if (!IsSelectionIteratorEqual(me, _Right))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Measures from the end-of-storage word at 20, not the last word at 16, so the result is
    /// capacity in 12-byte entries; 36 bytes of storage gives 3, and a zero begin word gives 0.
    /// </summary>
    internal unsafe static uint GetSelectionCount(StdTypes.SelectionVector* me)
    {
        int result;
        if (*(int*)((nint)me + 12) == 0)
        {
            result = 0;
        }
        else
        {
            result = (*(int*)((nint)me + 20) - *(int*)((nint)me + 12)) / 12;
        }
        return (uint)result;
    }

    internal unsafe static void DestroySelectionRange(StdTypes.SelectionVector* me, cGalleria.GeSelectedObject* _First, cGalleria.GeSelectedObject* _Last)
    {
        // Walks the range using the allocator 8 bytes into the vector and a default nonscalar tag.
        DestroySelectedObjectRange(_First, _Last, (StdTypes.SelectionAllocator*)((nint)me + 8), GetNonscalarIteratorTagPair(&_First, &_Last));
    }

    internal unsafe static cGalleria.GeSelectedObject* FillSelectionRange(StdTypes.SelectionVector* me, cGalleria.GeSelectedObject* _Ptr, uint _Count, cGalleria.GeSelectedObject* _Val)
    {
        // Constructs Count copies of Val starting at Ptr and returns Ptr plus Count times 12, the
        // new last position; a Count of 2 gives Ptr plus 24.
        UninitializedFillSelectedObjects(_Ptr, _Count, _Val, (StdTypes.SelectionAllocator*)((nint)me + 8));
        return (cGalleria.GeSelectedObject*)((nint)_Ptr + (int)(_Count * 12U));
    }

    internal unsafe static StdTypes.SelectionIteratorWrapper* InitSelectionIterator(StdTypes.SelectionIteratorWrapper* result, cGalleria.GeSelectedObject* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        SetSelectionIteratorPosition((StdTypes.SelectionIterator*)result, _Ptr, _Pvector);
        return result;
    }

    internal unsafe static cGalleria.GeSelectedObject* GetSelectionIteratorTarget(StdTypes.SelectionIterator* me)
    {
        // An iterator with no container, or one at or past the container's last word, goes to
        // _invalid_parameter_noinfo, so an end iterator cannot be dereferenced.
        if (!HasContainer((StdTypes._Iterator_base_aux*)me))
        {
            _invalid_parameter_noinfo();
        }
        // The position stored at +4 is compared unsigned against the last word at offset 16 of the
        // container.
        if ((uint)(*(int*)((nint)me + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)me) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        return (cGalleria.GeSelectedObject*)(*(int*)((nint)me + 4));
    }

    internal unsafe static StdTypes.SelectionIterator* IncrementSelectionIterator(StdTypes.SelectionIterator* me)
    {
        // Makes the same checks as GetSelectionIteratorTarget, so an end iterator cannot be
        // incremented; a passing iterator then moves by one 12-byte entry.
        if (!HasContainer((StdTypes._Iterator_base_aux*)me))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)me + 4)) >= (uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)me) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)me + 4) = *(int*)((nint)me + 4) + 12;
        return me;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSelectionIteratorEqual(StdTypes.SelectionIterator* me, StdTypes.SelectionIterator* _Right)
    {
        // Both iterators must share a container according to IteratorBaseEquals; after that,
        // equality depends only on the positions stored at +4.
        if (!HasContainer((StdTypes._Iterator_base_aux*)me) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)me, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        bool result;
        if (*(int*)((nint)me + 4) == *(int*)((nint)_Right + 4))
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal unsafe static StdTypes.SelectionIterator* SetSelectionIteratorPosition(StdTypes.SelectionIterator* result, cGalleria.GeSelectedObject* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        // Clears the iterator base before any check, so the iterator starts detached.
        ResetSelectionIteratorBase((StdTypes.SelectionIteratorBase*)result);
        // A position equal to last is allowed, so end iterators can be formed; a null container,
        // or a position below begin or above last, goes to _invalid_parameter_noinfo.
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        // Links the iterator to the vector before storing the position at +4.
        AdoptContainer((StdTypes._Iterator_base_aux*)result, _Pvector);
        *(int*)((nint)result + 4) = (int)_Ptr;
        return result;
    }

    internal unsafe static int GetSelectionIteratorDistance(StdTypes.SelectionIterator* me, StdTypes.SelectionIterator* _Right)
    {
        // Returns the distance in entries: positions 36 bytes apart give 3, and the value is
        // negative when me lies before Right.
        if (!HasContainer((StdTypes._Iterator_base_aux*)me) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)me, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((nint)me + 4) - *(int*)((nint)_Right + 4)) / 12;
    }

    internal unsafe static StdTypes.SelectionIteratorBase* ResetSelectionIteratorBase(StdTypes.SelectionIteratorBase* result)
    {
        // Part of a reset chain that ends in InitIteratorBase.
        ResetIteratorBase((StdTypes.SelectionIteratorCore*)result);
        return result;
    }

    internal unsafe static StdTypes.SelectionIteratorCore* ResetIteratorBase(StdTypes.SelectionIteratorCore* me)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)me);
        return me;
    }

    internal unsafe static uint GetSelectionCapacity(StdTypes.SelectionVector* me)
    {
        // Returns the allocator's maximum entry count, not the current capacity.
        return GetSelectionMaxCount((StdTypes.SelectionAllocator*)((nint)me + 8));
    }

    internal unsafe static void FreeSelectionBuffer(StdTypes.SelectionAllocator* me, cGalleria.GeSelectedObject* _Ptr, uint count)
    {
        // Releases the entry buffer with delete.
        delete(_Ptr);
    }

    internal unsafe static cGalleria.GeSelectedObject* AllocateSelectionBuffer(StdTypes.SelectionAllocator* me, uint _Count)
    {
        // Forwards the entry count to AllocateSelectedObjectMemory with 0 as the second argument.
        return AllocateSelectedObjectMemory(_Count, 0);
    }

    internal unsafe static StdTypes.SelectionIteratorWrapper* OffsetSelectionIterator(StdTypes.SelectionIteratorWrapper* me, int _Off)
    {
        // Moves by Off entries through AdvanceSelectionIteratorBy, which keeps the result between
        // begin and last.
        AdvanceSelectionIteratorBy((StdTypes.SelectionIterator*)me, _Off);
        return me;
    }

    internal unsafe static uint GetSelectionMaxCount(StdTypes.SelectionAllocator* me)
    {
        uint num = 357913941U;
        uint result;
        // The constant is positive, so it is always the value returned.
        if (0U < num)
        {
            result = num;
        }
        else
        {
            result = 1U;
        }
        return result;
    }

    internal unsafe static StdTypes.SelectionIterator* AdvanceSelectionIteratorBy(StdTypes.SelectionIterator* me, int _Off)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)me))
        {
            _invalid_parameter_noinfo();
        }
        // The target is the position plus Off times 12, compared unsigned against last and begin.
        // Stepping -1 from begin or +1 from last fails, while landing exactly on last is allowed.
        if ((uint)(*(int*)((nint)me + 4) + _Off * 12) > (uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)me) + 16)) || (uint)(*(int*)((nint)me + 4) + _Off * 12) < (uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)me) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)me + 4) = *(int*)((nint)me + 4) + _Off * 12;
        return me;
    }

    internal unsafe static cGalleria.GeSelectedObject* MoveSelectionElements(StdTypes.SelectionVector* me, cGalleria.GeSelectedObject* _First, cGalleria.GeSelectedObject* _Last, cGalleria.GeSelectedObject* _Ptr)
    {
        // Passes the allocator 8 bytes into the vector and returns whatever
        // UninitializedMoveSelectedObjects returns.
        return UninitializedMoveSelectedObjects(_First, _Last, _Ptr, (StdTypes.SelectionAllocator*)((nint)me + 8));
    }

    internal unsafe static cGalleria.GeSelectedObject* GetSelectedObjectAtPointer(cGalleria.GeSelectedObject** _It)
    {
        // Reads the pointer stored at It through ReadSelectedObjectPointer.
        return ReadSelectedObjectPointer(_It, default(StdTypes._Unchanged_checked_iterator_base_type_tag));
    }

    internal unsafe static StdTypes.random_access_iterator_tag* ReturnRandomAccessTag(StdTypes.random_access_iterator_tag* result, cGalleria.GeSelectedObject** first, cGalleria.GeSelectedObject** last)
    {
        // Returns result unchanged.
        return result;
    }

    internal unsafe static StdTypes._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTagPair(cGalleria.GeSelectedObject** first, cGalleria.GeSelectedObject** last)
    {
        return default(StdTypes._Nonscalar_ptr_iterator_tag);
    }

    internal unsafe static void DestroySelectedObjectRange(cGalleria.GeSelectedObject* _First, cGalleria.GeSelectedObject* _Last, StdTypes.SelectionAllocator* _Al, StdTypes._Nonscalar_ptr_iterator_tag iteratorTag)
    {
        // Moves 12 bytes per entry and stops only when First equals Last, so the span must be a
        // whole number of entries.
        while (_First != _Last)
        {
            DestructSelectedObject(_Al, _First);
            _First = (cGalleria.GeSelectedObject*)((nint)_First + 12);
        }
    }

    internal unsafe static StdTypes._Undefined_move_tag GetUndefinedMoveTag(cGalleria.GeSelectedObject** iterator)
    {
        return default(StdTypes._Undefined_move_tag);
    }

    internal unsafe static void ConstructSelectedObject(StdTypes.SelectionAllocator* allocator, cGalleria.GeSelectedObject* _Ptr, cGalleria.GeSelectedObject* _Val)
    {
        // Constructs the entry at Ptr from Val through ConstructSelectedObjectAt.
        ConstructSelectedObjectAt(_Ptr, _Val);
    }

    internal unsafe static void DestructSelectedObject(StdTypes.SelectionAllocator* allocator, cGalleria.GeSelectedObject* _Ptr)
    {
        DestroySelectedObjectSlot(_Ptr);
    }

    internal unsafe static cGalleria.GeSelectedObject* ReadSelectedObjectPointer(cGalleria.GeSelectedObject** _It, StdTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        // Returns the pointer stored at It.
        return *_It;
    }

    internal unsafe static cGalleria.GeSelectedObject* MoveSelectedObjectRange(cGalleria.GeSelectedObject* _First, cGalleria.GeSelectedObject* _Last, cGalleria.GeSelectedObject* _Dest, StdTypes.SelectionAllocator* _Al, StdTypes._Undefined_move_tag moveTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        // Forwards to MoveSelectedObjectsUnchecked and returns its result.
        return MoveSelectedObjectsUnchecked(_First, _Last, _Dest, _Al);
    }

    internal unsafe static void DestroySelectedObjectSlot(cGalleria.GeSelectedObject* _Ptr)
    {
    }

    internal unsafe static int GetStandardTextureFirstShort(GeStandardTexture* texture)
    {
        // Reads the signed 16-bit value at 1052 and widens it with its sign, so a stored 0xFFFF
        // becomes -1.
        return *(short*)((nint)texture + 1052);
    }

    internal unsafe static int GetStandardTextureSecondShort(GeStandardTexture* texture)
    {
        // Same signed widening as GetStandardTextureFirstShort, applied to the value at 1054.
        return *(short*)((nint)texture + 1054);
    }

    internal unsafe static byte GetRenderEffectByte(GeRenderEffect* effect)
    {
        // Returns the single byte at offset 6 of the effect.
        return *(byte*)((nint)effect + 6);
    }

    internal unsafe static GeRenderGroup* GetPrimaryRenderGroup(cGalleria* me)
    {
        // Returns the address of the render group embedded at 57324 rather than a copy.
        return (GeRenderGroup*)((nint)me + 57324);
    }

    internal unsafe static GeRenderGroup* GetSecondaryRenderGroup(cGalleria* me)
    {
        // Returns the address of the render group embedded at 57152 rather than a copy.
        return (GeRenderGroup*)((nint)me + 57152);
    }

    /// <summary>
    /// Returns x minus y times floorf applied to x / y. A y of 0 makes the quotient infinite or NaN,
    /// so the result is not a number.
    /// </summary>
    internal static float ModuloFloat(float x, float y)
    {
        // For x 7 and y 3, 7/3 floors to 2 and the result is 1. For x -1 and y 3, -0.33 floors to
        // -1 and the result is 2, so a positive y always gives a result that is not negative.
        return (float)(x - (double)(float)floorf((float)((double)x / (double)y)) * (double)y);
    }

    internal unsafe static float GetGalleriaScaleFactor(cGalleria* me)
    {
        // Reads the float stored 72 bytes into the galleria.
        return *(float*)((nint)me + 72);
    }

    /// <summary>
    /// Default entry: entity pointer 0, part -1 and third field 0; the part -1 differs from the 0
    /// that GetSelectedEntityPartAt returns for an index out of range.
    /// </summary>
    internal unsafe static cGalleria.GeSelectedObject* ResetSelectedObject(cGalleria.GeSelectedObject* result)
    {
        *(int*)result = 0;
        *(int*)((nint)result + 4) = -1;
        *(int*)((nint)result + 8) = 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsGalleriaFlag109(cGalleria* me)
    {
        // Any nonzero byte at 109 counts as true.
        return *(byte*)((nint)me + 109) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsGalleriaFlag110(cGalleria* me)
    {
        // Any nonzero byte at 110 counts as true.
        return *(byte*)((nint)me + 110) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsGalleriaFlag108(cGalleria* me)
    {
        // Any nonzero byte at 108 counts as true.
        return *(byte*)((nint)me + 108) != 0;
    }

    /// <summary>
    /// RoomID and unWalkableSurfaces are stored at offsets 1120 and 1124, after the base properties
    /// set up by InitGeneralStaticProperties.
    /// </summary>
    internal unsafe static CaGalleryModelPropertiesV2* InitModelPropertiesV2(CaGalleryModelPropertiesV2* result, GeEntityProperties* State, GeAtomPhysicsProperties* Physics, libcore.BitmapName* TheFileName, int RoomID, int unWalkableSurfaces)
    {
        // The base is set up first, with true and false as its last two arguments, before the
        // fields that follow it are written.
        InitGeneralStaticProperties((GeGeneralStaticPropertiesV2*)result, State, Physics, TheFileName, true, false);
        *(int*)((nint)result + 1120) = RoomID;
        *(int*)((nint)result + 1124) = unWalkableSurfaces;
        // The entity flag is set only after all fields are in place.
        SetEntityFlag22((GeEntityControl*)result, true);
        return result;
    }

    internal static void UpdateDksScale()
    {
        // Sets dks to three times dkr, narrowed to float.
        dks = (float)(3.0 * dkr);
    }

    /// <summary>
    /// An index of 0 selects reason 3, and any other index selects 12. LoadPattern is used when IsWideStringEmpty reports
    /// true for the texture name, and LoadPatternAndTexture receives both names otherwise.
    /// </summary>
    internal unsafe static void LoadPatternOrTexture(cGalleria* me, libcore.BitmapName* patternFileName, libcore.BitmapName* textureFileName, int index)
    {
        if (IsWideStringEmpty((libcore.FixedWideString*)textureFileName) == true)
        {
            int reason;
            if (index == 0)
            {
                reason = 3;
            }
            else
            {
                reason = 12;
            }
            LoadPattern(me, reason, patternFileName);
        }
        else
        {
            int reason2;
            if (index == 0)
            {
                reason2 = 3;
            }
            else
            {
                reason2 = 12;
            }
            LoadPatternAndTexture(me, reason2, patternFileName, textureFileName);
        }
    }

    /// <summary>
    /// Returns result in every case: it holds either the bitmap name of a matching swap or a copy
    /// of fileName.
    /// </summary>
    internal unsafe static libcore.BitmapName* FindTextureSwapFileName(cGalleria* me, libcore.BitmapName* result, libcore.ObjectName* onObject, int textureIndex, libcore.BitmapName* fileName)
    {
        // A texture index of -1 skips the search and goes straight to fileName.
        if (textureIndex != -1)
        {
            // The galleria's swap list lies 57500 bytes into it.
            StdTypes.TextureSwapList* swaps = (StdTypes.TextureSwapList*)((nint)me + 57500);
            // Scans from the last slot to the first, so the most recently stored matching swap
            // wins.
            for (int num = (int)GetTextureCount(swaps) - 1; num >= 0; num--)
            {
                // The texture index, the object handle and a blend operation of 0 must all match;
                // any mismatch moves on to the previous slot.
                if (GetSwapTextureIndex(*GetTextureSwapAt(swaps, (uint)num)) == textureIndex && AreHandlesEqual(GetSwapObjectHandle(*GetTextureSwapAt(swaps, (uint)num)), onObject) && GetSwapBlendOperation(*GetTextureSwapAt(swaps, (uint)num)) == default(GeBlendOperation))
                {
                    CopyFixedWideNameBlock(result, GetTextureSwapBitmapName(*GetTextureSwapAt(swaps, (uint)num)));
                    return result;
                }
            }
        }
        CopyFixedWideNameBlock(result, fileName);
        return result;
    }

    /// <summary>
    /// Sets defaults: id 0, source -1, empty names and handle, texture index and render handle -1,
    /// and blend 0, which FindTextureSwapFileName treats as the matchable operation.
    /// </summary>
    internal unsafe static CaTextureSwap* ResetTextureSwap(CaTextureSwap* result)
    {
        *(int*)result = 0;
        *(int*)((nint)result + 4) = -1;
        ClearBitmapName((libcore.BitmapName*)((nint)result + 8));
        ClearBitmapName((libcore.BitmapName*)((nint)result + 1032));
        ClearBitmapName((libcore.BitmapName*)((nint)result + 2056));
        ClearBitmapName((libcore.BitmapName*)((nint)result + 3080));
        ClearObjectName((libcore.ObjectName*)((nint)result + 4104));
        *(int*)((nint)result + 4128) = -1;
        *(int*)((nint)result + 4132) = -1;
        *(int*)((nint)result + 4136) = 0;
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static CaTextureSwap* AssignTextureSwap(CaTextureSwap* result, CaTextureSwap* rhs, int uid)
    {
        // A uid of -1 keeps rhs's id; any other uid replaces it, and arg records which case
        // applied.
        byte arg = (uid != -1) ? ((byte)1) : ((byte)0);
        *(int*)result = ((uid != -1) ? uid : (*(int*)rhs));
        *(int*)((nint)result + 4) = *(int*)((nint)rhs + 4);
        CopyFixedWideNameBlock((libcore.BitmapName*)((nint)result + 8), (libcore.BitmapName*)((nint)rhs + 8));
        CopyFixedWideNameBlock((libcore.BitmapName*)((nint)result + 1032), (libcore.BitmapName*)((nint)rhs + 1032));
        CopyFixedWideNameBlock((libcore.BitmapName*)((nint)result + 2056), (libcore.BitmapName*)((nint)rhs + 2056));
        // The fourth name block is cleared rather than copied from rhs.
        ClearBitmapName((libcore.BitmapName*)((nint)result + 3080));
        CopyFixedName((libcore.ObjectName*)((nint)result + 4104), (libcore.ObjectName*)((nint)rhs + 4104));
        *(int*)((nint)result + 4128) = *(int*)((nint)rhs + 4128);
        *(int*)((nint)result + 4132) = -1;
        *(int*)((nint)result + 4136) = *(int*)((nint)rhs + 4136);
        // If the first name is not empty and the copied texture index is -1, the index is fetched
        // from gpRenderer through GetTextureHandle; an index already set is kept.
        if (!IsWideStringEmpty((libcore.FixedWideString*)((nint)result + 8)) && *(int*)((nint)result + 4128) == -1)
        {
            *(int*)((nint)result + 4128) = GetTextureHandle(gpRenderer, (libcore.BitmapName*)((nint)result + 8), 0);
        }
        // krv receives whether a uid was supplied, then krw runs, both only after every field is
        // set.
        krv(result, arg != 0);
        krw(result);
        return result;
    }

    internal unsafe static void ReleaseTextureSwap(CaTextureSwap* result)
    {
        // Gives the render handle back before the name at 3080 is cleared.
        ReleaseRenderHandle(result);
        ClearFixedWideString((libcore.FixedWideString*)((nint)result + 3080));
    }

    internal unsafe static CaObjectReplaceTexture* ReleaseObjectReplaceTexture(CaObjectReplaceTexture* result)
    {
        // Clears the object name at offset 0, then the replacement-texture list at 28.
        ClearObjectName((libcore.ObjectName*)result);
        ClearReplaceTextureList((StdTypes.ReplaceTextureList*)((nint)result + 28));
        return result;
    }

    internal unsafe static void ReleaseRenderHandle(CaTextureSwap* me)
    {
        // -1 means nothing is held; resetting to -1 after the release makes a second call do
        // nothing.
        if (*(int*)((nint)me + 4132) != -1)
        {
            ReleaseTexture(gpRenderer, *(int*)((nint)me + 4132));
            *(int*)((nint)me + 4132) = -1;
        }
    }

    internal unsafe static void ClearUndoableTextureSwaps(CaUndoableTextureSwapList* textureSwaps)
    {
        // Clears the node list at 24 before the loop, then passes that list to
        // DestroyUndoableTextureSwap for each swap, reading the start of the record as a swap
        // list.
        ClearNodeList((StdTypes.ListBase*)((nint)textureSwaps + 24));
        uint num = 0U;
        // The count is read again on every pass.
        while (num < GetTextureCount((StdTypes.TextureSwapList*)textureSwaps))
        {
            DestroyUndoableTextureSwap(*GetTextureSwapAt((StdTypes.TextureSwapList*)textureSwaps, num), (StdTypes.ListBase*)((nint)textureSwaps + 24));
            num += 1U;
        }
    }

    /// <summary>
    /// Each slot is set to zero after its record is destroyed, and null slots are skipped. ClearTextureSwapList runs
    /// last, once all records are gone.
    /// </summary>
    internal unsafe static void DeleteTextureSwapList(StdTypes.TextureSwapList* pTextureSwaps)
    {
        uint num = 0U;
        while (num < GetTextureCount(pTextureSwaps))
        {
            if (*(int*)GetTextureSwapAt(pTextureSwaps, num) != 0)
            {
                // A slot holding a nonzero value is read as a record pointer and destroyed with
                // flag 1, which releases the record and deletes it.
                CaTextureSwap* ptr = *GetTextureSwapAt(pTextureSwaps, num);
                if (ptr != null)
                {
                    DestroyTextureSwap(ptr, 1U);
                }
                *(int*)GetTextureSwapAt(pTextureSwaps, num) = 0;
            }
            num += 1U;
        }
        ClearTextureSwapList(pTextureSwaps);
    }

    internal unsafe static void* DestroyTextureSwap(CaTextureSwap* me, uint flags)
    {
        // ReleaseTextureSwap always runs; bit 1 of flags adds the delete. The same pointer is
        // returned in both cases.
        ReleaseTextureSwap(me);
        if ((flags & 1U) != 0U)
        {
            delete(me);
        }
        return me;
    }

    internal unsafe static StdTypes.ReplaceTextureList* AssignReplaceTextureList(StdTypes.ReplaceTextureList* result, StdTypes.ReplaceTextureList* _Right)
    {
        // Assigning a list to itself changes nothing; otherwise one of four cases is chosen by
        // comparing Right's count with result's count and capacity.
        if (result != _Right)
        {
            // An empty Right clears result and frees its buffer.
            if (GetReplaceTextureCount(_Right) == 0U)
            {
                ClearReplaceTextureList(result);
            }
            else if (GetReplaceTextureCount(_Right) <= GetReplaceTextureCount(result))
            {
                // If Right fits within result's current size, its entries are copied over the
                // front and the rest are destroyed. With result holding 5 and Right 3, three are
                // copied, two are destroyed, and last becomes begin plus 72.
                GeReplaceTexture* start = CopyReplaceTextures((GeReplaceTexture*)*(int*)((nint)_Right + 12), (GeReplaceTexture*)*(int*)((nint)_Right + 16), (GeReplaceTexture*)*(int*)((nint)result + 12));
                DestroyReplaceTextureList(result, start, (GeReplaceTexture*)*(int*)((nint)result + 16));
                *(int*)((nint)result + 16) = *(int*)((nint)result + 12) + (int)GetReplaceTextureCount(_Right) * 24;
            }
            else if (GetReplaceTextureCount(_Right) <= GetReplaceTextureCapacity(result))
            {
                // If Right fits within capacity, ptr marks the entry in Right at result's current
                // count. With 2 held, capacity 4 and Right 3, two entries are copied over and one
                // is constructed after last.
                GeReplaceTexture* ptr = (GeReplaceTexture*)(*(int*)((nint)_Right + 12) + (int)(GetReplaceTextureCount(result) * 24U));
                CopyReplaceTextures((GeReplaceTexture*)*(int*)((nint)_Right + 12), ptr, (GeReplaceTexture*)*(int*)((nint)result + 12));
                *(int*)((nint)result + 16) = (int)UninitializedCopyReplaceTextures(result, ptr, (GeReplaceTexture*)*(int*)((nint)_Right + 16), (GeReplaceTexture*)*(int*)((nint)result + 16));
            }
            else
            {
                // Otherwise the old entries are destroyed and freed, and storage is allocated for
                // exactly Right's count.
                if (*(int*)((nint)result + 12) != 0)
                {
                    DestroyReplaceTextureList(result, (GeReplaceTexture*)*(int*)((nint)result + 12), (GeReplaceTexture*)*(int*)((nint)result + 16));
                    DeallocateReplaceTextures((StdTypes.ReplaceTextureAllocator*)((nint)result + 8), (GeReplaceTexture*)*(int*)((nint)result + 12), (uint)((*(int*)((nint)result + 20) - *(int*)((nint)result + 12)) / 24));
                }
                // Entries are copied only if AllocateReplaceTextureStorage reports success.
                if (AllocateReplaceTextureStorage(result, GetReplaceTextureCount(_Right)))
                {
                    *(int*)((nint)result + 16) = (int)UninitializedCopyReplaceTextures(result, (GeReplaceTexture*)*(int*)((nint)_Right + 12), (GeReplaceTexture*)*(int*)((nint)_Right + 16), (GeReplaceTexture*)*(int*)((nint)result + 12));
                }
            }
        }
        return result;
    }

    internal unsafe static uint GetReplaceTextureCount(StdTypes.ReplaceTextureList* me)
    {
        // Entries are 24 bytes, so 72 bytes between begin and last gives 3.
        return (uint)((*(int*)((nint)me + 16) - *(int*)((nint)me + 12)) / 24);
    }

    internal unsafe static uint GetUndoableTextureCount(StdTypes.ListBase* me)
    {
        // Uses the same 24-byte stride as GetReplaceTextureCount.
        return (uint)((*(int*)((nint)me + 16) - *(int*)((nint)me + 12)) / 24);
    }

    internal unsafe static StdTypes.ListHead* GetUndoableTextureAt(StdTypes.ListBase* me, uint _Pos)
    {
        // A position at or past the count goes to _invalid_parameter_noinfo; position 1 maps to
        // begin plus 24.
        if (_Pos >= GetUndoableTextureCount(me))
        {
            _invalid_parameter_noinfo();
        }
        return (StdTypes.ListHead*)(*(int*)((nint)me + 12) + (int)(_Pos * 24U));
    }

    internal unsafe static uint GetUndoableTextureEntryCount(StdTypes.ListHead* me)
    {
        // Entries here are 52 bytes, so 104 bytes between begin and last gives 2.
        return (uint)((*(int*)((nint)me + 16) - *(int*)((nint)me + 12)) / 52);
    }

    internal unsafe static uint GetReplaceTextureCapacity(StdTypes.ReplaceTextureList* me)
    {
        int result;
        // A zero begin word gives 0; otherwise capacity is measured to the end-of-storage word at
        // 20.
        if (*(int*)((nint)me + 12) == 0)
        {
            result = 0;
        }
        else
        {
            result = (*(int*)((nint)me + 20) - *(int*)((nint)me + 12)) / 24;
        }
        return (uint)result;
    }

    internal unsafe static StdTypes.ReplaceTextureIterator* GetReplaceTextureBegin(StdTypes.ReplaceTextureList* me, StdTypes.ReplaceTextureIterator* result)
    {
        // Builds an iterator at the begin word that is tied to this list.
        InitReplaceTextureIterator(result, (GeReplaceTexture*)*(int*)((nint)me + 12), (StdTypes._Container_base_aux*)me);
        return result;
    }
}
