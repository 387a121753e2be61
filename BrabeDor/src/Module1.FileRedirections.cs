/*
 * Provides low-level helpers over raw memory laid out as native containers: growable arrays of
 * 2048-byte file redirection records, 4-byte scene pointers and 1056-byte thumbnails. Each array
 * keeps an allocator at offset 8 and its first, last and end pointers at offsets 12, 16 and 20,
 * stored and compared as 32-bit integers. Checked iterators hold their element pointer at offset 4
 * and are bound to a container whose [first, last] range bounds every creation and move;
 * out-of-range input goes to _invalid_parameter_noinfo. Allocation clears the three pointers and
 * then sets first and last to a new block, with end at first plus capacity times the element size.
 * Reset destroys [first, last), frees the block and clears the pointers again. Alongside these sit
 * scene-graph, render-target, bitmap and thumbnail teardown helpers, a localized-text lookup that
 * pads numeric IDs, and license queries that build a CryptoLicense and read its status.
 */
using System;
using System.Runtime.InteropServices;
using LogicNP.CryptoLicensing;

internal partial class Module1
{
    /// <summary>
    /// After the new parent is stored, the byte at offset 188 is set to 1; pParent may be null,
    /// which leaves the node with no parent but still sets that byte.
    /// </summary>
    internal static unsafe void SetParent(GeNode* node, GeNode* pParent)
    {
        // A node keeps its parent pointer at offset 192, so an existing parent is passed to RemoveChildNode
        // with the node before the pointer is overwritten.
        if (*(GeNode**)((byte*)node + 192) != null)
        {
            RemoveChildNode(*(GeNode**)((byte*)node + 192), node);
        }
        *(GeNode**)((byte*)node + 192) = pParent;
        *((byte*)node + 188) = 1;
    }

    /// <summary>
    /// Multiplies the three floats at the start of the vector in place and returns the same
    /// pointer; for (1, 2, 3) and scale 2 the vector becomes (2, 4, 6).
    /// </summary>
    internal static unsafe libmaths.GeVector3* ScaleVector3(libmaths.GeVector3* vector, float scale)
    {
        libmaths.GeVector3* result = vector;
        float* components = (float*)vector;
        components[0] = components[0] * scale;
        components[1] = components[1] * scale;
        components[2] = components[2] * scale;
        return result;
    }

    /// <summary>
    /// Clears the two name blocks of a 2048-byte redirection record, at offsets 0 and 1024, and
    /// returns the record.
    /// </summary>
    internal static unsafe CaFileRedirection* InitRedirections(CaFileRedirection* redirection)
    {
        ClearBitmapName((libcore.BitmapName*)redirection);
        ClearBitmapName((libcore.BitmapName*)((byte*)redirection + 1024));
        return redirection;
    }

    internal static unsafe libcore.FixedWideString* UpperCaseBuffer(libcore.FixedWideString* buffer)
    {
        // Upper-cases the wide-character buffer in place with a limit of 512 characters.
        _wcsupr_s((char*)buffer, 512u);
        return buffer;
    }

