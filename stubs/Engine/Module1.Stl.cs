// Stand-in for the C++ standard library internals (32-bit, checked iterators) that the Builder's
// native code calls: per-container max_size, length errors, allocate, uninitialized fill/copy/move,
// destroy, iterator construction and the tree and string members, written from their callers.
// Layout: a container keeps its auxiliary object (whose first word is the owning container) at +0
// and, for a vector, begin/end/capacity end at +12/+16/+20; an iterator keeps the auxiliary object
// at +0 and its position at +4; a tree keeps its head node at +24 and a node its left, parent and
// right links at +0/+4/+8 and its value at +12. A std::string (28 bytes) keeps its characters
// inline at +4 while they fit (15 chars, 7 wide), else a heap pointer there, the length at +20
// and the capacity at +24. Elements are plain data: copied bytewise, destroyed by doing nothing.
using System;

internal unsafe partial class Module1
{
    /// <summary>
    /// Throws an InvalidOperationException with the library's message text, unlike the C++ library,
    /// whose vector length check throws std::length_error.
    /// </summary>
    private static void LengthError()
    {
        throw new InvalidOperationException("vector<T> too long");
    }

    private static void FillSlots(void* first, uint count, void* value)
    {
        for (uint i = 0; i < count; i++) {
            ((int*)first)[i] = *(int*)value;
        }
    }

    private static void FillElements(void* first, uint count, void* value, uint size)
    {
        for (uint i = 0; i < count; i++) {
            Buffer.MemoryCopy(value, (byte*)first + i * size, size, size);
        }
    }

    /// <summary>Copies [first, last) to dest and returns the end of the copy.</summary>
    private static void* CopyElements(void* first, void* last, void* dest)
    {
        long bytes = (byte*)last - (byte*)first;
        Buffer.MemoryCopy(first, dest, bytes, bytes);
        return (byte*)dest + bytes;
    }

