internal partial class Module1
{
	/// <summary>
	/// Prepares an empty mesh-pointer vector at `meshes` and then tries to reserve `_Capacity`
	/// slots. The vector has an allocator at offset 8 and three 32-bit words at 12, 16 and 20: the
	/// start of the buffer, the end of the used part, and the end of the capacity. All three are
	/// zeroed first, so a zero capacity returns false with an empty vector. Elements are 4-byte
	/// pointers. For example, a capacity of 5 sets the start and the used end to the new buffer,
	/// and the capacity end to the start plus 20.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReserveMeshes(StdTypes.DccMeshPtrVector *meshes, uint _Capacity)
	{
		*(int*)((nint)meshes + 12) = 0;
		*(int*)((nint)meshes + 16) = 0;
		*(int*)((nint)meshes + 20) = 0;
		// The result only stays false when `_Capacity` is zero. Every nonzero request sets it to
		// true.
		var result = default(bool);
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// When the request is above GetMeshCapacity, DccMeshVectorLengthError is called instead of allocating, and
			// the words stay zero.
			if (GetMeshCapacity((StdTypes.MeshVector*)meshes) < _Capacity)
			{
				DccMeshVectorLengthError();
			}
			else
			{
				*(libdcc.GeMesh***)((nint)meshes + 12) = AllocateMeshes((StdTypes.DccMeshPtrAllocator*)((nint)meshes + 8), _Capacity);
				*(int*)((nint)meshes + 16) = *(int*)((nint)meshes + 12);
				*(int*)((nint)meshes + 20) = (*(int*)((nint)meshes + 12)) + (int)_Capacity * 4;
			}
			// This path returns true both after an allocation and after the DccMeshVectorLengthError call.
			result = true;
		}
		// A true result does not mean a buffer exists. Callers must check that the word at offset
		// 12 is nonzero before they use the storage.
		return result;
	}

	/// <summary>
	/// Hands the block to DestroyDccMeshVectorBase as a StdTypes.DccMeshPtrVectorStorage; the two layouts must stay compatible for this cast.
	/// </summary>
	internal static unsafe void ResetMeshes(StdTypes.DccMeshPtrVectorHolder *meshes)
	{
		DestroyDccMeshVectorBase((StdTypes.DccMeshPtrVectorStorage*)meshes);
	}

	internal static unsafe void DestroyMeshRange(libdcc.GeMesh **_First, libdcc.GeMesh **_Last, StdTypes.DccMeshPtrAllocator *_Al, StdTypes._Scalar_ptr_iterator_tag tag)
	{
	}

	/// <summary>
	/// Returns a default-valued tag. The tag holds no data, and only its type matters to the
	/// caller.
	/// </summary>
	internal static unsafe StdTypes._Scalar_ptr_iterator_tag GetMeshIteratorTag(libdcc.GeMesh ***first, libdcc.GeMesh ***last)
	{
		return default(StdTypes._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Destroys the pointer elements in [`_First`, `_Last`). It passes the vector's allocator,
	/// found at offset 8, to `DestroyDccMeshPointerElements`. The buffer itself is not released
	/// here.
	/// </summary>
	internal static unsafe void DestroyMeshes(StdTypes.DccMeshPtrVector *meshes, libdcc.GeMesh **_First, libdcc.GeMesh **_Last)
	{
		DestroyDccMeshPointerElements(_First, _Last, (StdTypes.DccMeshPtrAllocator*)((nint)meshes + 8));
	}

	/// <summary>
	/// Releases the buffer with `delete`. The `count` argument is accepted, but this body does not
	/// use it.
	/// </summary>
	internal static unsafe void FreeMeshBuffer(StdTypes.DccMeshPtrAllocator *allocator, libdcc.GeMesh **_Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Tears a mesh-pointer vector back down to empty. The destroy and free steps only run when the
	/// start word at offset 12 is nonzero, so an unreserved vector just gets its words zeroed
	/// again.
	/// </summary>
	internal static unsafe void FreeMeshes(StdTypes.DccMeshPtrVector *meshes)
	{
		// A second call after a teardown finds the start word already zero, so it skips the
		// destroy and free steps.
		if (*(int*)((nint)meshes + 12) != 0)
		{
			DestroyMeshes(meshes, *(libdcc.GeMesh***)((nint)meshes + 12), *(libdcc.GeMesh***)((nint)meshes + 16));
			// Destroys elements before freeing, because the element range lives inside the buffer.
			// The count passed is the capacity in elements: the byte span from start to capacity
			// end, shifted right by 2. For example, a span of 20 bytes gives 5.
			FreeMeshBuffer((StdTypes.DccMeshPtrAllocator*)((nint)meshes + 8), *(libdcc.GeMesh***)((nint)meshes + 12), (uint)((*(int*)((nint)meshes + 20)) - (*(int*)((nint)meshes + 12)) >> 2));
		}
		*(int*)((nint)meshes + 12) = 0;
		*(int*)((nint)meshes + 16) = 0;
		*(int*)((nint)meshes + 20) = 0;
	}

	/// <summary>
	/// Returns its first argument unchanged. The second argument is ignored.
	/// </summary>
	internal static unsafe StdTypes.AllocatorBase* LightAllocatorIdentity(StdTypes.AllocatorBase *allocator, StdTypes.DccLightAllocator *other)
	{
		return allocator;
	}

	internal static unsafe StdTypes.DccLightAllocator* LightAllocatorPointer(StdTypes.DccLightAllocator *allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Returns the fixed maximum element count for light vectors. The fallback of 1 would only
	/// apply if the constant were zero.
	/// </summary>
	internal static unsafe uint GetMaxLightCount(StdTypes.DccLightAllocator *allocator)
	{
		uint maxCount = 23860929u;
		var result = default(uint);
		if (0u < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	/// <summary>
	/// Reads the light limit through the allocator at offset 8 of the vector. `ReserveLights`
	/// compares requests against this limit.
	/// </summary>
	internal static unsafe uint GetLightCapacityLimit(StdTypes.DccLightVector *lights)
	{
		return GetMaxLightCount((StdTypes.DccLightAllocator*)((nint)lights + 8));
	}

	/// <summary>
	/// Passes the count straight to `AllocateDccLightMemory` with a second argument of zero. The
	/// allocator pointer is not used.
	/// </summary>
	internal static unsafe libdcc.GeLight* AllocateLights(StdTypes.DccLightAllocator *allocator, uint _Count)
	{
		return AllocateDccLightMemory(_Count, 0);
	}

	/// <summary>
	/// Works like `ReserveMeshes`, but with 180-byte light elements. The three words at 12, 16 and
	/// 20 are cleared first. A zero capacity returns false. For example, a capacity of 3 sets the
	/// capacity end to the start plus 540.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReserveLights(StdTypes.DccLightVector *lights, uint _Capacity)
	{
		*(int*)((nint)lights + 12) = 0;
		*(int*)((nint)lights + 16) = 0;
		*(int*)((nint)lights + 20) = 0;
		var result = default(bool);
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// Above the limit, DccLightVectorLengthError is called instead of allocating, and the words stay zero.
			if (GetLightCapacityLimit(lights) < _Capacity)
			{
				DccLightVectorLengthError();
			}
			else
			{
				*(libdcc.GeLight**)((nint)lights + 12) = AllocateLights((StdTypes.DccLightAllocator*)((nint)lights + 8), _Capacity);
				*(int*)((nint)lights + 16) = *(int*)((nint)lights + 12);
				*(int*)((nint)lights + 20) = (*(int*)((nint)lights + 12)) + (int)_Capacity * 180;
			}
			// Reached both after a successful allocation and after `DccLightVectorLengthError`.
			// Only the start word at offset 12 shows which one happened.
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Casts the holder to the storage type expected by `DestroyDccLightVectorBase`. The two
	/// layouts must stay compatible for this cast to work.
	/// </summary>
	internal static unsafe void ResetLights(StdTypes.DccLightVectorHolder *lights)
	{
		DestroyDccLightVectorBase((StdTypes.DccLightVectorStorage*)lights);
	}

	internal static unsafe void DestroyLight(libdcc.GeLight *_Ptr)
	{
	}

	internal static unsafe void DestroyLightElement(StdTypes.DccLightAllocator *allocator, libdcc.GeLight *_Ptr)
	{
		DestroyLight(_Ptr);
	}

	/// <summary>
	/// Walks the range in 180-byte steps and calls the per-element destroy for each light. The loop
	/// only stops on exact equality, so `_Last` must be `_First` plus a whole multiple of 180
	/// bytes.
	/// </summary>
	internal static unsafe void DestroyLightRange(libdcc.GeLight *_First, libdcc.GeLight *_Last, StdTypes.DccLightAllocator *_Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
	{
		while ((nint)_First != (nint)_Last)
		{
			DestroyLightElement(_Al, _First);
			_First = (libdcc.GeLight*)((nint)_First + 180);
		}
	}

	internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetLightIteratorTag(libdcc.GeLight **first, libdcc.GeLight **last)
	{
		return default(StdTypes._Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Hands the used range and the allocator at offset 8 to `DestroyDccLightElements`. The buffer
	/// itself stays allocated.
	/// </summary>
	internal static unsafe void DestroyLights(StdTypes.DccLightVector *lights, libdcc.GeLight *_First, libdcc.GeLight *_Last)
	{
		DestroyDccLightElements(_First, _Last, (StdTypes.DccLightAllocator*)((nint)lights + 8));
	}

	internal static unsafe void FreeLightBuffer(StdTypes.DccLightAllocator *allocator, libdcc.GeLight *_Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Light version of the teardown pattern. It destroys the used range [start, used end), then
	/// frees the buffer. After that, all three words are zeroed so the vector reads as empty.
	/// </summary>
	internal static unsafe void FreeLights(StdTypes.DccLightVector *lights)
	{
		if (*(int*)((nint)lights + 12) != 0)
		{
			DestroyLights(lights, *(libdcc.GeLight**)((nint)lights + 12), *(libdcc.GeLight**)((nint)lights + 16));
			// The count is the capacity span divided by the 180-byte stride. For example, 540
			// bytes gives 3. The used end at offset 16 only bounds the destroy step, not this
			// count.
			FreeLightBuffer((StdTypes.DccLightAllocator*)((nint)lights + 8), *(libdcc.GeLight**)((nint)lights + 12), (uint)((*(int*)((nint)lights + 20)) - (*(int*)((nint)lights + 12))) / 180u);
		}
		*(int*)((nint)lights + 12) = 0;
		*(int*)((nint)lights + 16) = 0;
		*(int*)((nint)lights + 20) = 0;
	}

	internal static unsafe StdTypes.AllocatorBase* CameraAllocatorIdentity(StdTypes.AllocatorBase *allocator, StdTypes.DccCameraAllocator *other)
	{
		return allocator;
	}

	internal static unsafe StdTypes.DccCameraAllocator* CameraAllocatorPointer(StdTypes.DccCameraAllocator *allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Returns the fixed maximum element count for camera vectors. The same constant-and-fallback
	/// shape is used as for lights.
	/// </summary>
	internal static unsafe uint GetMaxCameraCount(StdTypes.DccCameraAllocator *allocator)
	{
		uint maxCount = 63161283u;
		var result = default(uint);
		if (0u < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	internal static unsafe uint GetCameraCapacityLimit(StdTypes.DccCameraVector *cameras)
	{
		return GetMaxCameraCount((StdTypes.DccCameraAllocator*)((nint)cameras + 8));
	}

	internal static unsafe libdcc.GeCamera* AllocateCameras(StdTypes.DccCameraAllocator *allocator, uint _Count)
	{
		return AllocateDccCameraMemory(_Count, 0);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReserveCameras(StdTypes.DccCameraVector *cameras, uint _Capacity)
	{
		*(int*)((nint)cameras + 12) = 0;
		*(int*)((nint)cameras + 16) = 0;
		*(int*)((nint)cameras + 20) = 0;
		var result = default(bool);
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// Above the limit, DccCameraVectorLengthError is called instead of allocating, and the words stay zero.
			if (GetCameraCapacityLimit(cameras) < _Capacity)
			{
				DccCameraVectorLengthError();
			}
			else
			{
				*(libdcc.GeCamera**)((nint)cameras + 12) = AllocateCameras((StdTypes.DccCameraAllocator*)((nint)cameras + 8), _Capacity);
				*(int*)((nint)cameras + 16) = *(int*)((nint)cameras + 12);
				*(int*)((nint)cameras + 20) = (*(int*)((nint)cameras + 12)) + (int)_Capacity * 68;
			}
			result = true;
		}
		return result;
	}

	internal static unsafe void ResetCameras(StdTypes.DccCameraVectorHolder *cameras)
	{
		DestroyDccCameraVectorBase((StdTypes.DccCameraVectorStorage*)cameras);
	}

	internal static unsafe void DestroyCamera(libdcc.GeCamera *_Ptr)
	{
	}

	internal static unsafe void DestroyCameraElement(StdTypes.DccCameraAllocator *allocator, libdcc.GeCamera *_Ptr)
	{
		DestroyCamera(_Ptr);
	}

	/// <summary>
	/// Steps through cameras 68 bytes at a time. The range length must be a whole multiple of 68,
	/// because the loop only ends when `_First` equals `_Last` exactly.
	/// </summary>
	internal static unsafe void DestroyCameraRange(libdcc.GeCamera *_First, libdcc.GeCamera *_Last, StdTypes.DccCameraAllocator *_Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
	{
		while ((nint)_First != (nint)_Last)
		{
			DestroyCameraElement(_Al, _First);
			_First = (libdcc.GeCamera*)((nint)_First + 68);
		}
	}

	internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetCameraIteratorTag(libdcc.GeCamera **first, libdcc.GeCamera **last)
	{
		return default(StdTypes._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyCameras(StdTypes.DccCameraVector *cameras, libdcc.GeCamera *_First, libdcc.GeCamera *_Last)
	{
		DestroyDccCameraElements(_First, _Last, (StdTypes.DccCameraAllocator*)((nint)cameras + 8));
	}

	internal static unsafe void FreeCameraBuffer(StdTypes.DccCameraAllocator *allocator, libdcc.GeCamera *_Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Teardown for camera vectors. It destroys the used range, frees the buffer sized by capacity
	/// span divided by 68, and always zeroes the three words afterwards.
	/// </summary>
	internal static unsafe void FreeCameras(StdTypes.DccCameraVector *cameras)
	{
		if (*(int*)((nint)cameras + 12) != 0)
		{
			DestroyCameras(cameras, *(libdcc.GeCamera**)((nint)cameras + 12), *(libdcc.GeCamera**)((nint)cameras + 16));
			FreeCameraBuffer((StdTypes.DccCameraAllocator*)((nint)cameras + 8), *(libdcc.GeCamera**)((nint)cameras + 12), (uint)((*(int*)((nint)cameras + 20)) - (*(int*)((nint)cameras + 12))) / 68u);
		}
		*(int*)((nint)cameras + 12) = 0;
		*(int*)((nint)cameras + 16) = 0;
		*(int*)((nint)cameras + 20) = 0;
	}

	internal static unsafe StdTypes.AllocatorBase* NodeAnimationAllocatorIdentity(StdTypes.AllocatorBase *allocator, StdTypes.NodeAnimationAllocator *other)
	{
		return allocator;
	}

	internal static unsafe StdTypes.NodeAnimationAllocator* NodeAnimationAllocatorPointer(StdTypes.NodeAnimationAllocator *allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Returns the fixed maximum element count for node-animation vectors.
	/// </summary>
	internal static unsafe uint GetMaxNodeAnimationCount(StdTypes.NodeAnimationAllocator *allocator)
	{
		uint maxCount = 76695844u;
		var result = default(uint);
		if (0u < maxCount)
		{
			result = maxCount;
		}
		else
		{
			result = 1u;
		}
		return result;
	}

	internal static unsafe uint GetNodeAnimationCapacityLimit(StdTypes.NodeAnimationVector *animations)
	{
		return GetMaxNodeAnimationCount((StdTypes.NodeAnimationAllocator*)((nint)animations + 8));
	}

	internal static unsafe GeNodeAnimation* AllocateNodeAnimations(StdTypes.NodeAnimationAllocator *allocator, uint _Count)
	{
		return AllocateNodeAnimationMemory(_Count, 0);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReserveNodeAnimations(StdTypes.NodeAnimationVector *animations, uint _Capacity)
	{
		*(int*)((nint)animations + 12) = 0;
		*(int*)((nint)animations + 16) = 0;
		*(int*)((nint)animations + 20) = 0;
		var result = default(bool);
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			// Above the limit, NodeAnimationVectorLengthError is called instead of allocating, and the words stay zero.
			if (GetNodeAnimationCapacityLimit(animations) < _Capacity)
			{
				NodeAnimationVectorLengthError();
			}
			else
			{
				*(GeNodeAnimation**)((nint)animations + 12) = AllocateNodeAnimations((StdTypes.NodeAnimationAllocator*)((nint)animations + 8), _Capacity);
				*(int*)((nint)animations + 16) = *(int*)((nint)animations + 12);
				*(int*)((nint)animations + 20) = (*(int*)((nint)animations + 12)) + (int)_Capacity * 56;
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// These three reset helpers each reinterpret their holder as the matching storage type. They
	/// then pass it to that type's base destroy routine, so each holder layout must match its
	/// storage layout.
	/// </summary>
	internal static unsafe void ResetAnimationChannels(StdTypes.NodeAnimationVectorHolder *channels)
	{
		DestroyNodeAnimationVectorBase((StdTypes.NodeAnimationVectorStorage*)channels);
	}

	internal static unsafe void ResetAnimationTracks(StdTypes.NodeAnimationKeysVectorHolder *tracks)
	{
		DestroyNodeAnimationKeysVectorBase((StdTypes.NodeAnimationKeysVectorStorage*)tracks);
	}

	internal static unsafe void ResetAnimationBlocks(StdTypes.AnimationKeyVectorHolder *blocks)
	{
		DestroyAnimationKeyVectorBase((StdTypes.AnimationKeyVectorStorage*)blocks);
	}

	internal static unsafe void DestroyAnimationKey(GeAnimationKey *_Ptr)
	{
	}

	internal static unsafe void DestroyAnimationKeyElement(StdTypes.AnimationKeyAllocator *allocator, GeAnimationKey *_Ptr)
	{
		DestroyAnimationKey(_Ptr);
	}

	/// <summary>
	/// Walks animation keys in 12-byte steps. The per-element call has an empty body, so the walk
	/// itself changes no memory.
	/// </summary>
	internal static unsafe void DestroyAnimationKeyRange(GeAnimationKey *_First, GeAnimationKey *_Last, StdTypes.AnimationKeyAllocator *_Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
	{
		while ((nint)_First != (nint)_Last)
		{
			DestroyAnimationKeyElement(_Al, _First);
			_First = (GeAnimationKey*)((nint)_First + 12);
		}
	}

	internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetAnimationKeyIteratorTag(GeAnimationKey **first, GeAnimationKey **last)
	{
		return default(StdTypes._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyAnimationKeys(StdTypes.AnimationKeyVector *keys, GeAnimationKey *_First, GeAnimationKey *_Last)
	{
		DestroyAnimationKeyElements(_First, _Last, (StdTypes.AnimationKeyAllocator*)((nint)keys + 8));
	}

	internal static unsafe void FreeAnimationKeyBuffer(StdTypes.AnimationKeyAllocator *allocator, GeAnimationKey *_Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Teardown for animation-key vectors. The buffer count is the capacity span divided by 12. For
	/// example, 36 bytes gives 3 keys. All three words are zeroed afterwards.
	/// </summary>
	internal static unsafe void FreeAnimationKeys(StdTypes.AnimationKeyVector *keys)
	{
		if (*(int*)((nint)keys + 12) != 0)
		{
			DestroyAnimationKeys(keys, *(GeAnimationKey**)((nint)keys + 12), *(GeAnimationKey**)((nint)keys + 16));
			FreeAnimationKeyBuffer((StdTypes.AnimationKeyAllocator*)((nint)keys + 8), *(GeAnimationKey**)((nint)keys + 12), (uint)((*(int*)((nint)keys + 20)) - (*(int*)((nint)keys + 12))) / 12u);
		}
		*(int*)((nint)keys + 12) = 0;
		*(int*)((nint)keys + 16) = 0;
		*(int*)((nint)keys + 20) = 0;
	}

	/// <summary>
	/// Always runs DestructNodeAnimationKeys. Bit 0 of flags also frees the storage itself. The return value is the
	/// incoming pointer, which after a delete must not be dereferenced.
	/// </summary>
	internal static unsafe void* DisposeNodeAnimationKeys(GeNodeAnimationKeys *keys, uint flags)
	{
		DestructNodeAnimationKeys(keys);
		if ((flags & 1) != 0u)
		{
			delete(keys);
		}
		void * result = keys;
		return result;
	}

	internal static unsafe void DestroyNodeAnimationKeys(GeNodeAnimationKeys *_Ptr)
	{
		// Passes flag 0 so only DestructNodeAnimationKeys runs and the storage is kept; the enclosing buffer is freed as
		// a whole later.
		DisposeNodeAnimationKeys(_Ptr, 0u);
	}

	internal static unsafe void DestroyNodeAnimationKeysElement(StdTypes.NodeAnimationKeysAllocator *allocator, GeNodeAnimationKeys *_Ptr)
	{
		DestroyNodeAnimationKeys(_Ptr);
	}

	/// <summary>
	/// Each entry is 244 bytes, and each entry gets the DestructNodeAnimationKeys cleanup before the buffer is released.
	/// </summary>
	internal static unsafe void DestroyNodeAnimationKeysRange(GeNodeAnimationKeys *_First, GeNodeAnimationKeys *_Last, StdTypes.NodeAnimationKeysAllocator *_Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
	{
		while ((nint)_First != (nint)_Last)
		{
			DestroyNodeAnimationKeysElement(_Al, _First);
			_First = (GeNodeAnimationKeys*)((nint)_First + 244);
		}
	}

	internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetNodeAnimationKeysIteratorTag(GeNodeAnimationKeys **first, GeNodeAnimationKeys **last)
	{
		return default(StdTypes._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyNodeAnimationKeysArray(StdTypes.NodeAnimationKeysVector *list, GeNodeAnimationKeys *_First, GeNodeAnimationKeys *_Last)
	{
		DestroyNodeAnimationKeysElements(_First, _Last, (StdTypes.NodeAnimationKeysAllocator*)((nint)list + 8));
	}

	internal static unsafe void FreeNodeAnimationKeysBuffer(StdTypes.NodeAnimationKeysAllocator *allocator, GeNodeAnimationKeys *_Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Teardown for lists of 244-byte key sets. Each entry in the used range first gets
	/// `DestructNodeAnimationKeys` through the range destroy. Then the whole buffer is freed in one
	/// `delete`, and the words are cleared.
	/// </summary>
	internal static unsafe void FreeNodeAnimationKeysList(StdTypes.NodeAnimationKeysVector *list)
	{
		if (*(int*)((nint)list + 12) != 0)
		{
			DestroyNodeAnimationKeysArray(list, *(GeNodeAnimationKeys**)((nint)list + 12), *(GeNodeAnimationKeys**)((nint)list + 16));
			FreeNodeAnimationKeysBuffer((StdTypes.NodeAnimationKeysAllocator*)((nint)list + 8), *(GeNodeAnimationKeys**)((nint)list + 12), (uint)((*(int*)((nint)list + 20)) - (*(int*)((nint)list + 12))) / 244u);
		}
		*(int*)((nint)list + 12) = 0;
		*(int*)((nint)list + 16) = 0;
		*(int*)((nint)list + 20) = 0;
	}

	/// <summary>
	/// Same pattern as DisposeNodeAnimationKeys: DestructNodeAnimation always runs, and bit 0 of flags frees the
	/// storage.
	/// </summary>
	internal static unsafe void* DisposeNodeAnimation(GeNodeAnimation *animation, uint flags)
	{
		DestructNodeAnimation(animation);
		if ((flags & 1) != 0u)
		{
			delete(animation);
		}
		void * result = animation;
		return result;
	}

	/// <summary>
	/// Passes flag 0, so only `DestructNodeAnimation` runs. The element memory belongs to the
	/// vector buffer, which is freed as a whole afterwards.
	/// </summary>
	internal static unsafe void DestroyNodeAnimation(GeNodeAnimation *_Ptr)
	{
		DisposeNodeAnimation(_Ptr, 0u);
	}

	internal static unsafe void DestroyNodeAnimationElement(StdTypes.NodeAnimationAllocator *allocator, GeNodeAnimation *_Ptr)
	{
		DestroyNodeAnimation(_Ptr);
	}

	/// <summary>
	/// The loop compares addresses for equality, so the range must span a whole number of 56-byte
	/// animations.
	/// </summary>
	internal static unsafe void DestroyNodeAnimationRange(GeNodeAnimation *_First, GeNodeAnimation *_Last, StdTypes.NodeAnimationAllocator *_Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
	{
		while ((nint)_First != (nint)_Last)
		{
			DestroyNodeAnimationElement(_Al, _First);
			// Steps 56 bytes at a time, and each animation gets DestructNodeAnimation cleanup.
			_First = (GeNodeAnimation*)((nint)_First + 56);
		}
	}

	internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetNodeAnimationIteratorTag(GeNodeAnimation **first, GeNodeAnimation **last)
	{
		return default(StdTypes._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe void DestroyNodeAnimations(StdTypes.NodeAnimationVector *animations, GeNodeAnimation *_First, GeNodeAnimation *_Last)
	{
		DestroyNodeAnimationElements(_First, _Last, (StdTypes.NodeAnimationAllocator*)((nint)animations + 8));
	}

	internal static unsafe void FreeNodeAnimationBuffer(StdTypes.NodeAnimationAllocator *allocator, GeNodeAnimation *_Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Teardown for node-animation vectors. It destructs each animation in the used range, frees
	/// the buffer using the capacity span divided by 56, then zeroes offsets 12, 16 and 20.
	/// </summary>
	internal static unsafe void FreeNodeAnimations(StdTypes.NodeAnimationVector *animations)
	{
		if (*(int*)((nint)animations + 12) != 0)
		{
			DestroyNodeAnimations(animations, *(GeNodeAnimation**)((nint)animations + 12), *(GeNodeAnimation**)((nint)animations + 16));
			FreeNodeAnimationBuffer((StdTypes.NodeAnimationAllocator*)((nint)animations + 8), *(GeNodeAnimation**)((nint)animations + 12), (uint)((*(int*)((nint)animations + 20)) - (*(int*)((nint)animations + 12))) / 56u);
		}
		*(int*)((nint)animations + 12) = 0;
		*(int*)((nint)animations + 16) = 0;
		*(int*)((nint)animations + 20) = 0;
	}

	/// <summary>
	/// Writes all sixteen elements by row and column through `ComputeElementAddress`. The first
	/// index is the row and the second the column. Returns the same matrix so calls can be chained.
	/// </summary>
	internal static unsafe libmaths.GeMatrix44* SetMatrix44Elements(libmaths.GeMatrix44 *matrix, float m00, float m01, float m02, float m03, float m10, float m11, float m12, float m13, float m20, float m21, float m22, float m23, float m30, float m31, float m32, float m33)
	{
		*ComputeElementAddress(matrix, 0, 0) = m00;
		*ComputeElementAddress(matrix, 0, 1) = m01;
		*ComputeElementAddress(matrix, 0, 2) = m02;
		*ComputeElementAddress(matrix, 0, 3) = m03;
		*ComputeElementAddress(matrix, 1, 0) = m10;
		*ComputeElementAddress(matrix, 1, 1) = m11;
		*ComputeElementAddress(matrix, 1, 2) = m12;
		*ComputeElementAddress(matrix, 1, 3) = m13;
		*ComputeElementAddress(matrix, 2, 0) = m20;
		*ComputeElementAddress(matrix, 2, 1) = m21;
		*ComputeElementAddress(matrix, 2, 2) = m22;
		*ComputeElementAddress(matrix, 2, 3) = m23;
		*ComputeElementAddress(matrix, 3, 0) = m30;
		*ComputeElementAddress(matrix, 3, 1) = m31;
		*ComputeElementAddress(matrix, 3, 2) = m32;
		*ComputeElementAddress(matrix, 3, 3) = m33;
		return matrix;
	}

	/// <summary>
	/// Delegates to `CrossVector3` with the same argument order and returns `destination`. The
	/// result can then feed straight into another call.
	/// </summary>
	internal static unsafe libmaths.GeVector3* ComputeVector3Into(libmaths.GeVector3 *vector, libmaths.GeVector3 *destination, libmaths.GeVector3 *rhs)
	{
		CrossVector3(vector, destination, rhs);
		return destination;
	}

	/// <summary>
	/// Multiplies and adds in double, then narrows to float only once. For example, (3, 4) gives
	/// 25.
	/// </summary>
	internal static unsafe float GetVector2LengthSquared(libmaths.GeVector2 *vector)
	{
		return (float)((*(float*)vector) * (double)(*(float*)vector) + (*(float*)((nint)vector + 4)) * (double)(*(float*)((nint)vector + 4)));
	}

	internal static void CopyCachedValue()
	{
		btv = btu;
	}

	/// <summary>
	/// Writes `vector` minus `rhs` into `destination` through `SetVector2`, leaving both inputs
	/// unchanged. For example, (5, 2) minus (1, 3) gives (4, -1).
	/// </summary>
	internal static unsafe libmaths.GeVector2* SubtractVector2Into(libmaths.GeVector2 *vector, libmaths.GeVector2 *destination, libmaths.GeVector2 *rhs)
	{
		SetVector2(destination, (float)((*(float*)vector) - (double)(*(float*)rhs)), (float)((*(float*)((nint)vector + 4))-(double)(*(float*)((nint)rhs + 4))));
		return destination;
	}

	/// <summary>
	/// Treats the 3×3 matrix as rows of three floats, each row 12 bytes wide. For example, row 2,
	/// column 1 is read at byte offset 2·12 + 1·4 = 28.
	/// </summary>
	internal static unsafe float GetMatrix33Element(libmaths.GeMatrix33 *matrix, int row, int column)
	{
		return (float)(*(float*)((nint)matrix + row * 12 + column * 4));
	}

	/// <summary>
	/// Transforms a 2D point using the row-vector form: x' = m00·x + m10·y + m20 and y' = m01·x +
	/// m11·y + m21. Row 2 is added unscaled, so it acts as the translation. Both inputs are read
	/// into locals first, so the source and destination may be the same memory.
	/// </summary>
	internal static unsafe void TransformPoint2DRaw(libmaths.GeMatrix33 *matrix, float *pSource, float *pDestination)
	{
		var x = default(float);
		var y = default(float);
		x = (float)(*pSource);
		y = (float)(*(float*)((nint)pSource + 4));
		*pDestination = (float)((double)GetMatrix33Element(matrix, 0, 0) * x + (double)GetMatrix33Element(matrix, 1, 0) * y + GetMatrix33Element(matrix, 2, 0));
		*(float*)((nint)pDestination + 4) = (float)((double)GetMatrix33Element(matrix, 0, 1) * x + (double)GetMatrix33Element(matrix, 1, 1) * y + GetMatrix33Element(matrix, 2, 1));
	}

	internal static unsafe void TransformVector2(libmaths.GeMatrix33 *matrix, libmaths.GeVector2 *source, libmaths.GeVector2 *destination)
	{
		TransformPoint2DRaw(matrix, (float*)source, (float*)destination);
	}

	/// <summary>
	/// Forwards to `MultiplyMatrixVector2` with the matrix first and returns `destination`.
	/// </summary>
	internal static unsafe libmaths.GeVector2* TransformVector2Into(libmaths.GeMatrix33 *matrix, libmaths.GeVector2 *destination, libmaths.GeVector2 *vector)
	{
		MultiplyMatrixVector2(matrix, destination, vector);
		return destination;
	}

	/// <summary>
	/// Puts the vector first and the matrix last, then reorders them for `TransformVector2Into`.
	/// The result is written to `destination` and returned.
	/// </summary>
	internal static unsafe libmaths.GeVector2* MultiplyVector2ByMatrix33(libmaths.GeVector2 *vector, libmaths.GeVector2 *destination, libmaths.GeMatrix33 *rhs)
	{
		TransformVector2Into(rhs, destination, vector);
		return destination;
	}

	/// <summary>
	/// SinCos takes sine before cosine, so the two out-pointers are passed in swapped order on
	/// purpose.
	/// </summary>
	internal static unsafe void ComputeSinCos(float f, float *c, float *s)
	{
		SinCos(f, s, c);
	}

	/// <summary>
	/// Uses the same 12-byte row and 4-byte column layout as `GetMatrix33Element`. It returns the
	/// address rather than the value, so callers can write through it.
	/// </summary>
	internal static unsafe float* GetMatrix33ElementPointer(libmaths.GeMatrix33 *matrix, int row, int column)
	{
		return (float*)((nint)matrix + row * 12 + column * 4);
	}

	internal static unsafe libmaths.GeMatrix33* SetMatrix33Elements(libmaths.GeMatrix33 *matrix, float m00, float m01, float m02, float m10, float m11, float m12, float m20, float m21, float m22)
	{
		*GetMatrix33ElementPointer(matrix, 0, 0) = m00;
		*GetMatrix33ElementPointer(matrix, 0, 1) = m01;
		*GetMatrix33ElementPointer(matrix, 0, 2) = m02;
		*GetMatrix33ElementPointer(matrix, 1, 0) = m10;
		*GetMatrix33ElementPointer(matrix, 1, 1) = m11;
		*GetMatrix33ElementPointer(matrix, 1, 2) = m12;
		*GetMatrix33ElementPointer(matrix, 2, 0) = m20;
		*GetMatrix33ElementPointer(matrix, 2, 1) = m21;
		*GetMatrix33ElementPointer(matrix, 2, 2) = m22;
		return matrix;
	}

	/// <summary>
	/// Forwards to `MultiplyMatrixVector3` and returns `destination`. `MultiplyVector3ByMatrix44`
	/// below reuses it with its arguments reordered.
	/// </summary>
	internal static unsafe libmaths.GeVector3* TransformVector3Into(libmaths.GeMatrix44 *matrix, libmaths.GeVector3 *destination, libmaths.GeVector3 *vector)
	{
		MultiplyMatrixVector3(matrix, destination, vector);
		return destination;
	}

	internal static unsafe libmaths.GeVector3* MultiplyVector3ByMatrix44(libmaths.GeVector3 *vector, libmaths.GeVector3 *destination, libmaths.GeMatrix44 *rhs)
	{
		TransformVector3Into(rhs, destination, vector);
		return destination;
	}

	/// <summary>
	/// Returns an address inside the galleria object at byte offset 56100. Nothing is copied, so
	/// the pointer is only valid while that object is.
	/// </summary>
	internal static unsafe BrabeDor.CaUserInterfaceWidgets* GetUserInterfaceWidgets(cGalleria *galleria)
	{
		return (BrabeDor.CaUserInterfaceWidgets*)((nint)galleria + 56100);
	}

	/// <summary>
	/// Writes the axis into row 2, columns 0 to 2. Column 3 of that row is left as it was.
	/// `SetMatrixYAxis` and `SetMatrixXAxis` do the same for rows 1 and 0.
	/// </summary>
	internal static unsafe void SetMatrixZAxis(libmaths.GeMatrix44 *matrix, libmaths.GeVector3 *axis)
	{
		*ComputeElementAddress(matrix, 2, 0) = GetVector3X(axis);
		*ComputeElementAddress(matrix, 2, 1) = GetVector3Y(axis);
		*ComputeElementAddress(matrix, 2, 2) = GetVector3Z(axis);
	}

	internal static unsafe void SetMatrixYAxis(libmaths.GeMatrix44 *matrix, libmaths.GeVector3 *axis)
	{
		*ComputeElementAddress(matrix, 1, 0) = GetVector3X(axis);
		*ComputeElementAddress(matrix, 1, 1) = GetVector3Y(axis);
		*ComputeElementAddress(matrix, 1, 2) = GetVector3Z(axis);
	}

	internal static unsafe void SetMatrixXAxis(libmaths.GeMatrix44 *matrix, libmaths.GeVector3 *axis)
	{
		*ComputeElementAddress(matrix, 0, 0) = GetVector3X(axis);
		*ComputeElementAddress(matrix, 0, 1) = GetVector3Y(axis);
		*ComputeElementAddress(matrix, 0, 2) = GetVector3Z(axis);
	}

	/// <summary>
	/// Reads the node pointer stored at byte offset 76 of the renderer.
	/// </summary>
	internal static unsafe GeNode* GetRendererNode(GeMeshRenderer *renderer)
	{
		return *(GeNode**)((nint)renderer + 76);
	}

	/// <summary>
	/// Tests bit 2 of the 32-bit word at offset 12. For example, a word of 4 or 6 gives true, and 3
	/// gives false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasRendererFlag(GeMeshRenderer *renderer)
	{
		return ((((*(int*)((nint)renderer + 12)) >> 2) & 1) != 0) ? true : false;
	}

	/// <summary>
	/// Delegates to `ScaleMatrix44Elements` with the source, destination and factor, and returns
	/// `destination`.
	/// </summary>
	internal static unsafe libmaths.GeMatrix44* ScaleMatrix44Into(libmaths.GeMatrix44 *matrix, libmaths.GeMatrix44 *destination, float scale)
	{
		ScaleMatrix44Elements(matrix, destination, scale);
		return destination;
	}

	/// <summary>
	/// Multiplies component by component in place and returns `vector`. For example, (2, 3) times
	/// (4, 0.5) becomes (8, 1.5).
	/// </summary>
	internal static unsafe libmaths.GeVector2* MultiplyVector2Components(libmaths.GeVector2 *vector, libmaths.GeVector2 *rhs)
	{
		*(float*)vector = (float)((*(float*)vector) * (double)(*(float*)rhs));
		*(float*)((nint)vector + 4) = (float)((*(float*)((nint)vector + 4))*(double)(*(float*)((nint)rhs + 4)));
		return vector;
	}

	/// <summary>
	/// The mask clears only bit 29 before the new value is ORed back in, so all other bits keep
	/// their state. For example, a word of 0 with `Set` true becomes 0x20000000.
	/// </summary>
	internal static unsafe void SetEntityControlBit29(GeEntityControl *control, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Set)
	{
		var Set2 = (Set) ? true : false;
		*(int*)control = (*(int*)control & unchecked((int)0xdfffffff)) | ((Set2 ? 1 : 0) << 29);
	}

	/// <summary>
	/// Same as the bit-29 setter, but for bit 28. For example, a word of 0x30000000 with `Set`
	/// false becomes 0x20000000.
	/// </summary>
	internal static unsafe void SetEntityControlBit28(GeEntityControl *control, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Set)
	{
		var Set2 = (Set) ? true : false;
		*(int*)control = (*(int*)control & unchecked((int)0xefffffff)) | ((Set2 ? 1 : 0) << 28);
	}

	/// <summary>
	/// Reads the 32-bit value at byte offset 56 of the model.
	/// </summary>
	internal static unsafe int GetModelId(CaGalleryModel *model)
	{
		return *(int*)((nint)model + 56);
	}

	/// <summary>
	/// Does nothing unless `IsGalleryEnabled` is true. It then looks up two object names stored in
	/// the galleria, at offsets 14120 and 14144.
	/// </summary>
	internal static unsafe void UpdateGalleryEntities(cGalleria *galleria)
	{
		var enabled = true;
		if (IsGalleryEnabled(galleria) == enabled)
		{
			// If the first name is not found, its slot at 14168 and the shared pair at 14112 are
			// zeroed. If it is found, the slot is replaced with the entity's owner, but only when
			// the slot was already nonzero.
			var entity = FindObjectByName(galleria, (libcore.ObjectName*)((nint)galleria + 14120));
			if (entity == null)
			{
				*(int*)((nint)galleria + 14168) = 0;
				*(int*)((nint)galleria + 14112) = 0;
				*(float*)((nint)galleria + 14112 + 4) = 0f;
			}
			else
			{
				if (*(int*)((nint)galleria + 14168) != 0)
				{
					*(int*)((nint)galleria + 14168) = (int)GetEntityOwner(entity);
				}
			}
			// The second lookup follows the same rules, using slot 14172. A miss here also zeroes
			// the shared pair at 14112, even if the first lookup succeeded.
			entity = FindObjectByName(galleria, (libcore.ObjectName*)((nint)galleria + 14144));
			if (entity == null)
			{
				*(int*)((nint)galleria + 14172) = 0;
				*(int*)((nint)galleria + 14112) = 0;
				*(float*)((nint)galleria + 14112 + 4) = 0f;
			}
			else
			{
				if (*(int*)((nint)galleria + 14172) != 0)
				{
					*(int*)((nint)galleria + 14172) = (int)GetEntityOwner(entity);
				}
			}
		}
	}

	/// <summary>
	/// Creates the textures before EnableGalleriaReflections, so EnableGalleriaReflections runs with them present.
	/// </summary>
	internal static unsafe void EnableReflections(cGalleria *galleria)
	{
		CreateReflectionTextures();
		EnableGalleriaReflections(galleria, true);
	}

	/// <summary>
	/// Calls DisableGalleriaReflections before destroying the textures, the reverse of the enable order, so nothing refers
	/// to them when they go away.
	/// </summary>
	internal static unsafe void DisableReflections(cGalleria *galleria)
	{
		DisableGalleriaReflections(galleria, true);
		DestroyReflectionTextures();
	}

	/// <summary>
	/// Counts 2-byte characters up to the first zero terminator, so the buffer must contain one.
	/// </summary>
	internal static unsafe int GetStringLength(libcore.WideBuffer1000 *text)
	{
		return (int)wcslen((char*)text);
	}

	/// <summary>
	/// Copies the first `length` characters, starting at index 0, through
	/// `CopyWideBufferSubstring`. Returns `destination`.
	/// </summary>
	internal static unsafe libcore.WideBuffer1000* CopyStringLeft(libcore.WideBuffer1000 *source, libcore.WideBuffer1000 *destination, uint length)
	{
		CopyWideBufferSubstring(source, destination, 0u, length);
		return destination;
	}

	/// <summary>
	/// The index counts 2-byte characters. For example, index 3 reads bytes 6 and 7 of the buffer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
	internal static unsafe char GetCharAt(libcore.WideBuffer1000 *text, int index)
	{
		return (char)(*(ushort*)((nint)text + index * 2));
	}

	/// <summary>
	/// Copies the last `length` characters. For example, a 10-character source with length 4 starts
	/// copying at index 6. Clamping keeps the start from going negative: a length of 15 becomes 10,
	/// which starts at index 0.
	/// </summary>
	internal static unsafe libcore.WideBuffer1000* CopyStringRight(libcore.WideBuffer1000 *source, libcore.WideBuffer1000 *destination, uint length)
	{
		var sourceLength = (uint)GetStringLength(source);
		if (length > sourceLength)
		{
			length = sourceLength;
		}
		CopyWideBufferSubstring(source, destination, sourceLength-length, length);
		return destination;
	}

	/// <summary>
	/// Adds `rhs` into `vector` in place and returns `vector`. Each sum is done in double and then
	/// narrowed.
	/// </summary>
	internal static unsafe libmaths.GeVector2* AddVector2(libmaths.GeVector2 *vector, libmaths.GeVector2 *rhs)
	{
		*(float*)vector = (float)((*(float*)vector) + (double)(*(float*)rhs));
		*(float*)((nint)vector + 4) = (float)((*(float*)((nint)vector + 4))+(double)(*(float*)((nint)rhs + 4)));
		return vector;
	}

	/// <summary>
	/// Scales both components in place. For example, (2, -1) scaled by 3 becomes (6, -3).
	/// </summary>
	internal static unsafe libmaths.GeVector2* ScaleVector2(libmaths.GeVector2 *vector, float rhs)
	{
		*(float*)vector = (float)((*(float*)vector) * (double)rhs);
		*(float*)((nint)vector + 4) = (float)((*(float*)((nint)vector + 4)) * (double)rhs);
		return vector;
	}

	/// <summary>
	/// When the squared length is not above NormalizeThresholdVector2, the vector is left unchanged and the squared
	/// length is returned. Otherwise both components are scaled by InverseSquareRoot of the squared length,
	/// and that factor is returned.
	/// </summary>
	internal static unsafe float NormalizeVector2(libmaths.GeVector2 *vector)
	{
		// The variable first holds the squared length. It is only replaced by the scale factor
		// inside the branch, which is why the return value means different things on the two
		// paths.
		var factor = GetVector2LengthSquared(vector);
		if ((double)factor > (NormalizeThresholdVector2))
		{
			factor = InverseSquareRoot(factor);
			*(float*)vector = (float)((*(float*)vector) * (double)factor);
			*(float*)((nint)vector + 4) = (float)((*(float*)((nint)vector + 4))*(double)factor);
		}
		return factor;
	}

	/// <summary>
	/// Subtracts `rhs` from `vector` in place, unlike `SubtractVector2Into`, which writes to a
	/// separate destination.
	/// </summary>
	internal static unsafe libmaths.GeVector2* SubtractVector2(libmaths.GeVector2 *vector, libmaths.GeVector2 *rhs)
	{
		*(float*)vector = (float)((*(float*)vector) - (double)(*(float*)rhs));
		*(float*)((nint)vector + 4) = (float)((*(float*)((nint)vector + 4))-(double)(*(float*)((nint)rhs + 4)));
		return vector;
	}

	/// <summary>
	/// Same in-place component product as `MultiplyVector2Components`.
	/// </summary>
	internal static unsafe libmaths.GeVector2* MultiplyVector2(libmaths.GeVector2 *vector, libmaths.GeVector2 *scale)
	{
		*(float*)vector = (float)((*(float*)vector) * (double)(*(float*)scale));
		*(float*)((nint)vector + 4) = (float)((*(float*)((nint)vector + 4))*(double)(*(float*)((nint)scale + 4)));
		return vector;
	}

	/// <summary>
	/// Sets the first corner, at offset 0, to (0, 0) and the second, at offset 8, to (1, 1). This
	/// covers the unit square of texture coordinates.
	/// </summary>
	internal static unsafe void ResetUVRectangle(GeUVRectangle *rectangle)
	{
		SetVector2X((libmaths.GeVector2*)rectangle, 0f);
		SetVector2Y((libmaths.GeVector2*)rectangle, 0f);
		SetVector2X((libmaths.GeVector2*)((nint)rectangle + 8), 1f);
		SetVector2Y((libmaths.GeVector2*)((nint)rectangle + 8), 1f);
	}

	/// <summary>
	/// True when the 32-bit value at offset 30984 of the preferences is nonzero.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsGalleryOptionEnabled(CaGalleryPreferences *preferences)
	{
		var flag = default(int);
		if (*(int*)((nint)preferences + 30984) != 0)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return (flag != 0) ? true : false;
	}

	/// <summary>
	/// True only when the value at offset 30916 is strictly positive. Zero and negative values give
	/// false.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasPositiveGalleryCount(CaGalleryPreferences *preferences)
	{
		var flag = default(int);
		if (*(int*)((nint)preferences + 30916) > 0)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return (flag != 0) ? true : false;
	}

	/// <summary>
	/// Reads from the object returned by `TheGalleryPreferences()`, at offset 29856, not from the
	/// galleria passed in.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsGalleryPreferenceSet(cGalleria *galleria)
	{
		var flag = default(byte);
		if (*(int*)((nint)TheGalleryPreferences() + 29856) != 0)
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return ((flag) != 0) ? true : false;
	}

	/// <summary>
	/// Returns the properties pointer stored at offset 56 of the artwork. The properties are not
	/// copied.
	/// </summary>
	internal static unsafe CaGalleryArtworkPropertiesV3* GetArtworkProperties(CaGalleryArtwork *artwork)
	{
		return *(CaGalleryArtworkPropertiesV3**)((nint)artwork + 56);
	}

	/// <summary>
	/// Stores the four edges in the order Left, Top, Right, Bottom, at byte offsets 0, 4, 8 and 12.
	/// </summary>
	internal static unsafe void SetRect(FRECT *rect, float Left, float Top, float Right, float Bottom)
	{
		*(float*)rect = Left;
		*(float*)((nint)rect + 4) = Top;
		*(float*)((nint)rect + 8) = Right;
		*(float*)((nint)rect + 12) = Bottom;
	}

	/// <summary>
	/// Any nonzero byte at offset 62 counts as enabled. `UpdateGalleryEntities` depends on this
	/// check.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsGalleryEnabled(cGalleria *galleria)
	{
		return (((*(byte*)((nint)galleria + 62)) != 0) ? true : false);
	}

	/// <summary>
	/// Sets all four 32-bit fields to -1 and returns the same rectangle.
	/// </summary>
	internal static unsafe GeRect* InvalidateRect(GeRect *rect)
	{
		*(int*)rect = -1;
		*(int*)((nint)rect + 4) = -1;
		*(int*)((nint)rect + 8) = -1;
		*(int*)((nint)rect + 12) = -1;
		return rect;
	}

	/// <summary>
	/// Sets `bxj` to three times `bxi`, computing in double before narrowing to float.
	/// </summary>
	internal static void UpdateCachedScale()
	{
		bxj = (float)(3.0 * bxi);
	}

	/// <summary>
	/// Resets a layout model in place. Four name buffers, each 1024 bytes, are cleared at offsets
	/// 0, 1024, 2048 and 3072. The int at 4096 becomes -1, and the three byte flags at 4100 to 4102
	/// become 0. The object name, int and vector that follow are cleared. A fifth name is cleared
	/// at 4144, and the fields at 5168 and 5172 are set to 33 and 1.0.
	/// </summary>
	internal static unsafe CaGalleryLayout.CaModel* InitializeModel(CaGalleryLayout.CaModel *model)
	{
		ClearBitmapName((libcore.BitmapName*)model);
		ClearBitmapName((libcore.BitmapName*)((nint)model + 1024));
		ClearBitmapName((libcore.BitmapName*)((nint)model + 2048));
		ClearBitmapName((libcore.BitmapName*)((nint)model + 3072));
		*(int*)((nint)model + 4096) = -1;
		*(sbyte*)((nint)model + 4100) = 0;
		*(sbyte*)((nint)model + 4101) = 0;
		*(sbyte*)((nint)model + 4102) = 0;
		ClearObjectName((libcore.ObjectName*)((nint)model + 4103));
		*(int*)((nint)model + 4128) = 0;
		ZeroVectorLite((libmaths.GeVector3Lite*)((nint)model + 4132));
		ClearBitmapName((libcore.BitmapName*)((nint)model + 4144));
		*(int*)((nint)model + 5168) = 33;
		*(float*)((nint)model + 5172) = 1f;
		return model;
	}

	/// <summary>
	/// Reads the third byte flag at offset 4102, which `InitializeModel` clears to zero.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsModelFlagSet(CaGalleryLayout.CaModel *model)
	{
		return (((*(byte*)((nint)model + 4102)) != 0) ? true : false);
	}
}