    /// <summary>
    /// Counts the 2048-byte elements between the pointers at offsets 12 and 16 by shifting the byte
    /// difference right by 11; a 6144-byte span gives 3. RedirectionAt uses this count as its
    /// bound.
    /// </summary>
    internal static unsafe uint CapacityOf(StdTypes.RedirectionVector* vector)
    {
        return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 11);
    }

    internal static unsafe CaFileRedirection* RedirectionAt(StdTypes.RedirectionVector* vector, uint _Pos)
    {
        // An index equal to or above the count from CapacityOf goes to _invalid_parameter_noinfo
        // before the address is formed.
        if (_Pos >= CapacityOf(vector))
        {
            _invalid_parameter_noinfo();
        }
        // The element address is the first pointer plus _Pos times 2048; index 2 lands 4096 bytes
        // past the start.
        return (CaFileRedirection*)(*(int*)((byte*)vector + 12) + (int)(_Pos * 2048u));
    }

    internal static unsafe void DestroyRedirections(StdTypes.RedirectionVectorHolder* redirections)
    {
        // Reinterprets the holder as vector storage and leaves teardown to
        // DestroyRedirectionVectorBase.
        DestroyRedirectionVectorBase((StdTypes.RedirectionVectorStorage*)redirections);
    }

    /// <summary>
    /// Unlike CapacityOf, this measures up to the pointer at offset 20, so it counts every slot in
    /// the block, not only those up to offset 16.
    /// </summary>
    internal static unsafe uint SizeOf(StdTypes.RedirectionVector* vector)
    {
        int size;
        // A null first pointer means nothing was allocated, so the result is 0 and the other
        // pointers are not read.
        if (*(int*)((byte*)vector + 12) == 0)
        {
            size = 0;
        }
        else
        {
            // Example: first at 0x10000 and the offset-20 pointer at 0x12000 differ by 8192 bytes,
            // which shifted right by 11 gives 4.
            size = *(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 11;
        }
        return (uint)size;
    }

    /// <summary>
    /// Builds an iterator at the first element. InitIterator accepts it even when first equals
    /// last, because the position is still within [first, last].
    /// </summary>
    internal static unsafe StdTypes.RedirectionIterator* BeginRedirection(StdTypes.RedirectionVector* vector, StdTypes.RedirectionIterator* result)
    {
        MakeIterator(result, (CaFileRedirection*)*(int*)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// Builds the past-the-end iterator from the pointer at offset 16. InitIterator's upper bound
    /// is inclusive, so this position passes.
    /// </summary>
    internal static unsafe StdTypes.RedirectionIterator* EndRedirection(StdTypes.RedirectionVector* vector, StdTypes.RedirectionIterator* result)
    {
        MakeIterator(result, (CaFileRedirection*)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// Reports the allocator's fixed maximum element count, which AllocateRedirections compares
    /// against the request.
    /// </summary>
    internal static unsafe uint GetAllocatedCapacity(StdTypes.RedirectionVector* vector)
    {
        return MaxAllocCount((StdTypes.RedirectionAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Clearing the three pointers first means a zero-capacity call leaves the vector with a null
    /// first pointer. SizeOf and ResetContainer read that as nothing allocated.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateRedirections(StdTypes.RedirectionVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        bool allocated;
        if (_Capacity == 0u)
        {
            // A zero request returns false and allocates nothing.
            allocated = false;
        }
        else
        {
            // Requests above the allocator's maximum go to RedirectionVectorLengthError instead of allocating, and the
            // method still returns true on that path.
            if (GetAllocatedCapacity(vector) < _Capacity)
            {
                RedirectionVectorLengthError();
            }
            else
            {
                *(int*)((byte*)vector + 12) = (int)AllocateBlock((StdTypes.RedirectionAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 2048;
            }
            // On success, first and last both point at the new block, so the vector starts empty
            // with room for _Capacity elements. A capacity of 4 puts the end pointer 8192 bytes
            // past first.
            allocated = true;
        }
        return allocated;
    }

    /// <summary>
    /// Passes the allocator at offset 8 and a non-scalar tag to DestroyElements, which walks
    /// [_First, _Last) in 2048-byte steps.
    /// </summary>
    internal static unsafe void DestroyRange(StdTypes.RedirectionVector* vector, CaFileRedirection* _First, CaFileRedirection* _Last)
    {
        DestroyElements(_First, _Last, (StdTypes.RedirectionAllocator*)((byte*)vector + 8), default(StdTypes._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Tears down the elements in [first, last) before freeing the block, then clears all three
    /// pointers. If the first pointer is null, only the pointers are cleared.
    /// </summary>
    internal static unsafe void ResetContainer(StdTypes.RedirectionVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            DestroyRange(vector, (CaFileRedirection*)*(int*)((byte*)vector + 12), (CaFileRedirection*)*(int*)((byte*)vector + 16));
            // The count passed along is end minus first shifted right by 11, but FreeBlock frees
            // by pointer alone.
            FreeBlock((StdTypes.RedirectionAllocator*)((byte*)vector + 8), (CaFileRedirection*)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 11));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Copies *_Val into _Count raw slots starting at _Ptr through UninitializedFillRedirections
    /// and returns the address just past them. For a count of 3 that is _Ptr plus 6144 bytes.
    /// </summary>
    internal static unsafe CaFileRedirection* UninitFillRange(StdTypes.RedirectionVector* vector, CaFileRedirection* _Ptr, uint _Count, CaFileRedirection* _Val)
    {
        UninitializedFillRedirections(_Ptr, _Count, _Val, (StdTypes.RedirectionAllocator*)((byte*)vector + 8));
        return (CaFileRedirection*)((byte*)_Ptr + _Count * 2048u);
    }

    /// <summary>
    /// Returns the allocator it was given; nothing is read or changed.
    /// </summary>
    internal static unsafe StdTypes.RedirectionAllocator* AllocatorSelf(StdTypes.RedirectionAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the target allocator unchanged; source is not read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe StdTypes.RedirectionAllocator* AssignAllocator(StdTypes.RedirectionAllocator* allocator, StdTypes.RedirectionAllocator* source)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the whole block with delete; the count argument is not used.
    /// </summary>
    internal static unsafe void FreeBlock(StdTypes.RedirectionAllocator* allocator, CaFileRedirection* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Requests memory for _Count records from AllocateRedirectionMemory, passing null as its
    /// second argument.
    /// </summary>
    internal static unsafe CaFileRedirection* AllocateBlock(StdTypes.RedirectionAllocator* allocator, uint _Count)
    {
        return AllocateRedirectionMemory(_Count, null);
    }

    /// <summary>
    /// Returns the fixed maximum request size that GetAllocatedCapacity reports, so
    /// AllocateRedirections can reject oversize allocations.
    /// </summary>
    internal static unsafe uint MaxAllocCount(StdTypes.RedirectionAllocator* allocator)
    {
        uint maxCount = 2097151u;
        uint chosen;
        if (0u < maxCount)
        {
            chosen = maxCount;
        }
        else
        {
            chosen = 1u;
        }
        return chosen;
    }

    /// <summary>
    /// Builds a mutable iterator through the const-iterator initializer, so the same range check
    /// applies.
    /// </summary>
    internal static unsafe StdTypes.RedirectionIterator* MakeIterator(StdTypes.RedirectionIterator* iterator, CaFileRedirection* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitIterator((StdTypes.RedirectionConstIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Both iterators must be attached to a container and pass IteratorBaseEquals, or
    /// _invalid_parameter_noinfo runs. The distance is the byte difference of their pointers at
    /// offset 4, shifted right by 11.
    /// </summary>
    internal static unsafe int IteratorDistance(StdTypes.RedirectionConstIterator* iterator, StdTypes.RedirectionConstIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Example: pointers at 0x5000 and 0x4000 differ by 4096 bytes, giving a distance of 2. A
        // reversed pair gives -2, because the shift on an int keeps the sign.
        return *(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4) >> 11;
    }

    /// <summary>
    /// Negates IteratorEquals, so the same container checks run before the comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(StdTypes.RedirectionConstIterator* iterator, StdTypes.RedirectionConstIterator* _Right)
    {
        int notEqual;
        if (!IteratorEquals(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        return notEqual != 0;
    }

    /// <summary>
    /// Copies a record by copying both name blocks, at offsets 0 and 1024, and returns the target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe CaFileRedirection* CopyRedirections(CaFileRedirection* target, CaFileRedirection* source)
    {
        CopyFixedWideNameBlock((libcore.BitmapName*)target, (libcore.BitmapName*)source);
        CopyFixedWideNameBlock((libcore.BitmapName*)((byte*)target + 1024), (libcore.BitmapName*)((byte*)source + 1024));
        return target;
    }

    /// <summary>
    /// Moves the iterator by _Off elements through AdvanceIteratorChecked and returns it.
    /// </summary>
    internal static unsafe StdTypes.RedirectionIterator* OffsetIterator(StdTypes.RedirectionIterator* iterator, int _Off)
    {
        AdvanceIteratorChecked((StdTypes.RedirectionConstIterator*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Resets the iterator's base state first. It then requires a non-null container whose first
    /// pointer (offset 12) is at or below _Ptr and whose last pointer (offset 16) is at or above
    /// it, so the past-the-end position passes.
    /// </summary>
    internal static unsafe StdTypes.RedirectionConstIterator* InitIterator(StdTypes.RedirectionConstIterator* iterator, CaFileRedirection* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        ResetIteratorBase((StdTypes.RedirectionIteratorBase*)iterator);
        // Addresses are cast to uint before comparing, so the check is unsigned even though the
        // pointers are stored as 32-bit ints.
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        // The container is adopted only after the range check. The element pointer is stored at
        // offset 4, where distance, equality and GetIteratorPointer read it.
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Requires a container on the left iterator and matching bases on both. Equality is then a
    /// plain comparison of the element pointers at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(StdTypes.RedirectionConstIterator* iterator, StdTypes.RedirectionConstIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int equal;
        if (*(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4))
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return equal != 0;
    }

    /// <summary>
    /// Resets the base by delegating to ResetIteratorTarget, which calls InitIteratorBase on the
    /// same memory.
    /// </summary>
    internal static unsafe StdTypes.RedirectionIteratorBase* ResetIteratorBase(StdTypes.RedirectionIteratorBase* iterator)
    {
        ResetIteratorTarget((StdTypes.RedirectionIteratorCore*)iterator);
        return iterator;
    }

    internal static unsafe StdTypes.RedirectionIteratorCore* ResetIteratorTarget(StdTypes.RedirectionIteratorCore* iterator)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Requires an attached container. It then checks the new address, the current pointer plus
    /// _Off times 2048, against the container's first and last pointers before storing it.
    /// </summary>
    internal static unsafe StdTypes.RedirectionConstIterator* AdvanceIteratorChecked(StdTypes.RedirectionConstIterator* iterator, int _Off)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // Example: an iterator at first + 2048 with _Off of -1 lands on first and passes. With
        // _Off of -2 the target falls below first and is rejected.
        if ((uint)(*(int*)((byte*)iterator + 4) + _Off * 2048) > (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16) || (uint)(*(int*)((byte*)iterator + 4) + _Off * 2048) < (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off * 2048;
        return iterator;
    }

    /// <summary>
    /// Copies the elements between two iterators into raw memory at _Ptr using the vector's
    /// allocator. It returns whatever UninitializedCopyRedirectionIterators returns.
    /// </summary>
    internal static unsafe CaFileRedirection* CopyRangeInto(StdTypes.RedirectionVector* vector, StdTypes.RedirectionIterator _First, StdTypes.RedirectionIterator _Last, CaFileRedirection* _Ptr)
    {
        return UninitializedCopyRedirectionIterators(_First, _Last, _Ptr, (StdTypes.RedirectionAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Moves the pointer range [_First, _Last) into raw memory at _Ptr through
    /// UninitializedMoveRedirections, using the allocator at offset 8.
    /// </summary>
    internal static unsafe CaFileRedirection* MoveRangeInto(StdTypes.RedirectionVector* vector, CaFileRedirection* _First, CaFileRedirection* _Last, CaFileRedirection* _Ptr)
    {
        return UninitializedMoveRedirections(_First, _Last, _Ptr, (StdTypes.RedirectionAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Returns the allocator argument unchanged; source is not read.
    /// </summary>
    internal static unsafe StdTypes.AllocatorBase* ConvertAllocatorRef(StdTypes.AllocatorBase* allocator, StdTypes.RedirectionAllocator* source)
    {
        return allocator;
    }

    /// <summary>
    /// Reads the raw element pointer through UncheckedBaseOf, which dereferences _It.
    /// </summary>
    internal static unsafe CaFileRedirection* UncheckedBase(CaFileRedirection** _It)
    {
        CaFileRedirection* pointer;
        StdTypes._Unchanged_checked_iterator_base_type_tag tag = default(StdTypes._Unchanged_checked_iterator_base_type_tag);
        pointer = UncheckedBaseOf(_It, tag);
        return pointer;
    }

    /// <summary>
    /// Returns the tag pointer it was given; first and last are not read.
    /// </summary>
    internal static unsafe StdTypes.random_access_iterator_tag* RandomAccessTagOf(StdTypes.random_access_iterator_tag* tag, CaFileRedirection** first, CaFileRedirection** last)
    {
        return tag;
    }

    /// <summary>
    /// Produces a default non-scalar tag without reading its arguments; DestroyRange passes the
    /// same kind of tag to DestroyElements.
    /// </summary>
    internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag NonscalarPtrTag(CaFileRedirection** first, CaFileRedirection** last)
    {
        StdTypes._Nonscalar_ptr_iterator_tag result;
        StdTypes._Nonscalar_ptr_iterator_tag tag = default(StdTypes._Nonscalar_ptr_iterator_tag);
        result = tag;
        return result;
    }

    /// <summary>
    /// Walks from _First to _Last in 2048-byte steps, calling DestroyElement on each. The loop
    /// stops only on exact equality, so _Last must be reachable from _First in whole steps.
    /// </summary>
    internal static unsafe void DestroyElements(CaFileRedirection* _First, CaFileRedirection* _Last, StdTypes.RedirectionAllocator* _Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
    {
        while (_First != _Last)
        {
            // DestroyElement forwards to NoOpDestroy, whose body is empty, so this walk leaves
            // every record's bytes as they were.
            DestroyElement(_Al, _First);
            _First = (CaFileRedirection*)((byte*)_First + 2048);
        }
    }

    internal static unsafe StdTypes._Undefined_move_tag UndefinedMoveTag(CaFileRedirection** pointer)
    {
        StdTypes._Undefined_move_tag result;
        StdTypes._Undefined_move_tag tag = default(StdTypes._Undefined_move_tag);
        result = tag;
        return result;
    }

    /// <summary>
    /// Constructs a record in place by copying both name blocks of *_Val into _Ptr; the allocator
    /// is not used.
    /// </summary>
    internal static unsafe void ConstructValue(StdTypes.RedirectionAllocator* allocator, CaFileRedirection* _Ptr, CaFileRedirection* _Val)
    {
        CopyRedirections(_Ptr, _Val);
    }

    internal static unsafe void DestroyElement(StdTypes.RedirectionAllocator* allocator, CaFileRedirection* _Ptr)
    {
        NoOpDestroy(_Ptr);
    }

    /// <summary>
    /// Gets the raw pointer from a checked iterator via GetDifferentBase, which reads the
    /// iterator's pointer at offset 4.
    /// </summary>
    internal static unsafe CaFileRedirection* DifferentBaseIterator(StdTypes.RedirectionIterator* _It)
    {
        CaFileRedirection* pointer;
        StdTypes._Different_checked_iterator_base_type_tag tag = default(StdTypes._Different_checked_iterator_base_type_tag);
        pointer = GetDifferentBase(_It, tag);
        return pointer;
    }

    /// <summary>
    /// Both tags are ignored; the range and allocator go straight to MoveRedirectionsUnchecked.
    /// </summary>
    internal static unsafe CaFileRedirection* MoveRangeChecked(CaFileRedirection* _First, CaFileRedirection* _Last, CaFileRedirection* _Dest, StdTypes.RedirectionAllocator* _Al, StdTypes._Undefined_move_tag moveTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        return MoveRedirectionsUnchecked(_First, _Last, _Dest, _Al);
    }

    internal static unsafe CaFileRedirection* UncheckedBaseOf(CaFileRedirection** _It, StdTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal static unsafe void NoOpDestroy(CaFileRedirection* _Ptr)
    {
    }

    internal static unsafe CaFileRedirection* GetDifferentBase(StdTypes.RedirectionIterator* _It, StdTypes._Different_checked_iterator_base_type_tag tag)
    {
        return GetIteratorPointer(_It);
    }

    /// <summary>
    /// The element pointer sits at offset 4 of the iterator, the slot InitIterator writes.
    /// </summary>
    internal static unsafe CaFileRedirection* GetIteratorPointer(StdTypes.RedirectionIterator* iterator)
    {
        return *(CaFileRedirection**)((byte*)iterator + 4);
    }

    /// <summary>
    /// Normalizes IDs of the form prefix-number by left-padding the number to three digits, then
    /// looks the ID up in the GaTextStrings instance.
    /// </summary>
    internal static string GetLocalizedText(string textID)
    {
        string number;
        var parts = textID.Split('-');
        number = null;
        // Only IDs that split into exactly two parts on '-' are rewritten. "MSG-7" becomes
        // "MSG-007" and "MSG-1234" stays as is. "A-B-1", or an ID with no dash, is looked up
        // unchanged. A null textID throws on Split.
        if (parts.Length == 2)
        {
            var prefix = parts[0];
            number = parts[1];
            // Zeros are prepended one at a time until the number has at least three characters, so
            // an empty number part turns "MSG-" into "MSG-000".
            while (number.Length < 3)
            {
                number = "0" + number;
            }
            textID = prefix + "-" + number;
        }
        return BrabeDor.GaTextStrings.Get().Get(textID);
    }

    /// <summary>
    /// Reports whether the string holds characters by reinterpreting it as standard string storage
    /// for HasStdStringChars.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsValidString(libcore.GeString* text)
    {
        return HasStdStringChars((StdTypes.StdStringBase*)text);
    }

    /// <summary>
    /// Reinterprets the scene pointer as a string pointer, with no conversion or check.
    /// </summary>
    internal static unsafe libcore.GeString* AsStringRef(GeScene* scene)
    {
        return (libcore.GeString*)scene;
    }

    /// <summary>
    /// Tears down the global render target in a fixed order. Surface 0 is released and the target
    /// is removed from the render manager before the target itself is destroyed.
    /// </summary>
    internal static unsafe void ReleaseRenderTarget()
    {
        if (gpRenderTarget != null)
        {
            ReleaseSurface(GetRenderTargetSurface(gpRenderTarget, 0));
            RemoveRenderTarget(GetRenderManager(), gpRenderTarget);
            if (gpRenderTarget != null)
            {
                GeRenderTarget* target = gpRenderTarget;
                void* result;
                if (target != null)
                {
                    // Passes flag 1 to DestroyRenderTarget.
                    result = DestroyRenderTarget(target, 1u);
                }
                else
                {
                    result = null;
                }
                // Clearing the global afterwards makes a second call find null and do nothing.
                gpRenderTarget = null;
            }
        }
    }

    /// <summary>
    /// DestructScene always runs; the memory is freed only when bit 0 of flags is set, and the same pointer
    /// is returned either way.
    /// </summary>
    internal static unsafe void* DestroyScene(GeScene* scene, uint flags)
    {
        DestructScene(scene);
        if ((flags & 1u) != 0u)
        {
            delete(scene);
        }
        return scene;
    }

    /// <summary>
    /// Counts scene pointers up to offset 20 by shifting the byte span right by 2, since each
    /// element is 4 bytes. A 16-byte span gives 4; a null first pointer gives 0.
    /// </summary>
    internal static unsafe uint SceneCount(StdTypes.ScenePtrVector* vector)
    {
        int count;
        if (*(int*)((byte*)vector + 12) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Builds the past-the-end iterator from offset 16, which InitSceneIterator's inclusive upper
    /// bound accepts.
    /// </summary>
    internal static unsafe StdTypes.ScenePtrIterator* SceneEndIterator(StdTypes.ScenePtrVector* vector, StdTypes.ScenePtrIterator* result)
    {
        MakeSceneIterator(result, (GeScene**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// Counts the 4-byte pointers between offsets 12 and 16 and never reads offset 20, unlike
    /// SceneCount.
    /// </summary>
    internal static unsafe uint SceneCapacity(StdTypes.ScenePtrVector* vector)
    {
        return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 2);
    }

    /// <summary>
    /// Fills _Count slots with *_Val and returns the address past them; 5 slots move the pointer 20
    /// bytes.
    /// </summary>
    internal static unsafe GeScene** ConstructSceneRange(StdTypes.ScenePtrVector* vector, GeScene** _Ptr, uint _Count, GeScene** _Val)
    {
        UninitializedFillScenePointers(_Ptr, _Count, _Val, (StdTypes.ScenePtrAllocator*)((byte*)vector + 8));
        return (GeScene**)((byte*)_Ptr + _Count * 4u);
    }

    /// <summary>
    /// Builds the begin iterator from the first pointer at offset 12.
    /// </summary>
    internal static unsafe StdTypes.ScenePtrIterator* SceneBeginIterator(StdTypes.ScenePtrVector* vector, StdTypes.ScenePtrIterator* result)
    {
        MakeSceneIterator(result, (GeScene**)*(int*)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    internal static unsafe StdTypes.ScenePtrIterator* MakeSceneIterator(StdTypes.ScenePtrIterator* iterator, GeScene** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitSceneIterator((StdTypes.ScenePtrConstIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Runs the same checks as IteratorDistance but shifts the byte difference by 2, so pointers 12
    /// bytes apart give a distance of 3.
    /// </summary>
    internal static unsafe int SceneIteratorDistance(StdTypes.ScenePtrConstIterator* iterator, StdTypes.ScenePtrConstIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4) >> 2;
    }

    /// <summary>
    /// Returns MaxSceneCount for the allocator at offset 8.
    /// </summary>
    internal static unsafe uint SceneAllocCapacity(StdTypes.ScenePtrVector* vector)
    {
        return MaxSceneCount((StdTypes.ScenePtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// The range reaches NoOpSceneDestroy, whose body is empty, so destroying a range leaves the
    /// scenes the pointers refer to untouched.
    /// </summary>
    internal static unsafe void DestroySceneRange(StdTypes.ScenePtrVector* vector, GeScene** _First, GeScene** _Last)
    {
        NoOpSceneDestroy(_First, _Last, (StdTypes.ScenePtrAllocator*)((byte*)vector + 8), default(StdTypes._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Frees the pointer block with delete; count is not used.
    /// </summary>
    internal static unsafe void FreeSceneBlock(StdTypes.ScenePtrAllocator* allocator, GeScene** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates room for _Count scene pointers via AllocateScenePointerMemory, with null as the
    /// second argument.
    /// </summary>
    internal static unsafe GeScene** AllocateSceneBlock(StdTypes.ScenePtrAllocator* allocator, uint _Count)
    {
        return AllocateScenePointerMemory(_Count, null);
    }

    /// <summary>
    /// Moves by _Off pointers through AdvanceSceneChecked and returns the iterator.
    /// </summary>
    internal static unsafe StdTypes.ScenePtrIterator* AdvanceSceneIterator(StdTypes.ScenePtrIterator* iterator, int _Off)
    {
        AdvanceSceneChecked((StdTypes.ScenePtrConstIterator*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Follows the same order and range rule as InitIterator: reset, check _Ptr against [first,
    /// last] of the container, adopt it, then store the pointer at offset 4.
    /// </summary>
    internal static unsafe StdTypes.ScenePtrConstIterator* InitSceneIterator(StdTypes.ScenePtrConstIterator* iterator, GeScene** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        ResetSceneIterBase((StdTypes.ScenePtrIteratorBase*)iterator);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Delegates the reset to ResetSceneIterTarget, which runs InitIteratorBase.
    /// </summary>
    internal static unsafe StdTypes.ScenePtrIteratorBase* ResetSceneIterBase(StdTypes.ScenePtrIteratorBase* iterator)
    {
        ResetSceneIterTarget((StdTypes.ScenePtrIteratorCore*)iterator);
        return iterator;
    }

    internal static unsafe StdTypes.ScenePtrIteratorCore* ResetSceneIterTarget(StdTypes.ScenePtrIteratorCore* iterator)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Fixed upper bound for scene pointer requests, reported through SceneAllocCapacity.
    /// </summary>
    internal static unsafe uint MaxSceneCount(StdTypes.ScenePtrAllocator* allocator)
    {
        uint maxCount = 1073741823u;
        uint chosen;
        if (0u < maxCount)
        {
            chosen = maxCount;
        }
        else
        {
            chosen = 1u;
        }
        return chosen;
    }

    /// <summary>
    /// Each step is 4 bytes, so _Off of 2 adds 8. The target must stay within [first, last] of the
    /// owning container, or _invalid_parameter_noinfo runs before the pointer at offset 4 is
    /// updated.
    /// </summary>
    internal static unsafe StdTypes.ScenePtrConstIterator* AdvanceSceneChecked(StdTypes.ScenePtrConstIterator* iterator, int _Off)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((byte*)iterator + 4) + _Off * 4) > (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16) || (uint)(*(int*)((byte*)iterator + 4) + _Off * 4) < (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off * 4;
        return iterator;
    }

    /// <summary>
    /// Moves pointers from [_First, _Last) into raw memory at _Ptr using the allocator at offset 8.
    /// </summary>
    internal static unsafe GeScene** MoveSceneRange(StdTypes.ScenePtrVector* vector, GeScene** _First, GeScene** _Last, GeScene** _Ptr)
    {
        return UninitializedMoveScenePointers(_First, _Last, _Ptr, (StdTypes.ScenePtrAllocator*)((byte*)vector + 8));
    }

    internal static unsafe StdTypes._Scalar_ptr_iterator_tag ScalarPtrTag(GeScene*** first, GeScene*** last)
    {
        StdTypes._Scalar_ptr_iterator_tag result;
        StdTypes._Scalar_ptr_iterator_tag tag = default(StdTypes._Scalar_ptr_iterator_tag);
        result = tag;
        return result;
    }

    /// <summary>
    /// Ignores the allocator and both tags and fills through FillScenePointersChecked.
    /// </summary>
    internal static unsafe void FillSceneRange(GeScene** _First, uint _Count, GeScene** _Val, StdTypes.ScenePtrAllocator* allocator, StdTypes._Scalar_ptr_iterator_tag pointerTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        FillScenePointersChecked(_First, _Count, _Val);
    }

    internal static unsafe GeScene** UncheckedSceneBase(GeScene*** _It)
    {
        GeScene** pointer;
        StdTypes._Unchanged_checked_iterator_base_type_tag tag = default(StdTypes._Unchanged_checked_iterator_base_type_tag);
        pointer = UncheckedSceneBaseOf(_It, tag);
        return pointer;
    }

    /// <summary>
    /// Assigns *_Val to every slot in [_First, _Last), re-reading *_Val on each pass rather than
    /// caching it.
    /// </summary>
    internal static unsafe void CopySceneValues(GeScene** _First, GeScene** _Last, GeScene** _Val)
    {
        while (_First != _Last)
        {
            *_First = *_Val;
            _First = (GeScene**)((byte*)_First + 4);
        }
    }

    internal static unsafe StdTypes.random_access_iterator_tag* RandomAccessSceneTag(StdTypes.random_access_iterator_tag* tag, GeScene*** first, GeScene*** last)
    {
        return tag;
    }

    internal static unsafe StdTypes._Undefined_move_tag UndefinedSceneMoveTag(GeScene*** pointer)
    {
        StdTypes._Undefined_move_tag result;
        StdTypes._Undefined_move_tag tag = default(StdTypes._Undefined_move_tag);
        result = tag;
        return result;
    }

    internal static unsafe void NoOpSceneDestroy(GeScene** _First, GeScene** _Last, StdTypes.ScenePtrAllocator* _Al, StdTypes._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe GeScene** MoveSceneRangeChecked(GeScene** _First, GeScene** _Last, GeScene** _Dest, StdTypes.ScenePtrAllocator* _Al, StdTypes._Undefined_move_tag moveTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        return MoveScenePointersUnchecked(_First, _Last, _Dest, _Al);
    }

    internal static unsafe GeScene** UncheckedSceneBaseOf(GeScene*** _It, StdTypes._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    /// <summary>
    /// Copies [_First, _Last) so that the copy ends at _Dest and returns its new start. memmove_s
    /// handles overlapping source and destination.
    /// </summary>
    internal static unsafe GeScene** MoveSceneBackward(GeScene** _First, GeScene** _Last, GeScene** _Dest, StdTypes.random_access_iterator_tag iteratorTag, StdTypes._Scalar_ptr_iterator_tag pointerTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        // Example: _First at 0x100 and _Last at 0x10C hold 3 pointers. With _Dest at 0x200, the
        // block lands at 0x1F4 and 12 bytes are copied. An empty range copies nothing and returns
        // _Dest.
        int count = (int)(((byte*)_Last - (byte*)_First) >> 2);
        GeScene** start = (GeScene**)((byte*)_Dest - count * 4);
        if (count > 0)
        {
            memmove_s(start, (uint)(count * 4), _First, (uint)(count * 4));
        }
        return start;
    }

    internal static unsafe StdTypes.random_access_iterator_tag* RandomAccessTagOfScene(StdTypes.random_access_iterator_tag* tag, GeScene*** pointer)
    {
        return tag;
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive slots, counting down to zero; a count of 0 writes
    /// nothing.
    /// </summary>
    internal static unsafe void FillSceneCount(GeScene** _First, uint _Count, GeScene** _Val, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        while (0u < _Count)
        {
            *_First = *_Val;
            _Count = _Count - 1u;
            _First = (GeScene**)((byte*)_First + 4);
        }
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest with memmove_s and returns the address just past the copy.
    /// Three pointers copied to 0x300 return 0x30C. The allocator and tags are not used.
    /// </summary>
    internal static unsafe GeScene** MoveSceneForward(GeScene** _First, GeScene** _Last, GeScene** _Dest, StdTypes.ScenePtrAllocator* allocator, StdTypes._Scalar_ptr_iterator_tag pointerTag, StdTypes._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        GeScene** result;
        GeScene** end = (GeScene**)((byte*)_Dest + count * 4u);
        if (count > 0u)
        {
            memmove_s(_Dest, count * 4u, _First, count * 4u);
        }
        result = end;
        return result;
    }

    /// <summary>
    /// Compares the four bytes of each color as one 32-bit int, so all four bytes must match
    /// exactly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RgbaEquals(libimage.ColorRgba* color, libimage.ColorRgba* rhs)
    {
        int equal;
        if (*(int*)color == *(int*)rhs)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }
        return equal != 0;
    }

    /// <summary>
    /// Builds a new CryptoLicense from a fixed validation key, the given code and a license service
    /// address. It returns true only when Status reads Valid; every other status gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ValidateLicenseCode(string licenseCode)
    {
        var license = new CryptoLicense();
        license.ValidationKey = "YOUR_VALIDATION_KEY";
        license.LicenseCode = licenseCode;
        license.LicenseServiceURL = "http://licensing.example/LicenseService/Service.asmx";
        int valid;
        if (license.Status == LicenseStatus.Valid)
        {
            valid = 1;
        }
        else
        {
            valid = 0;
        }
        return valid != 0;
    }

    /// <summary>
    /// Returns the UserData of the license from CreateLicense, cut at the first '#'. Returns ""
    /// when the license is not Valid.
    /// </summary>
    internal static string GetLicenseUserData()
    {
        string userData;
        var license = CreateLicense();
        userData = null;
        if (license.Status == LicenseStatus.Valid)
        {
            userData = license.UserData;
            var separatorIndex = userData.IndexOf('#');
            // A '#' at index 0, or no '#' at all, returns the whole string: "ABC#12" gives "ABC",
            // while "#12" stays "#12".
            if (separatorIndex > 0)
            {
                return userData.Substring(0, separatorIndex);
            }
            else
            {
                return userData;
            }
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Returns -1 for a license that is not Valid, and also for a Valid one when nnv returns true.
    /// Otherwise it returns RemainingUsageDays.
    /// </summary>
    internal static int GetRemainingUsageDays()
    {
        bool expected = true;
        var license = CreateLicense();
        if (license.Status == LicenseStatus.Valid)
        {
            if (nnv(license) == expected)
            {
                return -1;
            }
            else
            {
                return license.RemainingUsageDays;
            }
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Returns the value of GetEditionLevel only when the license is Valid and nnv returns true. In
    /// any other case it returns 0.
    /// </summary>
    internal static int GetLicensedDaysIfActive()
    {
        bool expected = true;
        var license = CreateLicense();
        if (license.Status == LicenseStatus.Valid && nnv(license) == expected)
        {
            return GetEditionLevel();
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Writes a fixed constant at offset 0 and the value 2 at offset 4 of the header, then returns
    /// it.
    /// </summary>
    internal static unsafe Thumbnails.CaThumbnailHeader* InitThumbnailHeader(Thumbnails.CaThumbnailHeader* header)
    {
        *(int*)header = -889275714;
        *(int*)((byte*)header + 4) = 2;
        return header;
    }

    /// <summary>
    /// Clears the name block at offset 0, then zeroes the eight ints at offsets 1024 through 1052.
    /// That covers bytes 1024 to 1055, the end of a 1056-byte element as ThumbnailAt strides them.
    /// The order of the writes has no effect.
    /// </summary>
    internal static unsafe Thumbnails.CaThumbnail* ResetThumbnail(Thumbnails.CaThumbnail* thumbnail)
    {
        ClearBitmapName((libcore.BitmapName*)thumbnail);
        *(int*)((byte*)thumbnail + 1032) = 0;
        *(int*)((byte*)thumbnail + 1036) = 0;
        *(int*)((byte*)thumbnail + 1040) = 0;
        *(int*)((byte*)thumbnail + 1044) = 0;
        *(int*)((byte*)thumbnail + 1048) = 0;
        *(int*)((byte*)thumbnail + 1052) = 0;
        *(int*)((byte*)thumbnail + 1024) = 0;
        *(int*)((byte*)thumbnail + 1028) = 0;
        return thumbnail;
    }

    /// <summary>
    /// Disposes the bitmap with flag 1 and then nulls the caller's pointer, so a second call finds
    /// null and does nothing.
    /// </summary>
    internal static unsafe void ReleaseBitmap(libimage.GeBitmap** pBitmap)
    {
        if (*pBitmap != null)
        {
            libimage.GeBitmap* bitmap = *pBitmap;
            void* result;
            if (bitmap != null)
            {
                result = DisposeBitmap(bitmap, 1u);
            }
            else
            {
                result = null;
            }
            *pBitmap = null;
        }
    }

    /// <summary>
    /// Counts 1056-byte elements between offsets 12 and 16 by integer division, since 1056 is not a
    /// power of two; a 3168-byte span gives 3.
    /// </summary>
    internal static unsafe uint ThumbnailCount(StdTypes.ThumbnailVectorHolder* vector)
    {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / 1056);
    }

    /// <summary>
    /// Bounds _Pos by ThumbnailCount, then steps 1056 bytes per index, so index 2 is 2112 bytes
    /// past first.
    /// </summary>
    internal static unsafe Thumbnails.CaThumbnail* ThumbnailAt(StdTypes.ThumbnailVectorHolder* vector, uint _Pos)
    {
        if (_Pos >= ThumbnailCount(vector))
        {
            _invalid_parameter_noinfo();
        }
        return (Thumbnails.CaThumbnail*)(*(int*)((byte*)vector + 12) + (int)(_Pos * 1056u));
    }

    /// <summary>
    /// Teardown is delegated to DestroyThumbnailVectorBase on the same memory.
    /// </summary>
    internal static unsafe void DestroyThumbnails(StdTypes.ThumbnailVectorProxy* thumbnails)
    {
        DestroyThumbnailVectorBase((StdTypes.ThumbnailVectorStorage*)thumbnails);
    }

    /// <summary>
    /// Measures up to offset 20 rather than 16, counting every slot in the block; a null first
    /// pointer gives 0.
    /// </summary>
    internal static unsafe uint ThumbnailSize(StdTypes.ThumbnailVectorHolder* vector)
    {
        int size;
        if (*(int*)((byte*)vector + 12) == 0)
        {
            size = 0;
        }
        else
        {
            size = (*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12)) / 1056;
        }
        return (uint)size;
    }

    /// <summary>
    /// Builds the begin iterator from the first pointer at offset 12.
    /// </summary>
    internal static unsafe StdTypes.ThumbnailMutableIterator* ThumbnailBeginIterator(StdTypes.ThumbnailVectorHolder* vector, StdTypes.ThumbnailMutableIterator* result)
    {
        MakeThumbnailIterator(result, (Thumbnails.CaThumbnail*)*(int*)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// Builds the past-the-end iterator from offset 16, which the inclusive bound in
    /// InitThumbnailIterator accepts.
    /// </summary>
    internal static unsafe StdTypes.ThumbnailMutableIterator* ThumbnailEndIterator(StdTypes.ThumbnailVectorHolder* vector, StdTypes.ThumbnailMutableIterator* result)
    {
        MakeThumbnailIterator(result, (Thumbnails.CaThumbnail*)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// Follows the same rules as AllocateRedirections: pointers are cleared first, false only for
    /// zero, and oversize requests go to ThumbnailVectorLengthError.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateThumbnails(StdTypes.ThumbnailVectorHolder* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        bool allocated;
        if (_Capacity == 0u)
        {
            allocated = false;
        }
        else
        {
            if (ThumbnailCapacity(vector) < _Capacity)
            {
                ThumbnailVectorLengthError();
            }
            else
            {
                *(int*)((byte*)vector + 12) = (int)AllocateThumbnailBlock((StdTypes.ThumbnailAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 1056;
            }
            // On success, first and last are equal and end sits at first plus _Capacity times
            // 1056, so 2 slots put end 2112 bytes past first.
            allocated = true;
        }
        return allocated;
    }

    /// <summary>
    /// Uses the same sequence as ResetContainer with 1056-byte elements: destroy [first, last),
    /// free the block, then clear the three pointers.
    /// </summary>
    internal static unsafe void ResetThumbnailVector(StdTypes.ThumbnailVectorHolder* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            DestroyThumbnailRange(vector, (Thumbnails.CaThumbnail*)*(int*)((byte*)vector + 12), (Thumbnails.CaThumbnail*)*(int*)((byte*)vector + 16));
            FreeThumbnailBlock((StdTypes.ThumbnailAllocator*)((byte*)vector + 8), (Thumbnails.CaThumbnail*)*(int*)((byte*)vector + 12), (uint)((*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12)) / 1056));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count slots with *_Val and returns the address past them; 2 slots move the pointer
    /// 2112 bytes.
    /// </summary>
    internal static unsafe Thumbnails.CaThumbnail* ConstructThumbnailRange(StdTypes.ThumbnailVectorHolder* vector, Thumbnails.CaThumbnail* _Ptr, uint _Count, Thumbnails.CaThumbnail* _Val)
    {
        UninitializedFillThumbnails(_Ptr, _Count, _Val, (StdTypes.ThumbnailAllocator*)((byte*)vector + 8));
        return (Thumbnails.CaThumbnail*)((byte*)_Ptr + _Count * 1056u);
    }

    internal static unsafe StdTypes.ThumbnailAllocator* ThumbnailAllocatorSelf(StdTypes.ThumbnailAllocator* allocator)
    {
        return allocator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe StdTypes.ThumbnailAllocator* AssignThumbnailAllocator(StdTypes.ThumbnailAllocator* allocator, StdTypes.ThumbnailAllocator* source)
    {
        return allocator;
    }

    /// <summary>
    /// Returns MaxThumbnailCount for the allocator at offset 8; AllocateThumbnails rejects requests
    /// above it.
    /// </summary>
    internal static unsafe uint ThumbnailCapacity(StdTypes.ThumbnailVectorHolder* vector)
    {
        return MaxThumbnailCount((StdTypes.ThumbnailAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Forwards to the four-argument DestroyThumbnailRange overload with the allocator at offset 8
    /// and a non-scalar tag.
    /// </summary>
    internal static unsafe void DestroyThumbnailRange(StdTypes.ThumbnailVectorHolder* vector, Thumbnails.CaThumbnail* _First, Thumbnails.CaThumbnail* _Last)
    {
        DestroyThumbnailRange(_First, _Last, (StdTypes.ThumbnailAllocator*)((byte*)vector + 8), default(StdTypes._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal static unsafe void FreeThumbnailBlock(StdTypes.ThumbnailAllocator* allocator, Thumbnails.CaThumbnail* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Allocates room for _Count thumbnails via AllocateThumbnailMemory, with null as the second
    /// argument.
    /// </summary>
    internal static unsafe Thumbnails.CaThumbnail* AllocateThumbnailBlock(StdTypes.ThumbnailAllocator* allocator, uint _Count)
    {
        return AllocateThumbnailMemory(_Count, null);
    }

    internal static unsafe StdTypes.ThumbnailMutableIterator* MakeThumbnailIterator(StdTypes.ThumbnailMutableIterator* iterator, Thumbnails.CaThumbnail* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitThumbnailIterator((StdTypes.ThumbnailIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Runs the same container checks as IteratorDistance, then divides the byte difference by
    /// 1056, so 3168 bytes apart is a distance of 3.
    /// </summary>
    internal static unsafe int ThumbnailIteratorDistance(StdTypes.ThumbnailIterator* iterator, StdTypes.ThumbnailIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4)) / 1056;
    }

    /// <summary>
    /// Negates AreIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThumbnailIteratorNotEqual(StdTypes.ThumbnailIterator* iterator, StdTypes.ThumbnailIterator* _Right)
    {
        int notEqual;
        if (!AreIteratorsEqual(iterator, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }
        return notEqual != 0;
    }

    /// <summary>
    /// Fixed upper bound for thumbnail requests, reported through ThumbnailCapacity.
    /// </summary>
    internal static unsafe uint MaxThumbnailCount(StdTypes.ThumbnailAllocator* allocator)
    {
        uint maxCount = 4067203u;
        uint chosen;
        if (0u < maxCount)
        {
            chosen = maxCount;
        }
        else
        {
            chosen = 1u;
        }
        return chosen;
    }

    /// <summary>
    /// Casts the mutable iterator to ThumbnailIterator* and calls the overload for that type, then
    /// returns the original pointer.
    /// </summary>
    internal static unsafe StdTypes.ThumbnailMutableIterator* AdvanceThumbnailIterator(StdTypes.ThumbnailMutableIterator* iterator, int _Off)
    {
        AdvanceThumbnailIterator((StdTypes.ThumbnailIterator*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Resets through ResetVectorIterator, then checks _Ptr against [first, last] of the container
    /// before adopting it and storing _Ptr at offset 4.
    /// </summary>
    internal static unsafe StdTypes.ThumbnailIterator* InitThumbnailIterator(StdTypes.ThumbnailIterator* iterator, Thumbnails.CaThumbnail* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        ResetVectorIterator((StdTypes.ThumbnailVectorBase*)iterator);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }
}