    /// <summary>
    /// A checked vector iterator at ptr: the container must exist and ptr lie from its begin (+12)
    /// up to and including its end (+16).
    /// </summary>
    private static void VectorIteratorAt(void* iterator, void* ptr, StdTypes._Container_base_aux* container)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
        if (container == null || (uint)*(int*)((byte*)container + 12) > (uint)ptr || (uint)ptr > (uint)*(int*)((byte*)container + 16)) {
            _invalid_parameter_noinfo();
        }
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, container);
        *(int*)((byte*)iterator + 4) = (int)ptr;
    }

    /// <summary>The container an iterator belongs to, through its auxiliary object; null if none.</summary>
    internal static StdTypes._Container_base_aux* GetIteratorContainer(StdTypes._Iterator_base_aux* iterator)
    {
        int aux = *(int*)iterator;
        return aux == 0 ? null : (StdTypes._Container_base_aux*)*(int*)aux;
    }

    /// <summary>After the pointers are swapped, each auxiliary object is pointed back at its new owner.</summary>
    internal static void SwapAuxContainerOwners(StdTypes._Aux_cont* left, StdTypes._Aux_cont* right)
    {
        int owner = *(int*)left;
        *(int*)left = *(int*)right;
        *(int*)right = owner;
    }

    /// <summary>A container base's destructor: frees its auxiliary object.</summary>
    private static void ReleaseAux(void* container)
    {
        delete((void*)*(int*)container);
        *(int*)container = 0;
    }

    internal static void DestroyContainerStateA(StdTypes.ContainerStateA* self) => ReleaseAux(self);
    internal static void DestroyContainerStateB(StdTypes.ContainerStateB* self) => ReleaseAux(self);
    internal static void DestroyLightVectorContainerBase(StdTypes.LightVectorContainerBase* self) => ReleaseAux(self);
    internal static void DestroyContainerHolderBase(StdTypes.ContainerHolderBase* self) => ReleaseAux(self);
    internal static void DestroyFurnitureListBase(StdTypes.FurnitureListBase* self) => ReleaseAux(self);
    internal static void DestroyNodeList(StdTypes.NodeListBase* self) => ReleaseAux(self);
    internal static void ReleaseDataBlockBase(StdTypes.DataBlockBase* self) => ReleaseAux(self);
    internal static void ClearClearableCore(StdTypes.ClearableCore* self) => ReleaseAux(self);
    internal static void ReleaseReleasableCore(StdTypes.ReleasableCore* self) => ReleaseAux(self);
    internal static void ReleaseUqBase(StdTypes.UqBase* self) => ReleaseAux(self);
    internal static void ReleaseUrBase(StdTypes.UrBase* self) => ReleaseAux(self);
    internal static void ReleaseUsBase(StdTypes.UsBase* self) => ReleaseAux(self);

    // Length errors of vector<T>::reserve and friends.
    internal static void ThrowLengthError() => LengthError();
    internal static void IntVectorLengthError() => LengthError();
    internal static void LayoutVectorLengthError() => LengthError();
    internal static void ModelVectorLengthError() => LengthError();
    internal static void LinkModelVectorLengthError() => LengthError();
    internal static void LinkVectorLengthError() => LengthError();
    internal static void VisibilityVectorLengthError() => LengthError();
    internal static void RoomObjectVectorLengthError() => LengthError();
    internal static void CustomObjectVectorLengthError() => LengthError();
    internal static void ThrowBlockLengthError() => LengthError();
    internal static void ThrowEntryLengthError() => LengthError();
    internal static void ThrowIntersectionLengthError() => LengthError();
    internal static void ThrowTriangleRefLengthError() => LengthError();
    internal static void ThrowFurnitureLengthError() => LengthError();
    internal static void ThrowMeshMaterialLengthError() => LengthError();
    internal static void ThrowMeshTextureLengthError() => LengthError();
    internal static void ThrowNodeLengthError() => LengthError();
    internal static void ThrowActionsTooLong() => LengthError();
    internal static void ReportNodeListLengthError() => LengthError();
    internal static void ReportTriangleLengthError() => LengthError();
    internal static void ReportSphereLengthError() => LengthError();
    internal static void ReportSelectionLengthError() => LengthError();

    // max_size: the most elements whose bytes fit in 32 bits.
    internal static uint IntAllocatorMaxSize(StdTypes.StreamHandle* allocator) => uint.MaxValue / 4;
    internal static uint ModelVectorMaxSize(StdTypes.ModelVector* vector) => uint.MaxValue / 4;
    internal static uint LinkModelVectorMaxSize(StdTypes.LinkModelVector* vector) => uint.MaxValue / 4;
    internal static uint LinkVectorMaxSize(StdTypes.LinkVector* vector) => uint.MaxValue / 4;
    internal static uint VisibilityVectorMaxSize(StdTypes.VisibilityVector* vector) => uint.MaxValue / 4;
    internal static uint RoomObjectVectorMaxSize(StdTypes.RoomObjectVector* vector) => uint.MaxValue / 4;
    internal static uint CustomObjectVectorMaxSize(StdTypes.CustomObjectVector* vector) => uint.MaxValue / 4;
    internal static uint GetTriangleRefMaxSize(StdTypes.TriangleRefAllocator* allocator) => uint.MaxValue / 4;
    internal static uint GetIntersectionMaxSize(StdTypes.IntersectionAllocator* allocator) => uint.MaxValue / 28;
    internal static uint LayoutVectorMaxSize(StdTypes.LayoutVector* vector) => uint.MaxValue / 1052;

    // allocate
    internal static CaGalleryLayout.CaModel** ModelAllocateBuffer(StdTypes.ModelPtrAllocator* allocator, uint count) => (CaGalleryLayout.CaModel**)AllocateElements(count, 4);
    internal static CaGalleryLayout.CaLinkModel** LinkModelAllocateBuffer(StdTypes.LinkModelPtrAllocator* allocator, uint count) => (CaGalleryLayout.CaLinkModel**)AllocateElements(count, 4);
    internal static CaGalleryLayout.CaLink** LinkAllocateBuffer(StdTypes.LinkPtrAllocator* allocator, uint count) => (CaGalleryLayout.CaLink**)AllocateElements(count, 4);
    internal static CaGalleryLayout.CaVisibility** VisibilityAllocateBuffer(StdTypes.VisibilityPtrAllocator* allocator, uint count) => (CaGalleryLayout.CaVisibility**)AllocateElements(count, 4);
    internal static CaGalleryLayout.CaRoomObject** RoomObjectAllocateBuffer(StdTypes.RoomObjectPtrAllocator* allocator, uint count) => (CaGalleryLayout.CaRoomObject**)AllocateElements(count, 4);
    internal static CaGalleryLayout.CaCustomObject** CustomObjectAllocateBuffer(StdTypes.CustomObjectPtrAllocator* allocator, uint count) => (CaGalleryLayout.CaCustomObject**)AllocateElements(count, 4);
    internal static CaLayoutDescriptor* LayoutAllocateBuffer(StdTypes.NativeRecordHandle* allocator, uint count) => (CaLayoutDescriptor*)AllocateElements(count, 1052);

    // destroy: plain data, nothing to do
    internal static void IntDestroyElements(int* first, int* last, StdTypes.StreamHandle* allocator) { }
    internal static void ModelDestroyElements(CaGalleryLayout.CaModel** first, CaGalleryLayout.CaModel** last, StdTypes.ModelPtrAllocator* allocator) { }
    internal static void LinkModelDestroyElements(CaGalleryLayout.CaLinkModel** first, CaGalleryLayout.CaLinkModel** last, StdTypes.LinkModelPtrAllocator* allocator) { }
    internal static void LinkDestroyElements(CaGalleryLayout.CaLink** first, CaGalleryLayout.CaLink** last, StdTypes.LinkPtrAllocator* allocator) { }
    internal static void VisibilityDestroyElements(CaGalleryLayout.CaVisibility** first, CaGalleryLayout.CaVisibility** last, StdTypes.VisibilityPtrAllocator* allocator) { }
    internal static void RoomObjectDestroyElements(CaGalleryLayout.CaRoomObject** first, CaGalleryLayout.CaRoomObject** last, StdTypes.RoomObjectPtrAllocator* allocator) { }
    internal static void CustomObjectDestroyElements(CaGalleryLayout.CaCustomObject** first, CaGalleryLayout.CaCustomObject** last, StdTypes.CustomObjectPtrAllocator* allocator) { }
    internal static void LayoutDestroyElements(CaLayoutDescriptor* first, CaLayoutDescriptor* last, StdTypes.NativeRecordHandle* allocator) { }
    internal static void DestroyEntries(libcore.ObjectName* first, libcore.ObjectName* last, StdTypes.EntryAllocator* allocator) { }
    internal static void DestroyTriangles(cGalleryCollision.cCollisionTriangle* first, cGalleryCollision.cCollisionTriangle* last, StdTypes.Vector84Allocator* allocator) { }
    internal static void DestroyIntersections(cGalleryCollision.GeIntersection* first, cGalleryCollision.GeIntersection* last, StdTypes.IntersectionAllocator* allocator) { }
    internal static void DestroySpherePointers(cGalleryCollision.GeCollisionSphere** first, cGalleryCollision.GeCollisionSphere** last, StdTypes.IntAllocator* allocator) { }
    internal static void DestroyTriangleRefs(cGalleryCollision.cCollisionTriangle** first, cGalleryCollision.cCollisionTriangle** last, StdTypes.TriangleRefAllocator* allocator) { }
    internal static void DestroyVector3(libmaths.GeVector3* vector) { }
    internal static void DestroyBlock(StdTypes.StreamDescriptor* allocator, libcore.BitmapName* block) { }
    internal static void DeallocateRangeVo(StdTypes.JsonTexturePtrVector* list, BrabeDor.JSONTexture** first, BrabeDor.JSONTexture** last) { }

    // uninitialized_fill_n and fill_n
    internal static void IntUninitializedFillN(int* first, uint count, int* value, StdTypes.StreamHandle* allocator) => FillSlots(first, count, value);
    internal static void ModelUninitializedFillN(CaGalleryLayout.CaModel** first, uint count, CaGalleryLayout.CaModel** value, StdTypes.ModelPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void LinkModelUninitializedFillN(CaGalleryLayout.CaLinkModel** first, uint count, CaGalleryLayout.CaLinkModel** value, StdTypes.LinkModelPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void LinkUninitializedFillN(CaGalleryLayout.CaLink** first, uint count, CaGalleryLayout.CaLink** value, StdTypes.LinkPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void VisibilityUninitializedFillN(CaGalleryLayout.CaVisibility** first, uint count, CaGalleryLayout.CaVisibility** value, StdTypes.VisibilityPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void RoomObjectUninitializedFillN(CaGalleryLayout.CaRoomObject** first, uint count, CaGalleryLayout.CaRoomObject** value, StdTypes.RoomObjectPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void CustomObjectUninitializedFillN(CaGalleryLayout.CaCustomObject** first, uint count, CaGalleryLayout.CaCustomObject** value, StdTypes.CustomObjectPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillSpherePointersUninitialized(cGalleryCollision.GeCollisionSphere** first, uint count, cGalleryCollision.GeCollisionSphere** value, StdTypes.IntAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillTriangleRefsUninitialized(cGalleryCollision.cCollisionTriangle** first, uint count, cGalleryCollision.cCollisionTriangle** value, StdTypes.TriangleRefAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillKeysCore(BrabeDor.CaTour.CaKey** first, uint count, BrabeDor.CaTour.CaKey** value) => FillSlots(first, count, value);
    internal static void UninitializedFillKeys(BrabeDor.CaTour.CaKey** first, uint count, BrabeDor.CaTour.CaKey** value, StdTypes.TourKeyPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillActionsUnchecked(BrabeDor.GeAction** first, uint count, BrabeDor.GeAction** value, StdTypes.ActionPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillActionsChecked(BrabeDor.GeAction** first, uint count, BrabeDor.GeAction** value) => FillSlots(first, count, value);
    internal static void FillEntriesUninitialized(libcore.ObjectName* first, uint count, libcore.ObjectName* value, StdTypes.EntryAllocator* allocator) => FillElements(first, count, value, 24);
    internal static void FillIntersectionsUninitialized(cGalleryCollision.GeIntersection* first, uint count, cGalleryCollision.GeIntersection* value, StdTypes.IntersectionAllocator* allocator) => FillElements(first, count, value, 28);
    internal static void FillTrianglesUninitialized(cGalleryCollision.cCollisionTriangle* first, uint count, cGalleryCollision.cCollisionTriangle* value, StdTypes.Vector84Allocator* allocator) => FillElements(first, count, value, 84);
    internal static void UninitializedFillBitmapNames(libcore.BitmapName* first, uint count, libcore.BitmapName* value, StdTypes.StreamDescriptor* allocator) => FillElements(first, count, value, 1024);
    internal static void LayoutUninitializedFillN(CaLayoutDescriptor* first, uint count, CaLayoutDescriptor* value, StdTypes.NativeRecordHandle* allocator) => FillElements(first, count, value, 1052);
    internal static void UninitializedFillFurniture(BrabeDor.CaFurnitureDescriptor* first, uint count, BrabeDor.CaFurnitureDescriptor* value, StdTypes.FurnitureAllocator* allocator) => FillElements(first, count, value, 2084);
    internal static void UninitializedFillLightDescriptors(CaLightDescriptor* first, uint count, CaLightDescriptor* value, StdTypes.LightDescriptorAllocator* allocator) => FillElements(first, count, value, 2172);

    // copy construction and assignment of one element
    internal static void AssignIntersection(cGalleryCollision.GeIntersection* dest, cGalleryCollision.GeIntersection* source) => Buffer.MemoryCopy(source, dest, 28, 28);
    internal static void AssignTriangle(cGalleryCollision.cCollisionTriangle* dest, cGalleryCollision.cCollisionTriangle* source) => Buffer.MemoryCopy(source, dest, 84, 84);
    internal static void ConstructThumbnailAt(Thumbnails.CaThumbnail* dest, Thumbnails.CaThumbnail* source) => Buffer.MemoryCopy(source, dest, 1056, 1056);
    internal static void AssignFurnitureDescriptor(BrabeDor.CaFurnitureDescriptor* dest, BrabeDor.CaFurnitureDescriptor* source) => Buffer.MemoryCopy(source, dest, 2084, 2084);
    internal static void ConstructFurnitureDescriptor(BrabeDor.CaFurnitureDescriptor* dest, BrabeDor.CaFurnitureDescriptor* source) => Buffer.MemoryCopy(source, dest, 2084, 2084);
    internal static void AssignLightDescriptor(CaLightDescriptor* dest, CaLightDescriptor* source) => Buffer.MemoryCopy(source, dest, 2172, 2172);
    internal static void ConstructLightDescriptorCopy(CaLightDescriptor* dest, CaLightDescriptor* source) => Buffer.MemoryCopy(source, dest, 2172, 2172);

    // uninitialized_copy and the moves into fresh storage: the end of the copy
    internal static BrabeDor.CaTour.CaKey** UninitializedCopyKeys(BrabeDor.CaTour.CaKey** first, BrabeDor.CaTour.CaKey** last, BrabeDor.CaTour.CaKey** dest, StdTypes.TourKeyPtrAllocator* allocator) => (BrabeDor.CaTour.CaKey**)CopyElements(first, last, dest);
    internal static BrabeDor.GeAction** CopyActionsUnchecked(BrabeDor.GeAction** first, BrabeDor.GeAction** last, BrabeDor.GeAction** dest, StdTypes.ActionPtrAllocator* allocator) => (BrabeDor.GeAction**)CopyElements(first, last, dest);
    internal static BrabeDor.GeAction** MoveActionsUnchecked(BrabeDor.GeAction** first, BrabeDor.GeAction** last, BrabeDor.GeAction** dest, StdTypes.ActionPtrAllocator* allocator) => (BrabeDor.GeAction**)CopyElements(first, last, dest);
    internal static cGalleryCollision.cCollisionTriangle** UninitializedCopyTrianglePtrs(cGalleryCollision.cCollisionTriangle** first, cGalleryCollision.cCollisionTriangle** last, cGalleryCollision.cCollisionTriangle** dest, StdTypes.TrianglePtrAllocator* allocator) => (cGalleryCollision.cCollisionTriangle**)CopyElements(first, last, dest);
    internal static libcore.BitmapName* UninitializedMoveBitmapNames(libcore.BitmapName* first, libcore.BitmapName* last, libcore.BitmapName* dest, StdTypes.StreamDescriptor* allocator) => (libcore.BitmapName*)CopyElements(first, last, dest);
    internal static libcore.BitmapName* UninitializedCopyBitmapNames(libcore.BitmapName* first, libcore.BitmapName* last, libcore.BitmapName* dest, StdTypes.StreamDescriptor* allocator) => (libcore.BitmapName*)CopyElements(first, last, dest);
    internal static Thumbnails.CaThumbnail* CopyThumbnailsUnchecked(Thumbnails.CaThumbnail* first, Thumbnails.CaThumbnail* last, Thumbnails.CaThumbnail* dest, StdTypes.ThumbnailAllocator* allocator) => (Thumbnails.CaThumbnail*)CopyElements(first, last, dest);
    internal static Thumbnails.CaThumbnail* MoveThumbnailsUnchecked(Thumbnails.CaThumbnail* first, Thumbnails.CaThumbnail* last, Thumbnails.CaThumbnail* dest, StdTypes.ThumbnailAllocator* allocator) => (Thumbnails.CaThumbnail*)CopyElements(first, last, dest);
    internal static BrabeDor.CaFurnitureDescriptor* UninitializedCopyFurniture(BrabeDor.CaFurnitureDescriptor* first, BrabeDor.CaFurnitureDescriptor* last, BrabeDor.CaFurnitureDescriptor* dest, StdTypes.FurnitureAllocator* allocator) => (BrabeDor.CaFurnitureDescriptor*)CopyElements(first, last, dest);
    internal static BrabeDor.CaFurnitureDescriptor* UninitializedMoveFurniture(BrabeDor.CaFurnitureDescriptor* first, BrabeDor.CaFurnitureDescriptor* last, BrabeDor.CaFurnitureDescriptor* dest, StdTypes.FurnitureAllocator* allocator) => (BrabeDor.CaFurnitureDescriptor*)CopyElements(first, last, dest);
    internal static CaLightDescriptor* UninitializedCopyLightDescriptors(CaLightDescriptor* first, CaLightDescriptor* last, CaLightDescriptor* dest, StdTypes.LightDescriptorAllocator* allocator) => (CaLightDescriptor*)CopyElements(first, last, dest);
    internal static CaLightDescriptor* UninitializedMoveLightDescriptors(CaLightDescriptor* first, CaLightDescriptor* last, CaLightDescriptor* dest, StdTypes.LightDescriptorAllocator* allocator) => (CaLightDescriptor*)CopyElements(first, last, dest);

    /// <summary>Copies the range between two light iterators (positions at +4) into fresh storage.</summary>
    internal static CaLightDescriptor* UninitializedCopyLightIterators(StdTypes.LightIterator first, StdTypes.LightIterator last, CaLightDescriptor* dest, StdTypes.LightDescriptorAllocator* allocator)
    {
        return (CaLightDescriptor*)CopyElements((void*)*(int*)((byte*)&first + 4), (void*)*(int*)((byte*)&last + 4), dest);
    }

    // vector iterators
    internal static void IntIteratorInit(StdTypes.IntIterator* iterator, int* ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ModelIteratorCreate(StdTypes.ModelVectorIterator* iterator, CaGalleryLayout.CaModel** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void LinkModelIteratorCreate(StdTypes.LinkModelVectorIterator* iterator, CaGalleryLayout.CaLinkModel** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void LinkIteratorCreate(StdTypes.LinkVectorIterator* iterator, CaGalleryLayout.CaLink** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void InitKeyConstIterator(StdTypes.KeyConstIterator* iterator, BrabeDor.CaTour.CaKey** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void InitializeTriangleIterator(StdTypes.TriangleIterator* iterator, cGalleryCollision.cCollisionTriangle* ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void InitializeSphereIterator(StdTypes.SphereConstIterator* iterator, cGalleryCollision.GeCollisionSphere** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void CustomObjectIteratorBaseInit(StdTypes.CustomObjectIteratorBase* iterator) => InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
    internal static void RoomObjectIteratorBaseInit(StdTypes.RoomObjectIteratorBase* iterator) => InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
    internal static void VisibilityIteratorBaseInit(StdTypes.VisibilityIteratorBase* iterator) => InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
    internal static void InitializeIntersectionIteratorBase(StdTypes.IntersectionIteratorBase* iterator) => InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
    internal static void InitializeTriangleRefIteratorBase(StdTypes.TriangleRefIteratorBase* iterator) => InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);

    // _Checked_base: the plain pointer a checked iterator holds
    internal static CaLayoutDescriptor* GetLayoutIteratorPointer(StdTypes.LayoutIterator* iterator, StdTypes._Different_checked_iterator_base_type_tag tag) => (CaLayoutDescriptor*)*(int*)((byte*)iterator + 4);
    internal static BrabeDor.CaFurnitureDescriptor* GetFurnitureIteratorPointer(StdTypes.FurnitureIterator* iterator, StdTypes._Different_checked_iterator_base_type_tag tag) => (BrabeDor.CaFurnitureDescriptor*)*(int*)((byte*)iterator + 4);
    internal static CaLightDescriptor* GetLightIteratorPointer(StdTypes.LightIterator* iterator, StdTypes._Different_checked_iterator_base_type_tag tag) => (CaLightDescriptor*)*(int*)((byte*)iterator + 4);

    /// <summary>vector&lt;CaKey*&gt;::clear: the end comes back to the begin.</summary>
    internal static void ClearKeyPointers(StdTypes.KeyPointerVector* vector)
    {
        *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
    }

    /// <summary>vector&lt;CaKey*&gt;::reserve: moves the pointers to a buffer of at least count slots.</summary>
    internal static void ReserveKeys(StdTypes.KeyPointerVector* vector, uint count)
    {
        if (count > uint.MaxValue / 4) {
            LengthError();
        }
        int first = *(int*)((byte*)vector + 12), last = *(int*)((byte*)vector + 16);
        if ((uint)(*(int*)((byte*)vector + 20) - first) >> 2 >= count) {
            return;
        }
        int buffer = (int)AllocateElements(count, 4);
        if (first != 0) {
            CopyElements((void*)first, (void*)last, (void*)buffer);
            delete((void*)first);
        }
        *(int*)((byte*)vector + 12) = buffer;
        *(int*)((byte*)vector + 16) = buffer + (last - first);
        *(int*)((byte*)vector + 20) = buffer + (int)count * 4;
    }

    // trees: head node at +24; links of a node at +0 (left), +4 (parent), +8 (right)
    private static int* HeadLink(void* tree, int offset) => (int*)(*(int*)((byte*)tree + 24) + offset);
    internal static int* RootLeftLink(StdTypes.vj* tree) => HeadLink(tree, 0);
    internal static int* RootParentLink(StdTypes.vj* tree) => HeadLink(tree, 4);
    internal static int* RootRightLink(StdTypes.vj* tree) => HeadLink(tree, 8);
    internal static int* SetRootLeftLink(StdTypes.vk* tree) => HeadLink(tree, 0);
    internal static int* SetRootParentLink(StdTypes.vk* tree) => HeadLink(tree, 4);
    internal static int* SetRootRightLink(StdTypes.vk* tree) => HeadLink(tree, 8);

    private static void TreeIteratorAt(void* iterator, int node, void* tree)
    {
        InitIteratorBase((StdTypes._Iterator_base_aux*)iterator);
        AdoptContainer((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Container_base_aux*)tree);
        *(int*)((byte*)iterator + 4) = node;
    }

    internal static void InitIteratorAtNode(StdTypes.vj.iterator* iterator, int node, StdTypes.vj* tree) => TreeIteratorAt(iterator, node, tree);
    internal static void InitSetIteratorAtNode(StdTypes.vk.iterator* iterator, int node, StdTypes.vk* tree) => TreeIteratorAt(iterator, node, tree);

    /// <summary>Frees a subtree; the head node stands for every empty link.</summary>
    private static void EraseNodes(void* tree, int node)
    {
        int head = *(int*)((byte*)tree + 24);
        while (node != head) {
            EraseNodes(tree, *(int*)(node + 8));
            int left = *(int*)node;
            delete((void*)node);
            node = left;
        }
    }

    internal static void DestroyTree(StdTypes.vj* tree, int node) => EraseNodes(tree, node);
    internal static void DestroySubtree(StdTypes.vk* tree, int node) => EraseNodes(tree, node);

    internal static StdTypes.vr* NodeStoragePtr(int node) => (StdTypes.vr*)(node + 12);

    /// <summary>The value of a set iterator; the end (head) position or no container is invalid.</summary>
    internal static StdTypes.vt* DerefSetIterator(StdTypes.vk.iterator* iterator)
    {
        StdTypes._Container_base_aux* tree = GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator);
        if (tree == null || *(int*)((byte*)iterator + 4) == *(int*)((byte*)tree + 24)) {
            _invalid_parameter_noinfo();
        }
        return (StdTypes.vt*)(*(int*)((byte*)iterator + 4) + 12);
    }

    /// <summary>++ on a tree iterator: to the in-order successor; stepping from the end is invalid.</summary>
    internal static void NormalizeIterator(StdTypes.vj.const_iterator* iterator)
    {
        StdTypes._Container_base_aux* tree = GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator);
        int node = *(int*)((byte*)iterator + 4);
        int head = tree == null ? 0 : *(int*)((byte*)tree + 24);
        if (tree == null || node == head) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)(node + 8) != head) {
            node = *(int*)(node + 8);
            while (*(int*)node != head) {
                node = *(int*)node;
            }
        } else {
            int parent = *(int*)(node + 4);
            while (parent != head && node == *(int*)(parent + 8)) {
                node = parent;
                parent = *(int*)(node + 4);
            }
            node = parent;
        }
        *(int*)((byte*)iterator + 4) = node;
    }

    /// <summary>The ordering of the tree's bitmap-name keys, as their == compares: by wcscmp.</summary>
    internal static bool IsLessThanKey(libcore.FixedWideString* left, libcore.FixedWideString* right) => wcscmp((char*)left, (char*)right) < 0;

    /// <summary>
    /// The vector deleting destructor of an octree node: bit 0 of flags frees the memory; with bit 1
    /// the block is an array that starts 4 bytes earlier with its count.
    /// </summary>
    internal static void* DeleteOctreeNode(GeOctree.GeNode* node, uint flags)
    {
        if ((flags & 1) != 0) {
            delete((flags & 2) != 0 ? (byte*)node - 4 : (byte*)node);
        }
        return node;
    }

    // std::string and std::wstring
    private static bool StringOnHeap(void* text, int charSize) => *(uint*)((byte*)text + 24) >= 16 / charSize;

    private static void* StringChars(void* text, int charSize) => StringOnHeap(text, charSize) ? (void*)*(int*)((byte*)text + 4) : (byte*)text + 4;

    private static void InitString(void* text, int charSize)
    {
        *(int*)((byte*)text + 20) = 0;
        *(int*)((byte*)text + 24) = 16 / charSize - 1;
        *(int*)((byte*)text + 4) = 0;
    }

    private static void ReleaseStringText(void* text, int charSize)
    {
        if (StringOnHeap(text, charSize)) {
            delete((void*)*(int*)((byte*)text + 4));
        }
        InitString(text, charSize);
    }

    /// <summary>Gives a std::string or std::wstring the length characters at chars.</summary>
    private static void AssignStringChars(void* text, void* chars, uint length, int charSize)
    {
        // This stub never checks length against max_size, unlike the library, whose assign raises
        // a length error for a text that is too long. Its new capacity is exactly the larger of
        // length and 16 / charSize, so a 20-char narrow string gets capacity 20. The library
        // instead rounds the request up and may grow by half the old capacity, leaving spare room.
        if (length > *(uint*)((byte*)text + 24)) {
            ReleaseStringText(text, charSize);
            uint capacity = Math.Max(length, (uint)(16 / charSize));
            *(int*)((byte*)text + 4) = (int)AllocateElements(capacity + 1, (uint)charSize);
            *(uint*)((byte*)text + 24) = capacity;
        }
        byte* dest = (byte*)StringChars(text, charSize);
        Buffer.MemoryCopy(chars, dest, length * charSize, length * charSize);
        *(dest + length * charSize) = 0;
        *(dest + length * charSize + charSize - 1) = 0;
        *(uint*)((byte*)text + 20) = length;
    }

    /// <summary>Gives dest the characters of source.</summary>
    private static void AssignStringText(void* dest, void* source, int charSize)
    {
        if (dest != source) {
            AssignStringChars(dest, StringChars(source, charSize), *(uint*)((byte*)source + 20), charSize);
        }
    }

    internal static void InitStdStringBase(StdTypes.StdStringBase* text) => InitString(text, 1);
    internal static void ConstructWideStdString(StdTypes.WideCharPointer* text) => InitString(text, 2);

    internal static void ConstructWideStdString(StdTypes.WideCharPointer* text, StdTypes.WideCharPointer* source)
    {
        InitString(text, 2);
        AssignStringText(text, source, 2);
    }

    internal static void AssignStdString(StdTypes.StdStringBase* text, StdTypes.StdStringBase* source) => AssignStringText(text, source, 1);
    internal static void ReleaseStdString(StdTypes.StdStringBase* text) => ReleaseStringText(text, 1);
    internal static void ReleaseWideStdString(StdTypes.WideCharPointer* text) => ReleaseStringText(text, 2);
    internal static sbyte* GetStdStringData(StdTypes.StdStringBase* text) => (sbyte*)StringChars(text, 1);
    internal static char* GetWideStdStringData(StdTypes.WideCharPointer* text) => (char*)StringChars(text, 2);
    internal static uint GetStdStringSize(StdTypes.StdStringBase* text) => *(uint*)((byte*)text + 20);

    /// <summary>A checked operator[]: an index past the length is invalid.</summary>
    internal static sbyte* GetStdStringCharPtr(StdTypes.StdStringBase* text, uint index)
    {
        if (index > GetStdStringSize(text)) {
            _invalid_parameter_noinfo();
        }
        return GetStdStringData(text) + index;
    }

    // ---- the same internals under the three-letter names the code calls them by ----

    /// <summary>
    /// A vector's constructor: a new auxiliary object owned by it, no storage. Checked iterators
    /// find their container only through it, so the engine stand-in builds the containers inside
    /// the objects it hands out with this.
    /// </summary>
    internal static void ConstructVector(void* vector)
    {
        int aux = (int)AllocateElements(1, 4);
        *(int*)aux = (int)vector;
        *(int*)vector = aux;
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>A vector's destructor for plain elements: frees its storage and auxiliary object.</summary>
    internal static void DestroyVector(void* vector)
    {
        delete((void*)*(int*)((byte*)vector + 12));
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        ReleaseAux(vector);
    }

    internal static void ConstructRoomIdVector(StdTypes.RoomIdVector* vector) => ConstructVector(vector);
    internal static void DestroyRoomIdVector(StdTypes.RoomIdVector* vector) => DestroyVector(vector);

    /// <summary>clear() of a vector of plain elements.</summary>
    internal static void ClearThreadIdVector(StdTypes.ThreadIdVector* vector) => *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);
    internal static void ClearBlockVector(StdTypes.BlockVector* vector) => *(int*)((byte*)vector + 16) = *(int*)((byte*)vector + 12);

    internal static void DestroyEntityVectorStorage(StdTypes.EntityVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyTextureSwapListBase(StdTypes.TextureSwapListStorage* self) => ReleaseAux(self);
    internal static void DestroyTourKeyVectorBase(StdTypes.ns* self) => ReleaseAux(self);
    internal static void DestroyJsonTextureListBase(StdTypes.wv* self) => ReleaseAux(self);
    internal static void DestroyStringListBase(StdTypes.wx* self) => ReleaseAux(self);
    internal static void DestroyJsonMaterialListBase(StdTypes.xp* self) => ReleaseAux(self);
    internal static void DestroyJsonAnimationListBase(StdTypes.xr* self) => ReleaseAux(self);
    internal static void DestroyTreeBase(StdTypes.xf* self) => ReleaseAux(self);
    internal static void DestroySetBase(StdTypes.xn* self) => ReleaseAux(self);
    internal static void DestroyShadowTriangleVectorBase(StdTypes.ShadowMapTrianglePtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyShadowTriangleListVectorBase(StdTypes.ShadowMapTriangleVectorPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyRendererVectorBase(StdTypes.RendererVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyRedirectionVectorBase(StdTypes.RedirectionVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyThumbnailVectorBase(StdTypes.ThumbnailVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyDccMeshVectorBase(StdTypes.DccMeshPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyDccLightVectorBase(StdTypes.DccLightVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyDccCameraVectorBase(StdTypes.DccCameraVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyNodeAnimationVectorBase(StdTypes.NodeAnimationVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyNodeAnimationKeysVectorBase(StdTypes.NodeAnimationKeysVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyAnimationKeyVectorBase(StdTypes.AnimationKeyVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyRoomIdVectorBase(StdTypes.IntVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyModelVectorBase(StdTypes.ModelPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyLinkModelVectorBase(StdTypes.LinkModelPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyLinkVectorBase(StdTypes.LinkPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyVisibilityVectorBase(StdTypes.VisibilityPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyRoomObjectVectorBase(StdTypes.RoomObjectPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyCustomObjectVectorBase(StdTypes.CustomObjectPtrVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyLayoutVectorBase(StdTypes.LayoutVectorStorage* self) => ReleaseAux(self);
    internal static void ReleaseActionStorageBase(ActionStorageBase* self) => ReleaseAux(self);
    internal static void DisposeIntersectionStorage(StdTypes.IntersectionVectorStorage* self) => ReleaseAux(self);
    internal static void DisposeSphereStorage(StdTypes.SphereVectorStorage* self) => ReleaseAux(self);
    internal static void DestroyMeshMaterialList(StdTypes.MeshMaterialListBase* self) => ReleaseAux(self);
    internal static void DestroyMeshTextureList(StdTypes.MeshTextureListBase* self) => ReleaseAux(self);

    internal static void EffectParameterVectorLengthError() => LengthError();
    internal static void EntityVectorLengthError() => LengthError();
    internal static void TextureSwapListLengthError() => LengthError();
    internal static void TourKeyVectorLengthError() => LengthError();
    internal static void JsonTextureListLengthError() => LengthError();
    internal static void ShadowTriangleVectorLengthError() => LengthError();
    internal static void ShadowTriangleListVectorLengthError() => LengthError();
    internal static void RendererVectorLengthError() => LengthError();
    internal static void RedirectionVectorLengthError() => LengthError();
    internal static void ThumbnailVectorLengthError() => LengthError();
    internal static void DccMeshVectorLengthError() => LengthError();
    internal static void DccLightVectorLengthError() => LengthError();
    internal static void DccCameraVectorLengthError() => LengthError();
    internal static void NodeAnimationVectorLengthError() => LengthError();

    internal static uint TourKeyVectorMaxSize(StdTypes.TourKeyPtrVector* vector) => uint.MaxValue / 4;
    internal static uint GetSphereCapacity(StdTypes.IntVectorBase* vector) => uint.MaxValue / 4;
    internal static uint ShadowTriangleAllocatorMaxSize(StdTypes.ShadowMapTrianglePtrAllocator* allocator) => uint.MaxValue / 4;
    internal static uint ShadowTriangleListAllocatorMaxSize(StdTypes.ShadowMapTriangleVectorPtrAllocator* allocator) => uint.MaxValue / 4;
    internal static uint RendererVectorMaxSize(StdTypes.RendererVector* vector) => uint.MaxValue / 20;

    internal static GeApplicationEntity** AllocateEntityPointerMemory(uint count, int hint) => (GeApplicationEntity**)AllocateElements(count, 4);
    internal static BrabeDor.CaTextureSwap** AllocateTextureSwapMemory(uint count, int hint) => (BrabeDor.CaTextureSwap**)AllocateElements(count, 4);
    internal static void* AllocateTourKeyBuffer(StdTypes.TourKeyPtrAllocator* allocator, uint count) => AllocateElements(count, 4);
    internal static int AllocateShadowTriangleListBuffer(StdTypes.ShadowMapTriangleVectorPtrAllocator* allocator, uint count) => (int)AllocateElements(count, 4);
    internal static sShadowMapTriangle** AllocateShadowTriangleMemory(uint count, int hint) => (sShadowMapTriangle**)AllocateElements(count, 4);
    internal static GeScene** AllocateScenePointerMemory(uint count, GeScene** hint) => (GeScene**)AllocateElements(count, 4);
    internal static cGalleria.GeSelectedObject* AllocateSelectedObjectMemory(uint count, int hint) => (cGalleria.GeSelectedObject*)AllocateElements(count, 12);
    internal static int AllocateRendererBuffer(StdTypes.RendererAllocator* allocator, uint count) => (int)AllocateElements(count, 20);
    internal static GeRenderEffect.GeParameter* AllocateEffectParameterMemory(uint count, int hint) => (GeRenderEffect.GeParameter*)AllocateElements(count, 40);
    internal static GeNodeAnimation* AllocateNodeAnimationMemory(uint count, int hint) => (GeNodeAnimation*)AllocateElements(count, 56);
    internal static libdcc.GeCamera* AllocateDccCameraMemory(uint count, int hint) => (libdcc.GeCamera*)AllocateElements(count, 68);
    internal static libdcc.GeLight* AllocateDccLightMemory(uint count, int hint) => (libdcc.GeLight*)AllocateElements(count, 180);
    internal static Thumbnails.CaThumbnail* AllocateThumbnailMemory(uint count, Thumbnails.CaThumbnail* hint) => (Thumbnails.CaThumbnail*)AllocateElements(count, 1056);
    internal static CaFileRedirection* AllocateRedirectionMemory(uint count, CaFileRedirection* hint) => (CaFileRedirection*)AllocateElements(count, 2048);

    internal static void FreeTourKeyBuffer(StdTypes.TourKeyPtrAllocator* allocator, int pointer, uint count) => delete((void*)pointer);
    internal static void FreeShadowTriangleListBuffer(StdTypes.ShadowMapTriangleVectorPtrAllocator* allocator, int pointer, uint count) => delete((void*)pointer);
    internal static void FreeRendererBuffer(StdTypes.RendererAllocator* allocator, int pointer, uint count) => delete((void*)pointer);
    internal static void LayoutVectorFreeBuffer(StdTypes.NativeRecordHandle* allocator, CaLayoutDescriptor* buffer, uint count) => delete(buffer);

    internal static void DestroyEntityPointerElements(GeApplicationEntity** first, GeApplicationEntity** last, StdTypes.EntityAllocator* allocator) { }
    internal static void DestroyTourKeyVectorRange(StdTypes.TourKeyPtrVector* vector, int first, int last) { }
    internal static void DestroyShadowTriangleListVectorRange(StdTypes.ShadowMapTriangleVectorPtrVector* vector, int first, int last) { }
    internal static void DestroyRendererVectorRange(StdTypes.RendererVector* vector, int first, int last) { }
    internal static void DestroyShadowTrianglePointerElements(sShadowMapTriangle** first, sShadowMapTriangle** last, StdTypes.ShadowMapTrianglePtrAllocator* allocator) { }
    internal static void DestroyDccMeshPointerElements(libdcc.GeMesh** first, libdcc.GeMesh** last, StdTypes.DccMeshPtrAllocator* allocator) => DestroyMeshRange(first, last, allocator, default(StdTypes._Scalar_ptr_iterator_tag));
    internal static void DestroyDccLightElements(libdcc.GeLight* first, libdcc.GeLight* last, StdTypes.DccLightAllocator* allocator) => DestroyLightRange(first, last, allocator, default(StdTypes._Nonscalar_ptr_iterator_tag));
    internal static void DestroyDccCameraElements(libdcc.GeCamera* first, libdcc.GeCamera* last, StdTypes.DccCameraAllocator* allocator) => DestroyCameraRange(first, last, allocator, default(StdTypes._Nonscalar_ptr_iterator_tag));
    internal static void DestroyAnimationKeyElements(GeAnimationKey* first, GeAnimationKey* last, StdTypes.AnimationKeyAllocator* allocator) => DestroyAnimationKeyRange(first, last, allocator, default(StdTypes._Nonscalar_ptr_iterator_tag));
    internal static void DestroyNodeAnimationKeysElements(GeNodeAnimationKeys* first, GeNodeAnimationKeys* last, StdTypes.NodeAnimationKeysAllocator* allocator) => DestroyNodeAnimationKeysRange(first, last, allocator, default(StdTypes._Nonscalar_ptr_iterator_tag));
    internal static void DestroyNodeAnimationElements(GeNodeAnimation* first, GeNodeAnimation* last, StdTypes.NodeAnimationAllocator* allocator) => DestroyNodeAnimationRange(first, last, allocator, default(StdTypes._Nonscalar_ptr_iterator_tag));

    internal static void UninitializedFillTextureSwaps(BrabeDor.CaTextureSwap** first, uint count, BrabeDor.CaTextureSwap** value, StdTypes.Allocator* allocator) => FillSlots(first, count, value);
    internal static void FillTextureSwapsChecked(BrabeDor.CaTextureSwap** first, uint count, BrabeDor.CaTextureSwap** value) => FillSlots(first, count, value);
    internal static void UninitializedFillEntityPointers(GeApplicationEntity** first, uint count, GeApplicationEntity** value, StdTypes.EntityAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillEntityPointersChecked(GeApplicationEntity** first, uint count, GeApplicationEntity** value) => FillSlots(first, count, value);
    internal static void UninitializedFillJsonTextures(BrabeDor.JSONTexture** first, uint count, BrabeDor.JSONTexture** value, StdTypes.JsonTexturePtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void UninitializedFillThreadIds(uint* first, uint count, uint* value, StdTypes.UIntAllocator* allocator) => FillSlots(first, count, value);
    internal static void UninitializedFillShadowTrianglePointers(sShadowMapTriangle** first, uint count, sShadowMapTriangle** value, StdTypes.ShadowMapTrianglePtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void UninitializedFillShadowTriangleListPointers(StdTypes.ShadowMapTrianglePtrVector** first, uint count, StdTypes.ShadowMapTrianglePtrVector** value, StdTypes.ShadowMapTriangleVectorPtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void UninitializedFillScenePointers(GeScene** first, uint count, GeScene** value, StdTypes.ScenePtrAllocator* allocator) => FillSlots(first, count, value);
    internal static void FillScenePointersChecked(GeScene** first, uint count, GeScene** value) => FillSlots(first, count, value);
    internal static void UninitializedFillSelectedObjects(cGalleria.GeSelectedObject* first, uint count, cGalleria.GeSelectedObject* value, StdTypes.SelectionAllocator* allocator) => FillElements(first, count, value, 12);
    internal static void ConstructSelectedObjectAt(cGalleria.GeSelectedObject* dest, cGalleria.GeSelectedObject* source) => Buffer.MemoryCopy(source, dest, 12, 12);
    internal static void UninitializedFillRenderers(GeRenderer* first, uint count, GeRenderer* value, StdTypes.RendererAllocator* allocator) => FillElements(first, count, value, 20);
    internal static void UninitializedFillThumbnails(Thumbnails.CaThumbnail* first, uint count, Thumbnails.CaThumbnail* value, StdTypes.ThumbnailAllocator* allocator) => FillElements(first, count, value, 1056);
    internal static void UninitializedFillRedirections(CaFileRedirection* first, uint count, CaFileRedirection* value, StdTypes.RedirectionAllocator* allocator) => FillElements(first, count, value, 2048);

    internal static BrabeDor.CaTextureSwap** UninitializedCopyTextureSwaps(BrabeDor.CaTextureSwap** first, BrabeDor.CaTextureSwap** last, BrabeDor.CaTextureSwap** dest, StdTypes.Allocator* allocator) => (BrabeDor.CaTextureSwap**)CopyElements(first, last, dest);
    internal static BrabeDor.CaTextureSwap** MoveTextureSwapsUnchecked(BrabeDor.CaTextureSwap** first, BrabeDor.CaTextureSwap** last, BrabeDor.CaTextureSwap** dest, StdTypes.Allocator* allocator) => (BrabeDor.CaTextureSwap**)CopyElements(first, last, dest);
    internal static BrabeDor.CaTextureSwap** UninitializedCopyTextureSwapIterators(StdTypes.TextureRange first, StdTypes.TextureRange last, BrabeDor.CaTextureSwap** dest, StdTypes.Allocator* allocator) => (BrabeDor.CaTextureSwap**)CopyElements((void*)*(int*)((byte*)&first + 4), (void*)*(int*)((byte*)&last + 4), dest);
    internal static GeApplicationEntity** UninitializedCopyEntityPointers(GeApplicationEntity** first, GeApplicationEntity** last, GeApplicationEntity** dest, StdTypes.EntityAllocator* allocator) => (GeApplicationEntity**)CopyElements(first, last, dest);
    internal static GeApplicationEntity** MoveEntityPointersUnchecked(GeApplicationEntity** first, GeApplicationEntity** last, GeApplicationEntity** dest, StdTypes.EntityAllocator* allocator) => (GeApplicationEntity**)CopyElements(first, last, dest);
    internal static cGalleria.GeSelectedObject* UninitializedMoveSelectedObjects(cGalleria.GeSelectedObject* first, cGalleria.GeSelectedObject* last, cGalleria.GeSelectedObject* dest, StdTypes.SelectionAllocator* allocator) => (cGalleria.GeSelectedObject*)CopyElements(first, last, dest);
    internal static cGalleria.GeSelectedObject* MoveSelectedObjectsUnchecked(cGalleria.GeSelectedObject* first, cGalleria.GeSelectedObject* last, cGalleria.GeSelectedObject* dest, StdTypes.SelectionAllocator* allocator) => (cGalleria.GeSelectedObject*)CopyElements(first, last, dest);
    internal static GeReplaceTexture* CopyReplaceTextures(GeReplaceTexture* first, GeReplaceTexture* last, GeReplaceTexture* dest) => (GeReplaceTexture*)CopyElements(first, last, dest);
    internal static GeReplaceTexture* UninitializedCopyReplaceTextures(StdTypes.ReplaceTextureList* list, GeReplaceTexture* first, GeReplaceTexture* last, GeReplaceTexture* dest) => (GeReplaceTexture*)CopyElements(first, last, dest);
    internal static CaFileRedirection* UninitializedCopyRedirectionIterators(StdTypes.RedirectionIterator first, StdTypes.RedirectionIterator last, CaFileRedirection* dest, StdTypes.RedirectionAllocator* allocator) => (CaFileRedirection*)CopyElements((void*)*(int*)((byte*)&first + 4), (void*)*(int*)((byte*)&last + 4), dest);
    internal static CaFileRedirection* UninitializedMoveRedirections(CaFileRedirection* first, CaFileRedirection* last, CaFileRedirection* dest, StdTypes.RedirectionAllocator* allocator) => (CaFileRedirection*)CopyElements(first, last, dest);
    internal static CaFileRedirection* MoveRedirectionsUnchecked(CaFileRedirection* first, CaFileRedirection* last, CaFileRedirection* dest, StdTypes.RedirectionAllocator* allocator) => (CaFileRedirection*)CopyElements(first, last, dest);
    internal static GeScene** UninitializedMoveScenePointers(GeScene** first, GeScene** last, GeScene** dest, StdTypes.ScenePtrAllocator* allocator) => (GeScene**)CopyElements(first, last, dest);
    internal static libcore.ObjectName* CopyEntries(libcore.ObjectName* first, libcore.ObjectName* last, libcore.ObjectName* dest, StdTypes.EntryAllocator* allocator) => (libcore.ObjectName*)CopyElements(first, last, dest);
    internal static GeScene** MoveScenePointersUnchecked(GeScene** first, GeScene** last, GeScene** dest, StdTypes.ScenePtrAllocator* allocator) => (GeScene**)CopyElements(first, last, dest);

    /// <summary>vector&lt;GeReplaceTexture&gt;::_Buy: fresh storage for count 24-byte elements.</summary>
    internal static bool AllocateReplaceTextureStorage(StdTypes.ReplaceTextureList* list, uint count)
    {
        *(int*)((byte*)list + 12) = 0;
        *(int*)((byte*)list + 16) = 0;
        *(int*)((byte*)list + 20) = 0;
        if (count == 0) {
            return false;
        }
        if (count > uint.MaxValue / 24) {
            LengthError();
        }
        int buffer = (int)AllocateElements(count, 24);
        *(int*)((byte*)list + 12) = buffer;
        *(int*)((byte*)list + 16) = buffer;
        *(int*)((byte*)list + 20) = buffer + (int)count * 24;
        return true;
    }

    // render-effect parameters (40 bytes): a std::string name at +0, the value type at +28, and an
    // owned buffer of 4-byte values at +32 with its capacity at +36, which a copy duplicates.
    private static void CopyParameter(GeRenderEffect.GeParameter* dest, GeRenderEffect.GeParameter* source)
    {
        InitString(dest, 1);
        AssignStringText(dest, source, 1);
        *(int*)((byte*)dest + 28) = *(int*)((byte*)source + 28);
        int values = *(int*)((byte*)source + 32), capacity = *(int*)((byte*)source + 36);
        *(int*)((byte*)dest + 32) = values == 0 ? 0 : (int)AllocateElements((uint)capacity, 4);
        *(int*)((byte*)dest + 36) = values == 0 ? 0 : capacity;
        if (values != 0) {
            Buffer.MemoryCopy((void*)values, (void*)*(int*)((byte*)dest + 32), capacity * 4L, capacity * 4L);
        }
    }

    private static GeRenderEffect.GeParameter* CopyParameters(void* first, void* last, GeRenderEffect.GeParameter* dest)
    {
        for (byte* p = (byte*)first; p != (byte*)last; p += 40, dest++) {
            CopyParameter(dest, (GeRenderEffect.GeParameter*)p);
        }
        return dest;
    }

    internal static void ConstructEffectParameterAt(GeRenderEffect.GeParameter* dest, GeRenderEffect.GeParameter* source) => CopyParameter(dest, source);

    internal static void UninitializedFillEffectParameters(GeRenderEffect.GeParameter* first, uint count, GeRenderEffect.GeParameter* value, StdTypes.ParameterAllocator* allocator)
    {
        for (uint i = 0; i < count; i++) {
            CopyParameter((GeRenderEffect.GeParameter*)((byte*)first + i * 40), value);
        }
    }

    internal static GeRenderEffect.GeParameter* MoveEffectParametersUnchecked(GeRenderEffect.GeParameter* first, GeRenderEffect.GeParameter* last, GeRenderEffect.GeParameter* dest, StdTypes.ParameterAllocator* allocator) => CopyParameters(first, last, dest);
    internal static GeRenderEffect.GeParameter* UninitializedCopyEffectParameterIterators(StdTypes.ParameterConstIterator first, StdTypes.ParameterConstIterator last, GeRenderEffect.GeParameter* dest, StdTypes.ParameterAllocator* allocator) => CopyParameters((void*)*(int*)((byte*)&first + 4), (void*)*(int*)((byte*)&last + 4), dest);

    // vector iterators at a position, and the position an iterator holds
    internal static void InitEffectParameterIterator(StdTypes.ParameterConstIterator* iterator, int ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, (void*)ptr, container);
    internal static void InitReplaceTextureIterator(StdTypes.ReplaceTextureIterator* iterator, GeReplaceTexture* ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void InitShadowTriangleListIterator(StdTypes.ShadowMapTriangleVectorPtrIterator* iterator, int ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, (void*)ptr, container);
    internal static void InitRendererIterator(StdTypes.RendererIterator* iterator, int ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, (void*)ptr, container);
    internal static void InitShadowTriangleConstIterator(StdTypes.ShadowMapTrianglePtrConstIterator* iterator, sShadowMapTriangle** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ConstructModelIterator(StdTypes.ModelPtrIterator* iterator, CaGalleryLayout.CaModel** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ConstructLinkModelIterator(StdTypes.LinkModelPtrIterator* iterator, CaGalleryLayout.CaLinkModel** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ConstructLinkIterator(StdTypes.LinkPtrIterator* iterator, CaGalleryLayout.CaLink** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ConstructVisibilityIterator(StdTypes.VisibilityPtrIterator* iterator, CaGalleryLayout.CaVisibility** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ConstructRoomObjectIterator(StdTypes.RoomObjectPtrIterator* iterator, CaGalleryLayout.CaRoomObject** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static void ConstructCustomObjectIterator(StdTypes.CustomObjectPtrIterator* iterator, CaGalleryLayout.CaCustomObject** ptr, StdTypes._Container_base_aux* container) => VectorIteratorAt(iterator, ptr, container);
    internal static CaGalleryLayout.CaCustomObject** GetCustomObjectIteratorPointer(StdTypes.CustomObjectPtrConstIterator* iterator) => (CaGalleryLayout.CaCustomObject**)*(int*)((byte*)iterator + 4);
    internal static CaGalleryLayout.CaRoomObject** GetRoomObjectIteratorPointer(StdTypes.RoomObjectPtrConstIterator* iterator) => (CaGalleryLayout.CaRoomObject**)*(int*)((byte*)iterator + 4);
    internal static CaGalleryLayout.CaVisibility** GetVisibilityIteratorPointer(StdTypes.VisibilityPtrConstIterator* iterator) => (CaGalleryLayout.CaVisibility**)*(int*)((byte*)iterator + 4);
    internal static CaGalleryLayout.CaLink** GetLinkIteratorPointer(StdTypes.LinkPtrConstIterator* iterator) => (CaGalleryLayout.CaLink**)*(int*)((byte*)iterator + 4);
    internal static CaGalleryLayout.CaLinkModel** GetLinkModelIteratorPointer(StdTypes.LinkModelPtrConstIterator* iterator) => (CaGalleryLayout.CaLinkModel**)*(int*)((byte*)iterator + 4);
    internal static CaGalleryLayout.CaModel** GetModelIteratorPointer(StdTypes.ModelPtrConstIterator* iterator) => (CaGalleryLayout.CaModel**)*(int*)((byte*)iterator + 4);

    // strings
    /// <summary>A checked wstring operator[]: an index past the length is invalid.</summary>
    internal static char* GetWideStdStringCharPtr(StdTypes.WideCharPointer* text, uint index)
    {
        if (index > *(uint*)((byte*)text + 20)) {
            _invalid_parameter_noinfo();
        }
        return GetWideStdStringData(text) + index;
    }

    /// <summary>wstring::compare with a terminated text: the sign orders the two.</summary>
    internal static int CompareWideStdString(libcore.GeWideString* text, char* other) => wcscmp(GetWideStdStringData((StdTypes.WideCharPointer*)text), other);
}
