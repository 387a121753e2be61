/*
 * Static lighting support code over raw native memory, with every field reached through a fixed
 * byte offset. It covers pointer copies and vertex heap steps, bit flags on renderers, entities
 * and materials, small vector and colour maths, and a lock built from mutexes and events that
 * TryAcquire takes and Release gives back. It also keeps a name table that static light indices
 * refer to by position. Most of the file is a red-black tree keyed by bitmap name, with a head
 * node whose parent, left and right links hold the root, the leftmost node and the rightmost node.
 * Iterators over that tree check their container and report misuse through
 * _invalid_parameter_noinfo.
 */
using System.Runtime.InteropServices;

using libcore;
using libimage;
using libmaths;
using StdTypes;

internal partial class Module1 {
    /// <summary>
    /// Copies the 4-byte pointer range [_First, _Last) to _Dest and returns one past the last slot
    /// written; the count is the byte span shifted right by 2, so a 12-byte span copies 3 pointers.
    /// memmove_s keeps overlapping ranges correct, and an empty range copies nothing but still
    /// returns _Dest.
    /// </summary>
    internal static unsafe sShadowMapTriangle** CopyPointers(sShadowMapTriangle** _First, sShadowMapTriangle** _Last, sShadowMapTriangle** _Dest, ShadowMapTrianglePtrAllocator* forwarder, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
    {
      uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
      sShadowMapTriangle** destEnd = (sShadowMapTriangle**)((nint)_Dest + (int)(count * 4u));
      if (count > 0u)
      {
        memmove_s(_Dest, count * 4u, _First, count * 4u);
      }
      return destEnd;
    }

    /// <summary>
    /// Same 4-byte pointer range copy as the overload above, for NativeRefItem pointers: the count
    /// comes from the byte span and the return value is _Dest plus count slots.
    /// </summary>
    internal static unsafe NativeRefItem** CopyPointers(NativeRefItem** _First, NativeRefItem** _Last, NativeRefItem** _Dest, ShadowMapTriangleVectorPtrAllocator* forwarder, _Scalar_ptr_iterator_tag scalarTag, _Range_checked_iterator_tag rangeTag)
    {
      uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
      NativeRefItem** destEnd = (NativeRefItem**)((nint)_Dest + (int)(count * 4u));
      if (count > 0u)
      {
        memmove_s(_Dest, count * 4u, _First, count * 4u);
      }
      return destEnd;
    }

    /// <summary>
    /// Heap sift-up over 36-byte vertices: parents that compare less than _Val are moved down into
    /// the hole until _Top is reached. _Val is then written into the final hole. For hole 5 the
    /// parents checked are 2 and then 0.
    /// </summary>
    internal static unsafe void SiftUpVertex(sShadowMapVertexUV* _First, int _Hole, int _Top, sShadowMapVertexUV* _Val)
    {
      int parent = (_Hole - 1) / 2;
      while (_Top < _Hole && LessShadowMapVertexUV((sShadowMapVertexUV*)((nint)_First + parent * 36), _Val))
      {
        CopyVertex((sShadowMapVertexUV*)((nint)_First + _Hole * 36), (sShadowMapVertexUV*)((nint)_First + parent * 36));
        _Hole = parent;
        parent = (_Hole - 1) / 2;
      }
      CopyVertex((sShadowMapVertexUV*)((nint)_First + _Hole * 36), _Val);
    }

    /// <summary>
    /// Returns the tag it was given and ignores the range.
    /// </summary>
    internal static unsafe random_access_iterator_tag* SelectRandomAccessTag(random_access_iterator_tag* tag, sShadowMapVertexUV** first, sShadowMapVertexUV** last)
    {
      return tag;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag DefaultNonscalarTag(sShadowMapVertexUV** first, sShadowMapVertexUV** last)
    {
      return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe random_access_iterator_tag* SelectRandomAccessTag(random_access_iterator_tag* tag, sLightMapTriangle** first, sLightMapTriangle** last)
    {
      return tag;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag DefaultNonscalarTag(sLightMapTriangle** first, sLightMapTriangle** last)
    {
      return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Copies 36-byte vertices from the end of [_First, _Last) backward so that _Dest is the end of
    /// the target range. An overlapping target that lies after the source is therefore not
    /// overwritten before it is read. Returns the start of the written range.
    /// </summary>
    internal static unsafe sShadowMapVertexUV* MoveVerticesBackward(sShadowMapVertexUV* _First, sShadowMapVertexUV* _Last, sShadowMapVertexUV* _Dest, forward_iterator_tag forwardTag, _Nonscalar_ptr_iterator_tag nonscalarTag, _Range_checked_iterator_tag rangeTag)
    {
      while ((nint)_First != (nint)_Last)
      {
        _Last = (sShadowMapVertexUV*)((nint)_Last - 36);
        _Dest = (sShadowMapVertexUV*)((nint)_Dest - 36);
        CopyVertex(_Dest, _Last);
      }
      return _Dest;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFileOpen(GeFile* file)
    {
      // The first 32-bit field of the file is the handle that is tested.
      return IsHandleOpen(*(int*)file);
    }

    internal static unsafe GeEntity* GetEntity(GeMeshRenderer* renderer)
    {
      return *(GeEntity**)((nint)renderer + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBeingLit(GeMeshRenderer* renderer)
    {
      // The being-lit flag is bit 0 of the 32-bit word at offset 12, which is the same bit
      // SetBeingLit writes.
      return (uint)(*(int*)((nint)renderer + 12) & 1) > 0u;
    }

    /// <summary>
    /// Writes the per-component minimum of v0 and v1 into _Left. _Left may alias either input,
    /// because each component is read before it is written.
    /// </summary>
    internal static unsafe GeVector2* ComponentMin(GeVector2* _Left, GeVector2* v0, GeVector2* v1)
    {
      *(float*)_Left = MinFloat(*(float*)v0, *(float*)v1);
      *(float*)((nint)_Left + 4) = MinFloat(*(float*)((nint)v0 + 4), *(float*)((nint)v1 + 4));
      return _Left;
    }

    /// <summary>
    /// In-place form: v0 becomes the component-wise minimum of itself and rhs.
    /// </summary>
    internal static unsafe void ComponentMin(GeVector2* v0, GeVector2* rhs)
    {
            ComponentMin(v0, v0, rhs);
    }

    /// <summary>
    /// Writes the per-component maximum of v0 and v1 into _Left, reading each component before it
    /// is written so aliasing is allowed.
    /// </summary>
    internal static unsafe GeVector2* ComponentMax(GeVector2* _Left, GeVector2* v0, GeVector2* v1)
    {
      *(float*)_Left = MaxFloat(*(float*)v0, *(float*)v1);
      *(float*)((nint)_Left + 4) = MaxFloat(*(float*)((nint)v0 + 4), *(float*)((nint)v1 + 4));
      return _Left;
    }

    internal static unsafe void ComponentMax(GeVector2* v0, GeVector2* rhs)
    {
            ComponentMax(v0, v0, rhs);
    }

    internal static unsafe float GetComponent(GeVector3* vector, int i)
    {
      // i selects x, y or z at 4-byte steps and is not range-checked, so only 0 to 2 stay inside
      // the vector.
      return *(float*)((nint)vector + i * 4);
    }

    /// <summary>
    /// Drops one axis of the position: GetPlaneAxes yields two axis indices, and u and v take the
    /// position components on those axes.
    /// </summary>
    internal static unsafe void ProjectToPlane(GeVector2* uv, int plane, GeVector3* position)
    {
      int* _Left = GetPlaneAxes(plane);
      *(float*)uv = GetComponent(position, *_Left);
      *(float*)((nint)uv + 4) = GetComponent(position, *(int*)((nint)_Left + 4));
    }

    internal static unsafe int DominantAxis(GeVector3Lite* vector)
    {
      int result;

      // Clearing the sign bit and comparing the raw bits as unsigned orders finite, non-NaN floats
      // by magnitude without any float compare.
      uint absoluteX = (uint)(*(int*)vector & int.MaxValue);
      uint absoluteY = (uint)(*(int*)((nint)vector + 4) & int.MaxValue);
      uint absoluteZ = (uint)(*(int*)((nint)vector + 8) & int.MaxValue);
      // X wins only when strictly larger than both others, and ties then fall to y or z. For (-5,
      // 3, 4) the result is 0; for (2, 2, 1) y wins with 1; for (1, 2, 2) the result is 2.
      if (absoluteX > absoluteY && absoluteX > absoluteZ)
      {
        result = 0;
      }
      else if (absoluteY > absoluteZ)
      {
        result = 1;
      }
      else
      {
        result = 2;
      }
      return result;
    }

    /// <summary>
    /// Subtracts rhs from lhs in place, per component, in double precision, and narrows each result
    /// back to float. Returns lhs so calls can be chained.
    /// </summary>
    internal static unsafe GeVector3Lite* Subtract(GeVector3Lite* lhs, GeVector3Lite* rhs)
    {
      *(float*)lhs = (float)((double)(*(float*)lhs) - (double)(*(float*)rhs));
      *(float*)((nint)lhs + 4) = (float)((double)(*(float*)((nint)lhs + 4)) - (double)(*(float*)((nint)rhs + 4)));
      *(float*)((nint)lhs + 8) = (float)((double)(*(float*)((nint)lhs + 8)) - (double)(*(float*)((nint)rhs + 8)));
      return lhs;
    }

    internal static unsafe ushort* GetIndices(GePrimitiveBuffer* buffer)
    {
      // Reads the index pointer stored at offset 12 of the buffer. No copy is made.
      return *(ushort**)((nint)buffer + 12);
    }

    /// <summary>
    /// isDefault is always true, so the flag written is simply beingLit. The mask -2 clears bit 0
    /// and leaves every other bit of the word untouched.
    /// </summary>
    internal static unsafe void SetBeingLit(GeMeshRenderer* renderer, [MarshalAs(UnmanagedType.U1)] bool beingLit)
    {
      bool isDefault = true;
      *(int*)((nint)renderer + 12) = (*(int*)((nint)renderer + 12) & -2) | (beingLit && isDefault ? 1 : 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLightingDisabled(GeMaterialProperties* material)
    {
      // Returns true when bit 4 of the word at offset 76 is clear.
      return (int)(*(uint*)((nint)material + 76) >> 4 & 1) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStaticLit(GeEntityControl* control)
    {
      // The static-lit flag is bit 17 of the control word, the same bit SetStaticLit writes.
      return (uint)(*(int*)control >> 17 & 1) > 0u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEntityStaticLit(GeEntity* entity)
    {
      // The entity's control word lives at offset 12 of the entity.
      return IsStaticLit((GeEntityControl*)((nint)entity + 12));
    }

    internal static unsafe void ClampColor(ColorRgbaHdr* c)
    {
      *(float*)c = ClampFloat(*(float*)c, 0f, 1f);
      *(float*)((nint)c + 4) = ClampFloat(*(float*)((nint)c + 4), 0f, 1f);
      *(float*)((nint)c + 8) = ClampFloat(*(float*)((nint)c + 8), 0f, 1f);
      *(float*)((nint)c + 12) = ClampFloat(*(float*)((nint)c + 12), 0f, 1f);
    }

    internal static void UpdateEntScale()
    {
      // The scale is always three times the base, so a base of 0.5 gives 1.5. Call this again
      // whenever entBaseScale changes.
      entScale = (float)(3d * entBaseScale);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryWait(GeLockMechanism* lockMechanism, void* hObj, uint timeout)
    {
      // A return of 0 means the object was signalled within the timeout; timeouts and failures
      // give false.
      return WaitForSingleObject(hObj, timeout) == 0u;
    }

    /// <summary>
    /// Release order: take the handle at +8 with no timeout, release the mutex at +12, set the
    /// events at +20 and then +16, and finally give back +8. If the first wait fails, nothing is
    /// released.
    /// </summary>
    internal static unsafe void Release(GeLockMechanism* lockMechanism)
    {
      if (TryWait(lockMechanism, *(void**)((nint)lockMechanism + 8), uint.MaxValue))
      {
        ReleaseMutex(*(void**)((nint)lockMechanism + 12));
        SetEvent(*(void**)((nint)lockMechanism + 20));
        SetEvent(*(void**)((nint)lockMechanism + 16));
        ReleaseMutex(*(void**)((nint)lockMechanism + 8));
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryWaitAll(GeLockMechanism* lockMechanism, uint numObjects, void** pObjects, uint timeout)
    {
      // Waits until every object is signalled. Only a return below numObjects, meaning all objects
      // were obtained, counts as success; timeouts, abandoned waits and failures give false.
      return WaitForMultipleObjects(numObjects, pObjects, 1, timeout) < numObjects;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryAcquire(GeLockMechanism* lockMechanism, [MarshalAs(UnmanagedType.U1)] bool wait)
    {
      bool result;
      // wait = true blocks without limit, and false polls once with a zero timeout.
      uint timeout = wait ? uint.MaxValue : 0u;
      if (!WaitForLockObjects(lockMechanism, *(void**)((nint)lockMechanism + 8), *(void**)((nint)lockMechanism + 20), *(void**)((nint)lockMechanism + 12), timeout))
      {
        result = false;
      }
      else
      {
        // Once the lock objects are obtained, the event at +16 is reset and the handle at +8 is
        // released. The acquire leaves the +12 handle for Release to give back, and Release takes
        // +8 again before touching it.
        ResetEvent(*(void**)((nint)lockMechanism + 16));
        ReleaseMutex(*(void**)((nint)lockMechanism + 8));
        result = true;
      }
      return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsGreaterThan(GeStaticLightIndex* Source, GeStaticLightIndex* CompareTo)
    {
      bool result;
      // Orders indices by name first, using strcmp on the name characters, and only compares the
      // 32-bit IDs at offset 4, as unsigned, when the names match. Two equal names with IDs 7 and
      // 3 give true.
      int nameOrder = strcmp(GetNameChars(GetIndexName(Source)), GetNameChars(GetIndexName(CompareTo)));
      if (nameOrder < 0)
      {
        result = false;
      }
      else if (nameOrder > 0)
      {
        result = true;
      }
      else
      {
        result = (uint)(*(int*)((nint)Source + 4)) > (uint)(*(int*)((nint)CompareTo + 4));
      }
      return result;
    }

    /// <summary>
    /// Layout: a ushort name index at 0, a ushort name hash at 2, the ID at 4, the file offset at 8
    /// and the vertex count at 12. The name index is written before GetIndexName(index) is called
    /// for the hash.
    /// </summary>
    internal static unsafe void Initialize(GeStaticLightIndex* index, ObjectName* Name, uint ID, int FileOffset, int NumVertices)
    {
      *(ushort*)index = FindNameIndex(Name);
      *(ushort*)((nint)index + 2) = HashName(GetIndexName(index));
      *(int*)((nint)index + 4) = (int)ID;
      *(int*)((nint)index + 8) = FileOffset;
      *(int*)((nint)index + 12) = NumVertices;
    }

    internal static unsafe int GetVertexCount(GeStaticLightIndex* index)
    {
      return *(int*)((nint)index + 12);
    }

    /// <summary>
    /// Linear scan of the name table with a 24-byte stride. Returns the position of the first
    /// matching entry, or 65535 when no entry matches, including when the table is empty.
    /// </summary>
    internal static unsafe ushort FindNameIndex(ObjectName* Name)
    {
      int n = 0;

      while (true)
      {
        if (n >= nameCount)
        {
          return 65535;
        }
        if (AreHandlesEqual((ObjectName*)((nint)nameTable + n * 24), Name))
        {
          break;
        }
        n++;
      }
      return (ushort)n;
    }

    internal static unsafe ObjectName* GetNameTable()
    {
      return nameTable;
    }

    /// <summary>
    /// Stores the pointer and count as given and copies no entries. The table must stay valid for
    /// as long as FindNameIndex and GetNameTable use it.
    /// </summary>
    internal static unsafe void SetNameTable(ObjectName* pNames, int NumNames)
    {
      nameTable = pNames;
      nameCount = NumNames;
    }

    internal static int GetNameCount()
    {
      return nameCount;
    }

    /// <summary>
    /// Zeros three 32-bit fields and a flag byte, and returns the same pointer.
    /// </summary>
    internal static unsafe GeStaticLightingAlphaMap* InitializeAlphaMap(GeStaticLightingAlphaMap* alphaMap)
    {
      *(int*)alphaMap = 0;
      *(int*)((nint)alphaMap + 4) = 0;
      *(int*)((nint)alphaMap + 8) = 0;
      *(sbyte*)((nint)alphaMap + 12) = 0;
      return alphaMap;
    }

    internal static unsafe void FreeAlphaMapData(GeStaticLightingAlphaMap* alphaMap)
    {
      // Frees the buffer at offset 0 and clears the field, so a second call does nothing.
      if (*(int*)alphaMap != 0)
      {
        core_free(*(void**)alphaMap);
        *(int*)alphaMap = 0;
      }
    }

    /// <summary>
    /// Looks up threadID among the 32-bit entries of the vector at offset 44 while holding the lock
    /// at offset 20. Returns the matching position, and returns 0 when no entry matches. The lock
    /// is released on both paths.
    /// </summary>
    internal static unsafe int FindThreadSlot(GeStaticLightManager.GeStaticGeometry* geometry, uint threadID)
    {
      TryEnterLock((GeLockMechanism*)((nint)geometry + 20), true);
      for (uint i = 0u; i < GetVectorSize((StdTypes.UIntVector*)((nint)geometry + 20 + 24)); i++)
      {
        if (*(int*)GetVectorItem((StdTypes.UIntVector*)((nint)geometry + 20 + 24), i) == (int)threadID)
        {
          ReleaseLock((GeLockMechanism*)((nint)geometry + 20));
          return (int)i;
        }
      }
      ReleaseLock((GeLockMechanism*)((nint)geometry + 20));
      return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEnabled(cStaticLight* light)
    {
      // A light counts as enabled when its first byte is non-zero.
      return *(byte*)light != '\0';
    }

    internal static unsafe void ClearLights(GeStaticLightManager* manager)
    {
      // Frees the light array at +48 and clears the pointer. The count at +52 is reset even when
      // there was no array.
      if (*(int*)((nint)manager + 48) != 0)
      {
        core_free(*(void**)((nint)manager + 48));
        *(int*)((nint)manager + 48) = 0;
      }
      *(int*)((nint)manager + 52) = 0;
    }

    internal static unsafe cStaticLight* GetLight(GeStaticLightManager* manager, int Index)
    {
      // The unsigned compare also turns negative indices into null. Entries are 12 bytes apart
      // from the 32-bit array pointer, so index 2 is 24 bytes in.
      return (uint)Index < (uint)(*(int*)((nint)manager + 52)) ? (cStaticLight*)(*(int*)((nint)manager + 48) + Index * 12) : null;
    }

    /// <summary>
    /// Bit 0 of flags decides whether the object itself is deleted after its buffer is freed. The
    /// pointer is returned either way.
    /// </summary>
    internal static unsafe void* DestroyAlphaMap(GeStaticLightingAlphaMap* alphaMap, uint flags)
    {
      FreeAlphaMapData(alphaMap);
      if ((flags & 1u) != 0u)
      {
        delete(alphaMap);
      }
      return alphaMap;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryApplyStaticLight(GeStaticLightManager* manager, BitmapName* uniqueName, [MarshalAs(UnmanagedType.U1)] bool ExtractName, [MarshalAs(UnmanagedType.U1)] bool ResetDynamicLighting, [MarshalAs(UnmanagedType.U1)] bool Update)
    {
      // CanAttachFile is always true, so both compares below simply test for true.
      bool CanAttachFile = true;
      bool result;
      // Only when the light can be applied is it applied, and only then is the Update request
      // honoured. A refused light returns false without changing anything.
      if (CanApplyStaticLight(manager, uniqueName, ExtractName) == CanAttachFile)
      {
        ApplyStaticLight(manager, uniqueName, ExtractName, ResetDynamicLighting);
        if (Update == CanAttachFile)
        {
          UpdateStaticLights(manager);
        }
        result = true;
      }
      else
      {
        result = false;
      }
      return result;
    }

    internal static unsafe void ReleaseLightData(GeStaticLightManager* manager, BitmapName* uniqueName)
    {
      int n = 0;

      // Releases the light and shadow resources for slots 0 to 4 of this name before the static
      // light is unloaded.
      while (n < 5)
      {
        ReleaseResource(GetLightResource(n, uniqueName));
        ReleaseResource(GetShadowResource(n, uniqueName));
        n++;
      }
      UnloadStaticLight(manager, uniqueName, false);
    }

    internal static unsafe AlphaMapTree.iterator* BeginIterator(AlphaMapTree* tree, AlphaMapTree.iterator* _Result)
    {
      // The head node's left link holds the leftmost node, which is the first element, or the head
      // itself when the tree is empty.
      SetIterator(_Result, *GetHeadLeftSlot(tree), tree);
      return _Result;
    }

    internal static unsafe AlphaMapTree.iterator* EndIterator(AlphaMapTree* tree, AlphaMapTree.iterator* _Result)
    {
      // The head node at offset 24 serves as the end position.
      SetIterator(_Result, *(AlphaMapNodes._Node**)((nint)tree + 24), tree);
      return _Result;
    }

    internal static unsafe void ClearMap(AlphaMapTree* tree)
    {
      // Frees every node from the root down, then points root, leftmost and rightmost back at the
      // head and sets the size at +28 to 0, giving the same state as an empty tree.
      EraseSubtree(tree, *GetHeadParentSlot(tree));
      *GetHeadParentSlot(tree) = *(AlphaMapNodes._Node**)((nint)tree + 24);
      *(int*)((nint)tree + 28) = 0;
      *GetHeadLeftSlot(tree) = *(AlphaMapNodes._Node**)((nint)tree + 24);
      *GetHeadRightSlot(tree) = *(AlphaMapNodes._Node**)((nint)tree + 24);
    }

    internal static unsafe AlphaMapEntry* GetIteratorValue(AlphaMapTree.iterator* iter)
    {
      return ReadIteratorValue(iter);
    }

    internal static unsafe AlphaMapTree.iterator* IncrementIterator(AlphaMapTree.iterator* iter)
    {
      IncrementConstIterator((AlphaMapTree.const_iterator*)iter);
      return iter;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqual(AlphaMapTree.const_iterator* iter, AlphaMapTree.const_iterator* _Right)
    {
      return !IsEqual(iter, _Right);
    }

    internal static unsafe sbyte* GetIsNilField(AlphaMapNodes._Node* _Pnode)
    {
      // Node layout: left at 0, parent at 4, right at 8, the value at 12, the colour byte at 1040
      // and the nil flag at 1041.
      return (sbyte*)((nint)_Pnode + 1041);
    }

    internal static unsafe BitmapName* GetNodeKey(AlphaMapNodes._Node* _Pnode)
    {
      return AsKeyval(GetValueField(_Pnode));
    }

    internal static unsafe AlphaMapNodes._Node** GetLeftChild(AlphaMapNodes._Node* node)
    {
      return (AlphaMapNodes._Node**)node;
    }

    internal static unsafe AlphaMapNodes._Node** GetRightChild(AlphaMapNodes._Node* node)
    {
      return (AlphaMapNodes._Node**)((nint)node + 8);
    }

    /// <summary>
    /// Positions _Result at the lower bound of _Keyval rather than an exact match. The node
    /// returned may hold a greater key, or be the end, so callers have to compare keys themselves.
    /// </summary>
    internal static unsafe AlphaMapTree.iterator* FindIterator(AlphaMapTree* tree, AlphaMapTree.iterator* _Result, BitmapName* _Keyval)
    {
      SetIterator(_Result, LowerBound(tree, _Keyval), tree);
      return _Result;
    }

    /// <summary>
    /// Recurses into right subtrees and loops down left children. Each left child is read before
    /// its parent node is destroyed and freed, and the walk stops at nil nodes.
    /// </summary>
    internal static unsafe void EraseSubtree(AlphaMapTree* tree, AlphaMapNodes._Node* _Rootnode)
    {
      AlphaMapNodes._Node* node = _Rootnode;
      while (*GetIsNilField(node) == 0)
      {
        _Rootnode = node;
        EraseSubtree(tree, *GetRightChild(node));
        node = *GetLeftChild(node);
        DestroyNode((AlphaMapNodeAllocator*)((nint)tree + 12), _Rootnode);
        DeallocateNode((AlphaMapNodeAllocator*)((nint)tree + 12), _Rootnode, 1u);
      }
    }

    /// <summary>
    /// The head's left link is the leftmost node.
    /// </summary>
    internal static unsafe AlphaMapNodes._Node** GetHeadLeftSlot(AlphaMapTree* tree)
    {
      return GetLeftChild(*(AlphaMapNodes._Node**)((nint)tree + 24));
    }

    /// <summary>
    /// The head's right link is the rightmost node.
    /// </summary>
    internal static unsafe AlphaMapNodes._Node** GetHeadRightSlot(AlphaMapTree* tree)
    {
      return GetRightChild(*(AlphaMapNodes._Node**)((nint)tree + 24));
    }

    /// <summary>
    /// The head's parent link is the root.
    /// </summary>
    internal static unsafe AlphaMapNodes._Node** GetHeadParentSlot(AlphaMapTree* tree)
    {
      return GetParentSlot(*(AlphaMapNodes._Node**)((nint)tree + 24));
    }

    internal static unsafe BitmapName* AsKeyval(AlphaMapEntry* _Val)
    {
      // The name block sits at the start of the entry, so the entry pointer doubles as its key.
      return (BitmapName*)_Val;
    }

    internal static unsafe AlphaMapTree.iterator* SetIterator(AlphaMapTree.iterator* iter, AlphaMapNodes._Node* _Pnode, AlphaMapTree* _Plist)
    {
      InitConstIterator((AlphaMapTree.const_iterator*)iter, _Pnode, _Plist);
      return iter;
    }

    internal static unsafe AlphaMapEntry* ReadIteratorValue(AlphaMapTree.iterator* iter)
    {
      return GetConstValue((AlphaMapTree.const_iterator*)iter);
    }

    internal static unsafe AlphaMapTree.iterator* DecrementIterator(AlphaMapTree.iterator* iter)
    {
      DecrementConstIterator((AlphaMapTree.const_iterator*)iter);
      return iter;
    }

    internal static unsafe AlphaMapTree.const_iterator* IncrementConstIterator(AlphaMapTree.const_iterator* iter)
    {
      AdvanceNode(iter);
      return iter;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqual(AlphaMapTree.const_iterator* _Left, AlphaMapTree.const_iterator* _Right)
    {
      if (!HasContainer((_Iterator_base_aux*)_Left) || !IteratorBaseEquals((_Iterator_base_aux*)_Left, (_Iterator_base_aux*)_Right))
      {
        _invalid_parameter_noinfo();
      }
      // Both iterators must belong to the same tree, or the invalid-parameter handler runs.
      // Equality is then decided by the node pointer at offset 4.
      return *(int*)((nint)_Left + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe AlphaMapNodes._Node* GetNode(AlphaMapTree.const_iterator* iter)
    {
      return *(AlphaMapNodes._Node**)((nint)iter + 4);
    }

    internal static unsafe sbyte* GetColorField(AlphaMapNodes._Node* _Pnode)
    {
      return (sbyte*)((nint)_Pnode + 1040);
    }

    internal static unsafe AlphaMapNodes._Node** GetParentSlot(AlphaMapNodes._Node* node)
    {
      return (AlphaMapNodes._Node**)((nint)node + 4);
    }

    internal static unsafe AlphaMapEntry* GetValueField(AlphaMapNodes._Node* node)
    {
      return (AlphaMapEntry*)((nint)node + 12);
    }

    internal static unsafe uint GetMaxSize(AlphaMapTree* tree)
    {
      return GetMaxSizeLimit((AlphaMapAllocator*)((nint)tree + 20));
    }

    /// <summary>
    /// Descends from the root using the comparator at +8. When a node's key orders before _Keyval
    /// the walk goes right; otherwise that node is remembered and the walk goes left. The head is
    /// returned when no key is at or after _Keyval.
    /// </summary>
    internal static unsafe AlphaMapNodes._Node* LowerBound(AlphaMapTree* tree, BitmapName* _Keyval)
    {
      AlphaMapNodes._Node* node = *GetHeadParentSlot(tree);
      AlphaMapNodes._Node* result = *(AlphaMapNodes._Node**)((nint)tree + 24);
      while (*GetIsNilField(node) == 0)
      {
        if (IsBoundsEqual((StdTypes.BitmapNameLess*)((nint)tree + 8), GetNodeKey(node), _Keyval))
        {
          node = *GetRightChild(node);
        }
        else
        {
          result = node;
          node = *GetLeftChild(node);
        }
      }
      return result;
    }

    /// <summary>
    /// Left rotation: the right child takes _Wherenode's place under its parent, or as root, and
    /// _Wherenode becomes its left child. The child's old left subtree moves to _Wherenode's right,
    /// and in-order order is kept.
    /// </summary>
    internal static unsafe void RotateLeft(AlphaMapTree* tree, AlphaMapNodes._Node* _Wherenode)
    {
      AlphaMapNodes._Node* pmorder = *GetRightChild(_Wherenode);
      *GetRightChild(_Wherenode) = *GetLeftChild(pmorder);
      if (*GetIsNilField(*GetLeftChild(pmorder)) == 0)
      {
        *GetParentSlot(*GetLeftChild(pmorder)) = _Wherenode;
      }
      *GetParentSlot(pmorder) = *GetParentSlot(_Wherenode);
      if (_Wherenode == *GetHeadParentSlot(tree))
      {
        *GetHeadParentSlot(tree) = pmorder;
      }
      else if (_Wherenode == *GetLeftChild(*GetParentSlot(_Wherenode)))
      {
        *GetLeftChild(*GetParentSlot(_Wherenode)) = pmorder;
      }
      else
      {
        *GetRightChild(*GetParentSlot(_Wherenode)) = pmorder;
      }
      *GetLeftChild(pmorder) = _Wherenode;
      *GetParentSlot(_Wherenode) = pmorder;
    }

    /// <summary>
    /// Mirror of RotateLeft: the left child rises, and its old right subtree becomes _Wherenode's
    /// left.
    /// </summary>
    internal static unsafe void RotateRight(AlphaMapTree* tree, AlphaMapNodes._Node* _Wherenode)
    {
      AlphaMapNodes._Node* pmorder = *GetLeftChild(_Wherenode);
      *GetLeftChild(_Wherenode) = *GetRightChild(pmorder);
      if (*GetIsNilField(*GetRightChild(pmorder)) == 0)
      {
        *GetParentSlot(*GetRightChild(pmorder)) = _Wherenode;
      }
      *GetParentSlot(pmorder) = *GetParentSlot(_Wherenode);
      if (_Wherenode == *GetHeadParentSlot(tree))
      {
        *GetHeadParentSlot(tree) = pmorder;
      }
      else if (_Wherenode == *GetRightChild(*GetParentSlot(_Wherenode)))
      {
        *GetRightChild(*GetParentSlot(_Wherenode)) = pmorder;
      }
      else
      {
        *GetLeftChild(*GetParentSlot(_Wherenode)) = pmorder;
      }
      *GetRightChild(pmorder) = _Wherenode;
      *GetParentSlot(_Wherenode) = pmorder;
    }

    internal static unsafe void DeallocateNode(AlphaMapNodeAllocator* allocator, AlphaMapNodes._Node* _Ptr, uint _Count)
    {
      delete(_Ptr);
    }

    internal static unsafe void DestroyNode(AlphaMapNodeAllocator* allocator, AlphaMapNodes._Node* _Ptr)
    {
      NoOpDestroy(_Ptr);
    }

    internal static unsafe AlphaMapTree.const_iterator* InitConstIterator(AlphaMapTree.const_iterator* iter, AlphaMapNodes._Node* _Pnode, AlphaMapTree* _Plist)
    {
      InitBaseIterator((AlphaMapTreeIterator*)iter);
      *(AlphaMapNodes._Node**)((nint)iter + 4) = _Pnode;
      if (_Plist == null)
      {
        _invalid_parameter_noinfo();
      }
      AdoptContainer((_Iterator_base_aux*)iter, (_Container_base_aux*)_Plist);
      return iter;
    }

    internal static unsafe AlphaMapEntry* GetConstValue(AlphaMapTree.const_iterator* iter)
    {
      if (!HasContainer((_Iterator_base_aux*)iter))
      {
        _invalid_parameter_noinfo();
      }
      // Dereferencing the end position, the head node, reports an invalid parameter.
      if ((uint)(*(int*)((nint)iter + 4)) == (uint)(*(int*)((nint)GetIteratorContainer((_Iterator_base_aux*)iter) + 24)))
      {
        _invalid_parameter_noinfo();
      }
      return GetValueField(*(AlphaMapNodes._Node**)((nint)iter + 4));
    }

    internal static unsafe AlphaMapTree.const_iterator* DecrementConstIterator(AlphaMapTree.const_iterator* iter)
    {
      RetreatNode(iter);
      return iter;
    }

    internal static unsafe void AdvanceNode(AlphaMapTree.const_iterator* iter)
    {
      if (!HasContainer((_Iterator_base_aux*)iter))
      {
        _invalid_parameter_noinfo();
      }
      // Advancing from the end position is rejected.
      if (*GetIsNilField(*(AlphaMapNodes._Node**)((nint)iter + 4)) != 0)
      {
        _invalid_parameter_noinfo();
      }
      else if (*GetIsNilField(*GetRightChild(*(AlphaMapNodes._Node**)((nint)iter + 4))) == 0)
      {
        *(AlphaMapNodes._Node**)((nint)iter + 4) = FindMinimum(*GetRightChild(*(AlphaMapNodes._Node**)((nint)iter + 4)));
      }
      else
      {
        AlphaMapNodes._Node* pnode;
        // Otherwise climb while the current node is its parent's right child. The first parent
        // reached from a left child is the successor; climbing past the root lands on the head,
        // which is the end position.
        while (true)
        {
          pnode = *GetParentSlot(*(AlphaMapNodes._Node**)((nint)iter + 4));
          if (*GetIsNilField(pnode) != 0 || *(AlphaMapNodes._Node**)((nint)iter + 4) != *GetRightChild(pnode))
          {
            break;
          }
          *(AlphaMapNodes._Node**)((nint)iter + 4) = pnode;
        }
        *(AlphaMapNodes._Node**)((nint)iter + 4) = pnode;
      }
    }

    internal static unsafe AlphaMapTreeIterator* InitBaseIterator(AlphaMapTreeIterator* iter)
    {
      ResetBaseIterator((AlphaMapIteratorBase*)iter);
      return iter;
    }

    internal static unsafe AlphaMapIteratorBase* ResetBaseIterator(AlphaMapIteratorBase* iter)
    {
      InitIteratorBase((_Iterator_base_aux*)iter);
      return iter;
    }

    internal static unsafe AlphaMapNodes._Node* FindMinimum(AlphaMapNodes._Node* _Pnode)
    {
      while (*GetIsNilField(*GetLeftChild(_Pnode)) == 0)
      {
        _Pnode = *GetLeftChild(_Pnode);
      }
      return _Pnode;
    }

    internal static unsafe uint GetMaxSizeLimit(AlphaMapAllocator* allocator)
    {
      // Fixed size limit. The else branch would supply 1 only if the limit were 0.
      uint limit = 4177983u;
      uint result;
      if (0u < limit)
      {
        result = limit;
      }
      else
      {
        result = 1u;
      }
      return result;
    }

    internal static unsafe AlphaMapNodes._Node* AllocateNodes(AlphaMapNodeAllocator* allocator, uint _Count)
    {
      return (AlphaMapNodes._Node*)AllocateNodeMemory(_Count, 0);
    }

    internal static unsafe void RetreatNode(AlphaMapTree.const_iterator* iter)
    {
      if (!HasContainer((_Iterator_base_aux*)iter))
      {
        _invalid_parameter_noinfo();
      }
      // Stepping back from the end lands on the head's right link, the largest element. In an
      // empty tree that is nil again and is reported.
      if (*GetIsNilField(*(AlphaMapNodes._Node**)((nint)iter + 4)) != 0)
      {
        *(AlphaMapNodes._Node**)((nint)iter + 4) = *GetRightChild(*(AlphaMapNodes._Node**)((nint)iter + 4));
        if (*GetIsNilField(*(AlphaMapNodes._Node**)((nint)iter + 4)) != 0)
        {
          _invalid_parameter_noinfo();
        }
      }
      else if (*GetIsNilField(*GetLeftChild(*(AlphaMapNodes._Node**)((nint)iter + 4))) == 0)
      {
        *(AlphaMapNodes._Node**)((nint)iter + 4) = FindMaximum(*GetLeftChild(*(AlphaMapNodes._Node**)((nint)iter + 4)));
      }
      else
      {
        AlphaMapNodes._Node* pnode;
        // Otherwise climb while the current node is its parent's left child, mirroring
        // AdvanceNode.
        while (true)
        {
          pnode = *GetParentSlot(*(AlphaMapNodes._Node**)((nint)iter + 4));
          if (*GetIsNilField(pnode) != 0 || *(AlphaMapNodes._Node**)((nint)iter + 4) != *GetLeftChild(pnode))
          {
            break;
          }
          *(AlphaMapNodes._Node**)((nint)iter + 4) = pnode;
        }
        if (*GetIsNilField(*(AlphaMapNodes._Node**)((nint)iter + 4)) != 0)
        {
          _invalid_parameter_noinfo();
        }
        else
        {
          *(AlphaMapNodes._Node**)((nint)iter + 4) = pnode;
        }
      }
    }

    /// <summary>
    /// Links are stored as 32-bit values. A new node is never nil, and its colour comes from _Carg.
    /// </summary>
    internal static unsafe AlphaMapNodes._Node* InitNode(AlphaMapNodes._Node* node, AlphaMapNodes._Node* _Larg, AlphaMapNodes._Node* _Parg, AlphaMapNodes._Node* _Rarg, AlphaMapEntry* _Val, sbyte _Carg)
    {
      *(int*)node = (int)_Larg;
      *(int*)((nint)node + 4) = (int)_Parg;
      *(int*)((nint)node + 8) = (int)_Rarg;
      CopyValue((AlphaMapEntry*)((nint)node + 12), _Val);
      *(sbyte*)((nint)node + 1040) = _Carg;
      *(sbyte*)((nint)node + 1041) = 0;
      return node;
    }

    /// <summary>
    /// An entry is a 1024-byte name block followed by a 32-bit value at 1024, and both parts are
    /// copied.
    /// </summary>
    internal static unsafe AlphaMapEntry* CopyValue(AlphaMapEntry* _Left, AlphaMapEntry* _Right)
    {
      CopyFixedWideNameBlock((BitmapName*)_Left, (BitmapName*)_Right);
      *(int*)((nint)_Left + 1024) = *(int*)((nint)_Right + 1024);
      return _Left;
    }

    internal static unsafe AlphaMapNodes._Node* FindMaximum(AlphaMapNodes._Node* _Pnode)
    {
      while (*GetIsNilField(*GetRightChild(_Pnode)) == 0)
      {
        _Pnode = *GetRightChild(_Pnode);
      }
      return _Pnode;
    }

    internal static unsafe AlphaMapEntry* CopyPairValue(AlphaMapEntry* _Left, AlphaMapPair* _Right)
    {
      CopyFixedWideNameBlock((BitmapName*)_Left, (BitmapName*)_Right);
      *(int*)((nint)_Left + 1024) = *(int*)((nint)_Right + 1024);
      return _Left;
    }

    internal static unsafe void NoOpDestroy(AlphaMapNodes._Node* _Ptr)
    {
    }

    internal static unsafe AlphaMapPair* InitPair(AlphaMapPair* pair, BitmapName* _Val1, GeStaticLightingAlphaMap** _Val2)
    {
      CopyFixedWideNameBlock((BitmapName*)pair, _Val1);
      *(int*)((nint)pair + 1024) = *(int*)_Val2;
      return pair;
    }

    internal static unsafe void SetStaticLit(GeEntityControl* control, [MarshalAs(UnmanagedType.U1)] bool B)
    {
      bool isDefault = true;
      *(int*)control = (*(int*)control & -131073) | (B && isDefault ? 1 : 0) << 17;
    }

    /// <summary>
    /// Reduces each component to its fractional part in [0, 1). For negative values |floor(x) - x|
    /// equals x - floor(x), so -0.25 becomes 0.75 and 1.25 becomes 0.25.
    /// </summary>
    internal static unsafe void WrapUvCoordinate(GeUVCoordinate* uv)
    {
      if (GetVector2X((GeVector2*)uv) < 0.0)
      {
        SetVector2X((GeVector2*)uv, (float)(double)AbsFloat((float)((double)(float)FloorFloat(GetVector2X((GeVector2*)uv)) - (double)GetVector2X((GeVector2*)uv))));
      }
      else
      {
        SetVector2X((GeVector2*)uv, (float)((double)GetVector2X((GeVector2*)uv) - (double)(float)FloorFloat(GetVector2X((GeVector2*)uv))));
      }
      if (GetVector2Y((GeVector2*)uv) < 0.0)
      {
        SetVector2Y((GeVector2*)uv, (float)(double)AbsFloat((float)((double)(float)FloorFloat(GetVector2Y((GeVector2*)uv)) - (double)GetVector2Y((GeVector2*)uv))));
        return;
      }
      SetVector2Y((GeVector2*)uv, (float)((double)GetVector2Y((GeVector2*)uv) - (double)(float)FloorFloat(GetVector2Y((GeVector2*)uv))));
    }
}
