internal partial class Module1
{
    /// <summary>
    /// Returns the number of 4-byte slots between the pointer stored at offset 12 and the pointer
    /// stored at offset 20, or 0 when offset 12 holds no buffer.
    /// </summary>
    internal unsafe static uint IntVectorCount(StdTypes.IntVector* vector)
    {
        int count;
        // A zero pointer at offset 12 means no buffer is attached, so the count is 0 whatever
        // offsets 16 and 20 hold.
        if (*(int*)((byte*)vector + 12) == 0)
        {
            count = 0;
        }
        else
        {
            // Subtraction binds tighter than the shift, so the byte distance is taken first and
            // then divided by 4: with 0x1000 at offset 12 and 0x1010 at offset 20, 16 bytes >> 2
            // gives 4.
            count = *(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2;
        }

        // The int result is reinterpreted as unsigned for the caller.
        return (uint)count;
    }

    /// <summary>
    /// Positions the caller-supplied iterator at the pointer stored at offset 12 and ties it to
    /// this vector as its container, then returns the same iterator pointer so the call can be
    /// chained.
    /// </summary>
    internal unsafe static StdTypes.IntIterator* IntVectorBegin(StdTypes.IntVector* vector, StdTypes.IntIterator* iterator)
    {
        // The vector itself is passed as the container argument, so iterator checks that read
        // container fields read this vector's offsets 12 and 16.
        IntIteratorInit(iterator, (int*)*(int*)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Positions the caller-supplied iterator at the pointer stored at offset 16, the same field
    /// IntVectorReserve sets to the buffer start and IntVectorRelease clears, and returns that
    /// iterator.
    /// </summary>
    internal unsafe static StdTypes.IntIterator* IntVectorEnd(StdTypes.IntVector* vector, StdTypes.IntIterator* iterator)
    {
        IntIteratorInit(iterator, (int*)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Zeroes all three pointer fields before anything else, so a buffer already held must first be
    /// handed to IntVectorRelease or its pointer is dropped here. A zero _Capacity leaves the
    /// vector empty and returns false. Otherwise the capacity is checked against IntVectorCapacity
    /// before allocating.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IntVectorReserve(StdTypes.IntVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        // Holds the return value so both branches share the single return at the end.
        bool result;
        // An empty request allocates nothing; the fields stay zero and IntVectorCount will report
        // 0.
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // Compares the request with the allocator limit from IntVectorCapacity; a larger
            // request goes to IntVectorLengthError and the fields keep the zeros written above.
            if (IntVectorCapacity(vector) < _Capacity)
            {
                // On this path no buffer is allocated, yet the code below still sets result to
                // true.
                IntVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)IntAllocateBuffer((StdTypes.StreamHandle*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }
            // Both non-zero branches return true. On a successful allocation of capacity 3 at
            // 0x2000, offsets 12 and 16 hold 0x2000 and offset 20 holds 0x200C, so IntVectorCount
            // reports 3.
            result = true;
        }
        // false only for a zero capacity.
        return result;
    }

    /// <summary>
    /// Tears down the buffer in two steps, destroying the elements before freeing the storage, then
    /// zeroes all three pointers so a second call finds offset 12 zero and only rewrites the zeros.
    /// </summary>
    internal unsafe static void IntVectorRelease(StdTypes.IntVector* vector)
    {
        // Skips destroy and free when no buffer is attached; the fields are still cleared below.
        if (*(int*)((byte*)vector + 12) != 0)
        {
            // Destroys only the range from offset 12 up to offset 16, not up to offset 20.
            IntVectorDestroyRange(vector, (int*)*(int*)((byte*)vector + 12), (int*)*(int*)((byte*)vector + 16));
            // The free call receives the start pointer and the slot count computed from offsets 12
            // and 20 with the same >> 2 used by IntVectorCount.
            IntVectorFreeBuffer((StdTypes.StreamHandle*)((byte*)vector + 8), (int*)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Writes _Count copies of *_Val into raw storage starting at _Ptr through
    /// IntUninitializedFillN with the allocator at offset 8, and returns the address just past the
    /// last written slot.
    /// </summary>
    internal unsafe static int* IntVectorUninitializedFill(StdTypes.IntVector* vector, int* _Ptr, uint _Count, int* _Val)
    {
        // The allocator handle lives inside the vector at offset 8, which is why it is derived
        // from the vector pointer rather than passed in.
        IntUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.StreamHandle*)((byte*)vector + 8));
        // The byte offset is _Count * 4 computed unsigned and then cast to int: filling 5 ints
        // from 0x3000 returns 0x3014.
        return (int*)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Identity conversion: hands back the same allocator pointer it receives.
    /// </summary>
    internal unsafe static StdTypes.StreamHandle* AsIntAllocator(StdTypes.StreamHandle* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the address of the NativeText itself as a char pointer, so the character data is
    /// read from offset 0 of the structure.
    /// </summary>
    internal unsafe static sbyte* NativeTextData(libcore.NativeText* text)
    {
        return (sbyte*)text;
    }

    /// <summary>
    /// Same reinterpretation as NativeTextData: the struct address is the string address.
    /// </summary>
    internal unsafe static sbyte* NativeTextPointer(libcore.NativeText* text)
    {
        return (sbyte*)text;
    }


    /// <summary>
    /// Compares the text with other using strcmp, returning a negative, zero or positive value by
    /// byte order; both sides must be NUL-terminated.
    /// </summary>
    internal unsafe static int NativeTextCompare(libcore.NativeText* text, sbyte* other)
    {
        return strcmp(NativeTextPointer(text), other);
    }

    /// <summary>
    /// Counts model pointers as 4-byte slots between offsets 12 and 20, returning 0 when offset 12
    /// is zero.
    /// </summary>
    internal unsafe static uint ModelVectorCount(StdTypes.ModelVector* vector)
    {
        int count;
        if (*(int*)((byte*)vector + 12) == 0)
        {
            count = 0;
        }
        else
        {
            // Example: 0x5000 at offset 12 and 0x5008 at offset 20 give 8 bytes >> 2 = 2 slots.
            count = *(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2;
        }

        return (uint)count;
    }

    /// <summary>
    /// Builds the iterator from the pointer at offset 16 and registers this vector as its
    /// container; ModelIteratorInit then range-checks that pointer against offsets 12 and 16.
    /// </summary>
    internal unsafe static StdTypes.ModelIterator* ModelVectorBegin(StdTypes.ModelVector* vector, StdTypes.ModelIterator* iterator)
    {
        // The field holds an address stored as a 32-bit int, so it is cast back to a CaModel**
        // before use.
        ModelIteratorInit(iterator, (CaGalleryLayout.CaModel**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Destroys the pointer slots in [_First, _Last) through ModelDestroyElements, using the
    /// allocator embedded at offset 8.
    /// </summary>
    internal unsafe static void ModelVectorDestroyRange(StdTypes.ModelVector* vector, CaGalleryLayout.CaModel** _First, CaGalleryLayout.CaModel** _Last)
    {
        ModelDestroyElements(_First, _Last, (StdTypes.ModelPtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Same two-step teardown as IntVectorRelease: destroy the range at offsets 12 to 16, free the
    /// storage sized by offsets 12 to 20, then zero all three fields.
    /// </summary>
    internal unsafe static void ModelVectorRelease(StdTypes.ModelVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            ModelVectorDestroyRange(vector, (CaGalleryLayout.CaModel**)*(int*)((byte*)vector + 12), (CaGalleryLayout.CaModel**)*(int*)((byte*)vector + 16));
            // The slot count passed here is ignored by ModelVectorFreeBuffer, which only deletes
            // the pointer.
            ModelVectorFreeBuffer((StdTypes.ModelPtrAllocator*)((byte*)vector + 8), (CaGalleryLayout.CaModel**)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Copies *_Val into _Count consecutive pointer slots from _Ptr and returns _Ptr advanced by
    /// _Count * 4 bytes.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaModel** ModelVectorUninitializedFill(StdTypes.ModelVector* vector, CaGalleryLayout.CaModel** _Ptr, uint _Count, CaGalleryLayout.CaModel** _Val)
    {
        ModelUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.ModelPtrAllocator*)((byte*)vector + 8));
        return (CaGalleryLayout.CaModel**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Identity conversion of the model pointer allocator.
    /// </summary>
    internal unsafe static StdTypes.ModelPtrAllocator* AsModelAllocator(StdTypes.ModelPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Counts link-model pointers between offsets 12 and 20 in 4-byte steps; an absent buffer reads
    /// as 0.
    /// </summary>
    internal unsafe static uint LinkModelVectorCount(StdTypes.LinkModelVector* vector)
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
    /// Starts a checked iterator at the offset 16 pointer; the vector is passed as container so
    /// later dereferences can bound the position.
    /// </summary>
    internal unsafe static StdTypes.LinkModelIterator* LinkModelVectorBegin(StdTypes.LinkModelVector* vector, StdTypes.LinkModelIterator* iterator)
    {
        LinkModelIteratorInit(iterator, (CaGalleryLayout.CaLinkModel**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Forwards the range and the embedded allocator at offset 8 to LinkModelDestroyElements.
    /// </summary>
    internal unsafe static void LinkModelVectorDestroyRange(StdTypes.LinkModelVector* vector, CaGalleryLayout.CaLinkModel** _First, CaGalleryLayout.CaLinkModel** _Last)
    {
        LinkModelDestroyElements(_First, _Last, (StdTypes.LinkModelPtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Destroys, frees and zeroes in that order; zeroing last keeps the pointers valid while the
    /// destroy and free calls still read them.
    /// </summary>
    internal unsafe static void LinkModelVectorRelease(StdTypes.LinkModelVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            LinkModelVectorDestroyRange(vector, (CaGalleryLayout.CaLinkModel**)*(int*)((byte*)vector + 12), (CaGalleryLayout.CaLinkModel**)*(int*)((byte*)vector + 16));
            // Reads offsets 12 and 20 once more to size the free, before the fields are cleared
            // below.
            LinkModelVectorFreeBuffer((StdTypes.LinkModelPtrAllocator*)((byte*)vector + 8), (CaGalleryLayout.CaLinkModel**)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }


    /// <summary>
    /// Fills _Count slots from _Ptr with *_Val and returns the first unfilled slot, _Ptr plus
    /// _Count * 4 bytes.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLinkModel** LinkModelVectorUninitializedFill(StdTypes.LinkModelVector* vector, CaGalleryLayout.CaLinkModel** _Ptr, uint _Count, CaGalleryLayout.CaLinkModel** _Val)
    {
        LinkModelUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.LinkModelPtrAllocator*)((byte*)vector + 8));
        return (CaGalleryLayout.CaLinkModel**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static StdTypes.LinkModelPtrAllocator* AsLinkModelAllocator(StdTypes.LinkModelPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Counts link pointers between offsets 12 and 20, 4 bytes per slot.
    /// </summary>
    internal unsafe static uint LinkVectorCount(StdTypes.LinkVector* vector)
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
    /// Positions the iterator at the offset 16 pointer; LinkIteratorInit rejects positions outside
    /// the vector's offset 12 to 16 range.
    /// </summary>
    internal unsafe static StdTypes.LinkIterator* LinkVectorBegin(StdTypes.LinkVector* vector, StdTypes.LinkIterator* iterator)
    {
        LinkIteratorInit(iterator, (CaGalleryLayout.CaLink**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Destroys link pointer slots in [_First, _Last) using the allocator at offset 8.
    /// </summary>
    internal unsafe static void LinkVectorDestroyRange(StdTypes.LinkVector* vector, CaGalleryLayout.CaLink** _First, CaGalleryLayout.CaLink** _Last)
    {
        LinkDestroyElements(_First, _Last, (StdTypes.LinkPtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Releases the link buffer, then zeroes the fields so LinkVectorCount returns 0 and a repeat
    /// call does not free again.
    /// </summary>
    internal unsafe static void LinkVectorRelease(StdTypes.LinkVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            LinkVectorDestroyRange(vector, (CaGalleryLayout.CaLink**)*(int*)((byte*)vector + 12), (CaGalleryLayout.CaLink**)*(int*)((byte*)vector + 16));
            LinkVectorFreeBuffer((StdTypes.LinkPtrAllocator*)((byte*)vector + 8), (CaGalleryLayout.CaLink**)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count link slots and returns the address just past them.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLink** LinkVectorUninitializedFill(StdTypes.LinkVector* vector, CaGalleryLayout.CaLink** _Ptr, uint _Count, CaGalleryLayout.CaLink** _Val)
    {
        LinkUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.LinkPtrAllocator*)((byte*)vector + 8));
        return (CaGalleryLayout.CaLink**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Identity conversion of the link allocator pointer.
    /// </summary>
    internal unsafe static StdTypes.LinkPtrAllocator* AsLinkAllocator(StdTypes.LinkPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Counts visibility pointers between offsets 12 and 20; 12 bytes of distance give 3.
    /// </summary>
    internal unsafe static uint VisibilityVectorCount(StdTypes.VisibilityVector* vector)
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
    /// Starts the iterator at the pointer stored at offset 16, bound to this vector.
    /// </summary>
    internal unsafe static StdTypes.VisibilityIterator* VisibilityVectorBegin(StdTypes.VisibilityVector* vector, StdTypes.VisibilityIterator* iterator)
    {
        VisibilityIteratorInit(iterator, (CaGalleryLayout.CaVisibility**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Hands the range and the allocator at offset 8 to VisibilityDestroyElements.
    /// </summary>
    internal unsafe static void VisibilityDestroyRange(StdTypes.VisibilityVector* vector, CaGalleryLayout.CaVisibility** _First, CaGalleryLayout.CaVisibility** _Last)
    {
        VisibilityDestroyElements(_First, _Last, (StdTypes.VisibilityPtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Destroys the used range, frees the storage and clears the three fields.
    /// </summary>
    internal unsafe static void VisibilityVectorRelease(StdTypes.VisibilityVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            VisibilityDestroyRange(vector, (CaGalleryLayout.CaVisibility**)*(int*)((byte*)vector + 12), (CaGalleryLayout.CaVisibility**)*(int*)((byte*)vector + 16));
            VisibilityVectorFreeBuffer((StdTypes.VisibilityPtrAllocator*)((byte*)vector + 8), (CaGalleryLayout.CaVisibility**)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count visibility slots from _Ptr and returns _Ptr + _Count * 4 bytes.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaVisibility** VisibilityUninitializedFill(StdTypes.VisibilityVector* vector, CaGalleryLayout.CaVisibility** _Ptr, uint _Count, CaGalleryLayout.CaVisibility** _Val)
    {
        VisibilityUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.VisibilityPtrAllocator*)((byte*)vector + 8));
        return (CaGalleryLayout.CaVisibility**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static StdTypes.VisibilityPtrAllocator* AsVisibilityAllocator(StdTypes.VisibilityPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Counts room-object pointers as (offset 20 - offset 12) &gt;&gt; 2, or 0 with no buffer.
    /// </summary>
    internal unsafe static uint RoomObjectVectorCount(StdTypes.RoomObjectVector* vector)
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
    /// Positions the iterator at the offset 16 pointer and ties it to this vector.
    /// </summary>
    internal unsafe static StdTypes.RoomObjectIterator* RoomObjectVectorBegin(StdTypes.RoomObjectVector* vector, StdTypes.RoomObjectIterator* iterator)
    {
        RoomObjectIteratorInit(iterator, (CaGalleryLayout.CaRoomObject**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Destroys room-object slots in [_First, _Last) with the allocator at offset 8.
    /// </summary>
    internal unsafe static void RoomObjectDestroyRange(StdTypes.RoomObjectVector* vector, CaGalleryLayout.CaRoomObject** _First, CaGalleryLayout.CaRoomObject** _Last)
    {
        RoomObjectDestroyElements(_First, _Last, (StdTypes.RoomObjectPtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Destroy, free, then zero, following the same order as the other Release methods.
    /// </summary>
    internal unsafe static void RoomObjectVectorRelease(StdTypes.RoomObjectVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            RoomObjectDestroyRange(vector, (CaGalleryLayout.CaRoomObject**)*(int*)((byte*)vector + 12), (CaGalleryLayout.CaRoomObject**)*(int*)((byte*)vector + 16));
            RoomObjectVectorFreeBuffer((StdTypes.RoomObjectPtrAllocator*)((byte*)vector + 8), (CaGalleryLayout.CaRoomObject**)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count room-object slots and returns the first slot after them.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaRoomObject** RoomObjectUninitializedFill(StdTypes.RoomObjectVector* vector, CaGalleryLayout.CaRoomObject** _Ptr, uint _Count, CaGalleryLayout.CaRoomObject** _Val)
    {
        RoomObjectUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.RoomObjectPtrAllocator*)((byte*)vector + 8));
        return (CaGalleryLayout.CaRoomObject**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Identity conversion of the room-object allocator.
    /// </summary>
    internal unsafe static StdTypes.RoomObjectPtrAllocator* AsRoomObjectAllocator(StdTypes.RoomObjectPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Counts custom-object pointers between offsets 12 and 20 in 4-byte units.
    /// </summary>
    internal unsafe static uint CustomObjectVectorCount(StdTypes.CustomObjectVector* vector)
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
    /// Starts the iterator at the offset 16 pointer; CustomObjectIteratorCreate checks that it lies
    /// within offsets 12 to 16 of this vector.
    /// </summary>
    internal unsafe static StdTypes.CustomObjectIterator* CustomObjectVectorBegin(StdTypes.CustomObjectVector* vector, StdTypes.CustomObjectIterator* iterator)
    {
        CustomObjectIteratorInit(iterator, (CaGalleryLayout.CaCustomObject**)*(int*)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Destroys custom-object slots in [_First, _Last) through CustomObjectDestroyElements.
    /// </summary>
    internal unsafe static void CustomObjectDestroyRange(StdTypes.CustomObjectVector* vector, CaGalleryLayout.CaCustomObject** _First, CaGalleryLayout.CaCustomObject** _Last)
    {
        CustomObjectDestroyElements(_First, _Last, (StdTypes.CustomObjectPtrAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// Frees the custom-object buffer after destroying its used range, then clears the pointers.
    /// </summary>
    internal unsafe static void CustomObjectVectorRelease(StdTypes.CustomObjectVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            CustomObjectDestroyRange(vector, (CaGalleryLayout.CaCustomObject**)*(int*)((byte*)vector + 12), (CaGalleryLayout.CaCustomObject**)*(int*)((byte*)vector + 16));
            CustomObjectVectorFreeBuffer((StdTypes.CustomObjectPtrAllocator*)((byte*)vector + 8), (CaGalleryLayout.CaCustomObject**)*(int*)((byte*)vector + 12), (uint)(*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 2));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count custom-object slots from _Ptr and returns the address just past them.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaCustomObject** CustomObjectUninitializedFill(StdTypes.CustomObjectVector* vector, CaGalleryLayout.CaCustomObject** _Ptr, uint _Count, CaGalleryLayout.CaCustomObject** _Val)
    {
        CustomObjectUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.CustomObjectPtrAllocator*)((byte*)vector + 8));
        return (CaGalleryLayout.CaCustomObject**)((byte*)_Ptr + (int)(_Count * 4u));
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static StdTypes.CustomObjectPtrAllocator* AsCustomObjectAllocator(StdTypes.CustomObjectPtrAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Reinterprets the caller's iterator as the checked vector iterator and lets
    /// CustomObjectIteratorCreate validate and store _Ptr, then returns the original pointer.
    /// </summary>
    internal unsafe static StdTypes.CustomObjectIterator* CustomObjectIteratorInit(StdTypes.CustomObjectIterator* iterator, CaGalleryLayout.CaCustomObject** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        CustomObjectIteratorCreate((StdTypes.CustomObjectVectorIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Returns the slot address held at offset 4 of the iterator, not the element it points to,
    /// after two checks: the iterator must report a container, and its position must lie below that
    /// container's offset 16 pointer.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaCustomObject** CustomObjectIteratorDeref(StdTypes.CustomObjectVectorIterator* iterator)
    {
        // An iterator with no container gets _invalid_parameter_noinfo; execution then continues
        // to the bound check.
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }

        // Unsigned comparison treats both addresses as 32-bit values; a position equal to the
        // offset 16 pointer counts as past the end and is reported.
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }

        // The stored int is cast back to a slot pointer.
        return (CaGalleryLayout.CaCustomObject**)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Delegates to RoomObjectIteratorCreate, which checks _Ptr against the vector range, and
    /// returns the same iterator.
    /// </summary>
    internal unsafe static StdTypes.RoomObjectIterator* RoomObjectIteratorInit(StdTypes.RoomObjectIterator* iterator, CaGalleryLayout.CaRoomObject** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        RoomObjectIteratorCreate((StdTypes.RoomObjectVectorIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Reports a detached iterator or a position at or beyond the container's offset 16 pointer,
    /// then returns the slot address at offset 4.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaRoomObject** RoomObjectIteratorDeref(StdTypes.RoomObjectVectorIterator* iterator)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (CaGalleryLayout.CaRoomObject**)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Validates and stores _Ptr through VisibilityIteratorCreate and returns the iterator pointer
    /// for chaining.
    /// </summary>
    internal unsafe static StdTypes.VisibilityIterator* VisibilityIteratorInit(StdTypes.VisibilityIterator* iterator, CaGalleryLayout.CaVisibility** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        VisibilityIteratorCreate((StdTypes.VisibilityVectorIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Dereference check for visibility iterators: a container must be attached and the position
    /// must be below the container's offset 16 pointer.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaVisibility** VisibilityIteratorDeref(StdTypes.VisibilityVectorIterator* iterator)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (CaGalleryLayout.CaVisibility**)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Wraps LinkIteratorCreate; LinkIteratorCreate is called here but its body does not appear in
    /// this file.
    /// </summary>
    internal unsafe static StdTypes.LinkIterator* LinkIteratorInit(StdTypes.LinkIterator* iterator, CaGalleryLayout.CaLink** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        LinkIteratorCreate((StdTypes.LinkVectorIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Returns the link slot address at offset 4 after the container and end-bound checks.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLink** LinkIteratorDeref(StdTypes.LinkVectorIterator* iterator)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (CaGalleryLayout.CaLink**)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Wraps LinkModelIteratorCreate and returns the caller's iterator.
    /// </summary>
    internal unsafe static StdTypes.LinkModelIterator* LinkModelIteratorInit(StdTypes.LinkModelIterator* iterator, CaGalleryLayout.CaLinkModel** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        LinkModelIteratorCreate((StdTypes.LinkModelVectorIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Same checked dereference as the other pointer vectors, applied to link-model slots.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaLinkModel** LinkModelIteratorDeref(StdTypes.LinkModelVectorIterator* iterator)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (CaGalleryLayout.CaLinkModel**)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Wraps ModelIteratorCreate and returns the caller's iterator.
    /// </summary>
    internal unsafe static StdTypes.ModelIterator* ModelIteratorInit(StdTypes.ModelIterator* iterator, CaGalleryLayout.CaModel** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        ModelIteratorCreate((StdTypes.ModelVectorIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Checked dereference for model slots; the returned pointer addresses the slot inside the
    /// vector's buffer.
    /// </summary>
    internal unsafe static CaGalleryLayout.CaModel** ModelIteratorDeref(StdTypes.ModelVectorIterator* iterator)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (CaGalleryLayout.CaModel**)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Counts layout records of 1052 bytes each between offsets 12 and 20, returning 0 when offset
    /// 12 holds no buffer.
    /// </summary>
    internal unsafe static uint LayoutVectorCount(StdTypes.LayoutVector* vector)
    {
        int count;
        if (*(int*)((byte*)vector + 12) == 0)
        {
            count = 0;

        }
        else
        {
            // Parentheses force the subtraction before the division; with 3156 bytes between the
            // pointers the result is 3, and any remainder would be truncated.
            count = (*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12)) / 1052;
        }

        return (uint)count;
    }

    /// <summary>
    /// Same shape as the pointer-vector Reserve methods but sized for 1052-byte records: fields are
    /// zeroed, a zero capacity returns false, a capacity above LayoutVectorMaxSize goes to
    /// LayoutVectorLengthError, and otherwise the buffer spans _Capacity * 1052 bytes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool LayoutVectorReserve(StdTypes.LayoutVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        // Shared return slot for both branches.
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // The limit comes from LayoutVectorMaxSize rather than from an allocator query.
            if (LayoutVectorMaxSize(vector) < _Capacity)
            {
                LayoutVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)LayoutAllocateBuffer((StdTypes.NativeRecordHandle*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 1052;
            }

            // Reached on both the length-error path and the allocation path.
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Destroys the CaLayoutDescriptor records in [_First, _Last) using the record handle embedded
    /// at offset 8.
    /// </summary>
    internal unsafe static void LayoutDestroyRange(StdTypes.LayoutVector* vector, CaLayoutDescriptor* _First, CaLayoutDescriptor* _Last)
    {
        LayoutDestroyElements(_First, _Last, (StdTypes.NativeRecordHandle*)((byte*)vector + 8));
    }

    /// <summary>
    /// Destroys the used records from offset 12 to 16, frees the buffer with a record count of
    /// (offset 20 - offset 12) / 1052, then zeroes the three fields.
    /// </summary>
    internal unsafe static void LayoutVectorRelease(StdTypes.LayoutVector* vector)
    {
        if (*(int*)((byte*)vector + 12) != 0)
        {
            LayoutDestroyRange(vector, (CaLayoutDescriptor*)*(int*)((byte*)vector + 12), (CaLayoutDescriptor*)*(int*)((byte*)vector + 16));
            // The count passed to LayoutVectorFreeBuffer uses the same 1052-byte division as
            // LayoutVectorCount.
            LayoutVectorFreeBuffer((StdTypes.NativeRecordHandle*)((byte*)vector + 8), (CaLayoutDescriptor*)*(int*)((byte*)vector + 12), (uint)((*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12)) / 1052));
        }

        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Fills _Count records with copies of *_Val and returns the address just past them, _Count *
    /// 1052 bytes after _Ptr.
    /// </summary>
    internal unsafe static CaLayoutDescriptor* LayoutUninitializedFill(StdTypes.LayoutVector* vector, CaLayoutDescriptor* _Ptr, uint _Count, CaLayoutDescriptor* _Val)
    {
        LayoutUninitializedFillN(_Ptr, _Count, _Val, (StdTypes.NativeRecordHandle*)((byte*)vector + 8));
        // The byte offset is computed unsigned before the cast to int; 3 records from 0x6000 end
        // at 0x6C54.
        return (CaLayoutDescriptor*)((byte*)_Ptr + (int)(_Count * 1052u));
    }

    /// <summary>
    /// Identity conversion of the record handle.
    /// </summary>
    internal unsafe static StdTypes.NativeRecordHandle* AsLayoutAllocator(StdTypes.NativeRecordHandle* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Assignment-style helper that ignores other and returns allocator untouched, so nothing is
    /// copied between the two handles.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static StdTypes.NativeRecordHandle* AssignLayoutAllocator(StdTypes.NativeRecordHandle* allocator, StdTypes.NativeRecordHandle* other)
    {
        return allocator;
    }

    /// <summary>
    /// Returns the record address at offset 4 once the iterator has a container and its position
    /// lies below the container's offset 16 pointer.
    /// </summary>
    internal unsafe static CaLayoutDescriptor* LayoutIteratorDeref(StdTypes.CheckedLayoutIterator* iterator)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        return (CaLayoutDescriptor*)*(int*)((byte*)iterator + 4);
    }

    /// <summary>
    /// Advances a checked layout iterator by one 1052-byte record. The bound check runs before the
    /// step, so moving from the last record onto the end position passes, while stepping from the
    /// end position is reported.
    /// </summary>
    internal unsafe static StdTypes.CheckedLayoutIterator* LayoutIteratorNext(StdTypes.CheckedLayoutIterator* iterator)
    {
        // A detached iterator is reported before its position is read against a container.
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)*(int*)((byte*)iterator + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + 1052;
        // Returns the same iterator so calls can be chained.
        return iterator;
    }

    /// <summary>
    /// Two iterators are equal when their positions at offset 4 match; first the left one must have
    /// a container and IteratorBaseEquals must accept the pair, otherwise _invalid_parameter_noinfo
    /// is called.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool LayoutIteratorEquals(StdTypes.CheckedLayoutIterator* iterator, StdTypes.CheckedLayoutIterator* _Right)
    {
        // Comparing positions from two different containers is reported rather than silently
        // answered.
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Stored as 1 or 0 and converted to bool at the end; the return is marshalled as a single
        // byte.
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
    /// Returns the allocator's maximum element count from IntAllocatorMaxSize, which
    /// IntVectorReserve uses as its upper limit; it does not read the vector's current buffer.
    /// </summary>
    internal unsafe static uint IntVectorCapacity(StdTypes.IntVector* vector)
    {
        return IntAllocatorMaxSize((StdTypes.StreamHandle*)((byte*)vector + 8));
    }

    /// <summary>
    /// Destroys the int elements in [_First, _Last) through IntDestroyElements with the allocator
    /// at offset 8.
    /// </summary>
    internal unsafe static void IntVectorDestroyRange(StdTypes.IntVector* vector, int* _First, int* _Last)
    {
        IntDestroyElements(_First, _Last, (StdTypes.StreamHandle*)((byte*)vector + 8));
    }

    /// <summary>
    /// Frees the buffer by passing _Ptr to delete; both the allocator and the count are ignored.
    /// </summary>
    internal unsafe static void IntVectorFreeBuffer(StdTypes.StreamHandle* allocator, int* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Gets storage for _Count ints from IntAllocate with a second argument of 0; the allocator
    /// parameter is not used.
    /// </summary>
    internal unsafe static int* IntAllocateBuffer(StdTypes.StreamHandle* allocator, uint _Count)
    {
        return IntAllocate(_Count, 0);
    }

    /// <summary>
    /// Reserve for model pointer vectors: zeroes the fields, returns false for zero, checks
    /// ModelVectorMaxSize, and otherwise allocates _Capacity 4-byte slots with offsets 12 and 16 at
    /// the start and offset 20 at start + _Capacity * 4.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ModelVectorReserve(StdTypes.ModelVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        bool result;
        // Zero leaves the vector empty and returns false.
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            if (ModelVectorMaxSize(vector) < _Capacity)
            {
                ModelVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)ModelAllocateBuffer((StdTypes.ModelPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }

            // Returned for every non-zero request, including the length-error path.
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Deletes the buffer pointer; allocator and count are unused.
    /// </summary>
    internal unsafe static void ModelVectorFreeBuffer(StdTypes.ModelPtrAllocator* allocator, CaGalleryLayout.CaModel** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same reserve pattern for link-model pointers, bounded by LinkModelVectorMaxSize.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool LinkModelVectorReserve(StdTypes.LinkModelVector* vector, uint _Capacity)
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
            // Oversized requests reach LinkModelVectorLengthError and leave the zeroed fields in
            // place.
            if (LinkModelVectorMaxSize(vector) < _Capacity)
            {
                LinkModelVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)LinkModelAllocateBuffer((StdTypes.LinkModelPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }

            result = true;
        }
        return result;
    }

    /// <summary>
    /// Deletes the buffer pointer; allocator and count are unused.
    /// </summary>
    internal unsafe static void LinkModelVectorFreeBuffer(StdTypes.LinkModelPtrAllocator* allocator, CaGalleryLayout.CaLinkModel** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same reserve pattern for link pointers: capacity 4 at 0x7000 gives offset 20 = 0x7010.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool LinkVectorReserve(StdTypes.LinkVector* vector, uint _Capacity)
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
            // The limit comes from LinkVectorMaxSize.
            if (LinkVectorMaxSize(vector) < _Capacity)
            {
                LinkVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)LinkAllocateBuffer((StdTypes.LinkPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }

            result = true;
        }
        return result;
    }

    /// <summary>
    /// Deletes the buffer pointer; allocator and count are unused.
    /// </summary>
    internal unsafe static void LinkVectorFreeBuffer(StdTypes.LinkPtrAllocator* allocator, CaGalleryLayout.CaLink** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same reserve pattern for visibility pointers, bounded by VisibilityVectorMaxSize.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool VisibilityVectorReserve(StdTypes.VisibilityVector* vector, uint _Capacity)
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
            // Oversized requests reach VisibilityVectorLengthError without allocating.
            if (VisibilityVectorMaxSize(vector) < _Capacity)
            {
                VisibilityVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)VisibilityAllocateBuffer((StdTypes.VisibilityPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }

            result = true;
        }
        return result;
    }

    /// <summary>
    /// Deletes the buffer pointer; allocator and count are unused.
    /// </summary>
    internal unsafe static void VisibilityVectorFreeBuffer(StdTypes.VisibilityPtrAllocator* allocator, CaGalleryLayout.CaVisibility** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same reserve pattern for room-object pointers, bounded by RoomObjectVectorMaxSize.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool RoomObjectVectorReserve(StdTypes.RoomObjectVector* vector, uint _Capacity)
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
            // Oversized requests reach RoomObjectVectorLengthError without allocating.
            if (RoomObjectVectorMaxSize(vector) < _Capacity)
            {
                RoomObjectVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)RoomObjectAllocateBuffer((StdTypes.RoomObjectPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }

            result = true;
        }
        return result;
    }

    /// <summary>
    /// Deletes the buffer pointer; allocator and count are unused.
    /// </summary>
    internal unsafe static void RoomObjectVectorFreeBuffer(StdTypes.RoomObjectPtrAllocator* allocator, CaGalleryLayout.CaRoomObject** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same reserve pattern for custom-object pointers, bounded by CustomObjectVectorMaxSize.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CustomObjectVectorReserve(StdTypes.CustomObjectVector* vector, uint _Capacity)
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
            // Oversized requests reach CustomObjectVectorLengthError without allocating.
            if (CustomObjectVectorMaxSize(vector) < _Capacity)
            {
                CustomObjectVectorLengthError();
            }

            else
            {
                *(int*)((byte*)vector + 12) = (int)CustomObjectAllocateBuffer((StdTypes.CustomObjectPtrAllocator*)((byte*)vector + 8), _Capacity);
                *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
                *(int*)((byte*)vector + 20) = *(int*)((byte*)vector + 12) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Deletes the buffer pointer; allocator and count are unused.
    /// </summary>
    internal unsafe static void CustomObjectVectorFreeBuffer(StdTypes.CustomObjectPtrAllocator* allocator, CaGalleryLayout.CaCustomObject** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Initialises the iterator base first, then requires a non-null vector with _Ptr inside the
    /// inclusive range from offset 12 to offset 16, so the end position is accepted. Only then does
    /// it attach the container and store the position at offset 4.
    /// </summary>
    internal unsafe static StdTypes.CustomObjectVectorIterator* CustomObjectIteratorCreate(StdTypes.CustomObjectVectorIterator* iterator, CaGalleryLayout.CaCustomObject** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        CustomObjectIteratorBaseInit((StdTypes.CustomObjectIteratorBase*)iterator);
        // With offset 12 at 0x100 and offset 16 at 0x10C, _Ptr 0x10C passes and 0x110 is reported;
        // all comparisons are unsigned.
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        // The container is attached before the position is stored, so the base fields set up above
        // are in place when offset 4 is written.
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Returns how many 4-byte slots the left iterator lies past _Right, after checking that the
    /// left one has a container and IteratorBaseEquals accepts the pair.
    /// </summary>
    internal unsafe static int CustomObjectIteratorDistance(StdTypes.CustomObjectVectorIterator* iterator, StdTypes.CustomObjectVectorIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Signed byte difference shifted right by 2: 0x110 - 0x100 gives 4, and 0x100 - 0x110
        // gives -16 >> 2 = -4 because the shift keeps the sign.
        return *(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4) >> 2;
    }

    /// <summary>
    /// Same create sequence for room objects: base init, null and range check against offsets 12 to
    /// 16, attach the container, store _Ptr.
    /// </summary>
    internal unsafe static StdTypes.RoomObjectVectorIterator* RoomObjectIteratorCreate(StdTypes.RoomObjectVectorIterator* iterator, CaGalleryLayout.CaRoomObject** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        RoomObjectIteratorBaseInit((StdTypes.RoomObjectIteratorBase*)iterator);
        // The position may equal the offset 16 pointer but not exceed it.
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Slot distance between two room-object iterators, reported when they do not share a
    /// container.
    /// </summary>
    internal unsafe static int RoomObjectIteratorDistance(StdTypes.RoomObjectVectorIterator* iterator, StdTypes.RoomObjectVectorIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4) >> 2;
    }

    /// <summary>
    /// Same create sequence for visibility iterators, accepting positions from offset 12 through
    /// offset 16 inclusive.
    /// </summary>
    internal unsafe static StdTypes.VisibilityVectorIterator* VisibilityIteratorCreate(StdTypes.VisibilityVectorIterator* iterator, CaGalleryLayout.CaVisibility** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        VisibilityIteratorBaseInit((StdTypes.VisibilityIteratorBase*)iterator);
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || !((uint)_Ptr <= (uint)*(int*)((byte*)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(int*)((byte*)iterator + 4) = (int)_Ptr;
        return iterator;
    }

    /// <summary>
    /// Slot distance between two visibility iterators; negative when _Right lies ahead of the left
    /// iterator.
    /// </summary>
    internal unsafe static int VisibilityIteratorDistance(StdTypes.VisibilityVectorIterator* iterator, StdTypes.VisibilityVectorIterator* _Right)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) - *(int*)((byte*)_Right + 4) >> 2;
    }
}
