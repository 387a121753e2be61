internal unsafe partial class Module1
{
	/// <summary>
	/// Reads the flag kept in the byte at offset 60 of the entity record. Any non-zero byte counts
	/// as managed, so a value other than 0 or 1 still reads as true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsManaged(GeApplicationEntity* entity)
	{
		return *(byte*)((nint)entity + 60) != 0;
	}
	/// <summary>
	/// Writes the flag as a one-byte bool at offset 60, the same byte IsManaged reads.
	/// </summary>
	internal unsafe static void SetManaged(GeApplicationEntity* entity, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Managed)
	{
		*(bool*)((nint)entity + 60) = Managed;
	}
	/// <summary>
	/// Finds the Index-th scene object, counting from zero, that passes both optional filters. A
	/// null class or subclass string disables that filter. Returns true and stores the entity in
	/// *pObject on a hit, or stores null and returns false. FastScanPreviousIndex and
	/// FastScanResumePosition are shared static state, so interleaved Fast scans with different
	/// filters can resume from each other's position.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool TryFindNextObject(cGalleria* gallery, sbyte* pObjectClass, sbyte* pObjectSubClass, int Index, GeApplicationEntity** pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Fast)
	{
		uint position;
		StdTypes.EntityPointerVector* objects;
		uint matchIndex = 0;
		// The scan resumes only for a Fast call whose Index is one more than the previous call's,
		// and that call found a match. It then starts at FastScanResumePosition, just past the last hit, and counts
		// matches from Index, so the first match it finds is the answer. Any other call rescans
		// from position 0, counting from 0. For example, Fast calls with Index 0, 1 and 2 walk the
		// list once in total rather than three times.
		if (Index == 0 || FastScanPreviousIndex != Index - 1 || !Fast || FastScanResumePosition == 0)
			FastScanResumePosition = 0;
		else
			matchIndex = (uint)Index;
		// The Index is recorded before the scan, so the next call's resume check compares against
		// this call even when this call finds nothing.
		FastScanPreviousIndex = Index;
		*pObject = null;
		// The gallery argument is not consulted here; the list always comes from
		// TheGallerySceneObjects.
		objects = TheGallerySceneObjects();
		for (position = (uint)FastScanResumePosition; position < GetElementCount(objects); position = position + 1) {
			// Each element slot holds a 32-bit pointer, read through int* and cast back to an
			// entity pointer.
			if (pObjectClass != null && !IsEntityClass((GeApplicationEntity*)*(int*)GetElementAt(objects, position), pObjectClass))
				continue;
			if (pObjectSubClass != null && !IsEntityOfClass((GeApplicationEntity*)*(int*)GetElementAt(objects, position), pObjectSubClass))
				continue;
			// matchIndex counts only the elements that passed both filters. When it equals Index,
			// the element is the answer. For example, with Index 2 and matches at positions 1, 4
			// and 7, the hit is at position 7, so FastScanResumePosition becomes 8.
			uint current = matchIndex;
			int wanted = Index;
			matchIndex = matchIndex + 1;
			if ((int)current == wanted) {
				FastScanResumePosition = (int)position + 1;
				*pObject = (GeApplicationEntity*)*(int*)GetElementAt(objects, position);
				return true;
			}
		}
		// A miss clears the resume position, so the next call, Fast or not, rescans from position
		// 0.
		FastScanResumePosition = 0;
		return false;
	}

	/// <summary>
	/// Returns the first scene object whose owner's name handle matches objectName by
	/// AreHandlesEqual, or null when none matches or the list is empty.
	/// </summary>
	internal unsafe static GeApplicationEntity* FindObjectByName(cGalleria* gallery, libcore.ObjectName* objectName)
	{
		uint position;
		StdTypes.EntityPointerVector* objects = TheGallerySceneObjects();
		for (position = 0; position < GetElementCount(objects); position = position + 1) {
			if (AreHandlesEqual(GetEntityName(GetEntityOwner((GeApplicationEntity*)*(int*)GetElementAt(objects, position))), objectName))
				return (GeApplicationEntity*)*(int*)GetElementAt(objects, position);
		}
		return null;
	}
	/// <summary>
	/// Clears each sub-block of the properties record in place at fixed byte offsets and returns
	/// the same pointer, so the call can be chained. The offsets define the record layout, and
	/// changing one shifts every later field.
	/// </summary>
	internal unsafe static CaGalleryPropertiesV3* ResetPropertiesV3(CaGalleryPropertiesV3* properties)
	{
		// Two small blocks, at offsets 0 and 56, are each zeroed over 50 bytes. A 1000-byte large
		// block follows at 112.
		ClearPropertyBlockSmall((libcore.PropertyBlockSmall*)properties);
		ClearPropertyBlockSmall((libcore.PropertyBlockSmall*)((nint)properties + 56));
		ClearPropertyBlockLarge((libcore.PropertyBlockLarge*)((nint)properties + 112));
		ClearByteString((libcore.ByteString*)((nint)properties + 1116));
		ClearByteString((libcore.ByteString*)((nint)properties + 1380));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 1644));
		ClearByteString((libcore.ByteString*)((nint)properties + 1904));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 2164));
		ClearObjectName((libcore.ObjectName*)((nint)properties + 2424));
		ClearByteString((libcore.ByteString*)((nint)properties + 2448));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 2712));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 2972));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 3232));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 3492));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 3752));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 4016));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 4300));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 4564));
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 4824));
		return properties;
	}
	/// <summary>
	/// Clears all V3 fields first, which works because the V4 record starts with the V3 layout. It
	/// then clears the one extra image property at offset 5300.
	/// </summary>
	internal unsafe static CaGalleryPropertiesV4* ResetPropertiesV4(CaGalleryPropertiesV4* properties)
	{
		ResetPropertiesV3((CaGalleryPropertiesV3*)properties);
		ClearImageProperty((libcore.ImageProperty*)((nint)properties + 5300));
		return properties;
	}
	/// <summary>
	/// Removes every scene object that passes the optional class and subclass filters, where a null
	/// filter matches everything. The loop ends only after a full pass finds no further match.
	/// </summary>
	internal unsafe static void RemoveObjectsByClass(cGalleria* gallery, sbyte* pObjectClass, sbyte* pObjectSubClass)
	{
		uint position;
		StdTypes.EntityPointerVector* objects = TheGallerySceneObjects();
		for (position = 0; position < GetElementCount(objects); position = position + 1) {
			if (pObjectClass != null && !IsEntityClass((GeApplicationEntity*)*(int*)GetElementAt(objects, position), pObjectClass))
				continue;
			if (pObjectSubClass != null && !IsEntityOfClass((GeApplicationEntity*)*(int*)GetElementAt(objects, position), pObjectSubClass))
				continue;
			RemoveSceneEntity(gallery, (GeApplicationEntity*)*(int*)GetElementAt(objects, position));
			// The loop's increment wraps uint.MaxValue to 0, so after each removal the scan
			// restarts from the first element instead of continuing at a position that may now
			// refer to a different entity.
			position = uint.MaxValue;
		}
	}

	/// <summary>
	/// Removes the named object from the renderer's static lighting, then removes the first scene
	/// entity with that name. Unlike FindObjectByName, which compares the owner's name, this
	/// compares the name stored in the entity's own properties.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool RemoveObjectByName(cGalleria* gallery, libcore.ObjectName* ObjectName)
	{
		uint position;
		StdTypes.EntityPointerVector* objects = TheGallerySceneObjects();
		// This runs before the scan, so the lighting entry is removed even when no scene entity
		// matches and the method returns false.
		RemoveStaticLightingObject(GetStaticLighting(gpRenderer), ObjectName);
		for (position = 0; position < GetElementCount(objects); position = position + 1) {
			// The name sits 4 bytes into the entity's property record. Only the first entity with
			// a matching name is passed to RemoveSceneEntity, and its result is returned.
			if (AreHandlesEqual((libcore.ObjectName*)((nint)GetEntityProperties((GeApplicationEntity*)*(int*)GetElementAt(objects, position)) + 4), ObjectName))
				return RemoveSceneEntity(gallery, (GeApplicationEntity*)*(int*)GetElementAt(objects, position));
		}
		return false;
	}

	/// <summary>
	/// Returns true exactly when CompareName returns a non-zero value for the name and the string.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool NameMatches(libcore.ObjectName* name, sbyte* rhs)
	{
		int flag;
		if (CompareName(name, rhs) != 0)
			flag = 1;
		else
			flag = 0;
		return flag != 0;
	}
	/// <summary>
	/// Zeroes the first 50 bytes of the block and returns the same pointer.
	/// </summary>
	internal unsafe static libcore.PropertyBlockSmall* ClearPropertyBlockSmall(libcore.PropertyBlockSmall* block)
	{
		memset(block, 0, 50);
		return block;
	}
	/// <summary>
	/// Zeroes 1000 bytes starting at the block and returns the same pointer.
	/// </summary>
	internal unsafe static libcore.PropertyBlockLarge* ClearPropertyBlockLarge(libcore.PropertyBlockLarge* block)
	{
		memset(block, 0, 1000);
		return block;
	}
	/// <summary>
	/// Builds a checked iterator at the list's first element pointer (offset 12), bound to the list
	/// as its container. GetEndRange does the same with the last pointer at offset 16.
	/// </summary>
	internal unsafe static StdTypes.TextureRange* GetBeginRange(StdTypes.TextureSwapList* list, StdTypes.TextureRange* range)
	{
		InitTextureRange(range, *(BrabeDor.CaTextureSwap***)((nint)list + 12), (StdTypes._Container_base_aux*)list);
		return range;
	}
	internal unsafe static StdTypes.TextureRange* GetEndRange(StdTypes.TextureSwapList* list, StdTypes.TextureRange* range)
	{
		InitTextureRange(range, *(BrabeDor.CaTextureSwap***)((nint)list + 16), (StdTypes._Container_base_aux*)list);
		return range;
	}
	/// <summary>
	/// The element count is the byte distance from first (offset 12) to last (offset 16), divided
	/// by 4 because each slot is a 4-byte pointer. For example, first 0x1000 and last 0x1010 give
	/// 16 bytes, which is 4 elements.
	/// </summary>
	internal unsafe static uint GetTextureCount(StdTypes.TextureSwapList* list)
	{
		return (uint)(*(int*)((nint)list + 16) - *(int*)((nint)list + 12) >> 2);
	}
	/// <summary>
	/// Returns the address of slot _Pos, not the pointer stored there. Any _Pos equal to or above
	/// the count, including 0 on an empty list, goes to _invalid_parameter_noinfo first.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** GetTextureSwapAt(StdTypes.TextureSwapList* list, uint _Pos)
	{
		if (_Pos >= GetTextureCount(list))
			_invalid_parameter_noinfo();
		return *(BrabeDor.CaTextureSwap***)((nint)list + 12) + _Pos;
	}
	/// <summary>
	/// Builds checked entity iterators at the vector's first pointer (offset 12). GetEntityEndRange
	/// uses the last pointer (offset 16). Both are bound to the vector, so later checks can compare
	/// against its bounds.
	/// </summary>
	internal unsafe static StdTypes.EntityRange* GetEntityBeginRange(StdTypes.EntityPointerVector* vector, StdTypes.EntityRange* range)
	{
		InitEntityRange(range, *(GeApplicationEntity***)((nint)vector + 12), (StdTypes._Container_base_aux*)vector);
		return range;
	}
	internal unsafe static StdTypes.EntityRange* GetEntityEndRange(StdTypes.EntityPointerVector* vector, StdTypes.EntityRange* range)
	{
		InitEntityRange(range, *(GeApplicationEntity***)((nint)vector + 16), (StdTypes._Container_base_aux*)vector);
		return range;
	}
	/// <summary>
	/// Goes through DereferenceEntityIterator, so a range that sits at the end or has no container
	/// fails its checks.
	/// </summary>
	internal unsafe static GeApplicationEntity** GetEntityRangeStart(StdTypes.EntityRange* range)
	{
		return DereferenceEntityIterator((StdTypes.EntityIterator*)range);
	}
	/// <summary>
	/// Negates IsEntityIteratorEqual and so keeps its container and same-owner checks.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsNotEqual(StdTypes.EntityIterator* iterator, StdTypes.EntityIterator* _Right)
	{
		int flag;
		if (!IsEntityIteratorEqual(iterator, _Right))
			flag = 1;
		else
			flag = 0;
		return flag != 0;
	}

	/// <summary>
	/// Treats the proxy as the storage it wraps and hands it to DestroyEntityVectorStorage.
	/// </summary>
	internal unsafe static void DestroyEntityVectorProxy(StdTypes.EntityVectorProxy* proxy)
	{
		DestroyEntityVectorStorage((StdTypes.EntityVectorStorage*)proxy);
	}
	/// <summary>
	/// Computes the allocated slots as (end of storage at offset 20 minus first at offset 12) / 4.
	/// It returns 0 when no buffer exists, because first is then null.
	/// </summary>
	internal unsafe static uint GetTextureCapacity(StdTypes.TextureSwapList* list)
	{
		int capacity;
		if (*(int*)((nint)list + 12) == 0)
			capacity = 0;
		else
			capacity = *(int*)((nint)list + 20) - *(int*)((nint)list + 12) >> 2;
		return (uint)capacity;
	}

	/// <summary>
	/// Fills _Count slots from _Ptr with *_Val through the list's allocator at offset 8. It returns
	/// the pointer just past them, for example _Ptr plus 12 bytes for a count of 3.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UninitFillTexturesEnd(StdTypes.TextureSwapList* list, BrabeDor.CaTextureSwap** _Ptr, uint _Count, BrabeDor.CaTextureSwap** _Val)
	{
		UninitializedFillTextureSwaps(_Ptr, _Count, _Val, (StdTypes.Allocator*)((nint)list + 8));
		return (BrabeDor.CaTextureSwap**)((nint)_Ptr + (int)(_Count * 4));
	}
	/// <summary>
	/// Computes (end of storage at offset 20 minus first at offset 12) / 4. That is the number of
	/// allocated slots, not the distance to the last pointer at offset 16, and it is 0 when the
	/// buffer is null.
	/// </summary>
	internal unsafe static uint GetEntityCount(StdTypes.EntityPointerVector* vector)
	{
		int capacity;
		if (*(int*)((nint)vector + 12) == 0)
			capacity = 0;
		else
			capacity = *(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 2;
		return (uint)capacity;
	}

	/// <summary>
	/// Starts by nulling first, last and end of storage without freeing anything, so it is meant
	/// for a vector that has no buffer yet. A request of 0 leaves the vector empty and returns
	/// false. Otherwise last starts equal to first, with room for _Capacity pointers up to end of
	/// storage.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReserveEntities(StdTypes.EntityPointerVector* vector, uint _Capacity)
	{
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
		bool reserved;
		if (_Capacity == 0)
			reserved = false;
		else {
			// If the request exceeds GetAllocatorMaxSize, EntityVectorLengthError is called and no buffer is assigned,
			// yet the method still returns true.
			if (GetEntityMaxSize(vector) < _Capacity)
				EntityVectorLengthError();
			else {
				*(GeApplicationEntity***)((nint)vector + 12) = AllocateEntityBuffer((StdTypes.EntityAllocator*)((nint)vector + 8), _Capacity);
				*(GeApplicationEntity***)((nint)vector + 16) = *(GeApplicationEntity***)((nint)vector + 12);
				*(GeApplicationEntity***)((nint)vector + 20) = *(GeApplicationEntity***)((nint)vector + 12) + _Capacity;
			}
			reserved = true;
		}
		return reserved;
	}
	/// <summary>
	/// Passes the half-open element range [_First, _Last) to DestroyEntityPointerElements with the
	/// allocator at offset 8.
	/// </summary>
	internal unsafe static void DeallocateEntities(StdTypes.EntityPointerVector* vector, GeApplicationEntity** _First, GeApplicationEntity** _Last)
	{
		DestroyEntityPointerElements(_First, _Last, (StdTypes.EntityAllocator*)((nint)vector + 8));
	}
	/// <summary>
	/// Releases the elements and the buffer, then nulls all three pointers, so the vector is left
	/// empty. A second call sees a null first pointer and only zeroes the fields again.
	/// </summary>
	internal unsafe static void ClearEntityVector(StdTypes.EntityPointerVector* vector)
	{
		if (*(int*)((nint)vector + 12) != 0) {
			DeallocateEntities(vector, *(GeApplicationEntity***)((nint)vector + 12), *(GeApplicationEntity***)((nint)vector + 16));
			// The count passed is the full capacity, (end of storage minus first) / 4, not the
			// number of elements in use.
			DeallocateEntityBuffer((StdTypes.EntityAllocator*)((nint)vector + 8), *(GeApplicationEntity***)((nint)vector + 12), (uint)(*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12) >> 2));
		}
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
	}

	/// <summary>
	/// Fills _Count pointer slots with *_Val and returns _Ptr advanced by _Count * 4 bytes, which
	/// is the first slot after the filled ones.
	/// </summary>
	internal unsafe static GeApplicationEntity** UninitFillEntitiesEnd(StdTypes.EntityPointerVector* vector, GeApplicationEntity** _Ptr, uint _Count, GeApplicationEntity** _Val)
	{
		UninitializedFillEntityPointers(_Ptr, _Count, _Val, (StdTypes.EntityAllocator*)((nint)vector + 8));
		return (GeApplicationEntity**)((nint)_Ptr + (int)(_Count * 4));
	}
	/// <summary>
	/// Returns the allocator pointer it was given. AssignEntityAllocator below likewise returns its
	/// target and never reads other.
	/// </summary>
	internal unsafe static StdTypes.EntityAllocator* GetEntityAllocator(StdTypes.EntityAllocator* allocator)
	{
		StdTypes.EntityAllocator* return_value = allocator;
		return return_value;

	}
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static StdTypes.EntityAllocator* AssignEntityAllocator(StdTypes.EntityAllocator* allocator, StdTypes.EntityAllocator* other)
	{
		return allocator;
	}

	/// <summary>
	/// Builds a range as an entity iterator. InitEntityIterator validates the pointer against the
	/// vector's bounds.
	/// </summary>
	internal unsafe static StdTypes.EntityRange* InitEntityRange(StdTypes.EntityRange* range, GeApplicationEntity** _Ptr, StdTypes._Container_base_aux* _Pvector)
	{
		InitEntityIterator((StdTypes.EntityIterator*)range, _Ptr, _Pvector);
		return range;
	}
	/// <summary>
	/// Moves the range by _Off elements through OffsetEntityIterator, which applies its bounds
	/// check.
	/// </summary>
	internal unsafe static StdTypes.EntityRange* OffsetEntityRange(StdTypes.EntityRange* range, int _Off)
	{
		OffsetEntityIterator((StdTypes.EntityIterator*)range, _Off);
		return range;
	}
	/// <summary>
	/// Returns the raw position stored at offset 4 of the iterator. It first requires a container,
	/// and it requires the position to be below the container's last pointer, so dereferencing the
	/// end position triggers _invalid_parameter_noinfo.
	/// </summary>
	internal unsafe static GeApplicationEntity** DereferenceEntityIterator(StdTypes.EntityIterator* iterator)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		// This unsigned compare uses the container's offset 16, its last element pointer.
		if ((uint)(*(int*)((nint)iterator + 4)) >= (nuint)(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16)))
			_invalid_parameter_noinfo();
		return *(GeApplicationEntity***)((nint)iterator + 4);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsEntityIteratorEqual(StdTypes.EntityIterator* iterator, StdTypes.EntityIterator* _Right)
	{
		// Both iterators must be valid and belong to the same container, as checked by IteratorBaseEquals, before
		// their positions are compared.
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		int flag;
		// After validation, equality depends only on the stored positions at offset 4.
		if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
			flag = 1;
		else
			flag = 0;
		return flag != 0;
	}

	/// <summary>
	/// Sets up a texture range as a texture iterator positioned at _Ptr within the given container.
	/// </summary>
	internal unsafe static StdTypes.TextureRange* InitTextureRange(StdTypes.TextureRange* range, BrabeDor.CaTextureSwap** _Ptr, StdTypes._Container_base_aux* _Pvector)
	{
		InitTextureIterator((StdTypes.TextureIterator*)range, _Ptr, _Pvector);
		return range;
	}
	/// <summary>
	/// Asks the allocator at offset 8 for its limit, which is the constant from
	/// GetAllocatorMaxSize.
	/// </summary>
	internal unsafe static uint GetEntityMaxSize(StdTypes.EntityPointerVector* vector)
	{
		return GetAllocatorMaxSize((StdTypes.EntityAllocator*)((nint)vector + 8));
	}
	/// <summary>
	/// Frees the buffer with delete. The allocator and count arguments do not affect what is freed.
	/// </summary>
	internal unsafe static void DeallocateEntityBuffer(StdTypes.EntityAllocator* allocator, GeApplicationEntity** _Ptr, uint count)
	{
		delete(_Ptr);
	}
	/// <summary>
	/// Forwards the count to AllocateEntityPointerMemory with a second argument of 0.
	/// </summary>
	internal unsafe static GeApplicationEntity** AllocateEntityBuffer(StdTypes.EntityAllocator* allocator, uint _Count)
	{
		return AllocateEntityPointerMemory(_Count, 0);
	}
	/// <summary>
	/// Resets the iterator's base, then requires _Ptr to lie between the container's first (offset
	/// 12) and last (offset 16) pointers inclusive. The end position is therefore accepted here,
	/// though DereferenceEntityIterator rejects it. The container is adopted before the position is
	/// stored.
	/// </summary>
	internal unsafe static StdTypes.EntityIterator* InitEntityIterator(StdTypes.EntityIterator* iterator, GeApplicationEntity** _Ptr, StdTypes._Container_base_aux* _Pvector)
	{
		ResetEntityIteratorProxy((StdTypes.EntityIteratorProxy*)iterator);
		if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)_Ptr || (nuint)_Ptr > (uint)(*(int*)((nint)_Pvector + 16)))
			_invalid_parameter_noinfo();
		AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
		*(GeApplicationEntity***)((nint)iterator + 4) = _Ptr;
		return iterator;
	}
	/// <summary>
	/// Moves the position by _Off elements, which is _Off * 4 bytes. For example, _Off = -2
	/// subtracts 8 bytes.
	/// </summary>
	internal unsafe static StdTypes.EntityIterator* OffsetEntityIterator(StdTypes.EntityIterator* iterator, int _Off)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		// The new position must stay within the container's first and last pointers. Landing
		// exactly on last is allowed, and going before first or past last calls
		// _invalid_parameter_noinfo.
		if ((uint)(*(int*)((nint)iterator + 4) + _Off * 4) > (nuint)(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((nint)iterator + 4) + _Off * 4) < (nuint)(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 12)))
			_invalid_parameter_noinfo();
		*(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + _Off * 4;
		return iterator;
	}
	/// <summary>
	/// Returns (left position minus right position) / 4 as a signed element count, after checking
	/// that both iterators share a container. For example, 0x1010 against 0x1000 gives 4, and the
	/// reverse order gives -4.
	/// </summary>
	internal unsafe static int EntityIteratorDistance(StdTypes.EntityIterator* iterator, StdTypes.EntityIterator* _Right)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
	}
	/// <summary>
	/// Same checks as InitEntityIterator, applied to a texture swap list: _Ptr must lie in [first,
	/// last] of the container.
	/// </summary>
	internal unsafe static StdTypes.TextureIterator* InitTextureIterator(StdTypes.TextureIterator* iterator, BrabeDor.CaTextureSwap** _Ptr, StdTypes._Container_base_aux* _Pvector)
	{
		ResetTextureIteratorProxy((StdTypes.TextureIteratorProxy*)iterator);
		if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)_Ptr || (nuint)_Ptr > (uint)(*(int*)((nint)_Pvector + 16)))
			_invalid_parameter_noinfo();
		AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
		*(BrabeDor.CaTextureSwap***)((nint)iterator + 4) = _Ptr;
		return iterator;
	}
	/// <summary>
	/// Signed element distance between two texture iterators of the same container, computed in
	/// bytes and divided by 4.
	/// </summary>
	internal unsafe static int TextureIteratorDistance(StdTypes.TextureIterator* iterator, StdTypes.TextureIterator* _Right)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
	}
	/// <summary>
	/// Negates IsTextureIteratorEqual, so the container checks still apply.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsTextureIteratorNotEqual(StdTypes.TextureIterator* iterator, StdTypes.TextureIterator* _Right)
	{
		int flag;
		if (!IsTextureIteratorEqual(iterator, _Right))
			flag = 1;
		else
			flag = 0;
		return flag != 0;
	}
	/// <summary>
	/// Both reset paths end in InitIteratorBase on the shared iterator base, for entity and for
	/// texture iterators alike.
	/// </summary>
	internal unsafe static StdTypes.EntityIteratorProxy* ResetEntityIteratorProxy(StdTypes.EntityIteratorProxy* proxy)
	{
		ResetEntityIteratorBase((StdTypes.EntityIteratorBase*)proxy);
		return proxy;
	}
	internal unsafe static StdTypes.TextureIteratorProxy* ResetTextureIteratorProxy(StdTypes.TextureIteratorProxy* proxy)
	{
		ResetTextureIteratorBase((StdTypes.TextureIteratorBase*)proxy);
		return proxy;
	}
	internal unsafe static StdTypes.EntityIteratorBase* ResetEntityIteratorBase(StdTypes.EntityIteratorBase* iteratorBase)
	{
		InitIteratorBase((StdTypes._Iterator_base_aux*)iteratorBase);
		return iteratorBase;
	}
	internal unsafe static StdTypes.TextureIteratorBase* ResetTextureIteratorBase(StdTypes.TextureIteratorBase* iteratorBase)
	{
		InitIteratorBase((StdTypes._Iterator_base_aux*)iteratorBase);
		return iteratorBase;
	}
	/// <summary>
	/// Since limit is a positive constant, the first branch is always taken, and the method returns
	/// 1073741823 whatever allocator is passed.
	/// </summary>
	internal unsafe static uint GetAllocatorMaxSize(StdTypes.EntityAllocator* allocator)
	{
		uint limit = 1073741823;
		uint chosen;
		if (0 < limit)
			chosen = limit;
		else
			chosen = 1;
		return chosen;
	}
	/// <summary>
	/// Shifts a texture range by _Off elements using OffsetTextureIterator's bounds check.
	/// </summary>
	internal unsafe static StdTypes.TextureRange* OffsetTextureRange(StdTypes.TextureRange* range, int _Off)
	{
		OffsetTextureIterator((StdTypes.TextureIterator*)range, _Off);
		return range;
	}
	/// <summary>
	/// Requires a container and the same owner for both iterators before it compares the raw
	/// positions at offset 4.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsTextureIteratorEqual(StdTypes.TextureIterator* iterator, StdTypes.TextureIterator* _Right)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right))
			_invalid_parameter_noinfo();
		int flag;
		if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4))
			flag = 1;
		else
			flag = 0;
		return flag != 0;
	}
	/// <summary>
	/// Moves a texture iterator by _Off * 4 bytes. The result must stay within [first, last] of its
	/// container, or _invalid_parameter_noinfo is called.
	/// </summary>
	internal unsafe static StdTypes.TextureIterator* OffsetTextureIterator(StdTypes.TextureIterator* iterator, int _Off)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)iterator))
			_invalid_parameter_noinfo();
		if ((uint)(*(int*)((nint)iterator + 4) + _Off * 4) > (nuint)(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((nint)iterator + 4) + _Off * 4) < (nuint)(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 12)))
			_invalid_parameter_noinfo();
		*(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + _Off * 4;
		return iterator;
	}

	/// <summary>
	/// Copies the source into the 64-character buffer. At most 63 characters are copied, and the
	/// last character (byte offset 126, index 63) is zeroed first, so the buffer always ends with a
	/// terminator. A longer source is cut to its first 63 characters.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static libcore.CoreCharBuffer* AssignName(libcore.CoreCharBuffer* buffer, libcore.CoreCharBuffer* source)
	{
		*(short*)((nint)buffer + 126) = 0;
		wcsncpy_s((char*)buffer, 64, CastToCharPointer(source), 63);
		return buffer;
	}
	/// <summary>
	/// Copies [_First, _Last) into uninitialised slots at _Ptr through the list's allocator. It
	/// returns the slot after the last copied one, and UninitCopyEntities does the same for entity
	/// pointers.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UninitCopyTextures(StdTypes.TextureSwapList* list, BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last, BrabeDor.CaTextureSwap** _Ptr)
	{
		BrabeDor.CaTextureSwap** end = UninitializedCopyTextureSwaps(_First, _Last, _Ptr, (StdTypes.Allocator*)((nint)list + 8));
		return end;

	}
	internal unsafe static GeApplicationEntity** UninitCopyEntities(StdTypes.EntityPointerVector* vector, GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Ptr)
	{
		GeApplicationEntity** end = UninitializedCopyEntityPointers(_First, _Last, _Ptr, (StdTypes.EntityAllocator*)((nint)vector + 8));
		return end;

	}
	/// <summary>
	/// Returns the allocator unchanged; other is not read.
	/// </summary>
	internal unsafe static StdTypes.AllocatorBase* RebindAllocator(StdTypes.AllocatorBase* allocator, StdTypes.EntityAllocator* other)
	{
		return allocator;
	}
	/// <summary>
	/// Hands back the caller's tag pointer. Each tag getter in this file serves only to select an
	/// overload.
	/// </summary>
	internal unsafe static StdTypes.random_access_iterator_tag* GetIteratorTag(StdTypes.random_access_iterator_tag* tag, StdTypes.TextureRange* range)
	{
		return tag;
	}
	/// <summary>
	/// Strips the checked wrapper and returns the raw pointer stored in the range, by way of the
	/// different-base overload.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UncheckedTextureBegin(StdTypes.TextureRange* _It)
	{
		BrabeDor.CaTextureSwap** current;
		StdTypes._Different_checked_iterator_base_type_tag tag = default;
		current = UncheckedTextureBeginDifferent(_It, tag);
		return current;
	}
	/// <summary>
	/// Linear search over [_First, _Last) that compares stored pointer values with *_Val. It
	/// returns the first matching slot, or _Last when nothing matches or the range is empty.
	/// FindEntity below works the same way.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** FindTexture(BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last, BrabeDor.CaTextureSwap** _Val)
	{
		while (_First != _Last) {
			if (*_First == *_Val)
				break;
			_First = (BrabeDor.CaTextureSwap**)((nint)_First + 4);
		}
		return _First;
	}
	/// <summary>
	/// Writes the raw pointer *_Src into the range's position at offset 4 without any bounds check.
	/// </summary>
	internal unsafe static void SetTextureRangeBase(StdTypes.TextureRange* _Dest, BrabeDor.CaTextureSwap*** _Src)
	{
		SetTextureRangeBegin(_Dest, *_Src);
	}
	internal unsafe static GeApplicationEntity** UncheckedEntityBegin(StdTypes.EntityRange* _It)
	{
		GeApplicationEntity** current;
		StdTypes._Different_checked_iterator_base_type_tag tag = default;
		current = UncheckedEntityBeginDifferent(_It, tag);
		return current;
	}
	internal unsafe static GeApplicationEntity** FindEntity(GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Val)
	{
		while (_First != _Last) {
			if (*_First == *_Val)
				break;
			_First = (GeApplicationEntity**)((nint)_First + 4);
		}
		return _First;
	}
	internal unsafe static void SetEntityRangeBase(StdTypes.EntityRange* _Dest, GeApplicationEntity*** _Src)
	{
		SetEntityRangeBegin(_Dest, *_Src);
	}
	/// <summary>
	/// Unwraps a plain pointer iterator by dereferencing it once. UncheckedEntityBase does the
	/// same.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UncheckedTextureBase(BrabeDor.CaTextureSwap*** _It)
	{
		BrabeDor.CaTextureSwap** current;
		StdTypes._Unchanged_checked_iterator_base_type_tag tag = default;
		current = UncheckedTextureBaseTag(_It, tag);
		return current;
	}
	internal unsafe static StdTypes.random_access_iterator_tag* GetTextureIteratorTagCopy(StdTypes.random_access_iterator_tag* tag, BrabeDor.CaTextureSwap*** first, BrabeDor.CaTextureSwap*** last)
	{
		return tag;
	}
	/// <summary>
	/// The count is the byte gap divided by 4. memmove_s copies correctly even when source and
	/// destination overlap. The result is _Dest advanced by count slots, so an empty range copies
	/// nothing and returns _Dest.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** CopyTexturesForward(BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last, BrabeDor.CaTextureSwap** _Dest, StdTypes.random_access_iterator_tag iteratorCategory, StdTypes._Scalar_ptr_iterator_tag pointerCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		int count = (int)((nint)_Last - (nint)_First >> 2);
		BrabeDor.CaTextureSwap** result;
		BrabeDor.CaTextureSwap** end = (BrabeDor.CaTextureSwap**)((nint)_Dest + count * 4);
		if (count > 0)
			memmove_s(_Dest, (uint)(count * 4), _First, (uint)(count * 4));
		result = end;
		return result;
	}
	internal unsafe static GeApplicationEntity** UncheckedEntityBase(GeApplicationEntity*** _It)
	{
		GeApplicationEntity** current;
		StdTypes._Unchanged_checked_iterator_base_type_tag tag = default;
		current = UncheckedEntityBaseTag(_It, tag);
		return current;
	}
	internal unsafe static StdTypes.random_access_iterator_tag* GetEntityIteratorTagCopy(StdTypes.random_access_iterator_tag* tag, GeApplicationEntity*** first, GeApplicationEntity*** last)
	{
		return tag;
	}
	internal unsafe static StdTypes._Scalar_ptr_iterator_tag GetScalarPtrTag(GeApplicationEntity*** first, GeApplicationEntity*** last)
	{
		return default;
	}
	/// <summary>
	/// Same forward copy as CopyTexturesForward, for entity pointers. For example, 3 elements copy
	/// 12 bytes, and the result is _Dest + 12 bytes.
	/// </summary>
	internal unsafe static GeApplicationEntity** CopyEntitiesForward(GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Dest, StdTypes.random_access_iterator_tag iteratorCategory, StdTypes._Scalar_ptr_iterator_tag pointerCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		int count = (int)((nint)_Last - (nint)_First >> 2);
		GeApplicationEntity** result;
		GeApplicationEntity** end = (GeApplicationEntity**)((nint)_Dest + count * 4);
		if (count > 0)
			memmove_s(_Dest, (uint)(count * 4), _First, (uint)(count * 4));
		result = end;
		return result;
	}
	/// <summary>
	/// Forwards to FillTextureSwapsChecked; the allocator and tag arguments are not passed on.
	/// </summary>
	internal unsafe static void UninitFillTextures(BrabeDor.CaTextureSwap** _First, uint _Count, BrabeDor.CaTextureSwap** _Val, StdTypes.Allocator* allocator, StdTypes._Scalar_ptr_iterator_tag pointerCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		FillTextureSwapsChecked(_First, _Count, _Val);
	}
	/// <summary>
	/// The body is empty because the elements are raw pointers, so nothing is released per element.
	/// </summary>
	internal unsafe static void FreeEntityRange(GeApplicationEntity** _First, GeApplicationEntity** _Last, StdTypes.EntityAllocator* _Al, StdTypes._Scalar_ptr_iterator_tag pointerCategory)
	{
	}
	/// <summary>
	/// Forwards to FillEntityPointersChecked with the first slot, count and value.
	/// </summary>
	internal unsafe static void UninitFillEntities(GeApplicationEntity** _First, uint _Count, GeApplicationEntity** _Val, StdTypes.EntityAllocator* allocator, StdTypes._Scalar_ptr_iterator_tag pointerCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		FillEntityPointersChecked(_First, _Count, _Val);
	}
	/// <summary>
	/// Writes *_Val into every slot of [_First, _Last), four bytes at a time. FillEntities does the
	/// same for entity pointers.
	/// </summary>
	internal unsafe static void FillTextures(BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last, BrabeDor.CaTextureSwap** _Val)
	{
		while (_First != _Last) {
			*_First = *_Val;
			_First = (BrabeDor.CaTextureSwap**)((nint)_First + 4);
		}
	}
	internal unsafe static StdTypes._Undefined_move_tag GetUndefinedMoveTag(BrabeDor.CaTextureSwap*** first)
	{
		return default;
	}
	internal unsafe static void FillEntities(GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Val)
	{
		while (_First != _Last) {
			*_First = *_Val;
			_First = (GeApplicationEntity**)((nint)_First + 4);
		}
	}
	internal unsafe static StdTypes._Undefined_move_tag GetEntityUndefinedMoveTag(GeApplicationEntity*** first)
	{
		return default;
	}
	/// <summary>
	/// Reverses the slots in place by swapping from both ends towards the middle. With 4 elements,
	/// slots 0 and 3 swap, then 1 and 2, and then _First reaches _Last. With 3 elements, slots 0
	/// and 2 swap, and the middle slot is left alone when the two pointers meet.
	/// </summary>
	internal unsafe static void ReverseTextures(StdTypes.TextureSwapList* list, BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last)
	{
		for (; _First != _Last; _First = (BrabeDor.CaTextureSwap**)((nint)_First + 4)) {
			// _Last is decremented before the swap because it starts one past the final element.
			_Last = (BrabeDor.CaTextureSwap**)((nint)_Last - 4);
			if (_First == _Last)
				break;
			SwapTextures(_First, _Last);
		}
	}
	/// <summary>
	/// Stores a raw position at offset 4 of the range, bypassing the bounds checks that
	/// InitEntityIterator applies. SetTextureRangeBegin does the same for textures.
	/// </summary>
	internal unsafe static void SetEntityRangeBegin(StdTypes.EntityRange* range, GeApplicationEntity** _Base)
	{
		*(GeApplicationEntity***)((nint)range + 4) = _Base;
	}
	internal unsafe static void SetTextureRangeBegin(StdTypes.TextureRange* range, BrabeDor.CaTextureSwap** _Base)
	{
		*(BrabeDor.CaTextureSwap***)((nint)range + 4) = _Base;
	}
	/// <summary>
	/// Copies a checked texture range into uninitialised slots using the list's allocator at offset
	/// 8, and returns the end of the copy.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UninitCopyTexturesRange(StdTypes.TextureSwapList* list, StdTypes.TextureRange _First, StdTypes.TextureRange _Last, BrabeDor.CaTextureSwap** _Ptr)
	{
		return UninitializedCopyTextureSwapIterators(_First, _Last, _Ptr, (StdTypes.Allocator*)((nint)list + 8));
	}
	/// <summary>
	/// Returns the unchecked pointer held at offset 4 of the range.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UncheckedTextureBeginDifferent(StdTypes.TextureRange* _It, StdTypes._Different_checked_iterator_base_type_tag baseCategory)
	{
		return GetTextureRangeBase(_It);
	}
	internal unsafe static GeApplicationEntity** UncheckedEntityBeginDifferent(StdTypes.EntityRange* _It, StdTypes._Different_checked_iterator_base_type_tag baseCategory)
	{
		return GetEntityRangeBase(_It);
	}
	/// <summary>
	/// Both base-tag overloads simply dereference the iterator pointer.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** UncheckedTextureBaseTag(BrabeDor.CaTextureSwap*** _It, StdTypes._Unchanged_checked_iterator_base_type_tag baseCategory)
	{
		return *_It;
	}
	internal unsafe static GeApplicationEntity** UncheckedEntityBaseTag(GeApplicationEntity*** _It, StdTypes._Unchanged_checked_iterator_base_type_tag baseCategory)
	{
		return *_It;
	}
	/// <summary>
	/// Passes the move to MoveTextureSwapsUnchecked with the allocator; the tag arguments only
	/// select this overload.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** MoveTexturesUninit(BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last, BrabeDor.CaTextureSwap** _Dest, StdTypes.Allocator* _Al, StdTypes._Undefined_move_tag moveCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		return MoveTextureSwapsUnchecked(_First, _Last, _Dest, _Al);
	}
	/// <summary>
	/// _Dest marks the end of the destination. The count slots are placed just before it, and the
	/// start of the copied block is returned. For example, 2 elements with _Dest 0x2010 land at
	/// 0x2008, and 0x2008 is returned.
	/// </summary>
	internal unsafe static BrabeDor.CaTextureSwap** MoveTexturesBackward(BrabeDor.CaTextureSwap** _First, BrabeDor.CaTextureSwap** _Last, BrabeDor.CaTextureSwap** _Dest, StdTypes.random_access_iterator_tag iteratorCategory, StdTypes._Scalar_ptr_iterator_tag pointerCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		int count = (int)((nint)_Last - (nint)_First >> 2);
		BrabeDor.CaTextureSwap** start = (BrabeDor.CaTextureSwap**)((nint)_Dest - count * 4);
		if (count > 0)
			memmove_s(start, (uint)(count * 4), _First, (uint)(count * 4));
		return start;
	}
	/// <summary>
	/// Passes the move to MoveEntityPointersUnchecked with the allocator.
	/// </summary>
	internal unsafe static GeApplicationEntity** MoveEntitiesUninit(GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Dest, StdTypes.EntityAllocator* _Al, StdTypes._Undefined_move_tag moveCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		return MoveEntityPointersUnchecked(_First, _Last, _Dest, _Al);
	}
	/// <summary>
	/// Backward copy for entity pointers. The block ends at _Dest, and its start is returned.
	/// </summary>
	internal unsafe static GeApplicationEntity** MoveEntitiesBackward(GeApplicationEntity** _First, GeApplicationEntity** _Last, GeApplicationEntity** _Dest, StdTypes.random_access_iterator_tag iteratorCategory, StdTypes._Scalar_ptr_iterator_tag pointerCategory, StdTypes._Range_checked_iterator_tag checkedCategory)
	{
		int count = (int)((nint)_Last - (nint)_First >> 2);
		GeApplicationEntity** start = (GeApplicationEntity**)((nint)_Dest - count * 4);
		if (count > 0)
			memmove_s(start, (uint)(count * 4), _First, (uint)(count * 4));
		return start;
	}
	/// <summary>
	/// Swaps through SwapTextureValues, which leaves a slot untouched when it is paired with
	/// itself.
	/// </summary>
	internal unsafe static void SwapTextures(BrabeDor.CaTextureSwap** _Left, BrabeDor.CaTextureSwap** _Right)
	{
		SwapTextureValues(_Left, _Right);
	}
	/// <summary>
	/// Reads the raw element pointer stored at offset 4 of the range, with no validation.
	/// GetTextureRangeBase does the same.
	/// </summary>
	internal unsafe static GeApplicationEntity** GetEntityRangeBase(StdTypes.EntityRange* range)
	{
		return *(GeApplicationEntity***)((nint)range + 4);
	}
	internal unsafe static BrabeDor.CaTextureSwap** GetTextureRangeBase(StdTypes.TextureRange* range)
	{
		return *(BrabeDor.CaTextureSwap***)((nint)range + 4);
	}
	internal unsafe static StdTypes.random_access_iterator_tag* GetTextureIteratorTag(StdTypes.random_access_iterator_tag* tag, BrabeDor.CaTextureSwap*** first)
	{
		return tag;
	}
	internal unsafe static StdTypes.random_access_iterator_tag* GetEntityIteratorTag(StdTypes.random_access_iterator_tag* tag, GeApplicationEntity*** first)
	{
		return tag;
	}
	/// <summary>
	/// Exchanges the two stored pointers through a temporary. Equal addresses are skipped, so
	/// swapping a slot with itself leaves it as it was.
	/// </summary>
	internal unsafe static void SwapTextureValues(BrabeDor.CaTextureSwap** _Left, BrabeDor.CaTextureSwap** _Right)
	{
		if (_Left != _Right) {
			BrabeDor.CaTextureSwap* held = *_Left;
			*_Left = *_Right;
			*_Right = held;
		}
	}
	/// <summary>
	/// Treats the range as a texture iterator and returns its signed element distance from _Right,
	/// with the same-container check.
	/// </summary>
	internal unsafe static int TextureRangeDistance(StdTypes.TextureRange* range, StdTypes.TextureIterator* _Right)
	{
		return TextureIteratorDistance((StdTypes.TextureIterator*)range, _Right);
	}
}
