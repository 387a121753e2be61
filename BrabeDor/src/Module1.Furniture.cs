/*
 * Low-level helpers that read and write engine structures through raw byte offsets: vector and
 * polygon setters, random-number seeding, colour and conversion defaults, furniture attachment and
 * hit testing, and the storage routines behind the furniture, mesh-material, mesh-texture, node
 * and mesh vectors. The vector routines here share one layout: an allocator at offset 8, then
 * first, last and end pointers at offsets 12, 16 and 20, held as 32-bit integers. Reserve routines
 * zero those pointers and allocate a block sized by the element stride (2084 for furniture, 436
 * for materials, 1128 for textures, 4 for node pointers). Clear routines destroy the live range,
 * free the block and zero the pointers again. Checked furniture iterators keep their current
 * element at offset 4 and are validated against the owning container before every read or move.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using BrabeDor;
using libcore;
using libdcc;
using libmaths;
using libimage;

internal partial class Module1 {
    /// <summary>
    /// Adds rhs into self component by component (x, y, z at byte offsets 0, 4, 8) and returns
    /// self, so calls can be chained; rhs is left unchanged. Example: self (1, 2, 3) plus rhs (0.5,
    /// 0, -1) leaves self at (1.5, 2, 2).
    /// </summary>
    internal static unsafe GeVector3Lite* AddVector3Lite(GeVector3Lite* self,
                                                         GeVector3Lite* rhs) {
        *(float*)(self) += *(float*)(rhs);
        *(float*)((nint)(self) + 4) += *(float*)((nint)(rhs) + 4);
        *(float*)((nint)(self) + 8) += *(float*)((nint)(rhs) + 8);
        GeVector3Lite *result = self;
        return result;
    }
    /// <summary>
    /// X is the float at offset 0 of the two-float vector; the setter and getter below pair with
    /// the Y versions at offset 4.
    /// </summary>
    internal static unsafe void SetVector2X(GeVector2* self,
                                            float v0) {
        *(float*)(self) = v0;
    }
    internal static unsafe float GetVector2X(GeVector2* self) {
        return *(float*)(self);
    }
    internal static unsafe void SetVector2Y(GeVector2* self,
                                            float v0) {
        *(float*)((nint)(self) + 4) = v0;
    }
    internal static unsafe float GetVector2Y(GeVector2* self) {
        return *(float*)((nint)(self) + 4);
    }
    /// <summary>
    /// Writes one UV set into all four corners of a quad. Corners start at byte offsets 28, 60, 92
    /// and 124, so they are 32 bytes apart, and index times 8 picks which two-float UV slot inside
    /// each corner is written. The first vector of the rectangle (offset 0) supplies the left X and
    /// top Y, the second (offset 8) the right X and bottom Y.
    /// </summary>
    internal static unsafe void SetQuadTextureCoords(GeQuadPolygon* self,
                                                     GeUVRectangle* TextureRect,
                                                     int index) {
        GeVector2* topLeft = (GeVector2*)(TextureRect);
        GeVector2* bottomRight = (GeVector2*)((nint)(TextureRect) + 8);
        // Example: index 1 puts the four writes at self+36, self+68, self+100 and self+132.
        nint corner0 = (nint)(self) + 28 + index * 8;
        nint corner1 = (nint)(self) + 60 + index * 8;
        nint corner2 = (nint)(self) + 92 + index * 8;
        nint corner3 = (nint)(self) + 124 + index * 8;
        // X values alternate left, right, left, right across corners 0 to 3, while the Y writes
        // below give top, top, bottom, bottom, so the corners come out as top-left, top-right,
        // bottom-left, bottom-right.
        SetVector2X((GeVector2*)corner0, GetVector2X(topLeft));
        SetVector2X((GeVector2*)corner1, GetVector2X(bottomRight));
        SetVector2X((GeVector2*)corner2, GetVector2X(topLeft));
        SetVector2X((GeVector2*)corner3, GetVector2X(bottomRight));
        SetVector2Y((GeVector2*)corner0, GetVector2Y(topLeft));
        SetVector2Y((GeVector2*)corner1, GetVector2Y(topLeft));
        SetVector2Y((GeVector2*)corner2, GetVector2Y(bottomRight));
        SetVector2Y((GeVector2*)corner3, GetVector2Y(bottomRight));
    }
    /// <summary>
    /// Stores the polygon type as an int at offset 0, clears the int at offset 4 and sets the byte
    /// flag at offset 8 to 1; returns self for chaining.
    /// </summary>
    internal static unsafe GePolygon* InitPolygon(GePolygon* self,
                                                  GePolygonType iType) {
        *(int*)(self) = (int)iType;
        *(int*)((nint)(self) + 4) = 0;
        *(sbyte*)((nint)(self) + 8) = 1;
        return self;
    }
    /// <summary>
    /// Converts the next raw unsigned value from the generator to double, then float, and
    /// multiplies by a fixed factor; each call advances the generator state through NextRandomUInt.
    /// </summary>
    internal static unsafe float NextSingle(GeMTRandom* self) {
        float result = (float)((float)(double)NextRandomUInt(self) *
                               2.3283061589829401e-10);
        return result;
    }
    /// <summary>
    /// Scales the NextSingle value by rhs, doing the product in double before narrowing back to
    /// float; rhs of zero always yields zero and a negative rhs flips the sign.
    /// </summary>
    internal static unsafe float NextSingleScaled(GeMTRandom* self,
                                                  float rhs) {
        return (float)((double)NextSingle(self) * (double)rhs);
    }
    /// <summary>
    /// Converts the grey level to one byte with ToByteColour and copies it into the first three
    /// channels, each copy reading the byte just written; the fourth byte is forced to 255. Returns
    /// self for chaining.
    /// </summary>
    internal static unsafe ColorRgba* SetGreyColor(ColorRgba* self,
                                                   float greyScale) {
        *(byte*)(self) = ToByteColour(greyScale);
        *(byte*)((nint)(self) + 1) = *(byte*)(self);
        *(byte*)((nint)(self) + 2) = *(byte*)((nint)(self) + 1);
        *(sbyte*)((nint)(self) + 3) = unchecked((sbyte)255);
        return self;
    }
    /// <summary>
    /// Fills the 624-entry int state table at the start of the generator: entry 0 is the seed,
    /// every later entry is the previous one times 69069 with 32-bit wrap-around. Example: seed 1
    /// gives 1, 69069, 69069 squared truncated to 32 bits, and so on.
    /// </summary>
    internal static unsafe void SeedState(GeMTRandom* self,
                                          uint seed) {
        int* state = (int*)(self);
        // The position counter lives just past the table (624 ints times 4 bytes is 2496) and
        // doubles as the loop index, so it holds 624 when seeding ends.
        int* position = (int*)((nint)(self) + 2496);
        state[0] = (int)seed;
        for (*position = 1; *position < 624; *position += 1) {
            state[*position] = state[*position - 1] * 69069;
        }
    }
    /// <summary>
    /// Writes 625 to the position counter and then seeds the table; SeedState rewrites that same
    /// counter as its loop index. Returns self for chaining.
    /// </summary>
    internal static unsafe GeMTRandom* InitializeRandom(GeMTRandom* self,
                                                        uint seed) {
        *(int*)((nint)(self) + 2496) = 625;
        SeedState(self,
                  seed);
        return self;
    }
    /// <summary>
    /// Treats a byte as a separator unless it lies in 33 to 122. Because the parameter is signed,
    /// bytes 128 and above arrive negative and also count as separators; for example a space (32)
    /// is a separator and 'A' (65) is not. The file argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSeparatorCharacter(GeASCIIFile* self,
                                                     sbyte Character) {
        int flag;
        if (Character > 32 && Character <= 122) {
            flag = 0;
        } else {
            flag = 1;
        }
        return flag != 0;
    }
    /// <summary>
    /// The stored order differs from the parameter order: radius goes to offset 0, azimuth to 4 and
    /// inclination to 8. Returns self.
    /// </summary>
    internal static unsafe GeSpherical3* SetSpherical(GeSpherical3* self,
                                                      float azimuth,
                                                      float inclination,
                                                      float radius) {
        *(float*)(self) = radius;
        *(float*)((nint)(self) + 4) = azimuth;
        *(float*)((nint)(self) + 8) = inclination;
        return self;
    }
    /// <summary>
    /// Recomputes the shared ScaleFactor as twice BaseScale in double precision, so BaseScale 1.5
    /// gives 3; callers must run it again after changing BaseScale.
    /// </summary>
    internal static void RecalculateScaleFactor() {
        ScaleFactor = (float)(2d * BaseScale);
    }
    /// <summary>
    /// Despite its name this only zeroes both components through ZeroVector2, treating the UV
    /// coordinate as a two-float vector.
    /// </summary>
    internal static unsafe GeUVCoordinate* NormalizeUVCoordinate(GeUVCoordinate* self) {
        ZeroVector2((GeVector2*)(self));
        return self;
    }
    /// <summary>
    /// Zeroes the two ints at offsets 0 and 4 without freeing anything; use ReleaseFrameModels
    /// first if the buffer handle at offset 0 is live.
    /// </summary>
    internal static unsafe cFrameModels* ResetFrameModels(cFrameModels* self) {
        *(int*)(self) = 0;
        *(int*)((nint)(self) + 4) = 0;
        return self;
    }
    /// <summary>
    /// Frees the buffer whose handle sits at offset 0 and then zeroes the handle, so a second call
    /// finds zero and does nothing. The int at offset 4 is left untouched.
    /// </summary>
    internal static unsafe void ReleaseFrameModels(cFrameModels* self) {
        if (*(int*)(self) != 0) {
            FreeBuffer(*(int*)(self));
            *(int*)(self) = 0;
        }
    }
    /// <summary>
    /// Clears the bitmap name that occupies the first 1024 bytes, then zeroes the seven floats that
    /// follow it at offsets 1024 to 1048. Returns self.
    /// </summary>
    internal static unsafe cFrameModels.sFrame* ResetFrame(cFrameModels.sFrame* self) {
        ClearBitmapName((BitmapName*)(self));
        *(float*)((nint)(self) + 1024) = 0f;
        *(float*)((nint)(self) + 1028) = 0f;
        *(float*)((nint)(self) + 1032) = 0f;
        *(float*)((nint)(self) + 1036) = 0f;
        *(float*)((nint)(self) + 1040) = 0f;
        *(float*)((nint)(self) + 1044) = 0f;
        *(float*)((nint)(self) + 1048) = 0f;
        return self;
    }
    /// <summary>
    /// Copies the shared DefaultScaleState back into ScaleState, discarding any current scale
    /// state.
    /// </summary>
    internal static void RestoreDefaultScaleState() {
        ScaleState = DefaultScaleState;
    }
    /// <summary>
    /// Returns a pointer into the view itself at offset 108, not a copy, so writes through it
    /// change the view.
    /// </summary>
    internal static unsafe GeRect* GetViewRect(GeSceneView* self) {
        return (GeRect*)((nint)(self) + 108);
    }
    /// <summary>
    /// The three furniture action wrappers below only cast to the shared GeAction layout and
    /// forward to InvokeAction, so all behaviour comes from that call.
    /// </summary>
    internal static unsafe void InvokeFurnitureTransformAction(GeActionFurnitureTransform* self) {
        InvokeAction((GeAction*)(self));
    }
    internal static unsafe void InvokeFurnitureScaleAction(GeActionFurnitureScale* self) {
        InvokeAction((GeAction*)(self));
    }
    internal static unsafe void InvokeFurnitureAngleAction(GeActionFurnitureAngle* self) {
        InvokeAction((GeAction*)(self));
    }
    /// <summary>
    /// Returns the newest entry of the undo list, reading element count minus 1 of the action
    /// vector that the undo object starts with. When CanUndo is false the result is a null pointer,
    /// so callers must check before using it.
    /// </summary>
    internal static unsafe GeAction* PeekLastUndoAction(CaUndoRedo* self) {
        int address;
        if (CanUndo(self)) {
            address = *(int*)GetElementAt((StdTypes.ActionVector*)self,
                                          GetIntVectorCount((StdTypes.ActionVector*)self) - 1u);
        } else {
            address = 0;
        }
        GeAction *result = (GeAction*)address;
        return result;
    }
    /// <summary>
    /// Attaches the parent object stored at offset 1192 of the furniture properties to this
    /// entity's renderer, then reapplies the scale float from offset 1188; the scale is applied
    /// after attaching.
    /// </summary>
    internal static unsafe void AttachFurnitureToParent(CaGalleryFurniture* self) {
        AttachParentObject((CaParentObject*)((nint)(GetFurnitureProperties(self)) + 1192),
                       GetRendererOfEntity((GeEntity*)(self)));
        ApplyFurnitureScale(self,
                            *(float*)((nint)(GetFurnitureProperties(self)) + 1188));
    }
    /// <summary>
    /// Forwards to the general static sync on the same object, since the furniture is treated as a
    /// GeGeneralStatic at its start.
    /// </summary>
    internal static unsafe void SyncFurnitureFromNode(CaGalleryFurniture* self) {
        SyncStaticFromNode((GeGeneralStatic*)(self));
    }
    /// <summary>
    /// Order matters: the static base layout is refreshed first, then the furniture-specific
    /// layout, and the stored scale at properties offset 1188 is applied last on top of both.
    /// </summary>
    internal static unsafe void RefreshFurnitureLayout(CaGalleryFurniture* self) {
        RefreshStaticLayout((GeGeneralStatic*)(self));
        UpdateFurnitureLayout(self);
        ApplyFurnitureScale(self,
                            *(float*)((nint)(GetFurnitureProperties(self)) + 1188));
    }
    internal static unsafe void ClearFurnitureLayout(CaGalleryFurniture* self) {
        ClearStaticLayout((GeGeneralStatic*)(self));
    }
    /// <summary>
    /// Returns 0 when the ray from position along direction hits the entity's renderer and -1 when
    /// there is no renderer or no hit. On a hit, IntersectRay fills intersection, normal and the
    /// render group; the shared HitTestMode selects how the test runs. The renderer is looked up
    /// twice, once for the null check and once for the ray test.
    /// </summary>
    internal static unsafe int HitTestFurniture(CaGalleryFurniture* self,
                                                GeVector2* screenPosition,
                                                GeVector3* position,
                                                GeVector3* direction,
                                                GeVector3* intersection,
                                                GeVector3* normal,
                                                GeRenderGroup** pRenderGroup) {
        int result;
        if ((GetRendererOfEntity((GeEntity*)(self)) != null) &&
            IntersectRay(position,
                         direction,
                         intersection,
                         normal,
                         pRenderGroup,
                         GetRendererOfEntity((GeEntity*)(self)),
                         HitTestMode)) {
            result = 0;
        } else {
            result = -1;
        }
        return result;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ValuesEqual(FixedWideString* self,
                                            FixedWideString* rhs) {
        int flag;
        if (CompareWideStrings(self,
                               GetWideChars(rhs)) != 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        return flag != 0;
    }
    /// <summary>
    /// Tests only the first byte of the name: a zero first byte means empty, whatever follows it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyFlag(ObjectName* self) {
        int flag;
        if (*(sbyte*)(self) == 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        return flag != 0;
    }
    /// <summary>
    /// Bounds-checks the position against the element count and reports misuse through
    /// _invalid_parameter_noinfo. The address comes from the buffer start held as an int at offset
    /// 12 plus 4 bytes per entry, so position 2 is start + 8.
    /// </summary>
    internal static unsafe GeAction** GetElementAt(StdTypes.ActionVector* self,
                                                   uint _Pos) {
        if (_Pos >= GetIntVectorCount(self)) {
            _invalid_parameter_noinfo();
        }
        GeAction **result =
            (GeAction**)(*(int*)((nint)(self) + 12) + (int)(_Pos * 4u));
        return result;
    }
    /// <summary>
    /// Dereference and advance both forward to the checked iterator routines, so the container and
    /// range checks in GetCurrentFurniture and MoveNextFurniture apply here too.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* DereferenceFurnitureIterator(StdTypes.FurnitureIterator* self) {
        CaFurnitureDescriptor *result = GetCurrentFurniture((StdTypes.CheckedFurnitureIterator*)(self));
        return result;
    }
    internal static unsafe StdTypes.FurnitureIterator* AdvanceFurnitureIterator(StdTypes.FurnitureIterator* self) {
        MoveNextFurniture((StdTypes.CheckedFurnitureIterator*)(self));
        StdTypes.FurnitureIterator *result = self;
        return result;
    }
    /// <summary>
    /// Negates IsSameIterator, so it shares that routine's checks that both iterators belong to the
    /// same container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(StdTypes.CheckedFurnitureIterator* self,
                                                 StdTypes.CheckedFurnitureIterator* _Right) {
        int flag;
        if (!IsSameIterator(self,
                            _Right)) {
            flag = 1;
        } else {
            flag = 0;
        }
        return flag != 0;
    }
    /// <summary>
    /// Hands the list to DestroyFurnitureListBase, which owns the actual teardown.
    /// </summary>
    internal static unsafe void DisposeFurnitureList(StdTypes.FurnitureList* self) {
        DestroyFurnitureListBase((StdTypes.FurnitureListBase*)(self));
    }
    /// <summary>
    /// Returns zero for an unallocated vector; otherwise divides the byte span from the first
    /// pointer (offset 12) to the pointer at offset 20 by the 2084-byte element size.
    /// ReserveFurniture sets offset 20 to the end of the reserved block, so right after reserving 3
    /// this yields 3.
    /// </summary>
    internal static unsafe uint GetFurnitureCount(StdTypes.FurnitureVector* self) {
        int count;
        if (*(int*)((nint)(self) + 12) == 0) {
            count = 0;
        } else {
            count = (*(int*)((nint)(self) + 20) - *(int*)((nint)(self) +
                             12)) / 2084;
        }
        return (uint)count;
    }
    /// <summary>
    /// Always discards the old pointers first, without freeing them, so it must only run on an
    /// empty or released vector. A zero request returns false with all pointers zero. A request
    /// above GetFurnitureCapacity goes to ThrowFurnitureLengthError and nothing is allocated;
    /// otherwise last starts equal to first and end sits capacity elements further on. Example:
    /// capacity 3 puts end at first + 6252.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveFurniture(StdTypes.FurnitureVector* self,
                                                 uint _Capacity) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        *first = 0;
        *last = 0;
        *end = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (GetFurnitureCapacity(self) < _Capacity) {
            ThrowFurnitureLengthError();
        } else {
            *first = (int)AllocateFurniture((StdTypes.FurnitureAllocator*)((nint)(self) + 8),
                                            _Capacity);
            *last = *first;
            *end = *first + (int)_Capacity * 2084;
        }
        return true;
    }
    /// <summary>
    /// Destroys each element in [first, last) through the vector's allocator at offset 8 without
    /// freeing the memory.
    /// </summary>
    internal static unsafe void DestroyFurnitureRange(StdTypes.FurnitureVector* self,
                                                      CaFurnitureDescriptor* _First,
                                                      CaFurnitureDescriptor* _Last) {
        DestroyFurnitureElements(_First,
                                 _Last,
                                 (StdTypes.FurnitureAllocator*)((nint)(self) + 8),
                                 default(StdTypes._Nonscalar_ptr_iterator_tag));
    }
    /// <summary>
    /// Destroys only the constructed range [first, last), then frees the whole block, passing the
    /// element count derived from end minus first. The three pointers are zeroed afterwards in
    /// every case, so releasing twice is a no-op the second time.
    /// </summary>
    internal static unsafe void ReleaseFurnitureBuffer(StdTypes.FurnitureVector* self) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        if (*first != 0) {
            DestroyFurnitureRange(self,
                                  (CaFurnitureDescriptor*)(*first),
                                  (CaFurnitureDescriptor*)(*last));
            DeallocateFurniture((StdTypes.FurnitureAllocator*)((nint)(self) + 8),
                                (CaFurnitureDescriptor*)(*first),
                                (uint)((*end - *first) / 2084));
        }
        *first = 0;
        *last = 0;
        *end = 0;
    }
    /// <summary>
    /// Constructs count copies of the value at ptr through the allocator and returns the address
    /// just past them; for example count 2 returns ptr + 4168.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* FillUninitializedFurniture(StdTypes.FurnitureVector* self,
                                                                             CaFurnitureDescriptor*
                                                                                 _Ptr,
                                                                             uint _Count,
                                                                             CaFurnitureDescriptor*
                                                                                 _Val) {
        UninitializedFillFurniture(_Ptr,
                                   _Count,
                                   _Val,
                                   (StdTypes.FurnitureAllocator*)((nint)(self) + 8));
        CaFurnitureDescriptor *result =
            (CaFurnitureDescriptor*)((nint)(_Ptr) +
                                     (int)(_Count * 2084u));
        return result;
    }
    /// <summary>
    /// The allocator holds no state of its own, so this returns it unchanged and the assignment
    /// below copies nothing from other.
    /// </summary>
    internal static unsafe StdTypes.FurnitureAllocator* GetFurnitureAllocator(StdTypes.FurnitureAllocator* self) {
        return self;
    }
    [SpecialName]
    internal static unsafe StdTypes.FurnitureAllocator* AssignFurnitureAllocator(StdTypes.FurnitureAllocator* self,
                                                                                 StdTypes.FurnitureAllocator* other) {
        return self;
    }
    /// <summary>
    /// Before returning the current element pointer (offset 4), checks that the iterator is
    /// attached to a container and that the pointer is below the container's last pointer at offset
    /// 16, reporting a violation through _invalid_parameter_noinfo. An iterator sitting at last
    /// therefore cannot be read.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* GetCurrentFurniture(StdTypes.CheckedFurnitureIterator* self) {
        if (!HasContainer((StdTypes._Iterator_base_aux*)(self))) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)(self) + 4)) >=
            (uint)(*(int*)((nint)(GetIteratorContainer((StdTypes._Iterator_base_aux*)(self)))
                           + 16))) {
            _invalid_parameter_noinfo();
        }
        CaFurnitureDescriptor *result = (CaFurnitureDescriptor*)(*(int*)((nint)(self) + 4));
        return result;
    }
    /// <summary>
    /// Runs the same checks as GetCurrentFurniture, so advancing from last is reported; then steps
    /// one 2084-byte element forward and returns self.
    /// </summary>
    internal static unsafe StdTypes.CheckedFurnitureIterator* MoveNextFurniture(StdTypes.CheckedFurnitureIterator* self) {
        if (!HasContainer((StdTypes._Iterator_base_aux*)(self))) {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)((nint)(self) + 4)) >=
            (uint)(*(int*)((nint)(GetIteratorContainer((StdTypes._Iterator_base_aux*)(self)))
                           + 16))) {
            _invalid_parameter_noinfo();
        }
        *(int*)((nint)(self) + 4) += 2084;
        StdTypes.CheckedFurnitureIterator *result = self;
        return result;
    }
    /// <summary>
    /// Both iterators must belong to the same container, checked through HasContainer and
    /// IteratorBaseEquals; equality then compares only the element pointers at offset 4.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameIterator(StdTypes.CheckedFurnitureIterator* self,
                                               StdTypes.CheckedFurnitureIterator* _Right) {
        if (!HasContainer((StdTypes._Iterator_base_aux*)(self)) ||
            !IteratorBaseEquals((StdTypes._Iterator_base_aux*)(self),
                           (StdTypes._Iterator_base_aux*)(_Right))) {
            _invalid_parameter_noinfo();
        }
        int flag;
        if (*(int*)((nint)(self) + 4) == *(int*)((nint)(_Right) + 4)) {
            flag = 1;
        } else {
            flag = 0;
        }
        return flag != 0;
    }
    /// <summary>
    /// The capacity limit is the allocator's fixed maximum element count, not the current
    /// allocation size.
    /// </summary>
    internal static unsafe uint GetFurnitureCapacity(StdTypes.FurnitureVector* self) {
        return GetMaxFurnitureAllocation((StdTypes.FurnitureAllocator*)((nint)(self) + 8));
    }
    /// <summary>
    /// Frees the block with delete; the count argument is accepted so the signature matches the
    /// allocate side.
    /// </summary>
    internal static unsafe void DeallocateFurniture(StdTypes.FurnitureAllocator* self,
                                                    CaFurnitureDescriptor* _Ptr,
                                                    uint count) {
        delete(_Ptr);
    }
    /// <summary>
    /// Allocates uninitialised storage for count descriptors through AllocateFurnitureBlock; the
    /// second argument is always 0 here.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* AllocateFurniture(StdTypes.FurnitureAllocator* self,
                                                                    uint _Count) {
        CaFurnitureDescriptor *result = AllocateFurnitureBlock(_Count,
                                                               0);
        return result;
    }
    /// <summary>
    /// Returns the fixed maximum furniture count, falling back to 1 only if that constant were
    /// zero; the same pattern repeats for materials, textures, nodes and meshes.
    /// </summary>
    internal static unsafe uint GetMaxFurnitureAllocation(StdTypes.FurnitureAllocator* self) {
        uint maxCount = 2060924u;
        uint limit;
        if (0u < maxCount) {
            limit = maxCount;
        } else {
            limit = 1u;
        }
        return limit;
    }
    internal static unsafe StdTypes.FurnitureIterator* AdvanceFurnitureIteratorBy(StdTypes.FurnitureIterator* self,
                                                                                  int _Off) {
        ShiftIterator((StdTypes.CheckedFurnitureIterator*)(self),
                      _Off);
        StdTypes.FurnitureIterator *result = self;
        return result;
    }
    /// <summary>
    /// Moves the iterator by offset elements of 2084 bytes, negative moving back. The target must
    /// stay within the container's first (offset 12) and last (offset 16) pointers, with last
    /// itself allowed; the comparison is unsigned. Example: offset 2 moves 4168 bytes forward.
    /// </summary>
    internal static unsafe StdTypes.CheckedFurnitureIterator* ShiftIterator(StdTypes.CheckedFurnitureIterator* self,
                                                                            int _Off) {
        if (!HasContainer((StdTypes._Iterator_base_aux*)(self))) {
            _invalid_parameter_noinfo();
        }
        int* current = (int*)((nint)(self) + 4);
        nint container = (nint)(GetIteratorContainer((StdTypes._Iterator_base_aux*)(self)));
        uint target = (uint)(*current + _Off * 2084);
        if (target > (uint)(*(int*)(container + 16)) ||
            target < (uint)(*(int*)(container + 12))) {
            _invalid_parameter_noinfo();
        }
        *current += _Off * 2084;
        StdTypes.CheckedFurnitureIterator *result = self;
        return result;
    }
    /// <summary>
    /// Copy-constructs [first, last) into raw storage at ptr through the vector's allocator and
    /// returns the end of the copied range.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* UninitializedCopyFurnitureRange(StdTypes.FurnitureVector* self,
                                                                                  CaFurnitureDescriptor*
                                                                                      _First,
                                                                                  CaFurnitureDescriptor*
                                                                                      _Last,
                                                                                  CaFurnitureDescriptor*
                                                                                      _Ptr) {
        CaFurnitureDescriptor * result = UninitializedCopyFurniture(_First,
                                                                    _Last,
                                                                    _Ptr,
                                                                    (StdTypes.FurnitureAllocator*)((nint)(self) + 8));
        return result;
    }
    internal static unsafe StdTypes.AllocatorBase* GetIteratorBase(StdTypes.AllocatorBase* self,
                                                                   StdTypes.FurnitureAllocator* allocator) {
        return self;
    }
    /// <summary>
    /// Walks the range in 2084-byte steps and destroys each descriptor in place; the loop needs
    /// last to be exactly reachable from first, as it tests for equality rather than order.
    /// </summary>
    internal static unsafe void DestroyFurnitureElements(CaFurnitureDescriptor* _First,
                                                         CaFurnitureDescriptor* _Last,
                                                         StdTypes.FurnitureAllocator* _Al,
                                                         StdTypes._Nonscalar_ptr_iterator_tag
                                                             tag) {
        for (; (nint)(_First) != (nint)(_Last);
             _First = (CaFurnitureDescriptor*)((nint)(_First) + 2084)) {
            DestroyFurnitureElement(_Al,
                                    _First);
        }
    }
    /// <summary>
    /// Assigns the same value into every already-constructed descriptor in [first, last); it does
    /// not construct new ones.
    /// </summary>
    internal static unsafe void FillFurnitureRange(CaFurnitureDescriptor* _First,
                                                   CaFurnitureDescriptor* _Last,
                                                   CaFurnitureDescriptor* _Val) {
        for (; (nint)(_First) != (nint)(_Last);
             _First = (CaFurnitureDescriptor*)((nint)(_First) + 2084)) {
            AssignFurnitureDescriptor(_First,
                                      _Val);
        }
    }
    internal static unsafe StdTypes._Undefined_move_tag GetUndefinedMoveTag(CaFurnitureDescriptor**
                                                                                iterator) {
        StdTypes._Undefined_move_tag result, tag = new();
        result = tag;
        return result;
    }
    internal static unsafe void ConstructFurniture(StdTypes.FurnitureAllocator* self,
                                                   CaFurnitureDescriptor* _Ptr,
                                                   CaFurnitureDescriptor* _Val) {
        ConstructFurnitureDescriptor(_Ptr,
                                     _Val);
    }
    internal static unsafe void DestroyFurnitureElement(StdTypes.FurnitureAllocator* self,
                                                        CaFurnitureDescriptor* _Ptr) {
        DestroyFurniture(_Ptr);
    }
    /// <summary>
    /// Assigns element by element from source to destination and returns the destination's new end;
    /// 3 elements return dest + 6252. The tag parameters only choose this overload.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* CopyFurnitureRange(CaFurnitureDescriptor*
                                                                         _First,
                                                                     CaFurnitureDescriptor*
                                                                         _Last,
                                                                     CaFurnitureDescriptor*
                                                                         _Dest,
                                                                     StdTypes.forward_iterator_tag
                                                                         iteratorTag,
                                                                     StdTypes._Nonscalar_ptr_iterator_tag
                                                                         pointerTag,
                                                                     StdTypes
                                                                     ._Range_checked_iterator_tag
                                                                         checkedTag) {
        while ((nint)(_First) != (nint)(_Last)) {
            AssignFurnitureDescriptor(_Dest,
                                      _First);
            _Dest = (CaFurnitureDescriptor*)((nint)(_Dest) + 2084);
            _First = (CaFurnitureDescriptor*)((nint)(_First) + 2084);
        }
        CaFurnitureDescriptor *result = _Dest;
        return result;
    }
    /// <summary>
    /// Forwards to UninitializedMoveFurniture, so the destination is treated as raw storage; the
    /// tag parameters are not read.
    /// </summary>
    internal static unsafe CaFurnitureDescriptor* MoveFurnitureRange(CaFurnitureDescriptor*
                                                                         _First,
                                                                     CaFurnitureDescriptor*
                                                                         _Last,
                                                                     CaFurnitureDescriptor*
                                                                         _Dest,
                                                                     StdTypes.FurnitureAllocator* _Al,
                                                                     StdTypes._Undefined_move_tag
                                                                         moveTag,
                                                                     StdTypes
                                                                     ._Range_checked_iterator_tag
                                                                         checkedTag) {
        CaFurnitureDescriptor * result = UninitializedMoveFurniture(_First,
                                                                    _Last,
                                                                    _Dest,
                                                                    _Al);
        return result;
    }
    /// <summary>
    /// Passes flags 0, so the descriptor is disposed but its memory is kept; DeleteFurnitureBuffer
    /// frees memory only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void DestroyFurniture(CaFurnitureDescriptor* _Ptr) {
        DeleteFurnitureBuffer(_Ptr,
                              0u);
    }
    internal static unsafe void* DeleteFurnitureBuffer(CaFurnitureDescriptor* descriptor,
                                                       uint flags) {
        DisposeFurnitureDescriptor(descriptor);
        if ((flags & 1u) != 0u) {
            delete(descriptor);
        }

        void *result = descriptor;
        return result;
    }
    /// <summary>
    /// Writes the negated source into target and returns target. All three components are read as
    /// arguments before SetVector3 runs, so source and target may be the same vector.
    /// </summary>
    internal static unsafe GeVector3* NegateVector3(GeVector3* source,
                                                    GeVector3* target) {
        SetVector3(target,
                   -*(float*)(source),
                   -*(float*)((nint)(source) + 4),
                   -*(float*)((nint)(source) + 8));
        GeVector3 *result = target;
        return result;
    }
    /// <summary>
    /// Returns true only when CompareToWideString reports 0, meaning the strings match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualsWideString(GeWideString* self,
                                                 char* rhs) {
        int flag;
        if (CompareToWideString(self,
                                rhs) == 0) {
            flag = 1;
        } else {
            flag = 0;
        }
        return flag != 0;
    }
    /// <summary>
    /// The conversion parameters hold the control mode as an int at offset 0 and the scale as a
    /// float at offset 4; the default below sets mode 0 and scale 1.
    /// </summary>
    internal static unsafe GeConversionControl GetConversionControl(GeConversionParameters* self) {
        return (GeConversionControl)(*(int*)(self));
    }
    internal static unsafe float GetConversionScale(GeConversionParameters* self) {
        return *(float*)((nint)(self) + 4);
    }
    internal static unsafe GeConversionParameters* SetDefaultConversionParameters(GeConversionParameters*
                                                                                      self) {
        *(int*)(self) = 0;
        *(float*)((nint)(self) + 4) = 1f;
        return self;
    }
    /// <summary>
    /// Replaces only the top two bits with the low two bits of C and keeps the lower 30 bits.
    /// Example: C of 5 is masked to 1 and lands in bit 30; any higher bits of C are dropped.
    /// </summary>
    internal static unsafe void SetEntityControlFlags(GeEntityControl* self,
                                                      int C) {
        *(int*)(self) = (*(int*)(self) & 1073741823) | ((C & 3) << 30);
    }
    internal static unsafe StdTypes.AllocatorBase* GetMeshMaterialAllocatorBase(StdTypes.AllocatorBase* self,
                                                                                StdTypes.MeshMaterialAllocator* allocator) {
        return self;
    }
    internal static unsafe StdTypes.MeshMaterialAllocator* GetMeshMaterialAllocator(StdTypes.MeshMaterialAllocator* self) {
        return self;
    }
    /// <summary>
    /// Material vectors use the same capacity and allocator pattern as the furniture vector, with a
    /// 436-byte element stride.
    /// </summary>
    internal static unsafe uint GetMaterialMaxSize(StdTypes.MeshMaterialAllocator* self) {
        uint maxCount = 9850842u;
        uint limit;
        if (0u < maxCount) {
            limit = maxCount;
        } else {
            limit = 1u;
        }
        return limit;
    }
    internal static unsafe uint GetMaterialCapacity(StdTypes.MeshMaterialVector* self) {
        return GetMaterialMaxSize((StdTypes.MeshMaterialAllocator*)((nint)(self) + 8));
    }
    internal static unsafe GeMeshMaterial* AllocateMeshMaterials(StdTypes.MeshMaterialAllocator* self,
                                                                 uint _Count) {
        GeMeshMaterial *result = AllocateMeshMaterialBlock(_Count,
                                                           0);
        return result;
    }
    /// <summary>
    /// Same contract as ReserveFurniture: old pointers are zeroed without freeing, zero capacity
    /// returns false, and an oversize request goes to ThrowMeshMaterialLengthError. Example:
    /// capacity 2 puts end at first + 872.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveMeshMaterials(StdTypes.MeshMaterialVector* self,
                                                     uint _Capacity) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        *first = 0;
        *last = 0;
        *end = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (GetMaterialCapacity(self) < _Capacity) {
            ThrowMeshMaterialLengthError();
        } else {
            *first = (int)AllocateMeshMaterials((StdTypes.MeshMaterialAllocator*)((nint)(self) + 8),
                                                _Capacity);
            *last = *first;
            *end = *first + (int)_Capacity * 436;
        }
        return true;
    }
    internal static unsafe void ReleaseMeshMaterialVector(StdTypes.MeshMaterialList* self) {
        DestroyMeshMaterialList((StdTypes.MeshMaterialListBase*)(self));
    }
    /// <summary>
    /// Always disposes the material; its memory is deleted only when bit 0 of flags is set, and
    /// DestroyMeshMaterial passes 0.
    /// </summary>
    internal static unsafe void* DeleteMeshMaterialBuffer(GeMeshMaterial* material,
                                                          uint flags) {
        DisposeMeshMaterial(material);
        if ((flags & 1u) != 0u) {
            delete(material);
        }

        void *result = material;
        return result;
    }
    internal static unsafe void DestroyMeshMaterial(GeMeshMaterial* _Ptr) {
        DeleteMeshMaterialBuffer(_Ptr,
                                 0u);
    }
    internal static unsafe void DestroyMeshMaterialElement(StdTypes.MeshMaterialAllocator* self,
                                                           GeMeshMaterial* _Ptr) {
        DestroyMeshMaterial(_Ptr);
    }
    /// <summary>
    /// Destroys each material in place, stepping 436 bytes at a time until last is reached.
    /// </summary>
    internal static unsafe void DestroyMeshMaterialRange(GeMeshMaterial* _First,
                                                         GeMeshMaterial* _Last,
                                                         StdTypes.MeshMaterialAllocator* _Al,
                                                         StdTypes._Nonscalar_ptr_iterator_tag
                                                             tag) {
        for (; (nint)(_First) != (nint)(_Last);
             _First = (GeMeshMaterial*)((nint)(_First) + 436)) {
            DestroyMeshMaterialElement(_Al,
                                       _First);
        }
    }
    internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetMaterialScalarTag(GeMeshMaterial**
                                                                                         first,
                                                                                     GeMeshMaterial**
                                                                                         last) {
        StdTypes._Nonscalar_ptr_iterator_tag result, tag = new();
        result = tag;
        return result;
    }
    internal static unsafe void DestroyMeshMaterialRangeOf(StdTypes.MeshMaterialVector* self,
                                                           GeMeshMaterial* _First,
                                                           GeMeshMaterial* _Last) {
        DestroyMeshMaterialRange(_First,
                                 _Last,
                                 (StdTypes.MeshMaterialAllocator*)((nint)(self) + 8),
                                 default(StdTypes._Nonscalar_ptr_iterator_tag));
    }
    internal static unsafe void DeallocateMeshMaterials(StdTypes.MeshMaterialAllocator* self,
                                                        GeMeshMaterial* _Ptr,
                                                        uint count) {
        delete(_Ptr);
    }
    /// <summary>
    /// Destroys the constructed materials [first, last), frees the block, then zeroes all three
    /// pointers, so a second call only rezeroes them.
    /// </summary>
    internal static unsafe void ClearMeshMaterials(StdTypes.MeshMaterialVector* self) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        if (*first != 0) {
            DestroyMeshMaterialRangeOf(self,
                                       (GeMeshMaterial*)(*first),
                                       (GeMeshMaterial*)(*last));
            DeallocateMeshMaterials((StdTypes.MeshMaterialAllocator*)((nint)(self) + 8),
                                    (GeMeshMaterial*)(*first),
                                    (uint)((*end - *first) / 436));
        }
        *first = 0;
        *last = 0;
        *end = 0;
    }
    internal static unsafe StdTypes.AllocatorBase* GetMeshTextureAllocatorBase(StdTypes.AllocatorBase* self,
                                                                               StdTypes.MeshTextureAllocator* allocator) {
        return self;
    }
    internal static unsafe StdTypes.MeshTextureAllocator* GetMeshTextureAllocator(StdTypes.MeshTextureAllocator* self) {
        return self;
    }
    /// <summary>
    /// Texture vectors follow the same pattern with a 1128-byte stride; GetTextureMaxSize gives the
    /// fixed upper bound on elements.
    /// </summary>
    internal static unsafe uint GetTextureMaxSize(StdTypes.MeshTextureAllocator* self) {
        uint maxCount = 3807595u;
        uint limit;
        if (0u < maxCount) {
            limit = maxCount;
        } else {
            limit = 1u;
        }
        return limit;
    }
    internal static unsafe uint GetTextureCapacity(StdTypes.MeshTextureVector* self) {
        return GetTextureMaxSize((StdTypes.MeshTextureAllocator*)((nint)(self) + 8));
    }
    internal static unsafe GeMeshTexture* AllocateMeshTextures(StdTypes.MeshTextureAllocator* self,
                                                               uint _Count) {
        GeMeshTexture *result = AllocateMeshTextureBlock(_Count,
                                                         0);
        return result;
    }
    /// <summary>
    /// Same contract as the other reserve routines; example: capacity 2 puts end at first + 2256.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveMeshTextures(StdTypes.MeshTextureVector* self,
                                                    uint _Capacity) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        *first = 0;
        *last = 0;
        *end = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (GetTextureCapacity(self) < _Capacity) {
            ThrowMeshTextureLengthError();
        } else {
            *first = (int)AllocateMeshTextures((StdTypes.MeshTextureAllocator*)((nint)(self) + 8),
                                               _Capacity);
            *last = *first;
            *end = *first + (int)_Capacity * 1128;
        }
        return true;
    }
    internal static unsafe void ReleaseTextureVector(StdTypes.MeshTextureList* self) {
        DestroyMeshTextureList((StdTypes.MeshTextureListBase*)(self));
    }
    /// <summary>
    /// Empty body, so destroying a texture range only walks the pointers and runs no per-element
    /// teardown.
    /// </summary>
    internal static unsafe void DestroyMeshTextureNoop(GeMeshTexture* _Ptr) {
    }
    internal static unsafe void DestroyMeshTexture(StdTypes.MeshTextureAllocator* self,
                                                   GeMeshTexture* _Ptr) {
        DestroyMeshTextureNoop(_Ptr);
    }
    internal static unsafe void DestroyMeshTextureRange(GeMeshTexture* _First,
                                                        GeMeshTexture* _Last,
                                                        StdTypes.MeshTextureAllocator* _Al,
                                                        StdTypes._Nonscalar_ptr_iterator_tag
                                                            tag) {
        for (; (nint)(_First) != (nint)(_Last);
             _First = (GeMeshTexture*)((nint)(_First) + 1128)) {
            DestroyMeshTexture(_Al,
                               _First);
        }
    }
    internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag GetTextureScalarTag(GeMeshTexture**
                                                                                        first,
                                                                                    GeMeshTexture**
                                                                                        last) {
        StdTypes._Nonscalar_ptr_iterator_tag result, tag = new();
        result = tag;
        return result;
    }
    internal static unsafe void DestroyMeshTextureRangeOf(StdTypes.MeshTextureVector* self,
                                                          GeMeshTexture* _First,
                                                          GeMeshTexture* _Last) {
        DestroyMeshTextureRange(_First,
                                _Last,
                                (StdTypes.MeshTextureAllocator*)((nint)(self) + 8),
                                default(StdTypes._Nonscalar_ptr_iterator_tag));
    }
    internal static unsafe void DeallocateMeshTextures(StdTypes.MeshTextureAllocator* self,
                                                       GeMeshTexture* _Ptr,
                                                       uint count) {
        delete(_Ptr);
    }
    /// <summary>
    /// Walks the texture range through the empty destroy routine, frees the block, then zeroes the
    /// pointers in every case.
    /// </summary>
    internal static unsafe void ClearMeshTextures(StdTypes.MeshTextureVector* self) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        if (*first != 0) {
            DestroyMeshTextureRangeOf(self,
                                      (GeMeshTexture*)(*first),
                                      (GeMeshTexture*)(*last));
            DeallocateMeshTextures((StdTypes.MeshTextureAllocator*)((nint)(self) + 8),
                                   (GeMeshTexture*)(*first),
                                   (uint)((*end - *first) / 1128));
        }
        *first = 0;
        *last = 0;
        *end = 0;
    }
    internal static unsafe StdTypes.AllocatorBase* GetNodeAllocatorBase(StdTypes.AllocatorBase* self,
                                                                        StdTypes.NodePtrAllocator* allocator) {
        return self;
    }
    internal static unsafe StdTypes.NodePtrAllocator* GetNodeAllocator(StdTypes.NodePtrAllocator* self) {
        return self;
    }
    /// <summary>
    /// Node vectors hold plain pointers, 4 bytes each, so the reserve routine below computes end as
    /// first plus capacity times 4.
    /// </summary>
    internal static unsafe uint GetNodeMaxSize(StdTypes.NodePtrAllocator* self) {
        uint maxCount = 1073741823u;
        uint limit;
        if (0u < maxCount) {
            limit = maxCount;
        } else {
            limit = 1u;
        }
        return limit;
    }
    internal static unsafe uint GetNodeCapacity(StdTypes.NodeVector* self) {
        return GetNodeMaxSize((StdTypes.NodePtrAllocator*)((nint)(self) + 8));
    }
    internal static unsafe GeNode** AllocateNodes(StdTypes.NodePtrAllocator* self,
                                                  uint _Count) {
        GeNode **result = AllocateNodeBlock(_Count,
                                            0);
        return result;
    }
    /// <summary>
    /// Example: capacity 10 puts end at first + 40; zero capacity returns false and leaves the
    /// pointers zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveNodes(StdTypes.NodeVector* self,
                                             uint _Capacity) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        *first = 0;
        *last = 0;
        *end = 0;
        if (_Capacity == 0u) {
            return false;
        }
        if (GetNodeCapacity(self) < _Capacity) {
            ThrowNodeLengthError();
        } else {
            *first = (int)AllocateNodes((StdTypes.NodePtrAllocator*)((nint)(self) + 8),
                                        _Capacity);
            *last = *first;
            *end = *first + (int)_Capacity * 4;
        }
        return true;
    }
    internal static unsafe void ReleaseNodeVector(StdTypes.NodeList* self) {
        DestroyNodeList((StdTypes.NodeListBase*)(self));
    }
    /// <summary>
    /// The range holds raw node pointers, so destroying it does nothing; the nodes they point at
    /// are not released here.
    /// </summary>
    internal static unsafe void DestroyNodeRangeNoop(GeNode** _First,
                                                     GeNode** _Last,
                                                     StdTypes.NodePtrAllocator* _Al,
                                                     StdTypes._Scalar_ptr_iterator_tag tag) {
    }
    internal static unsafe StdTypes._Scalar_ptr_iterator_tag GetNodeScalarTag(GeNode*** first,
                                                                              GeNode*** last) {
        StdTypes._Scalar_ptr_iterator_tag result, tag = new();
        result = tag;
        return result;
    }
    internal static unsafe void DestroyNodeRangeOf(StdTypes.NodeVector* self,
                                                   GeNode** _First,
                                                   GeNode** _Last) {
        DestroyNodeRangeNoop(_First,
                             _Last,
                             (StdTypes.NodePtrAllocator*)((nint)(self) + 8),
                             default(StdTypes._Scalar_ptr_iterator_tag));
    }
    internal static unsafe void DeallocateNodes(StdTypes.NodePtrAllocator* self,
                                                GeNode** _Ptr,
                                                uint count) {
        delete(_Ptr);
    }
    /// <summary>
    /// Frees only the pointer array; the nodes referenced from it are left alone because the
    /// destroy step is empty. Pointers are zeroed afterwards in every case.
    /// </summary>
    internal static unsafe void ClearNodes(StdTypes.NodeVector* self) {
        int* first = (int*)((nint)(self) + 12);
        int* last = (int*)((nint)(self) + 16);
        int* end = (int*)((nint)(self) + 20);
        if (*first != 0) {
            DestroyNodeRangeOf(self,
                               (GeNode**)(*first),
                               (GeNode**)(*last));
            DeallocateNodes((StdTypes.NodePtrAllocator*)((nint)(self) + 8),
                            (GeNode**)(*first),
                            (uint)((*end - *first) / 4));
        }
        *first = 0;
        *last = 0;
        *end = 0;
    }
    internal static unsafe StdTypes.AllocatorBase* GetMeshAllocatorBase(StdTypes.AllocatorBase* self,
                                                                        StdTypes.DccMeshPtrAllocator* allocator) {
        return self;
    }
    internal static unsafe StdTypes.DccMeshPtrAllocator* GetMeshAllocator(StdTypes.DccMeshPtrAllocator* self) {
        return self;
    }
    /// <summary>
    /// Mesh pointer vectors use the same fixed maximum and block allocation pattern as the node
    /// pointer vector, reading the allocator at offset 8.
    /// </summary>
    internal static unsafe uint GetMeshMaxSize(StdTypes.DccMeshPtrAllocator* self) {
        uint maxCount = 1073741823u;
        uint limit;
        if (0u < maxCount) {
            limit = maxCount;
        } else {
            limit = 1u;
        }
        return limit;
    }
    internal static unsafe uint GetMeshCapacity(StdTypes.MeshVector* self) {
        return GetMeshMaxSize((StdTypes.DccMeshPtrAllocator*)((nint)(self) + 8));
    }
    internal static unsafe GeMesh** AllocateMeshes(StdTypes.DccMeshPtrAllocator* self,
                                                   uint _Count) {
        GeMesh **result = AllocateMeshBlock(_Count,
                                            0);
        return result;
    }
}
