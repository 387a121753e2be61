/*
 * Keeps an undo/redo history as a growable buffer of action pointers and replays single edits in
 * either direction. Alongside it sit iterator and range helpers for thumbnails and actions,
 * gallery light and artwork property setters, package wrappers, title and status text, and a
 * non-blocking try-lock. The history object keeps begin, in-use end and storage end pointers at
 * offsets 12, 16 and 20, with its allocator at 8. It also keeps a current index at 24, which undo
 * reads directly and redo reads plus one, a copy of that index at 28, and a group start index at
 * 32 with an active flag at 36. Grouping needs BeginUndoGroup before the grouped actions are
 * pushed and EndUndoGroup after them. Each Apply...Undo/Redo method writes back either the value
 * saved before the edit (offset 60) or the one after it, and returns true.
 */
using System.Runtime.InteropServices;
using BrabeDor;
using libcore;
using libmaths;
using StdTypes;
using Thumbnails;

internal unsafe partial class Module1
{
	/// <summary>
	/// Both iterators must belong to the same container, and _this must be attached to one.
	/// Otherwise the invalid-parameter handler runs before their positions are compared.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool AreIteratorsEqual(ThumbnailIterator* _this, ThumbnailIterator* _Right)
	{
		if (!HasContainer((_Iterator_base_aux*)_this) || !IteratorBaseEquals((_Iterator_base_aux*)_this, (_Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		// The position word at offset 4 is the element address, so equal addresses mean equal
		// iterators.
		return *(int*)((nint)_this + 4) == *(int*)((nint)_Right + 4);
	}

	/// <summary>
	/// Resets the embedded iterator base and returns the same pointer so calls can be chained.
	/// </summary>
	internal static ThumbnailVectorBase* ResetVectorIterator(ThumbnailVectorBase* _this)
	{
		ResetIteratorBase((ThumbnailIteratorBase*)_this);
		return _this;
	}

	internal static ThumbnailIteratorBase* ResetIteratorBase(ThumbnailIteratorBase* _this)
	{
		InitIteratorBase((_Iterator_base_aux*)_this);
		return _this;
	}

	/// <summary>
	/// Moves the position by _Off elements of 1056 bytes each. For example, _Off = 2 adds 2112
	/// bytes and _Off = -1 subtracts 1056.
	/// </summary>
	internal static ThumbnailIterator* AdvanceThumbnailIterator(ThumbnailIterator* _this, int _Off)
	{
		if (!HasContainer((_Iterator_base_aux*)_this))
		{
			_invalid_parameter_noinfo();
		}
		// The target is compared as unsigned against the container's begin (+12) and in-use end
		// (+16). The end address itself is allowed, but nothing past it.
		uint target = (uint)(*(int*)((nint)_this + 4) + _Off * 1056);
		if (target > (uint)*(int*)((nint)GetIteratorContainer((_Iterator_base_aux*)_this) + 16) || target < (uint)*(int*)((nint)GetIteratorContainer((_Iterator_base_aux*)_this) + 12))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)_this + 4) = *(int*)((nint)_this + 4) + _Off * 1056;
		return _this;
	}

	/// <summary>
	/// Passes the holder's allocator at offset 8 along with the range. The return value is whatever
	/// CopyThumbnailsUnchecked returns.
	/// </summary>
	internal static CaThumbnail* CopyThumbnailRange(ThumbnailVectorHolder* _this, CaThumbnail* _First, CaThumbnail* _Last, CaThumbnail* _Ptr)
	{
		return CopyThumbnailsUnchecked(_First, _Last, _Ptr, (ThumbnailAllocator*)((nint)_this + 8));
	}

	/// <summary>
	/// Ignores other and returns _this unchanged.
	/// </summary>
	internal static AllocatorBase* GetAllocatorBase(AllocatorBase* _this, ThumbnailAllocator* other)
	{
		return _this;
	}

	/// <summary>
	/// Forwards to the tagged overload, which just reads the pointer stored at _It.
	/// </summary>
	internal static CaThumbnail* DerefThumbnailIterator(CaThumbnail** _It)
	{
		return DerefThumbnailIterator(_It, default(_Unchanged_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Tag helpers such as this one and ToNonscalarPtrTag ignore their iterator arguments. They
	/// exist only to pick an overload.
	/// </summary>
	internal static random_access_iterator_tag* CastThumbnailIterator(random_access_iterator_tag* _this, CaThumbnail** first, CaThumbnail** last)
	{
		return _this;
	}

	internal static _Nonscalar_ptr_iterator_tag ToNonscalarPtrTag(CaThumbnail** first, CaThumbnail** last)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Steps by 1056 bytes and stops only on exact equality. _Last must therefore sit a whole
	/// number of elements after _First.
	/// </summary>
	internal static void DestroyThumbnailRange(CaThumbnail* _First, CaThumbnail* _Last, ThumbnailAllocator* _Al, _Nonscalar_ptr_iterator_tag tag)
	{
		for (; (nint)_First != (nint)_Last; _First = (CaThumbnail*)((nint)_First + 1056))
		{
			DestroyThumbnail(_Al, _First);
		}
	}

	internal static _Undefined_move_tag ToUndefinedMoveTag(CaThumbnail** _It)
	{
		return default(_Undefined_move_tag);
	}

	/// <summary>
	/// The allocator argument is not used; construction goes straight to ConstructThumbnailAt.
	/// </summary>
	internal static void ConstructThumbnail(ThumbnailAllocator* _Al, CaThumbnail* _Ptr, CaThumbnail* _Val)
	{
		ConstructThumbnailAt(_Ptr, _Val);
	}

	/// <summary>
	/// DisposeThumbnail has an empty body, so each destroyed element gets no per-element cleanup
	/// here.
	/// </summary>
	internal static void DestroyThumbnail(ThumbnailAllocator* _Al, CaThumbnail* _Ptr)
	{
		DisposeThumbnail(_Ptr);
	}

	internal static CaThumbnail* DerefThumbnailIterator(CaThumbnail** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *_It;
	}

	/// <summary>
	/// The move and range tags only select this overload; the work is done by
	/// MoveThumbnailsUnchecked.
	/// </summary>
	internal static CaThumbnail* MoveThumbnailRange(CaThumbnail* _First, CaThumbnail* _Last, CaThumbnail* _Dest, ThumbnailAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		return MoveThumbnailsUnchecked(_First, _Last, _Dest, _Al);
	}

	internal static void DisposeThumbnail(CaThumbnail* _Ptr)
	{
	}

	/// <summary>
	/// Atomically sets the lock word back to 0, pairing with TryAcquireStaticLock. The thread id
	/// stored at +4 is left as it was.
	/// </summary>
	internal static void ReleaseStaticLock(GeStaticLockMechanism* _this)
	{
		InterlockedExchange((int*)_this, 0);
	}

	/// <summary>
	/// The action's name is a wide string embedded at offset 4. It is copied into a new managed
	/// string on each call.
	/// </summary>
	internal static string GetActionName(GeAction* _this)
	{
		return new string(GetWideStringData((GeWideString*)((nint)_this + 4)));
	}

	/// <summary>
	/// Byte 32 marks the first action of a group and byte 33 marks the last. EndUndoGroup sets
	/// both.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool IsActionStartEdit(GeAction* _this)
	{
		return *(byte*)((nint)_this + 32) != 0;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool IsActionEndEdit(GeAction* _this)
	{
		return *(byte*)((nint)_this + 33) != 0;
	}

	internal static void SetActionStartEdit(GeAction* _this, [MarshalAs(UnmanagedType.U1)] bool startEdit)
	{
		*(bool*)((nint)_this + 32) = startEdit;
	}

	internal static void SetActionEndEdit(GeAction* _this, [MarshalAs(UnmanagedType.U1)] bool endEdit)
	{
		*(bool*)((nint)_this + 33) = endEdit;
	}

	/// <summary>
	/// First copies pProperties into the light's own property block, whose address is read as a
	/// 32-bit value at +140. It then pushes the range (offset 112) to the live light and the colour
	/// (offset 68) to the light part at +56.
	/// </summary>
	internal static void CopyPointLightProperties(CaGalleryPointLight* _this, CaGalleryPointLightPropertiesV4* pProperties)
	{
		AssignPointLightProperties((CaGalleryPointLightPropertiesV4*)*(uint*)((nint)_this + 140), pProperties);
		SetPointLightRange((GePointLight*)_this, (GeLightRange*)((nint)pProperties + 112));
		SetLightColor((GeLight*)((nint)_this + 56), (ColorHdr*)((nint)pProperties + 68));
	}

	/// <summary>
	/// Stores the angle at offset 1244 of the property block. It then reapplies the size using the
	/// float at 1248, so every angle change also re-runs ApplyPointLightSize.
	/// </summary>
	internal static void SetPointLightAngle(CaGalleryPointLight* _this, float angle)
	{
		*(float*)((nint)GetPointLightProperties(_this) + 1244) = angle;
		ApplyPointLightSize(_this, *(float*)((nint)GetPointLightProperties(_this) + 1248));
	}

	/// <summary>
	/// Same order as the point-light copy, but the property block pointer is at +164. The spot
	/// version also applies the cone from offset 132.
	/// </summary>
	internal static void CopySpotLightProperties(CaGallerySpotLight* _this, CaGallerySpotLightPropertiesV4* pProperties)
	{
		AssignSpotLightProperties((CaGallerySpotLightPropertiesV4*)*(uint*)((nint)_this + 164), pProperties);
		SetSpotLightRange((GeSpotLight*)_this, (GeLightRange*)((nint)pProperties + 112));
		SetSpotLightCone((GeSpotLight*)_this, (GeLightCone*)((nint)pProperties + 132));
		SetLightColor((GeLight*)((nint)_this + 56), (ColorHdr*)((nint)pProperties + 68));
	}

	/// <summary>
	/// Spot counterpart of SetPointLightAngle: the angle goes to 1268 and the size is re-read from
	/// 1272.
	/// </summary>
	internal static void SetSpotLightAngle(CaGallerySpotLight* _this, float angle)
	{
		*(float*)((nint)GetSpotLightProperties(_this) + 1268) = angle;
		ApplySpotLightSize(_this, *(float*)((nint)GetSpotLightProperties(_this) + 1272));
	}

	/// <summary>
	/// Frees the whole action buffer and nulls the vector pointers. The index fields at 24 to 36
	/// are not touched here.
	/// </summary>
	internal static void ClearUndoStack(CaUndoRedo* _this)
	{
		ClearActionStorage((ActionVector*)_this);
	}

	/// <summary>
	/// Light transforms keep the matrix from before the edit at +60 and the one after it at +188.
	/// Redo applies the later matrix.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyLightTransformRedo(GeActionLightTransform* _this)
	{
		SetLightTransformMatrix(_this, (GeMatrix44*)((nint)_this + 188));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyLightTransformUndo(GeActionLightTransform* _this)
	{
		SetLightTransformMatrix(_this, (GeMatrix44*)((nint)_this + 60));
		return true;
	}

	/// <summary>
	/// Artwork and furniture transforms keep their post-edit matrix at +124 rather than +188; undo
	/// still reads +60.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyArtworkTransformRedo(GeActionArtworkTransform* _this)
	{
		SetArtworkTransformMatrix(_this, (GeMatrix44*)((nint)_this + 124));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyArtworkTransformUndo(GeActionArtworkTransform* _this)
	{
		SetArtworkTransformMatrix(_this, (GeMatrix44*)((nint)_this + 60));
		return true;
	}

	/// <summary>
	/// The scalar edits (width, height, scale, angle) store the old float at +60 and the new one at
	/// +64. Redo writes +64 and undo writes +60.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyArtworkWidthRedo(GeActionArtworkWidth* _this)
	{
		SetArtworkWidth(_this, *(float*)((nint)_this + 64));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyArtworkWidthUndo(GeActionArtworkWidth* _this)
	{
		SetArtworkWidth(_this, *(float*)((nint)_this + 60));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyArtworkHeightRedo(GeActionArtworkHeight* _this)
	{
		SetArtworkHeight(_this, *(float*)((nint)_this + 64));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyArtworkHeightUndo(GeActionArtworkHeight* _this)
	{
		SetArtworkHeight(_this, *(float*)((nint)_this + 60));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyFurnitureTransformRedo(GeActionFurnitureTransform* _this)
	{
		SetFurnitureTransformMatrix(_this, (GeMatrix44*)((nint)_this + 124));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyFurnitureTransformUndo(GeActionFurnitureTransform* _this)
	{
		SetFurnitureTransformMatrix(_this, (GeMatrix44*)((nint)_this + 60));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyFurnitureScaleRedo(GeActionFurnitureScale* _this)
	{
		SetFurnitureScale(_this, *(float*)((nint)_this + 64));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyFurnitureScaleUndo(GeActionFurnitureScale* _this)
	{
		SetFurnitureScale(_this, *(float*)((nint)_this + 60));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyFurnitureAngleRedo(GeActionFurnitureAngle* _this)
	{
		SetFurnitureAngle(_this, *(float*)((nint)_this + 64));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyFurnitureAngleUndo(GeActionFurnitureAngle* _this)
	{
		SetFurnitureAngle(_this, *(float*)((nint)_this + 60));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyLightScaleRedo(GeActionLightScale* _this)
	{
		SetLightScale(_this, *(float*)((nint)_this + 64));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyLightScaleUndo(GeActionLightScale* _this)
	{
		SetLightScale(_this, *(float*)((nint)_this + 60));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyLightAngleRedo(GeActionLightAngle* _this)
	{
		SetLightAngle(_this, *(float*)((nint)_this + 64));
		return true;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ApplyLightAngleUndo(GeActionLightAngle* _this)
	{
		SetLightAngle(_this, *(float*)((nint)_this + 60));
		return true;
	}

	/// <summary>
	/// Copies the current index at +24 into the field at +28 before the application form rebuilds
	/// its undo controls.
	/// </summary>
	internal static void RefreshUndoInterface(CaUndoRedo* _this)
	{
		*(int*)((nint)_this + 28) = *(int*)((nint)_this + 24);
		ApplicationForm.Get().SetupUndoInterface();
	}

	/// <summary>
	/// Undo names the action at the current index. For example, with actions [A, B, C] and index 1,
	/// undo names B and redo names C. The result is null when CanUndo is false.
	/// </summary>
	internal static string GetUndoDescription(CaUndoRedo* _this)
	{
		uint index = (uint)*(int*)((nint)_this + 24);
		// Slots are read as 32-bit ints and cast to GeAction pointers. The text is the localized
		// prefix, one space, then the action name.
		return CanUndo(_this) ? string.Concat(string.Concat(GetLocalizedText("IAB-151"), " "), GetActionName((GeAction*)*(int*)GetElementAt((ActionVector*)_this, index))) : null;
	}

	internal static string GetRedoDescription(CaUndoRedo* _this)
	{
		uint index = (uint)(*(int*)((nint)_this + 24) + 1);
		return CanRedo(_this) ? string.Concat(string.Concat(GetLocalizedText("IAB-152"), " "), GetActionName((GeAction*)*(int*)GetElementAt((ActionVector*)_this, index))) : null;
	}

	/// <summary>
	/// Records the current index as the group start and raises the grouping flag. Actions pushed
	/// after this call fall inside the group.
	/// </summary>
	internal static void BeginUndoGroup(CaUndoRedo* _this)
	{
		*(sbyte*)((nint)_this + 36) = 1;
		*(int*)((nint)_this + 32) = *(int*)((nint)_this + 24);
	}

	/// <summary>
	/// Does nothing unless BeginUndoGroup ran first. The flag is cleared before relabelling, so a
	/// second call is a no-op.
	/// </summary>
	internal static void EndUndoGroup(CaUndoRedo* _this)
	{
		if (*(byte*)((nint)_this + 36) != 0)
		{
			*(sbyte*)((nint)_this + 36) = 0;
			// Covers the actions after the recorded start up to the current index, inclusive. For
			// example, with start 3 and current 6, actions 4, 5 and 6 all take action 6's name.
			// Action 4 gets the start mark and 6 the end mark. If nothing was pushed, the loop
			// does not run.
			for (uint index = (uint)(*(int*)((nint)_this + 32) + 1); index <= (uint)*(int*)((nint)_this + 24); index++)
			{
				GeAction* action = (GeAction*)*(int*)GetElementAt((ActionVector*)_this, index);
				SetActionName(action, GetActionName((GeAction*)*(int*)GetElementAt((ActionVector*)_this, (uint)*(int*)((nint)_this + 24))));
				SetActionStartEdit(action, (int)index == *(int*)((nint)_this + 32) + 1);
				SetActionEndEdit(action, (int)index == *(int*)((nint)_this + 24));
			}
		}
	}

	/// <summary>
	/// Drops one 4-byte slot from the in-use end. Nothing happens on an empty stack.
	/// </summary>
	internal static void RemoveLastAction(ActionVector* _this)
	{
		if (!IsActionStackEmpty(_this))
		{
			GeAction** last = *(GeAction***)((nint)_this + 16);
			DestroyActionRange(_this, (GeAction**)((nint)last - 4), last);
			*(GeAction***)((nint)_this + 16) = (GeAction**)((nint)last - 4);
		}
	}

	internal static void ReleaseActionStorage(ActionVectorBase* _this)
	{
		ReleaseActionStorageBase((ActionStorageBase*)_this);
	}

	/// <summary>
	/// Measures begin (+12) to storage end (+20), so it counts allocated slots, not those in use.
	/// For example, a 40-byte buffer gives 10. It returns 0 when nothing is allocated.
	/// </summary>
	internal static uint GetActionCount(ActionVector* _this)
	{
		if (*(int*)((nint)_this + 12) == 0)
		{
			return 0u;
		}
		return (uint)(*(int*)((nint)_this + 20) - *(int*)((nint)_this + 12) >> 2);
	}

	internal static ActionIteratorRef* GetActionsBegin(ActionVector* _this, ActionIteratorRef* result)
	{
		MakeActionIteratorRef(result, *(GeAction***)((nint)_this + 12), (_Container_base_aux*)_this);
		return result;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool IsActionStackEmpty(ActionVector* _this)
	{
		return GetIntVectorCount(_this) == 0u;
	}

	/// <summary>
	/// Always nulls the three pointers first. A capacity of 0 returns false with no buffer. Too
	/// large a capacity goes to ThrowActionsTooLong. Otherwise begin and in-use end both point at
	/// the new buffer, and storage end is capacity × 4 bytes further.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool ReserveActions(ActionVector* _this, uint _Capacity)
	{
		*(int*)((nint)_this + 12) = 0;
		*(int*)((nint)_this + 16) = 0;
		*(int*)((nint)_this + 20) = 0;
		if (_Capacity == 0u)
		{
			return false;
		}
		if (GetActionMaxSize(_this) < _Capacity)
		{
			ThrowActionsTooLong();
		}
		else
		{
			GeAction** buffer = AllocateActionBuffer((ActionPtrAllocator*)((nint)_this + 8), _Capacity);
			*(GeAction***)((nint)_this + 12) = buffer;
			*(GeAction***)((nint)_this + 16) = buffer;
			*(GeAction***)((nint)_this + 20) = (GeAction**)((nint)buffer + (int)_Capacity * 4);
		}
		return true;
	}

	internal static void DestroyActionRange(ActionVector* _this, GeAction** _First, GeAction** _Last)
	{
		DisposeActionRange(_First, _Last, (ActionPtrAllocator*)((nint)_this + 8), default(StdTypes._Scalar_ptr_iterator_tag));
	}

	/// <summary>
	/// Only an allocated buffer has its in-use range destroyed and its memory freed. The three
	/// pointers are nulled in every case.
	/// </summary>
	internal static void ClearActionStorage(ActionVector* _this)
	{
		if (*(int*)((nint)_this + 12) != 0)
		{
			DestroyActionRange(_this, *(GeAction***)((nint)_this + 12), *(GeAction***)((nint)_this + 16));
			// The slot count passed is the full capacity. FreeActionBuffer ignores it and deletes
			// the pointer.
			FreeActionBuffer((ActionPtrAllocator*)((nint)_this + 8), *(GeAction***)((nint)_this + 12), (uint)(*(int*)((nint)_this + 20) - *(int*)((nint)_this + 12) >> 2));
		}
		*(int*)((nint)_this + 12) = 0;
		*(int*)((nint)_this + 16) = 0;
		*(int*)((nint)_this + 20) = 0;
	}

	/// <summary>
	/// Fills _Count slots starting at _Ptr with the pointer held at _Val, and returns the address
	/// just past them. For example, 3 slots from p returns p + 12.
	/// </summary>
	internal static GeAction** FillActions(ActionVector* _this, GeAction** _Ptr, uint _Count, GeAction** _Val)
	{
		FillActionsUnchecked(_Ptr, _Count, _Val, (ActionPtrAllocator*)((nint)_this + 8));
		return (GeAction**)((nint)_Ptr + (int)(_Count * 4u));
	}

	internal static ActionPtrAllocator* ToActionAllocator(ActionPtrAllocator* _this)
	{
		return _this;
	}

	/// <summary>
	/// Builds an iterator at the in-use end (+16) rather than at the storage end.
	/// </summary>
	internal static ActionIteratorRef* GetActionsEnd(ActionVector* _this, ActionIteratorRef* result)
	{
		MakeActionIteratorRef(result, *(GeAction***)((nint)_this + 16), (_Container_base_aux*)_this);
		return result;
	}

	internal static uint GetActionMaxSize(ActionVector* _this)
	{
		return GetActionMaxCount((ActionPtrAllocator*)((nint)_this + 8));
	}

	internal static void FreeActionBuffer(ActionPtrAllocator* _this, GeAction** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static GeAction** AllocateActionBuffer(ActionPtrAllocator* _this, uint _Count)
	{
		return AllocateActions(_Count, null);
	}

	internal static ActionIteratorRef* MakeActionIteratorRef(ActionIteratorRef* _this, GeAction** _Ptr, _Container_base_aux* _Pvector)
	{
		InitActionIterator((ActionIterator*)_this, _Ptr, _Pvector);
		return _this;
	}

	/// <summary>
	/// Returns the distance from _Right to _this in 4-byte slots. For example, 12 bytes gives 3,
	/// and a negative result means _this is earlier.
	/// </summary>
	internal static int CountActionIteratorDistance(ActionIterator* _this, ActionIterator* _Right)
	{
		if (!HasContainer((_Iterator_base_aux*)_this) || !IteratorBaseEquals((_Iterator_base_aux*)_this, (_Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((nint)_this + 4) - *(int*)((nint)_Right + 4) >> 2;
	}

	/// <summary>
	/// Always returns 1073741823. The fallback to 1 applies only if that constant were 0.
	/// </summary>
	internal static uint GetActionMaxCount(ActionPtrAllocator* _this)
	{
		uint maxCount = 1073741823u;
		return 0u < maxCount ? maxCount : 1u;
	}

	internal static ActionIteratorRef* AdvanceActionIteratorRef(ActionIteratorRef* _this, int _Off)
	{
		OffsetActionIterator((ActionIterator*)_this, _Off);
		return _this;
	}

	/// <summary>
	/// Rejects a null container, or a pointer before begin (+12) or past the in-use end (+16),
	/// before attaching. The position is then stored at offset 4.
	/// </summary>
	internal static ActionIterator* InitActionIterator(ActionIterator* _this, GeAction** _Ptr, _Container_base_aux* _Pvector)
	{
		ToActionIteratorCore((ActionIteratorCore*)_this);
		if (_Pvector == null || *(GeAction***)((nint)_Pvector + 12) > _Ptr || _Ptr > *(GeAction***)((nint)_Pvector + 16))
		{
			_invalid_parameter_noinfo();
		}
		AdoptContainer((_Iterator_base_aux*)_this, _Pvector);
		*(GeAction***)((nint)_this + 4) = _Ptr;
		return _this;
	}

	internal static ActionIteratorCore* ToActionIteratorCore(ActionIteratorCore* _this)
	{
		ToActionIteratorBase((ActionIteratorBase*)_this);
		return _this;
	}

	internal static ActionIteratorBase* ToActionIteratorBase(ActionIteratorBase* _this)
	{
		InitIteratorBase((_Iterator_base_aux*)_this);
		return _this;
	}

	/// <summary>
	/// Same bounds rule as AdvanceThumbnailIterator, but with 4-byte slots. The check runs before
	/// the position is changed.
	/// </summary>
	internal static ActionIterator* OffsetActionIterator(ActionIterator* _this, int _Off)
	{
		if (!HasContainer((_Iterator_base_aux*)_this))
		{
			_invalid_parameter_noinfo();
		}
		uint target = (uint)(*(int*)((nint)_this + 4) + _Off * 4);
		if (target > (uint)*(int*)((nint)GetIteratorContainer((_Iterator_base_aux*)_this) + 16) || target < (uint)*(int*)((nint)GetIteratorContainer((_Iterator_base_aux*)_this) + 12))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((nint)_this + 4) = *(int*)((nint)_this + 4) + _Off * 4;
		return _this;
	}

	internal static GeAction** CopyActionRange(ActionVector* _this, GeAction** _First, GeAction** _Last, GeAction** _Ptr)
	{
		return CopyActionsUnchecked(_First, _Last, _Ptr, (ActionPtrAllocator*)((nint)_this + 8));
	}

	internal static AllocatorBase* GetActionAllocatorBase(AllocatorBase* _this, ActionPtrAllocator* other)
	{
		return _this;
	}

	internal static _Scalar_ptr_iterator_tag ToScalarPtrTag(GeAction*** first, GeAction*** last)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// This body is empty, so destroying a range of action slots does not release the GeAction
	/// objects they point to.
	/// </summary>
	internal static void DisposeActionRange(GeAction** _First, GeAction** _Last, ActionPtrAllocator* _Al, _Scalar_ptr_iterator_tag tag)
	{
	}

	internal static void FillActionRange(GeAction** _First, uint _Count, GeAction** _Val, ActionPtrAllocator* _Al, _Scalar_ptr_iterator_tag ptrTag, _Range_checked_iterator_tag rangeTag)
	{
		FillActionsChecked(_First, _Count, _Val);
	}

	internal static GeAction** DerefActionIterator(GeAction*** _It)
	{
		return DerefActionIterator(_It, default(_Unchanged_checked_iterator_base_type_tag));
	}

	/// <summary>
	/// Every slot receives the same pointer value. _Last must be reached in exact 4-byte steps.
	/// </summary>
	internal static void FillActionPointers(GeAction** _First, GeAction** _Last, GeAction** _Val)
	{
		for (; (nint)_First != (nint)_Last; _First = (GeAction**)((nint)_First + 4))
		{
			*_First = *_Val;
		}
	}

	internal static random_access_iterator_tag* ToRandomAccessTag(random_access_iterator_tag* _this, GeAction*** first, GeAction*** last)
	{
		return _this;
	}

	internal static _Undefined_move_tag ToUndefinedMoveTagAction(GeAction*** _It)
	{
		return default(_Undefined_move_tag);
	}

	internal static GeAction** MoveActionRange(GeAction** _First, GeAction** _Last, GeAction** _Dest, ActionPtrAllocator* _Al, _Undefined_move_tag moveTag, _Range_checked_iterator_tag rangeTag)
	{
		return MoveActionsUnchecked(_First, _Last, _Dest, _Al);
	}

	internal static GeAction** DerefActionIterator(GeAction*** _It, _Unchanged_checked_iterator_base_type_tag tag)
	{
		return *_It;
	}

	/// <summary>
	/// Copies the block so that it ends at _Dest, and returns its new start. For example, 3 slots
	/// with _Dest = d write d - 12 up to d and return d - 12. memmove_s handles overlapping source
	/// and target.
	/// </summary>
	internal static GeAction** CopyActionsBackward(GeAction** _First, GeAction** _Last, GeAction** _Dest, random_access_iterator_tag categoryTag, _Scalar_ptr_iterator_tag ptrTag, _Range_checked_iterator_tag rangeTag)
	{
		int count = (int)((nint)_Last - (nint)_First >> 2);
		GeAction** result = (GeAction**)((nint)_Dest - count * 4);
		if (count > 0)
		{
			memmove_s(result, (uint)(count * 4), _First, (uint)(count * 4));
		}
		return result;
	}

	internal static random_access_iterator_tag* ToRandomAccessTagBase(random_access_iterator_tag* _this, GeAction*** _It)
	{
		return _this;
	}

	/// <summary>
	/// Counted version of FillActionPointers. _Count = 0 writes nothing.
	/// </summary>
	internal static void FillActionsCount(GeAction** _First, uint _Count, GeAction** _Val, _Range_checked_iterator_tag rangeTag)
	{
		for (; 0u < _Count; _Count--, _First = (GeAction**)((nint)_First + 4))
		{
			*_First = *_Val;
		}
	}

	/// <summary>
	/// Copies count slots to _Dest and returns the address just after the copy. An empty range
	/// returns _Dest untouched.
	/// </summary>
	internal static GeAction** CopyActionsForward(GeAction** _First, GeAction** _Last, GeAction** _Dest, ActionPtrAllocator* _Al, _Scalar_ptr_iterator_tag ptrTag, _Range_checked_iterator_tag rangeTag)
	{
		uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
		GeAction** result = (GeAction**)((nint)_Dest + (int)(count * 4u));
		if (count > 0u)
		{
			memmove_s(_Dest, count * 4u, _First, count * 4u);
		}
		return result;
	}

	/// <summary>
	/// Overwrites the artwork's property block (pointer at +56) first, so UpdateArtwork sees the
	/// new values. The three flags pass through unchanged.
	/// </summary>
	internal static void ReloadArtworkProperties(CaGalleryArtwork* _this, CaGalleryArtworkPropertiesV3* pProperties, [MarshalAs(UnmanagedType.U1)] bool reloadArtwork, [MarshalAs(UnmanagedType.U1)] bool reloadFrame, [MarshalAs(UnmanagedType.U1)] bool updateModel)
	{
		AssignArtworkProperties(*(CaGalleryArtworkPropertiesV3**)((nint)_this + 56), pProperties);
		UpdateArtwork(_this, reloadArtwork, reloadFrame, updateModel);
	}

	/// <summary>
	/// The package wrappers differ only in the CaPackageType they pass to CreatePackage.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool CreateLocationPackage(GeWideString* locationName, BitmapName* packageFileName)
	{
		return CreatePackage(locationName, packageFileName, CaPackageType.Location);
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool CreateFurniturePackage(GeWideString* furnitureName, BitmapName* packageFileName)
	{
		return CreatePackage(furnitureName, packageFileName, CaPackageType.Furniture);
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool CreateLightPackage(GeWideString* lightName, BitmapName* packageFileName)
	{
		return CreatePackage(lightName, packageFileName, CaPackageType.Light);
	}

	internal static void* GetFileHandle(GeFile* _this)
	{
		return *(void**)_this;
	}

	/// <summary>
	/// Returns the address of a node embedded at offset 32, not a pointer read from there.
	/// </summary>
	internal static GeNode* GetSceneRoot(GeScene* _this)
	{
		return (GeNode*)((nint)_this + 32);
	}

	/// <summary>
	/// Does nothing when no application form exists. The localized prefix and the title are joined
	/// with no separator.
	/// </summary>
	internal static void SetWindowTitle(char* pTitle)
	{
		if (ApplicationForm.Get() != null)
		{
			ApplicationForm.Get().Title(string.Concat(GetLocalizedText("IAB-1"), new string(pTitle)));
		}
	}

	/// <summary>
	/// Writes into the caller's result buffer and returns that same pointer.
	/// </summary>
	internal static BitmapName* GetGalleryPreferencesPath(BitmapName* result)
	{
		CopyFixedWideNameBlock(result, GetPreferencesPath(TheGalleryPreferences()));
		return result;
	}

	/// <summary>
	/// The sbyte* overload takes narrow text and the char* overload takes wide text. Both are
	/// skipped when the form is absent.
	/// </summary>
	internal static void SetStatusText(sbyte* pText)
	{
		if (ApplicationForm.Get() != null)
		{
			ApplicationForm.Get().StatusText(new string(pText));
		}
	}

	internal static void SetStatusText(char* pText)
	{
		if (ApplicationForm.Get() != null)
		{
			ApplicationForm.Get().StatusText(new string(pText));
		}
	}

	/// <summary>
	/// The application instance is not used; the text goes straight to the form's status line.
	/// </summary>
	internal static void SetApplicationStatus(cGalleryApplication* _this, sbyte* pStatus)
	{
		SetStatusText(pStatus);
	}

	/// <summary>
	/// Swaps in 1 and succeeds only if the old value was 0. The winner records its thread id at +4.
	/// A caller that finds the lock already held gets false at once without waiting.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool TryAcquireStaticLock(GeStaticLockMechanism* _this)
	{
		if (InterlockedExchange((int*)_this, 1) == 0)
		{
			*(int*)((nint)_this + 4) = (int)GetCurrentThreadId();
			return true;
		}
		return false;
	}

	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool IsGalleriaFlagSet2(cGalleria* _this)
	{
		return *(byte*)((nint)_this + 61) != 0;
	}

	/// <summary>
	/// The index is cast to unsigned, so a negative value becomes a very large one before
	/// GetWideStdStringCharPtr sees it.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U2)]
	internal static char GetWideStringChar(GeWideString* _this, int index)
	{
		return (char)*(ushort*)GetWideStdStringCharPtr((WideCharPointer*)_this, (uint)index);
	}

	/// <summary>
	/// Reads the byte at offset 57148 and treats any nonzero value as set.
	/// </summary>
	[return: MarshalAsAttribute(UnmanagedType.U1)]
	internal static bool IsGalleriaAltFlagSet(cGalleria* _this)
	{
		return *(byte*)((nint)_this + 57148) != 0;
	}
}
