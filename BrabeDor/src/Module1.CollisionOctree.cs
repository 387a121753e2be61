/*
 * Helpers that work on raw native memory through fixed byte offsets. They cover copying and
 * filling arrays of pointers, uints, triangles, intersections and 1024-byte bitmap names, checked
 * iterators over vector-like containers, and field accessors for planes, spheres, segments,
 * particles and render effects. The containers here share one layout: the allocator is at byte 8,
 * the start pointer at 12, the end of the used elements at 16 and the end of the storage at 20.
 * Iterators hold their element pointer at byte 4 and are bound to a container through
 * AdoptContainer. Comparisons, advances and index lookups call _invalid_parameter_noinfo when that
 * binding or the target position fails its check. Element counts come from pointer spans divided
 * by a fixed element size, so these routines depend on 4-byte pointers and the stated struct
 * sizes.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The move and range tags take no part in the work; they only select this overload. Moving a
    /// range of triangle pointers is handed to UninitializedCopyTrianglePtrs with the same source,
    /// destination and allocator, and that call's result is returned.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle** UninitMoveTrianglePtrs(cGalleryCollision.cCollisionTriangle** _First, cGalleryCollision.cCollisionTriangle** _Last, cGalleryCollision.cCollisionTriangle** _Dest, StdTypes.TrianglePtrAllocator* _Al, StdTypes._Undefined_move_tag _MoveCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        return UninitializedCopyTrianglePtrs(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// The iterator, pointer and range tags are unused and serve only to pick this overload.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle** CopyBackwardTrianglePtrs(cGalleryCollision.cCollisionTriangle** _First, cGalleryCollision.cCollisionTriangle** _Last, cGalleryCollision.cCollisionTriangle** _Dest, StdTypes.random_access_iterator_tag _IterCategory, StdTypes._Scalar_ptr_iterator_tag _PtrCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        // The pointer count is the byte span shifted right by 2, which assumes 4-byte pointers.
        // For example, a 12-byte span moves 3 pointers.
        int count = (int)((nint)_Last - (nint)_First >> 2);
        // The destination is the end of the target range. The block is written ending there, and
        // its start is returned.
        cGalleryCollision.cCollisionTriangle** start = (cGalleryCollision.cCollisionTriangle**)((nint)_Dest - count * 4);
        // For an empty range the count is 0. Nothing is copied and _Dest itself comes back as the
        // start.
        if (count > 0)
        {
            // memmove_s is used so that the overlapping source and target ranges copy correctly.
            memmove_s(start, (uint)(count * 4), _First, (uint)(count * 4));
        }
        // For example, with _Dest at address 1000 and three pointers, the block is written to 988
        // through 999, and 988 is returned.
        return start;
    }

    /// <summary>
    /// The triangle's contents are disposed in place, but its memory is not released, because
    /// DeleteTriangle frees only when bit 0 of the flags is set.
    /// </summary>
    internal static unsafe void DestroyTriangle(cGalleryCollision.cCollisionTriangle* _Ptr)
    {
        DeleteTriangle(_Ptr, 0u);
    }

    /// <summary>
    /// The body is empty, so destroying an intersection runs no code, and destroying a range of
    /// them needs no per-element work.
    /// </summary>
    internal static unsafe void DestroyIntersection(cGalleryCollision.GeIntersection* _Ptr)
    {
    }

    /// <summary>
    /// The same pointer is returned whether or not it was freed. When bit 0 was set, the returned
    /// address no longer refers to live memory and must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeleteTriangle(cGalleryCollision.cCollisionTriangle* triangle, uint flags)
    {
        DisposeTriangle(triangle);
        // Bit 0 of the flags decides whether the memory is freed after the object is disposed.
        // Flags 0, as passed by DestroyTriangle, only dispose it.
        if ((flags & 1) != 0)
        {
            delete(triangle);
        }
        return triangle;
    }

    /// <summary>
    /// The element pointer sits at byte 4 of the iterator. It is read with no container or range
    /// check.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle** GetTrianglePtrIteratorPointer(StdTypes.TrianglePtrIterator* iterator)
    {
        return *(cGalleryCollision.cCollisionTriangle***)((byte*)iterator + 4);
    }

    /// <summary>
    /// Reads the element pointer at byte 4 of a sphere-pointer iterator, with no container or range
    /// check, the same way as the triangle-pointer version.
    /// </summary>
    internal static unsafe cGalleryCollision.GeCollisionSphere** GetSpherePtrIteratorPointer(StdTypes.SpherePtrIterator* iterator)
    {
        return *(cGalleryCollision.GeCollisionSphere***)((byte*)iterator + 4);
    }

    /// <summary>
    /// The tag only selects this overload. The raw element pointer is taken from the iterator
    /// without validating it against its container.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle* CheckedBaseTriangle(StdTypes.TriangleIterator* _It, StdTypes._Different_checked_iterator_base_type_tag _BaseTag)
    {
        return GetTriangleIteratorPointer(_It);
    }

    /// <summary>
    /// The pointer argument is ignored. The category passed in is returned unchanged, so the call
    /// only serves overload selection.
    /// </summary>
    internal static unsafe StdTypes.random_access_iterator_tag* IterRandomSphere(StdTypes.random_access_iterator_tag* category, cGalleryCollision.GeCollisionSphere*** pointers)
    {
        return category;
    }

    /// <summary>
    /// Like the sphere version, this ignores the pointers and hands back the category it was given.
    /// </summary>
    internal static unsafe StdTypes.random_access_iterator_tag* IterRandomTriangle(StdTypes.random_access_iterator_tag* category, cGalleryCollision.cCollisionTriangle*** pointers)
    {
        return category;
    }

    /// <summary>
    /// The returned value is the start of the written block. For example, with _Dest at 1000 and
    /// two triangles, writes land at 916 and then 832, and 832 is returned. An empty range returns
    /// _Dest untouched.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle* CopyBackwardTriangles(cGalleryCollision.cCollisionTriangle* _First, cGalleryCollision.cCollisionTriangle* _Last, cGalleryCollision.cCollisionTriangle* _Dest, StdTypes.forward_iterator_tag _IterCategory, StdTypes._Nonscalar_ptr_iterator_tag _PtrCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        // The loop walks from the back in 84-byte steps, which is the triangle size this code
        // uses. Copying back to front lets the target overlap the tail of the source.
        while ((nint)_First != (nint)_Last)
        {
            _Last = (cGalleryCollision.cCollisionTriangle*)((nint)_Last - 84);
            _Dest = (cGalleryCollision.cCollisionTriangle*)((nint)_Dest - 84);
            AssignTriangle(_Dest, _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// The return value is the lowest destination written. For example, three intersections copied
    /// to end at 1000 return 916. The tags are unused.
    /// </summary>
    internal static unsafe cGalleryCollision.GeIntersection* CopyBackwardIntersections(cGalleryCollision.GeIntersection* _First, cGalleryCollision.GeIntersection* _Last, cGalleryCollision.GeIntersection* _Dest, StdTypes.forward_iterator_tag _IterCategory, StdTypes._Nonscalar_ptr_iterator_tag _PtrCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        while ((nint)_First != (nint)_Last)
        {
            // Same back-to-front walk as for triangles, with a 28-byte element size.
            _Last = (cGalleryCollision.GeIntersection*)((nint)_Last - 28);
            _Dest = (cGalleryCollision.GeIntersection*)((nint)_Dest - 28);
            AssignIntersection(_Dest, _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// Reads the triangle pointer at byte 4 of the iterator without any check. CheckedBaseTriangle
    /// relies on this.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle* GetTriangleIteratorPointer(StdTypes.TriangleIterator* iterator)
    {
        return *(cGalleryCollision.cCollisionTriangle**)((byte*)iterator + 4);
    }

    /// <summary>
    /// _Val is a pointer to the value and is dereferenced on each step. Slot after slot receives
    /// the same sphere pointer. For example, _Count 3 writes slots 0, 1 and 2, and _Count 0 writes
    /// nothing.
    /// </summary>
    internal static unsafe void FillSpherePtrs(cGalleryCollision.GeCollisionSphere** _First, uint _Count, cGalleryCollision.GeCollisionSphere** _Val, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        while (_Count > 0)
        {
            _Count--;
            *(_First++) = *_Val;
        }
    }

    /// <summary>
    /// Fills _Count consecutive slots with the pointer read from _Val, counting down to zero. A
    /// count of 0 leaves the destination untouched.
    /// </summary>
    internal static unsafe void FillTrianglePtrs(cGalleryCollision.cCollisionTriangle** _First, uint _Count, cGalleryCollision.cCollisionTriangle** _Val, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        while (_Count > 0)
        {
            _Count--;
            *(_First++) = *_Val;
        }
    }

    /// <summary>
    /// This is a forward copy that returns the end of the destination rather than its start. For
    /// example, four pointers copied to address 2000 return 2016. The allocator and tags are
    /// unused.
    /// </summary>
    internal static unsafe cGalleryCollision.GeCollisionSphere** CopySpherePtrs(cGalleryCollision.GeCollisionSphere** _First, cGalleryCollision.GeCollisionSphere** _Last, cGalleryCollision.GeCollisionSphere** _Dest, StdTypes.IntAllocator* _Al, StdTypes._Scalar_ptr_iterator_tag _PtrCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        cGalleryCollision.GeCollisionSphere** result = (cGalleryCollision.GeCollisionSphere**)((nint)_Dest + (int)(count * 4));
        if (count > 0)
        {
            memmove_s(_Dest, count * 4, _First, count * 4);
        }
        return result;
    }

    /// <summary>
    /// Works the same as CopySpherePtrs for triangle pointers. The result is _Dest plus four bytes
    /// per pointer, and memmove_s copies only when the count is positive.
    /// </summary>
    internal static unsafe cGalleryCollision.cCollisionTriangle** CopyTrianglePtrs(cGalleryCollision.cCollisionTriangle** _First, cGalleryCollision.cCollisionTriangle** _Last, cGalleryCollision.cCollisionTriangle** _Dest, StdTypes.TrianglePtrAllocator* _Al, StdTypes._Scalar_ptr_iterator_tag _PtrCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
        cGalleryCollision.cCollisionTriangle** result = (cGalleryCollision.cCollisionTriangle**)((nint)_Dest + (int)(count * 4));
        if (count > 0)
        {
            memmove_s(_Dest, count * 4, _First, count * 4);
        }
        return result;
    }

    /// <summary>
    /// Both halves are copied through CopyVector, and the destination is returned so that calls can
    /// be chained.
    /// </summary>
    internal static unsafe libmaths.GePlane* CopyPlane(libmaths.GePlane* plane, libmaths.GePlane* source)
    {
        CopyVector((libmaths.GeVector3*)plane, (libmaths.GeVector3*)source);
        // A plane is two vectors placed 16 bytes apart, and both are copied.
        CopyVector((libmaths.GeVector3*)((byte*)plane + 16), (libmaths.GeVector3*)((byte*)source + 16));
        return plane;
    }

    /// <summary>
    /// The centre is the vector at the start of the sphere. Only its three coordinates are passed
    /// to SetVector3, one at a time.
    /// </summary>
    internal static unsafe void SetSphereCenter(libmaths.GeSphere* sphere, libmaths.GeVector3* point)
    {
        SetVector3((libmaths.GeVector3*)sphere, GetVector3X(point), GetVector3Y(point), GetVector3Z(point));
    }

    internal static unsafe void SetSphereRadius(libmaths.GeSphere* sphere, float radius)
    {
        // The radius is kept in the w component of the centre vector.
        SetW((libmaths.GeVector3*)sphere, radius);
    }

    /// <summary>
    /// The whole sphere is the single vector at offset 0, so one CopyVector moves it. The
    /// destination is returned.
    /// </summary>
    internal static unsafe libmaths.GeSphere* CopySphere(libmaths.GeSphere* sphere, libmaths.GeSphere* source)
    {
        CopyVector((libmaths.GeVector3*)sphere, (libmaths.GeVector3*)source);
        return sphere;
    }

    /// <summary>
    /// The centre is moved by adding the offset vector to it in place.
    /// </summary>
    internal static unsafe void OffsetSphere(libmaths.GeSphere* sphere, libmaths.GeVector3* offset)
    {
        AddVector3((libmaths.GeVector3*)sphere, offset);
    }

    internal static unsafe uint IntersectionCount(StdTypes.IntersectionVector* vector)
    {
        // The count is the byte span divided by the 28-byte element size. For example, a 56-byte
        // span holds 2 intersections.
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) / 28);
    }

    /// <summary>
    /// The plane's first vector is at byte 0, so the plane pointer is simply reinterpreted as a
    /// vector pointer.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetPlaneFirstVector(libmaths.GePlane* plane)
    {
        return (libmaths.GeVector3*)plane;
    }

    /// <summary>
    /// The second vector of the plane starts 16 bytes in, after one four-float vector.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetPlaneSecondVector(libmaths.GePlane* plane)
    {
        return (libmaths.GeVector3*)((byte*)plane + 16);
    }

    /// <summary>
    /// A triangle begins with its plane, so the same address serves as both. The vertices follow
    /// from byte 32, as GetTriangleVertex shows.
    /// </summary>
    internal static unsafe libmaths.GePlane* GetTrianglePlane(libmaths.GeTriangle3* triangle)
    {
        return (libmaths.GePlane*)triangle;
    }

    /// <summary>
    /// The segment's start point is the vector at byte 0. The direction follows at byte 16.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetSegmentStart(libmaths.GeLineSegment3* segment)
    {
        return (libmaths.GeVector3*)segment;
    }

    /// <summary>
    /// Overwrites only the start vector. The direction at byte 16 is left as it was.
    /// </summary>
    internal static unsafe void SetSegmentStart(libmaths.GeLineSegment3* segment, libmaths.GeVector3* origin)
    {
        CopyVector((libmaths.GeVector3*)segment, origin);
    }

    /// <summary>
    /// The direction vector sits 16 bytes into the segment, after the start point.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetSegmentDirection(libmaths.GeLineSegment3* segment)
    {
        return (libmaths.GeVector3*)((byte*)segment + 16);
    }

    /// <summary>
    /// The ray's origin occupies its first vector, at byte 0.
    /// </summary>
    internal static unsafe void SetRayOrigin(libmaths.GeRay3* ray, libmaths.GeVector3* origin)
    {
        CopyVector((libmaths.GeVector3*)ray, origin);
    }

    /// <summary>
    /// Each node embeds a uint vector at byte 32. A pointer into the node is returned, not a copy.
    /// </summary>
    internal static unsafe StdTypes.UIntVector* GetNodeIndexList(GeOctree.GeNode* node)
    {
        return (StdTypes.UIntVector*)((byte*)node + 32);
    }

    /// <summary>
    /// Start and direction are copied into the two vectors at bytes 0 and 16, and the segment is
    /// returned for chaining.
    /// </summary>
    internal static unsafe libmaths.GeLineSegment3* InitSegment(libmaths.GeLineSegment3* segment, libmaths.GeVector3* start, libmaths.GeVector3* direction)
    {
        CopyVector((libmaths.GeVector3*)segment, start);
        CopyVector((libmaths.GeVector3*)((byte*)segment + 16), direction);
        return segment;
    }

    /// <summary>
    /// The other allocator is ignored. The result is the allocator passed in, unchanged.
    /// </summary>
    internal static unsafe StdTypes.AllocatorBase* InitAllocatorFrom(StdTypes.AllocatorBase* allocator, StdTypes.UIntAllocator* other)
    {
        return allocator;
    }

    /// <summary>
    /// Does nothing and returns its argument.
    /// </summary>
    internal static unsafe StdTypes.UIntAllocator* InitNativeOperandI(StdTypes.UIntAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe uint MaxUIntCount(StdTypes.UIntAllocator* allocator)
    {
        // This is the largest element count whose byte size, at 4 bytes each, still fits in 32
        // bits: 1073741823 × 4 = 4294967292.
        uint count = 1073741823u;
        // The count is a fixed non-zero constant, so this expression yields 1073741823.
        return (count <= 0) ? 1u : count;
    }

    /// <summary>
    /// The vector's allocator lives at byte 8, and the size limit comes from it.
    /// </summary>
    internal static unsafe uint UIntVectorMaxSize(StdTypes.UIntVector* vector)
    {
        return MaxUIntCount((StdTypes.UIntAllocator*)((byte*)vector + 8));
    }

    /// <summary>
    /// The allocator argument is ignored. AllocateUIntBlock is called with the count and a null
    /// pointer.
    /// </summary>
    internal static unsafe uint* AllocateUInts(StdTypes.UIntAllocator* allocator, uint _Count)
    {
        return AllocateUIntBlock(_Count, (uint*)null);
    }

    /// <summary>
    /// All three pointers are zeroed first, so a zero capacity or a length error leaves an empty
    /// vector. For example, capacity 5 sets the start and used-end pointers to the new block and
    /// the storage end 20 bytes past it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BuyUIntVector(StdTypes.UIntVector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (_Capacity != 0)
        {
            // A capacity above MaxUIntCount goes to ThrowLengthError, and the pointers stay zero.
            if (UIntVectorMaxSize(vector) < _Capacity)
            {
                ThrowLengthError();
            }
            else
            {
                *(uint**)((byte*)vector + 12) = AllocateUInts((StdTypes.UIntAllocator*)((byte*)vector + 8), _Capacity);
                *(uint**)((byte*)vector + 16) = *(uint**)((byte*)vector + 12);
                *(uint**)((byte*)vector + 20) = *(uint**)((byte*)vector + 12) + _Capacity;
            }
            // The result tells whether storage was requested at all. It is true for any non-zero
            // capacity and false for 0.
            return true;
        }
        return false;
    }

    internal static unsafe libmaths.GeVector3* GetTriangleVertex(libmaths.GeTriangle3* triangle, int index)
    {
        // The vertices start at byte 32, after the plane, and are 16 bytes each. Vertex 1 is at
        // byte 48.
        return (libmaths.GeVector3*)((byte*)triangle + 32 + index * 16);
    }

    /// <summary>
    /// The body is empty, so releasing a triangle runs no code.
    /// </summary>
    internal static unsafe void ReleaseTriangle3(libmaths.GeTriangle3* triangle)
    {
    }

    internal static void InitTripleScaleA()
    {
        // This is computed once from the base scale, so it has to run again if the base scale
        // changes.
        TripleScaleA = (float)(3.0 * BaseScaleA);
    }

    /// <summary>
    /// Only x, y and z at bytes 0, 4 and 8 are written, so the result's w is left as it was. For
    /// example, (1, 5, 2) and (3, 4, 2) give (3, 5, 2).
    /// </summary>
    internal static unsafe libmaths.GeVector3* MaxVector3(libmaths.GeVector3* result, libmaths.GeVector3* lhs, libmaths.GeVector3* rhs)
    {
        *(float*)result = MaxFloat(*(float*)lhs, *(float*)rhs);
        *(float*)((byte*)result + 4) = MaxFloat(*(float*)((byte*)lhs + 4), *(float*)((byte*)rhs + 4));
        *(float*)((byte*)result + 8) = MaxFloat(*(float*)((byte*)lhs + 8), *(float*)((byte*)rhs + 8));
        return result;
    }

    /// <summary>
    /// In-place form: the vector is both the left input and the result, and this is safe because
    /// each component is read before it is written.
    /// </summary>
    internal static unsafe void MaxVector3(libmaths.GeVector3* vector, libmaths.GeVector3* rhs)
    {
        MaxVector3(vector, vector, rhs);
    }

    /// <summary>
    /// Ties return the second argument. MinFloat(-0, +0) gives +0, because -0 &lt; +0 is false.
    /// </summary>
    internal static float MinFloat(float first, float second)
    {
        // If either value is NaN, the comparison is false and the second value is returned.
        return (!(first < second)) ? second : first;
    }

    /// <summary>
    /// Each of x, y and z is the smaller of the two inputs, and w of the result is untouched. For
    /// example, (1, 5, 2) and (3, 4, 2) give (1, 4, 2).
    /// </summary>
    internal static unsafe libmaths.GeVector3* MinVector3(libmaths.GeVector3* result, libmaths.GeVector3* lhs, libmaths.GeVector3* rhs)
    {
        *(float*)result = MinFloat(*(float*)lhs, *(float*)rhs);
        *(float*)((byte*)result + 4) = MinFloat(*(float*)((byte*)lhs + 4), *(float*)((byte*)rhs + 4));
        *(float*)((byte*)result + 8) = MinFloat(*(float*)((byte*)lhs + 8), *(float*)((byte*)rhs + 8));
        return result;
    }

    /// <summary>
    /// Shrinks the vector in place toward rhs, component by component, through the three-pointer
    /// overload.
    /// </summary>
    internal static unsafe void MinVector3(libmaths.GeVector3* vector, libmaths.GeVector3* rhs)
    {
        MinVector3(vector, vector, rhs);
    }

    /// <summary>
    /// The matrix comes first, then the result, then the input. The product is written into result,
    /// which is also returned.
    /// </summary>
    internal static unsafe libmaths.GeVector3Lite* TransformVector3LiteInto(libmaths.GeMatrix44* matrix, libmaths.GeVector3Lite* result, libmaths.GeVector3Lite* vector)
    {
        MultiplyMatrixVector3Lite(matrix, result, vector);
        return result;
    }

    /// <summary>
    /// Reorders the arguments into the matrix-first form and forwards them. The product is the one
    /// MultiplyMatrixVector3Lite computes for rhs and vector.
    /// </summary>
    internal static unsafe libmaths.GeVector3Lite* MultiplyVector3LiteByMatrix(libmaths.GeVector3Lite* vector, libmaths.GeVector3Lite* result, libmaths.GeMatrix44* rhs)
    {
        TransformVector3LiteInto(rhs, result, vector);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMaterialFlag3Set(GeMaterialProperties* properties)
    {
        // This reads bit 3 of the flags word at offset 76.
        return (((uint)(*(int*)((byte*)properties + 76)) >> 3) & 1) != 0;
    }

    /// <summary>
    /// Counts node pointers as the used-end minus start span shifted right by 2. For example, a
    /// 12-byte span gives 3 pointers.
    /// </summary>
    internal static unsafe uint NodePtrCount(StdTypes.NodePtrVector* vector)
    {
        return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 2);
    }

    internal static unsafe GeNode** GetNodePtrAt(StdTypes.NodePtrVector* vector, uint _Pos)
    {
        // An index past the count is reported before the element address is formed.
        if (_Pos >= NodePtrCount(vector))
        {
            _invalid_parameter_noinfo();
        }
        // The element address is the start pointer plus four bytes per index. Index 2 lies 8 bytes
        // past the start.
        return *(GeNode***)((byte*)vector + 12) + _Pos;
    }

    /// <summary>
    /// The node pointer list is embedded at byte 52 of the renderer. Because nodeIndex is cast to
    /// uint, a negative index becomes a very large position and fails the count check.
    /// </summary>
    internal static unsafe GeNode* GetMeshNode(GeMeshRenderer* renderer, int nodeIndex)
    {
        return *GetNodePtrAt((StdTypes.NodePtrVector*)((byte*)renderer + 52), (uint)nodeIndex);
    }

    /// <summary>
    /// The flag is the byte at offset 8, and any non-zero value counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetMeshFlag(GeMesh* mesh)
    {
        return *((byte*)mesh + 8) != 0;
    }

    /// <summary>
    /// Forwards to the base holder's teardown through a pointer cast.
    /// </summary>
    internal static unsafe void DestroyContainerHolder(StdTypes.ContainerHolder* holder)
    {
        DestroyContainerHolderBase((StdTypes.ContainerHolderBase*)holder);
    }

    /// <summary>
    /// The allocator and count are ignored, and the block is freed with delete.
    /// </summary>
    internal static unsafe void DeallocateUInts(StdTypes.UIntAllocator* allocator, uint* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe void TidyUIntVector(StdTypes.UIntVector* vector)
    {
        // Storage is released only when a start pointer exists. The pointers are then cleared in
        // every case, so calling this twice is harmless.
        if (*(int*)((byte*)vector + 12) != 0)
        {
            // DestroyUIntVectorRange leads to DestroyUInts, whose body is empty, so no per-element
            // work happens before the storage is released.
            DestroyUIntVectorRange(vector, *(uint**)((byte*)vector + 12), *(uint**)((byte*)vector + 16));
            // The element count passed to the release is the storage-end pointer minus the start
            // pointer, divided by 4.
            DeallocateUInts((StdTypes.UIntAllocator*)((byte*)vector + 8), *(uint**)((byte*)vector + 12), (uint)((int)((nint)(*(uint**)((byte*)vector + 20)) - (nint)(*(uint**)((byte*)vector + 12))) >> 2));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntIteratorEquals(StdTypes.UIntConstIterator* iterator, StdTypes.UIntConstIterator* _Right)
    {
        StdTypes.UIntConstIterator* left = iterator;
        StdTypes.UIntConstIterator* right = _Right;
        // Both iterators must be bound to the same container, and the first must have one at all.
        // Only then are their raw pointers compared.
        if (!HasContainer((StdTypes._Iterator_base_aux*)left) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)left, (StdTypes._Iterator_base_aux*)right))
        {
            _invalid_parameter_noinfo();
        }
        // The raw element pointers at byte 4 decide equality once the container check has run.
        return (*(uint**)((byte*)iterator + 4) == *(uint**)((byte*)_Right + 4)) ? true : false;
    }

    /// <summary>
    /// This is the logical negation of UIntIteratorEquals, so it makes the same container checks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UIntIteratorNotEquals(StdTypes.UIntConstIterator* iterator, StdTypes.UIntConstIterator* _Right)
    {
        StdTypes.UIntConstIterator* left = iterator;
        return !UIntIteratorEquals(left, _Right) ? true : false;
    }

    /// <summary>
    /// Works the same as the pointer copies: the span is shifted right by 2, the bytes are moved
    /// with memmove_s, and the end of the destination is returned. For example, three uints copied
    /// to address 500 return 512.
    /// </summary>
    internal static unsafe uint* CopyUInts(uint* _First, uint* _Last, uint* _Dest, StdTypes.random_access_iterator_tag _IterCategory, StdTypes._Scalar_ptr_iterator_tag _PtrCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        int count = (int)((nint)_Last - (nint)_First >> 2);
        uint* end = (uint*)((nint)_Dest + count * 4);
        if (count > 0)
        {
            memmove_s(_Dest, (uint)(count * 4), _First, (uint)(count * 4));
        }
        return end;
    }

    internal static unsafe StdTypes.random_access_iterator_tag* IterRandomUInt(StdTypes.random_access_iterator_tag* category, uint** first, uint** second)
    {
        return category;
    }

    /// <summary>
    /// Returns the raw uint pointer that the iterator points to. The tag only selects this
    /// overload.
    /// </summary>
    internal static unsafe uint* CheckedBaseUInt(uint** _It, StdTypes._Unchanged_checked_iterator_base_type_tag _BaseTag)
    {
        return *_It;
    }

    /// <summary>
    /// Supplies the default unchanged-base tag so callers can pass just the pointer.
    /// </summary>
    internal static unsafe uint* CheckedBaseUInt(uint** _It)
    {
        return CheckedBaseUInt(_It, default(StdTypes._Unchanged_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// The body is empty, so uints need no destruction step.
    /// </summary>
    internal static unsafe void DestroyUInts(uint* _First, uint* _Last, StdTypes.UIntAllocator* _Al, StdTypes._Scalar_ptr_iterator_tag _PtrCategory)
    {
    }

    /// <summary>
    /// Both pointers are ignored, and the scalar tag routes uint ranges to the memmove_s-based
    /// copies.
    /// </summary>
    internal static unsafe StdTypes._Scalar_ptr_iterator_tag GetUIntPtrCategory(uint** first, uint** second)
    {
        return default(StdTypes._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// The vector's allocator at byte 8 is passed along, but the range destroy does nothing for
    /// uints.
    /// </summary>
    internal static unsafe void DestroyUIntVectorRange(StdTypes.UIntVector* vector, uint* _First, uint* _Last)
    {
        DestroyUInts(_First, _Last, (StdTypes.UIntAllocator*)((byte*)vector + 8), default(StdTypes._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// The end iterator uses the used-end pointer at byte 16. InitUIntConstIterator accepts it
    /// because its upper bound includes the end.
    /// </summary>
    internal static unsafe StdTypes.UIntIterator* UIntVectorEnd(StdTypes.UIntVector* vector, StdTypes.UIntIterator* result)
    {
        InitUIntIterator(result, *(uint**)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// Bottom of the iterator setup chain: InitUIntIterator calls InitUIntConstIterator, which
    /// calls InitUIntIteratorBase, which calls this, and this calls InitIteratorBase.
    /// </summary>
    internal static unsafe StdTypes.UIntIteratorCore* InitUIntIteratorCore(StdTypes.UIntIteratorCore* iterator)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe StdTypes.UIntIteratorBase* InitUIntIteratorBase(StdTypes.UIntIteratorBase* iterator)
    {
        InitUIntIteratorCore((StdTypes.UIntIteratorCore*)iterator);
        return iterator;
    }

    internal static unsafe StdTypes.UIntConstIterator* InitUIntConstIterator(StdTypes.UIntConstIterator* iterator, uint* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitUIntIteratorBase((StdTypes.UIntIteratorBase*)iterator);
        // The pointer must lie between the container's start (offset 12) and end (offset 16), end
        // included. A null container always fails this check.
        bool inRange = _Pvector != null && *(uint**)((byte*)_Pvector + 12) <= _Ptr;
        if (!inRange || _Ptr > *(uint**)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        // The container binding is set before the element pointer is stored at byte 4.
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(uint**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }

    internal static unsafe StdTypes.UIntIterator* InitUIntIterator(StdTypes.UIntIterator* iterator, uint* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitUIntConstIterator((StdTypes.UIntConstIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// The begin iterator is built from the start pointer at byte 12 and bound to the same vector.
    /// </summary>
    internal static unsafe StdTypes.UIntIterator* UIntVectorBegin(StdTypes.UIntVector* vector, StdTypes.UIntIterator* result)
    {
        InitUIntIterator(result, *(uint**)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    internal static unsafe void ReleaseOctreeRoot(GeOctree* octree)
    {
        // The root is freed with flags 3, and the field is zeroed afterwards so that a later call
        // does not free the same root again.
        if (*(int*)((byte*)octree + 48) != 0)
        {
            // The root pointer lives at byte 48 of the octree.
            GeOctree.GeNode* root = *(GeOctree.GeNode**)((byte*)octree + 48);
            void* result = (root == null) ? null : DeleteOctreeNode(root, 3u);
            *(int*)((byte*)octree + 48) = 0;
        }
    }

    internal static unsafe void DestroyXmlString(TiXmlString* xmlString)
    {
        ReleaseXmlString(xmlString);
    }

    internal static unsafe void ReleaseXmlString(TiXmlString* xmlString)
    {
        // The buffer at offset 0 is freed only if it is non-zero. All three fields are then reset
        // to an empty state.
        if (*(int*)xmlString != 0)
        {
            // The buffer value is passed to DeleteArray as an int read from offset 0.
            DeleteArray(*(int*)xmlString);
        }
        *(int*)xmlString = 0;
        *(int*)((byte*)xmlString + 4) = 0;
        *(int*)((byte*)xmlString + 8) = 0;
    }

    /// <summary>
    /// The wide characters are converted with WideToAnsi, passing true, and the resulting narrow
    /// pointer is returned.
    /// </summary>
    internal static unsafe sbyte* GetAnsiChars(libcore.FixedWideString* text)
    {
        return WideToAnsi(GetWideChars(text), true);
    }

    internal static unsafe libcore.FixedWideString* LowerCaseWideString(libcore.FixedWideString* text)
    {
        // Lower-casing is done in place and is limited to 512 characters, the fixed size of this
        // string.
        _wcslwr_s((char*)text, 512u);
        return text;
    }

    /// <summary>
    /// Begin iterator over the bitmap names, built from the start pointer at byte 12 and bound to
    /// the vector.
    /// </summary>
    internal static unsafe StdTypes.BitmapNameIterator* BlockVectorBegin(StdTypes.BlockVector* vector, StdTypes.BitmapNameIterator* result)
    {
        InitBitmapNameIterator(result, *(libcore.BitmapName**)((byte*)vector + 12), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    /// <summary>
    /// End iterator from the used-end pointer at byte 16. The range check in
    /// InitBitmapNameConstIterator includes this end.
    /// </summary>
    internal static unsafe StdTypes.BitmapNameIterator* BlockVectorEnd(StdTypes.BlockVector* vector, StdTypes.BitmapNameIterator* result)
    {
        InitBitmapNameIterator(result, *(libcore.BitmapName**)((byte*)vector + 16), (StdTypes._Container_base_aux*)vector);
        return result;
    }

    internal static unsafe uint BlockVectorCount(StdTypes.BlockVector* vector)
    {
        // The count is the byte span from the start pointer (offset 12) to the end pointer (offset
        // 16), divided by 1024 through the shift. For example, a span of 5120 bytes holds 5 names.
        return (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 10);
    }

    internal static unsafe libcore.BitmapName* GetBlockVectorItem(StdTypes.BlockVector* vector, uint _Pos)
    {
        if (_Pos >= BlockVectorCount(vector))
        {
            _invalid_parameter_noinfo();
        }
        // The index is checked against the count first. The element address is then start + index
        // × 1024, so index 2 lies 2048 bytes past the start.
        return (libcore.BitmapName*)((byte*)*(int*)((byte*)vector + 12) + _Pos * 1024);
    }

    /// <summary>
    /// Forwards to GetNameChars and returns its result.
    /// </summary>
    internal static unsafe sbyte* GetObjectNameChars(libcore.ObjectName* name)
    {
        return GetNameChars(name);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BitmapNameIteratorEquals(StdTypes.BitmapNameConstIterator* iterator, StdTypes.BitmapNameConstIterator* _Right)
    {
        StdTypes.BitmapNameConstIterator* left = iterator;
        StdTypes.BitmapNameConstIterator* right = _Right;
        // Same checks as UIntIteratorEquals: the left iterator must have a container, and the two
        // must share it.
        if (!HasContainer((StdTypes._Iterator_base_aux*)left) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)left, (StdTypes._Iterator_base_aux*)right))
        {
            _invalid_parameter_noinfo();
        }
        return (*(libcore.BitmapName**)((byte*)iterator + 4) == *(libcore.BitmapName**)((byte*)_Right + 4)) ? true : false;
    }

    internal static unsafe uint BlockVectorCapacity(StdTypes.BlockVector* vector)
    {
        // The capacity uses the storage-end pointer at offset 20. It is 0 while the start pointer
        // is null, so an unallocated vector reports no room.
        return (uint)(((*(int*)((byte*)vector + 12) != 0) ? (*(int*)((byte*)vector + 20) - *(int*)((byte*)vector + 12) >> 10) : 0));
    }

    /// <summary>
    /// Fills _Count names at _Ptr with copies of _Val, using the descriptor at byte 8, and returns
    /// the address after the last one. For example, 3 names return _Ptr plus 3072.
    /// </summary>
    internal static unsafe libcore.BitmapName* FillBitmapNames(StdTypes.BlockVector* vector, libcore.BitmapName* _Ptr, uint _Count, libcore.BitmapName* _Val)
    {
        UninitializedFillBitmapNames(_Ptr, _Count, _Val, (StdTypes.StreamDescriptor*)((byte*)vector + 8));
        return (libcore.BitmapName*)((byte*)_Ptr + _Count * 1024);
    }

    internal static unsafe StdTypes.BitmapNameIterator* InitBitmapNameIterator(StdTypes.BitmapNameIterator* iterator, libcore.BitmapName* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitBitmapNameConstIterator((StdTypes.BitmapNameConstIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Works the same as the uint version, with the bounds read from the container's pointers at
    /// bytes 12 and 16.
    /// </summary>
    internal static unsafe StdTypes.BitmapNameConstIterator* InitBitmapNameConstIterator(StdTypes.BitmapNameConstIterator* iterator, libcore.BitmapName* _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitBitmapNameIteratorBase((StdTypes.BitmapNameIteratorBase*)iterator);
        bool inRange = _Pvector != null && *(libcore.BitmapName**)((byte*)_Pvector + 12) <= _Ptr;
        if (!inRange || _Ptr > *(libcore.BitmapName**)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
        *(libcore.BitmapName**)((byte*)iterator + 4) = _Ptr;
        return iterator;
    }

    internal static unsafe int BitmapNameIteratorDistance(StdTypes.BitmapNameConstIterator* iterator, StdTypes.BitmapNameConstIterator* _Right)
    {
        StdTypes.BitmapNameConstIterator* left = iterator;
        StdTypes.BitmapNameConstIterator* right = _Right;
        if (!HasContainer((StdTypes._Iterator_base_aux*)left) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)left, (StdTypes._Iterator_base_aux*)right))
        {
            _invalid_parameter_noinfo();
        }
        // The distance is the byte difference between the two element pointers shifted right by
        // 10, so it counts 1024-byte names. For example, pointers 3072 bytes apart give a distance
        // of 3, and the sign follows the operand order.
        return (int)((nint)(*(libcore.BitmapName**)((byte*)iterator + 4)) - (nint)(*(libcore.BitmapName**)((byte*)_Right + 4))) >> 10;
    }

    /// <summary>
    /// Part of the chain that initialises bitmap-name iterators down to InitIteratorBase.
    /// </summary>
    internal static unsafe StdTypes.BitmapNameIteratorBase* InitBitmapNameIteratorBase(StdTypes.BitmapNameIteratorBase* iterator)
    {
        InitBitmapNameIteratorCore((StdTypes.BitmapNameIteratorCore*)iterator);
        return iterator;
    }

    internal static unsafe StdTypes.BitmapNameIteratorCore* InitBitmapNameIteratorCore(StdTypes.BitmapNameIteratorCore* iterator)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Forwards to the const version with the same offset and returns the same iterator.
    /// </summary>
    internal static unsafe StdTypes.BitmapNameIterator* AdvanceBitmapNameIterator(StdTypes.BitmapNameIterator* iterator, int _Off)
    {
        AdvanceBitmapNameConstIterator((StdTypes.BitmapNameConstIterator*)iterator, _Off);
        return iterator;
    }

    internal static unsafe StdTypes.BitmapNameConstIterator* AdvanceBitmapNameConstIterator(StdTypes.BitmapNameConstIterator* iterator, int _Off)
    {
        if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The target address is checked against the container's end and start pointers before it
        // is stored, so the iterator may land on any element or one past the last, but never
        // outside that range. Element size is 1024 bytes per step.
        if ((uint)(*(int*)((byte*)iterator + 4) + _Off * 1024) > (uint)(*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((byte*)iterator + 4) + _Off * 1024) < (uint)(*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off * 1024;
        return iterator;
    }

    /// <summary>
    /// Forwards to UninitializedMoveBitmapNames with the descriptor at byte 8 of the vector.
    /// </summary>
    internal static unsafe libcore.BitmapName* MoveBitmapNames(StdTypes.BlockVector* vector, libcore.BitmapName* _First, libcore.BitmapName* _Last, libcore.BitmapName* _Ptr)
    {
        return UninitializedMoveBitmapNames(_First, _Last, _Ptr, (StdTypes.StreamDescriptor*)((byte*)vector + 8));
    }

    /// <summary>
    /// Reads the raw name pointer from the iterator through the different-base overload.
    /// </summary>
    internal static unsafe libcore.BitmapName* CheckedBaseBitmapName(StdTypes.BitmapNameIterator* _It)
    {
        return CheckedBaseBitmapNameIterator(_It, default(StdTypes._Different_checked_iterator_base_type_tag));
    }

    /// <summary>
    /// An empty range returns _First at once, and that value equals _Last.
    /// </summary>
    internal static unsafe libcore.BitmapName* FindBitmapName(libcore.BitmapName* _First, libcore.BitmapName* _Last, libcore.BitmapName* _Val)
    {
        // The search compares whole names as wide strings and steps 1024 bytes at a time. It
        // returns the last pointer if no name matches.
        while ((nint)_First != (nint)_Last && !IsWideStringEqual((libcore.FixedWideString*)_First, (libcore.FixedWideString*)_Val))
        {
            _First = (libcore.BitmapName*)((byte*)_First + 1024);
        }
        return _First;
    }

    /// <summary>
    /// Stores the raw pointer without the range check that InitBitmapNameConstIterator performs.
    /// </summary>
    internal static unsafe void AssignCheckedBaseBitmapName(StdTypes.BitmapNameIterator* _Dest, libcore.BitmapName** _Src)
    {
        SetBitmapNameIteratorPointer(_Dest, *_Src);
    }

    internal static unsafe libcore.BitmapName* CheckedBaseBitmapNamePtr(libcore.BitmapName** _It)
    {
        return CheckedBaseBitmapNamePtr(_It, default(StdTypes._Unchanged_checked_iterator_base_type_tag));
    }

    internal static unsafe StdTypes.random_access_iterator_tag* IterRandomBitmapName(StdTypes.random_access_iterator_tag* category, libcore.BitmapName** first, libcore.BitmapName** second)
    {
        return category;
    }

    /// <summary>
    /// Always returns the undefined move tag, which sends bitmap-name moves down
    /// UninitMoveBitmapNames and on to UninitializedCopyBitmapNames.
    /// </summary>
    internal static unsafe StdTypes._Undefined_move_tag MoveCategoryBitmapName(libcore.BitmapName** names)
    {
        return default(StdTypes._Undefined_move_tag);
    }

    /// <summary>
    /// The allocator is unused. The new name is built by copying the fixed-width block from _Val.
    /// </summary>
    internal static unsafe void ConstructBitmapName(StdTypes.StreamDescriptor* allocator, libcore.BitmapName* _Ptr, libcore.BitmapName* _Val)
    {
        CopyFixedWideNameBlock(_Ptr, _Val);
    }

    /// <summary>
    /// Writes the element pointer at byte 4 with no bounds check.
    /// </summary>
    internal static unsafe void SetBitmapNameIteratorPointer(StdTypes.BitmapNameIterator* iterator, libcore.BitmapName* _Base)
    {
        *(libcore.BitmapName**)((byte*)iterator + 4) = _Base;
    }

    internal static unsafe libcore.BitmapName* CheckedBaseBitmapNameIterator(StdTypes.BitmapNameIterator* _It, StdTypes._Different_checked_iterator_base_type_tag _BaseTag)
    {
        return GetBitmapNameIteratorPointer(_It);
    }

    /// <summary>
    /// The move is carried out as an uninitialized copy, and that copy's result is returned.
    /// </summary>
    internal static unsafe libcore.BitmapName* UninitMoveBitmapNames(libcore.BitmapName* _First, libcore.BitmapName* _Last, libcore.BitmapName* _Dest, StdTypes.StreamDescriptor* _Al, StdTypes._Undefined_move_tag _MoveCategory, StdTypes._Range_checked_iterator_tag _RangeChecked)
    {
        return UninitializedCopyBitmapNames(_First, _Last, _Dest, _Al);
    }

    internal static unsafe libcore.BitmapName* CheckedBaseBitmapNamePtr(libcore.BitmapName** _It, StdTypes._Unchanged_checked_iterator_base_type_tag _BaseTag)
    {
        return *_It;
    }

    internal static unsafe libcore.BitmapName* GetBitmapNameIteratorPointer(StdTypes.BitmapNameIterator* iterator)
    {
        return *(libcore.BitmapName**)((byte*)iterator + 4);
    }

    /// <summary>
    /// The bitmap name is embedded at byte 44 of the recording, so a pointer into the recording is
    /// returned.
    /// </summary>
    internal static unsafe libcore.BitmapName* GetTourRecordingBitmapName(BrabeDor.CaTourRecording* recording)
    {
        return (libcore.BitmapName*)((byte*)recording + 44);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTextureFlag2Set(GeTextureInterface* texture)
    {
        // This reads bit 2 of the 16-bit flags at offset 10.
        return (((uint)(*(ushort*)((byte*)texture + 10)) >> 2) & 1) != 0;
    }

    /// <summary>
    /// Sets up the string through its base initialiser and returns it.
    /// </summary>
    internal static unsafe libcore.GeString* InitGeString(libcore.GeString* text)
    {
        InitStdStringBase((StdTypes.StdStringBase*)text);
        return text;
    }

    /// <summary>
    /// Like InitTripleScaleA, this runs once from its base scale. For example, BaseScaleB 2.5 gives
    /// 7.5, computed in double and narrowed to float.
    /// </summary>
    internal static void InitTripleScaleB()
    {
        TripleScaleB = (float)(3.0 * BaseScaleB);
    }

    /// <summary>
    /// The driver pointer is stored at byte 6852 of the render manager.
    /// </summary>
    internal static unsafe GeD3D9Driver* GetDriver(D3D9RenderManager* renderManager)
    {
        return *(GeD3D9Driver**)((byte*)renderManager + 6852);
    }

    /// <summary>
    /// Only byte 0 and byte 1024 are zeroed, and the rest of the info is left as it was.
    /// </summary>
    internal static unsafe sSupportInfo* InitSupportInfo(sSupportInfo* info)
    {
        *(sbyte*)info = 0;
        *(sbyte*)((byte*)info + 1024) = 0;
        return info;
    }

    /// <summary>
    /// Clears the four-float slots at bytes 0 and 16, then the colour fields at 32 and 44 and the
    /// UV rectangle at 52. The particle is returned.
    /// </summary>
    internal static unsafe GeParticle* InitParticle(GeParticle* particle)
    {
        ClearVector3((libmaths.GeVector3*)particle);
        ClearVector3((libmaths.GeVector3*)((byte*)particle + 16));
        ClearRgba((libimage.ColorRgba*)((byte*)particle + 32));
        ClearRgba((libimage.ColorRgba*)((byte*)particle + 44));
        ResetUVRectangle((GeUVRectangle*)((byte*)particle + 52));
        return particle;
    }

    /// <summary>
    /// Velocity is the vector at byte 0. Its w component holds the size.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetParticleVelocity(GeParticle* particle)
    {
        return (libmaths.GeVector3*)particle;
    }

    /// <summary>
    /// The index is a 32-bit int at byte 48.
    /// </summary>
    internal static unsafe void SetParticleIndex(GeParticle* particle, int Index)
    {
        *(int*)((byte*)particle + 48) = Index;
    }

    internal static unsafe void SetParticlePosition(GeParticle* particle, libmaths.GeVector3* position)
    {
        // Position and z-bias share one four-float slot. The w component is saved and restored so
        // that setting the position keeps the z-bias.
        float zBias = GetW((libmaths.GeVector3*)((byte*)particle + 16));
        CopyVector((libmaths.GeVector3*)((byte*)particle + 16), position);
        SetW((libmaths.GeVector3*)((byte*)particle + 16), zBias);
    }

    /// <summary>
    /// Size is stored as the w component of the velocity slot. SetParticleVelocity keeps it across
    /// updates.
    /// </summary>
    internal static unsafe void SetParticleSize(GeParticle* particle, float iSize)
    {
        SetW((libmaths.GeVector3*)particle, iSize);
    }

    /// <summary>
    /// The blend mode is written as its int value at byte 36.
    /// </summary>
    internal static unsafe void SetParticleBlendMode(GeParticle* particle, GeBlendMode blendMode)
    {
        *(int*)((byte*)particle + 36) = (int)blendMode;
    }

    /// <summary>
    /// Writes only the w of the slot at byte 16, leaving the position's x, y and z as they were.
    /// </summary>
    internal static unsafe void SetParticleZBias(GeParticle* particle, float iZBias)
    {
        SetW((libmaths.GeVector3*)((byte*)particle + 16), iZBias);
    }

    /// <summary>
    /// The angle is a float at byte 40.
    /// </summary>
    internal static unsafe void SetParticleAngle(GeParticle* particle, float iAngle)
    {
        *(float*)((byte*)particle + 40) = iAngle;
    }

    internal static unsafe void SetParticleVelocity(GeParticle* particle, libmaths.GeVector3* iVelocity)
    {
        // Velocity and size share one slot in the same way, so size is kept across the copy.
        float size = GetW((libmaths.GeVector3*)particle);
        CopyVector((libmaths.GeVector3*)particle, iVelocity);
        SetW((libmaths.GeVector3*)particle, size);
    }

    /// <summary>
    /// Sets azimuth, inclination and radius through the base spherical setter and returns the
    /// object.
    /// </summary>
    internal static unsafe libmaths.GeSpherical3RH* InitSphericalRH(libmaths.GeSpherical3RH* spherical, float azimuth, float inclination, float radius)
    {
        SetSpherical((libmaths.GeSpherical3*)spherical, azimuth, inclination, radius);
        return spherical;
    }

    /// <summary>
    /// Only 16 bits are kept. A textureIndex of 65536 is stored as 0.
    /// </summary>
    internal static unsafe void SetSamplerTextureIndex(GeRenderEffectSampler* sampler, int textureIndex)
    {
        *(short*)((byte*)sampler + 4) = (short)textureIndex;
    }

    internal static unsafe void SetEffectTextureIndex(GeRenderEffect* effect, int index, int textureIndex)
    {
        // The samplers start at byte 36, spaced 8 bytes apart. Sampler 2 lies at byte 52.
        SetSamplerTextureIndex((GeRenderEffectSampler*)((byte*)effect + 36 + index * 8), textureIndex);
    }
}
