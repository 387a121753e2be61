internal partial class Module1 {
/// <summary>
/// Fills the caller's position buffer with the camera's position and returns the same pointer, so
/// the call can be nested as an argument.
/// </summary>
internal static unsafe libmaths.GeVector3* CopyCameraPosition(cGalleryCamera* camera, libmaths.GeVector3* position) {
GetCameraPosition((GeCamera*)camera, position);
return position;
}
/// <summary>
/// Writes the three floats at offsets 0, 4 and 8 as x, y, z, with a separator between values but
/// none after the last. flipZ negates only the third value, so (1, 2, 3) with flipZ is written as
/// 1, 2, -3. Callers that need brackets use WriteVector3Object.
/// </summary>
internal static unsafe void WriteVector3(BrabeDor.JSONWriter* writer, libmaths.GeVector3* value, bool flipZ) {
WriteFloat(writer, *(float*)value);
WriteSeparator(writer);
WriteFloat(writer, *(float*)((nint)value + 4));
WriteSeparator(writer);
float z;
if (flipZ) {
z = - *(float*)((nint)value + 8);
} else {
z = *(float*)((nint)value + 8);
}
WriteFloat(writer, z);
}
/// <summary>
/// Wraps WriteVector3 in BeginArray and EndArray, so the caller gets a complete three-element
/// array.
/// </summary>
internal static unsafe void WriteVector3Object(BrabeDor.JSONWriter* writer, libmaths.GeVector3* value, bool flipZ) {
BeginArray(writer);
WriteVector3(writer, value, flipZ);
EndArray(writer, true);
}
/// <summary>
/// Uses the same bracketing as WriteVector3Object, around the matrix values written by
/// WriteMatrix44.
/// </summary>
internal static unsafe void WriteMatrix44Object(BrabeDor.JSONWriter* writer, libmaths.GeMatrix44* value) {
BeginArray(writer);
WriteMatrix44(writer, value);
EndArray(writer, true);
}
/// <summary>
/// Reads the shared key header first, which fills offsets 4 and 8, then reads 64 bytes into offset
/// 12. The result is that of the 64-byte read alone, because ReadKeyHeader always returns true.
/// </summary>
internal static unsafe bool ReadCameraTransform(BrabeDor.CaTour.CaCameraTransform* transform, libcore.GeFile* file) {
ReadKeyHeader((BrabeDor.CaTour.CaKey*)transform, file);
return ReadFileBytes(file, (void*)((nint)transform + 12), 64u);
}
/// <summary>
/// Overwrites the matrix's rotation from the quaternion and returns the matrix for chaining;
/// ApplyRotation below does the same.
/// </summary>
internal static unsafe libmaths.GeMatrix44* SetMatrixRotation(libmaths.GeMatrix44* matrix, libmaths.GeQuaternion* rotation) {
SetRotationFromQuaternion(matrix, rotation);
return matrix;
}
/// <summary>
/// The duration is the float stored at offset 12 of the recording.
/// </summary>
internal static unsafe float GetRecordingDuration(BrabeDor.CaTourRecording* recording) {
return *(float*)((nint)recording + 12);
}
/// <summary>
/// Both iterators must belong to the same container, which is checked before subtracting. The byte
/// distance between their positions at offset 4 is shifted right by 2 for 4-byte slots, so
/// positions 0x1010 and 0x1000 give 4. The result is negative when the left iterator comes before
/// the right one.
/// </summary>
internal static unsafe int IteratorDifference(StdTypes.KeyConstIterator* iterator, StdTypes.KeyConstIterator* _Right) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
_invalid_parameter_noinfo();
}
return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
}
/// <summary>
/// Writes the 4-byte value at _Val into _Count consecutive slots starting at _First; a count of 0
/// writes nothing. Each slot gets the same pointer value, not a copy of the key it points to.
/// </summary>
internal static unsafe void CopyKeysUninitialized(BrabeDor.CaTour.CaKey** _First, uint _Count, BrabeDor.CaTour.CaKey** _Val, StdTypes._Range_checked_iterator_tag rangeTag) {
while (0u < _Count) {
*(int*)_First = *(int*)_Val;
_Count = _Count - 1u;
_First = (BrabeDor.CaTour.CaKey**)((nint)_First + 4);
}
}
internal static unsafe StdTypes.random_access_iterator_tag* CopyIteratorTag(StdTypes.random_access_iterator_tag* tag, BrabeDor.CaTour.CaKey*** iterator) {
return tag;
}
internal static unsafe void CopyKeysUnchecked(BrabeDor.CaTour.CaKey** _First, uint _Count, BrabeDor.CaTour.CaKey** _Val, StdTypes.TourKeyPtrAllocator* allocator, StdTypes._Scalar_ptr_iterator_tag scalarTag, StdTypes._Range_checked_iterator_tag rangeTag) {
FillKeysCore(_First, _Count, _Val);
}
/// <summary>
/// Fills _Count uninitialized slots through the allocator at offset 8 of the vector and returns the
/// first slot past the fill; with 5 slots the end is _Ptr plus 20 bytes.
/// </summary>
internal static unsafe BrabeDor.CaTour.CaKey** FillKeysAndGetEnd(StdTypes.KeyVectorBase* vector, BrabeDor.CaTour.CaKey** _Ptr, uint _Count, BrabeDor.CaTour.CaKey** _Val) {
UninitializedFillKeys(_Ptr, _Count, _Val, (StdTypes.TourKeyPtrAllocator*)((nint)vector + 8));
return (BrabeDor.CaTour.CaKey**)((nint)_Ptr + (int)(_Count * 4u));
}
/// <summary>
/// Copies [_First, _Last) into uninitialized storage at _Ptr using the vector's allocator at offset
/// 8, and returns the end of the copied run as given by UninitializedCopyKeys.
/// </summary>
internal static unsafe BrabeDor.CaTour.CaKey** CopyKeysAndGetEnd(StdTypes.KeyVectorBase* vector, BrabeDor.CaTour.CaKey** _First, BrabeDor.CaTour.CaKey** _Last, BrabeDor.CaTour.CaKey** _Ptr) {
return UninitializedCopyKeys(_First, _Last, _Ptr, (StdTypes.TourKeyPtrAllocator*)((nint)vector + 8));
}
/// <summary>
/// Moves the range so that it ends at _Dest and returns the new start. memmove_s is used because
/// source and destination may overlap when elements slide toward the back of the same buffer. For
/// example, _First 0x100, _Last 0x10C and _Dest 0x120 move 3 elements to 0x114.
/// </summary>
internal static unsafe BrabeDor.CaTour.CaKey** MoveKeysBackward(BrabeDor.CaTour.CaKey** _First, BrabeDor.CaTour.CaKey** _Last, BrabeDor.CaTour.CaKey** _Dest, StdTypes.random_access_iterator_tag iteratorTag, StdTypes._Scalar_ptr_iterator_tag scalarTag, StdTypes._Range_checked_iterator_tag rangeTag) {
int count = (int)((nint)_Last - (nint)_First >> 2);
BrabeDor.CaTour.CaKey** destination = (BrabeDor.CaTour.CaKey**)((nint)_Dest - count * 4);
// An empty range moves nothing, and the method returns _Dest unchanged.
if (count > 0) {
memmove_s(destination, (uint)(count * 4), _First, (uint)(count * 4));
}
return destination;
}
/// <summary>
/// Stores the pointer value held at _Val into every slot from _First up to but not including _Last.
/// The loop stops only on exact equality, so _Last must be reachable from _First in 4-byte steps.
/// </summary>
internal static unsafe void FillKeyRange(BrabeDor.CaTour.CaKey** _First, BrabeDor.CaTour.CaKey** _Last, BrabeDor.CaTour.CaKey** _Val) {
while ((nint)_First != (nint)_Last) {
*(int*)_First = *(int*)_Val;
_First = (BrabeDor.CaTour.CaKey**)((nint)_First + 4);
}
}
/// <summary>
/// Moves the iterator by _Off elements of 4 bytes. It first checks that the iterator has a
/// container and that the new address lies between that container's begin (offset 12) and end
/// (offset 16), end included. With position 0x1000 and _Off 3, the new position is 0x100C. The
/// comparisons are unsigned.
/// </summary>
internal static unsafe StdTypes.KeyConstIterator* AdvanceIterator(StdTypes.KeyConstIterator* iterator, int _Off) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator)) {
_invalid_parameter_noinfo();
}
if ((uint)(*(int*)((nint)iterator + 4) + _Off * 4) > (uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 16)) || (uint)(*(int*)((nint)iterator + 4) + _Off * 4) < (uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)iterator) + 12))) {
_invalid_parameter_noinfo();
}
*(int*)((nint)iterator + 4) = *(int*)((nint)iterator + 4) + _Off * 4;
return iterator;
}
/// <summary>
/// Reuses the const iterator logic on the same memory, so the container and bounds checks apply
/// equally to mutable iterators.
/// </summary>
internal static unsafe StdTypes.KeyIterator* AdvanceIteratorBase(StdTypes.KeyIterator* iterator, int _Off) {
AdvanceIterator((StdTypes.KeyConstIterator*)iterator, _Off);
return iterator;
}
internal static unsafe uint GetStringLength(libcore.GeString* text) {
return GetStdStringSize((StdTypes.StdStringBase*)text);
}
/// <summary>
/// The index is cast to unsigned before the lookup, so -1 becomes the largest unsigned value rather
/// than a negative offset.
/// </summary>
internal static unsafe sbyte GetStringCharAt(libcore.GeString* text, int index) {
return *GetStdStringCharPtr((StdTypes.StdStringBase*)text, (uint)index);
}
/// <summary>
/// Reads two 4-byte fields into offsets 4 and 8 of the key. The transform and selection readers in
/// this file call it first and then continue reading at offset 12.
/// </summary>
internal static unsafe bool ReadKeyHeader(BrabeDor.CaTour.CaKey* key, libcore.GeFile* file) {
ReadFileBytes(file, (void*)((nint)key + 4), 4u);
ReadFileBytes(file, (void*)((nint)key + 8), 4u);
return true;
}
/// <summary>
/// Reads the header and then 24 bytes at offset 12. The result reflects only the 24-byte read.
/// </summary>
internal static unsafe bool ReadArtworkSelection(BrabeDor.CaTour.CaArtworkSelection* selection, libcore.GeFile* file) {
ReadKeyHeader((BrabeDor.CaTour.CaKey*)selection, file);
return ReadFileBytes(file, (void*)((nint)selection + 12), 24u);
}
/// <summary>
/// Selection is a single byte flag at offset 69 of the gallery, read back by IsGallerySelected.
/// </summary>
internal static unsafe void SetGallerySelected(cGalleria* gallery, bool selected) {
*(bool*)((nint)gallery + 69) = selected;
}
internal static unsafe libmaths.GeMatrix44* ApplyRotation(libmaths.GeMatrix44* matrix, libmaths.GeQuaternion* rhs) {
SetRotationFromQuaternion(matrix, rhs);
return matrix;
}
/// <summary>
/// Returns true only when the count at offset 80 is strictly positive; zero and negative values
/// both report no pending items.
/// </summary>
internal static unsafe bool HasPendingItems(cGalleria* gallery) {
int flag;
if (*(int*)((nint)gallery + 80) > 0) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
/// <summary>
/// Forwards to TransformPoint, writing the transformed source into destination.
/// </summary>
internal static unsafe void TransformVector(libmaths.GeMatrix44* matrix, libmaths.GeVector3* source, libmaths.GeVector3* destination) {
TransformPoint(matrix, source, destination);
}
/// <summary>
/// Looks up the renderer's transform through the handle at offset 76 and copies that matrix's
/// translation into position, which is also returned.
/// </summary>
internal static unsafe libmaths.GeVector3* GetMeshPosition(GeMeshRenderer* renderer, libmaths.GeVector3* position) {
GetMatrixTranslation(GetTransformMatrix(*(int*)((nint)renderer + 76)), position);
return position;
}
internal static unsafe bool IsGallerySelected(cGalleria* gallery) {
return *(byte*)((nint)gallery + 69) != 0;
}
/// <summary>
/// The frame time is the float at offset 4 of the timer.
/// </summary>
internal static unsafe float GetFrameTime(libcore.GeFrameTimer* timer) {
return *(float*)((nint)timer + 4);
}
/// <summary>
/// Adds rhs component by component into vector itself and returns it. For example, (1, 2, 3) plus
/// (4, 5, 6) leaves vector as (5, 7, 9); rhs is not changed.
/// </summary>
internal static unsafe libmaths.GeVector3* AddVector3(libmaths.GeVector3* vector, libmaths.GeVector3* rhs) {
*(float*)vector += *(float*)rhs;
*(float*)((nint)vector + 4) += *(float*)((nint)rhs + 4);
*(float*)((nint)vector + 8) += *(float*)((nint)rhs + 8);
return vector;
}
/// <summary>
/// The camera keeps a transform handle at offset 60, resolved through GetTransformMatrix in the
/// same way as the renderer's handle in GetMeshPosition.
/// </summary>
internal static unsafe libmaths.GeMatrix44* GetCameraMatrix(GeCamera* camera) {
return GetTransformMatrix(*(int*)((nint)camera + 60));
}
/// <summary>
/// Width is the Y of the vector at offset 64 minus the Y of the vector at offset 96, computed in
/// double and narrowed to float. If those Y values are 5 and 2, the result is 3.
/// </summary>
internal static unsafe float GetArtworkWidth(CaGalleryArtwork* artwork) {
return (float)((double)GetVector3Y((libmaths.GeVector3*)((nint)artwork + 64)) - (double)GetVector3Y((libmaths.GeVector3*)((nint)artwork + 96)));
}
/// <summary>
/// Height is the X of the vector at offset 80 minus the X of the vector at offset 64, so it shares
/// the offset-64 corner with GetArtworkWidth.
/// </summary>
internal static unsafe float GetArtworkHeight(CaGalleryArtwork* artwork) {
return (float)((double)GetVector3X((libmaths.GeVector3*)((nint)artwork + 80)) - (double)GetVector3X((libmaths.GeVector3*)((nint)artwork + 64)));
}
/// <summary>
/// The collision object is embedded inside the gallery at byte offset 57548 rather than allocated
/// separately, so the returned pointer is valid only as long as the gallery is.
/// </summary>
internal static unsafe cGalleryCollision* GetCollision(cGalleria* gallery) {
return (cGalleryCollision*)((nint)gallery + 57548);
}
internal static unsafe void SetCameraFlag(GeCamera* camera, bool InVal) {
*(bool*)((nint)camera + 112) = InVal;
}
/// <summary>
/// Recomputes ScaleFactor as three times BaseScaleFactor, so a base of 0.5 gives 1.5. It must be
/// called again whenever BaseScaleFactor changes, because ScaleFactor is not derived on read.
/// </summary>
internal static void UpdateScaleFactor() {
ScaleFactor = (float)(3d * BaseScaleFactor);
}
/// <summary>
/// A zero byte at offset 60 means hidden; any nonzero value means shown.
/// </summary>
internal static unsafe bool IsModelHidden(CaGalleryModel* model) {
int flag;
if (*(byte*)((nint)model + 60) == 0) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
internal static unsafe void ResetCollision(cGalleryCollision* collision) {
}
/// <summary>
/// Releases the octrees at offsets 24 and 76 first, then the triangle list that starts at offset 0
/// of the collision object.
/// </summary>
internal static unsafe void DisposeCollision(cGalleryCollision* collision) {
ReleaseOctreeRoot((GeOctree*)((nint)collision + 24));
ReleaseOctreeRoot((GeOctree*)((nint)collision + 76));
ReleaseVector84List((StdTypes.Vector84List*)collision);
}
internal static unsafe void DisposeTriangle(cGalleryCollision.cCollisionTriangle* triangle) {
ReleaseTriangle3((libmaths.GeTriangle3*)triangle);
}
/// <summary>
/// Tears down the vector at offset 4 of the intersection and returns the same pointer.
/// </summary>
internal static unsafe cGalleryCollision.GeIntersection* DisposeIntersection(cGalleryCollision.GeIntersection* intersection) {
DestroyVector3((libmaths.GeVector3*)((nint)intersection + 4));
return intersection;
}
/// <summary>
/// Resets only the sphere at offset 16; the velocity at offset 0 is left as it is.
/// </summary>
internal static unsafe void DisposeSphere(cGalleryCollision.GeCollisionSphere* sphere) {
ResetSphere((libmaths.GeSphere*)((nint)sphere + 16));
}
/// <summary>
/// Always disposes the sphere's members, but frees memory only when bit 0 of flags is set. A flags
/// value of 0 destroys in place, and 1 also deletes. The pointer is returned in both cases and must
/// not be used after deletion.
/// </summary>
internal static unsafe void* DeleteCollisionSphere(cGalleryCollision.GeCollisionSphere* sphere, uint flags) {
DisposeSphere(sphere);
if ((flags & 1u) != 0u) {
delete(sphere);
}
return sphere;
}
/// <summary>
/// The collision sphere holds its sphere at offset 16. The center is copied out into the caller's
/// buffer, so later changes to the sphere do not affect it.
/// </summary>
internal static unsafe libmaths.GeVector3* GetSphereCenter(cGalleryCollision.GeCollisionSphere* sphere, libmaths.GeVector3* center) {
CopyVector(center, SphereAsVector((libmaths.GeSphere*)((nint)sphere + 16)));
return center;
}
internal static unsafe void SetSpherePosition(cGalleryCollision.GeCollisionSphere* sphere, libmaths.GeVector3* position) {
SetSphereCenter((libmaths.GeSphere*)((nint)sphere + 16), position);
}
/// <summary>
/// Velocity lives at offset 0, ahead of the sphere at offset 16, so position and velocity are
/// written to separate regions.
/// </summary>
internal static unsafe void SetSphereVelocity(cGalleryCollision.GeCollisionSphere* sphere, libmaths.GeVector3* velocity) {
CopyVector((libmaths.GeVector3*)sphere, velocity);
}
/// <summary>
/// Vectors in this file keep begin at offset 12, end at offset 16 and capacity end at offset 20,
/// with the allocator at offset 8. The size is (end - begin) &gt;&gt; 2 for 4-byte elements, so 12
/// bytes give 3.
/// </summary>
internal static unsafe uint GetVectorSize(StdTypes.UIntVector* vector) {
return (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 2);
}
/// <summary>
/// Checks the index against the current size before computing begin + _Pos * 4; any index at or
/// above the size goes to _invalid_parameter_noinfo.
/// </summary>
internal static unsafe uint* GetVectorItem(StdTypes.UIntVector* vector, uint _Pos) {
if (_Pos >= GetVectorSize(vector)) {
_invalid_parameter_noinfo();
}
return (uint*)(*(int*)((nint)vector + 12) + (int)(_Pos * 4u));
}
/// <summary>
/// Triangles are 84 bytes each, so the byte span between begin and end is divided by 84; 168 bytes
/// give 2.
/// </summary>
internal static unsafe uint GetTriangleCount(StdTypes.Vector84List* list) {
return (uint)((*(int*)((nint)list + 16) - *(int*)((nint)list + 12)) / 84);
}
/// <summary>
/// Element _Pos starts at begin + _Pos * 84, once _Pos is checked to be below the filled count.
/// </summary>
internal static unsafe cGalleryCollision.cCollisionTriangle* GetTriangleAt(StdTypes.Vector84List* list, uint _Pos) {
if (_Pos >= GetTriangleCount(list)) {
_invalid_parameter_noinfo();
}
return (cGalleryCollision.cCollisionTriangle*)(*(int*)((nint)list + 12) + (int)(_Pos * 84u));
}
/// <summary>
/// Begin and end iterators are built from the pointers at offsets 12 and 16 and carry the list as
/// their container, so later iterator comparisons can check that both come from the same list.
/// </summary>
internal static unsafe StdTypes.IntersectionIterator* GetIntersectionListBegin(StdTypes.IntersectionVector* list, StdTypes.IntersectionIterator* iterator) {
ConstructIntersectionIterator(iterator, (cGalleryCollision.GeIntersection*)(*(int*)((nint)list + 12)), (StdTypes._Container_base_aux*)list);
return iterator;
}
internal static unsafe StdTypes.IntersectionIterator* GetIntersectionListEnd(StdTypes.IntersectionVector* list, StdTypes.IntersectionIterator* iterator) {
ConstructIntersectionIterator(iterator, (cGalleryCollision.GeIntersection*)(*(int*)((nint)list + 16)), (StdTypes._Container_base_aux*)list);
return iterator;
}
/// <summary>
/// Intersections are 28 bytes each, so element _Pos starts at begin + _Pos * 28 once _Pos is below
/// IntersectionCount.
/// </summary>
internal static unsafe cGalleryCollision.GeIntersection* GetIntersectionAt(StdTypes.IntersectionVector* list, uint _Pos) {
if (_Pos >= IntersectionCount(list)) {
_invalid_parameter_noinfo();
}
return (cGalleryCollision.GeIntersection*)(*(int*)((nint)list + 12) + (int)(_Pos * 28u));
}
/// <summary>
/// Sphere list iterators wrap 4-byte slots holding sphere pointers, bounded by the begin and end
/// pointers at offsets 12 and 16.
/// </summary>
internal static unsafe StdTypes.SphereIterator* GetSphereListBegin(StdTypes.IntVectorBase* list, StdTypes.SphereIterator* iterator) {
ConstructSphereIterator(iterator, (cGalleryCollision.GeCollisionSphere**)(*(int*)((nint)list + 12)), (StdTypes._Container_base_aux*)list);
return iterator;
}
internal static unsafe StdTypes.SphereIterator* GetSphereListEnd(StdTypes.IntVectorBase* list, StdTypes.SphereIterator* iterator) {
ConstructSphereIterator(iterator, (cGalleryCollision.GeCollisionSphere**)(*(int*)((nint)list + 16)), (StdTypes._Container_base_aux*)list);
return iterator;
}
internal static unsafe uint GetSphereCount(StdTypes.IntVectorBase* list) {
return (uint)(*(int*)((nint)list + 16) - *(int*)((nint)list + 12) >> 2);
}
internal static unsafe cGalleryCollision.GeCollisionSphere** GetSphereAt(StdTypes.IntVectorBase* list, uint _Pos) {
if (_Pos >= GetSphereCount(list)) {
_invalid_parameter_noinfo();
}
return (cGalleryCollision.GeCollisionSphere**)(*(int*)((nint)list + 12) + (int)(_Pos * 4u));
}
internal static unsafe StdTypes.TriangleRefIterator* GetTriangleRefBegin(StdTypes.TriangleRefVector* list, StdTypes.TriangleRefIterator* iterator) {
ConstructTriangleRefIterator(iterator, (cGalleryCollision.cCollisionTriangle**)(*(int*)((nint)list + 12)), (StdTypes._Container_base_aux*)list);
return iterator;
}
internal static unsafe StdTypes.TriangleRefIterator* GetTriangleRefEnd(StdTypes.TriangleRefVector* list, StdTypes.TriangleRefIterator* iterator) {
ConstructTriangleRefIterator(iterator, (cGalleryCollision.cCollisionTriangle**)(*(int*)((nint)list + 16)), (StdTypes._Container_base_aux*)list);
return iterator;
}
internal static unsafe uint GetTriangleRefCount(StdTypes.TriangleRefVector* list) {
return (uint)(*(int*)((nint)list + 16) - *(int*)((nint)list + 12) >> 2);
}
internal static unsafe cGalleryCollision.cCollisionTriangle** GetTriangleRefAt(StdTypes.TriangleRefVector* list, uint _Pos) {
if (_Pos >= GetTriangleRefCount(list)) {
_invalid_parameter_noinfo();
}
return (cGalleryCollision.cCollisionTriangle**)(*(int*)((nint)list + 12) + (int)(_Pos * 4u));
}
/// <summary>
/// Both iterators must share a container before their positions at offset 4 are compared; equality
/// is by address only.
/// </summary>
internal static unsafe bool IsIteratorEqual(StdTypes.TriangleRefConstIterator* iterator, StdTypes.TriangleRefConstIterator* _Right) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
_invalid_parameter_noinfo();
}
int flag;
if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4)) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
/// <summary>
/// Defined as the negation of IsSphereIteratorEqual, so it inherits that method's container checks.
/// </summary>
internal static unsafe bool IsIteratorNotEqual(StdTypes.SphereConstIterator* iterator, StdTypes.SphereConstIterator* _Right) {
int flag;
if (!IsSphereIteratorEqual(iterator, _Right)) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
internal static unsafe void DisposeIntersectionListBase(StdTypes.IntersectionVectorHolder* holder) {
DisposeIntersectionStorage((StdTypes.IntersectionVectorStorage*)holder);
}
internal static unsafe void DisposeSphereListBase(StdTypes.SphereVectorHolder* holder) {
DisposeSphereStorage((StdTypes.SphereVectorStorage*)holder);
}
/// <summary>
/// Unlike GetTriangleCount, this uses capacity end at offset 20, so it reports allocated slots
/// rather than filled ones. It returns 0 when no buffer has been allocated, that is, when begin is
/// null.
/// </summary>
internal static unsafe uint GetTriangleListSize(StdTypes.Vector84List* list) {
int size;
if (*(int*)((nint)list + 12) == 0) {
size = 0;
} else {
size = (*(int*)((nint)list + 20) - *(int*)((nint)list + 12)) / 84;
}
return (uint)size;
}
internal static unsafe StdTypes.TriangleIterator* GetTriangleBegin(StdTypes.Vector84List* list, StdTypes.TriangleIterator* iterator) {
InitializeTriangleIterator(iterator, (cGalleryCollision.cCollisionTriangle*)(*(int*)((nint)list + 12)), (StdTypes._Container_base_aux*)list);
return iterator;
}
internal static unsafe StdTypes.TriangleIterator* GetTriangleEnd(StdTypes.Vector84List* list, StdTypes.TriangleIterator* iterator) {
InitializeTriangleIterator(iterator, (cGalleryCollision.cCollisionTriangle*)(*(int*)((nint)list + 16)), (StdTypes._Container_base_aux*)list);
return iterator;
}
/// <summary>
/// This returns the allocator's maximum count from GetMaxTriangleCount, not the allocated size.
/// </summary>
internal static unsafe uint GetTriangleCapacity(StdTypes.Vector84List* list) {
return GetMaxTriangleCount((StdTypes.Vector84Allocator*)((nint)list + 8));
}
internal static unsafe void DestroyTriangleRange(StdTypes.Vector84List* list, cGalleryCollision.cCollisionTriangle* _First, cGalleryCollision.cCollisionTriangle* _Last) {
DestroyTriangles(_First, _Last, (StdTypes.Vector84Allocator*)((nint)list + 8));
}
/// <summary>
/// Constructs _Count copies of _Val starting at _Ptr and returns the address just past them, _Ptr +
/// _Count * 84.
/// </summary>
internal static unsafe cGalleryCollision.cCollisionTriangle* UninitializedFillTriangles(StdTypes.Vector84List* list, cGalleryCollision.cCollisionTriangle* _Ptr, uint _Count, cGalleryCollision.cCollisionTriangle* _Val) {
FillTrianglesUninitialized(_Ptr, _Count, _Val, (StdTypes.Vector84Allocator*)((nint)list + 8));
return (cGalleryCollision.cCollisionTriangle*)((nint)_Ptr + (int)(_Count * 84u));
}
internal static unsafe void DeallocateTriangleBuffer(StdTypes.Vector84Allocator* allocator, cGalleryCollision.cCollisionTriangle* _Ptr, uint count) {
delete(_Ptr);
}
internal static unsafe cGalleryCollision.cCollisionTriangle* AllocateTriangles(StdTypes.Vector84Allocator* allocator, uint _Count) {
return AllocateTriangleMemory(_Count, 0);
}
/// <summary>
/// Reports allocated capacity in 28-byte slots from begin and capacity end, with 0 when begin is
/// null; for example, 280 bytes give 10.
/// </summary>
internal static unsafe uint GetIntersectionListSize(StdTypes.IntersectionVector* list) {
int size;
if (*(int*)((nint)list + 12) == 0) {
size = 0;
} else {
size = (*(int*)((nint)list + 20) - *(int*)((nint)list + 12)) / 28;
}
return (uint)size;
}
/// <summary>
/// Clears all three pointers first, so the list is empty if no allocation follows. A zero capacity
/// returns false with nothing allocated. Otherwise the request is checked against
/// GetIntersectionCapacity. On success, begin and end both point to the new buffer and capacity end
/// is begin + _Capacity * 28, so 4 slots span 112 bytes with size 0.
/// </summary>
internal static unsafe bool ReserveIntersections(StdTypes.IntersectionVector* list, uint _Capacity) {
*(int*)((nint)list + 12) = 0;
*(int*)((nint)list + 16) = 0;
*(int*)((nint)list + 20) = 0;
bool result;
if (_Capacity == 0u) {
result = false;
} else {
if (GetIntersectionCapacity(list) < _Capacity) {
ThrowIntersectionLengthError();
} else {
*(int*)((nint)list + 12) = (int)AllocateIntersections((StdTypes.IntersectionAllocator*)((nint)list + 8), _Capacity);
*(int*)((nint)list + 16) = *(int*)((nint)list + 12);
*(int*)((nint)list + 20) = *(int*)((nint)list + 12) + (int)_Capacity * 28;
}
result = true;
}
return result;
}
internal static unsafe void DestroyIntersectionRange(StdTypes.IntersectionVector* list, cGalleryCollision.GeIntersection* _First, cGalleryCollision.GeIntersection* _Last) {
DestroyIntersections(_First, _Last, (StdTypes.IntersectionAllocator*)((nint)list + 8));
}
/// <summary>
/// Destroys the live elements [begin, end), frees the buffer with its slot count taken from
/// capacity end, then zeroes all three pointers. When begin is already zero, only the zeroing
/// happens, so a second call does nothing more.
/// </summary>
internal static unsafe void ClearIntersectionStorage(StdTypes.IntersectionVector* list) {
if (*(int*)((nint)list + 12) != 0) {
DestroyIntersectionRange(list, (cGalleryCollision.GeIntersection*)(*(int*)((nint)list + 12)), (cGalleryCollision.GeIntersection*)(*(int*)((nint)list + 16)));
DeallocateIntersections((StdTypes.IntersectionAllocator*)((nint)list + 8), (cGalleryCollision.GeIntersection*)(*(int*)((nint)list + 12)), (uint)((*(int*)((nint)list + 20) - *(int*)((nint)list + 12)) / 28));
}
*(int*)((nint)list + 12) = 0;
*(int*)((nint)list + 16) = 0;
*(int*)((nint)list + 20) = 0;
}
internal static unsafe cGalleryCollision.GeIntersection* UninitializedFillIntersections(StdTypes.IntersectionVector* list, cGalleryCollision.GeIntersection* _Ptr, uint _Count, cGalleryCollision.GeIntersection* _Val) {
FillIntersectionsUninitialized(_Ptr, _Count, _Val, (StdTypes.IntersectionAllocator*)((nint)list + 8));
return (cGalleryCollision.GeIntersection*)((nint)_Ptr + (int)(_Count * 28u));
}
internal static unsafe StdTypes.IntersectionAllocator* GetAllocator(StdTypes.IntersectionAllocator* allocator) {
return allocator;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe StdTypes.IntersectionAllocator* AssignAllocator(StdTypes.IntersectionAllocator* allocator, StdTypes.IntersectionAllocator* other) {
return allocator;
}
/// <summary>
/// Capacity is counted in 4-byte sphere pointer slots, with 0 when begin is null.
/// </summary>
internal static unsafe uint GetSphereListSize(StdTypes.IntVectorBase* list) {
int size;
if (*(int*)((nint)list + 12) == 0) {
size = 0;
} else {
size = *(int*)((nint)list + 20) - *(int*)((nint)list + 12) >> 2;
}
return (uint)size;
}
internal static unsafe void DestroySphereRange(StdTypes.IntVectorBase* list, cGalleryCollision.GeCollisionSphere** _First, cGalleryCollision.GeCollisionSphere** _Last) {
DestroySpherePointers(_First, _Last, (StdTypes.IntAllocator*)((nint)list + 8));
}
internal static unsafe cGalleryCollision.GeCollisionSphere** UninitializedFillSpheres(StdTypes.IntVectorBase* list, cGalleryCollision.GeCollisionSphere** _Ptr, uint _Count, cGalleryCollision.GeCollisionSphere** _Val) {
FillSpherePointersUninitialized(_Ptr, _Count, _Val, (StdTypes.IntAllocator*)((nint)list + 8));
return (cGalleryCollision.GeCollisionSphere**)((nint)_Ptr + (int)(_Count * 4u));
}
internal static unsafe uint GetTriangleRefListSize(StdTypes.TriangleRefVector* list) {
int size;
if (*(int*)((nint)list + 12) == 0) {
size = 0;
} else {
size = *(int*)((nint)list + 20) - *(int*)((nint)list + 12) >> 2;
}
return (uint)size;
}
/// <summary>
/// Follows the same sequence as ReserveIntersections with 4-byte slots. The pointers are zeroed,
/// zero capacity returns false, and the request is checked against GetTriangleRefCapacity. Then
/// begin and end point to the new buffer and capacity end is begin + _Capacity * 4.
/// </summary>
internal static unsafe bool ReserveTriangleRefs(StdTypes.TriangleRefVector* list, uint _Capacity) {
*(int*)((nint)list + 12) = 0;
*(int*)((nint)list + 16) = 0;
*(int*)((nint)list + 20) = 0;
bool result;
if (_Capacity == 0u) {
result = false;
} else {
if (GetTriangleRefCapacity(list) < _Capacity) {
ThrowTriangleRefLengthError();
} else {
*(int*)((nint)list + 12) = (int)AllocateTriangleRefs((StdTypes.TriangleRefAllocator*)((nint)list + 8), _Capacity);
*(int*)((nint)list + 16) = *(int*)((nint)list + 12);
*(int*)((nint)list + 20) = *(int*)((nint)list + 12) + (int)_Capacity * 4;
}
result = true;
}
return result;
}
internal static unsafe void DestroyTriangleRefRange(StdTypes.TriangleRefVector* list, cGalleryCollision.cCollisionTriangle** _First, cGalleryCollision.cCollisionTriangle** _Last) {
DestroyTriangleRefs(_First, _Last, (StdTypes.TriangleRefAllocator*)((nint)list + 8));
}
/// <summary>
/// Performs the same teardown as ClearIntersectionStorage for 4-byte triangle pointers: the live
/// range is destroyed, the buffer is freed with its slot count, and the pointers are zeroed.
/// </summary>
internal static unsafe void ClearTriangleRefStorage(StdTypes.TriangleRefVector* list) {
if (*(int*)((nint)list + 12) != 0) {
DestroyTriangleRefRange(list, (cGalleryCollision.cCollisionTriangle**)(*(int*)((nint)list + 12)), (cGalleryCollision.cCollisionTriangle**)(*(int*)((nint)list + 16)));
DeallocateTriangleRefs((StdTypes.TriangleRefAllocator*)((nint)list + 8), (cGalleryCollision.cCollisionTriangle**)(*(int*)((nint)list + 12)), (uint)(*(int*)((nint)list + 20) - *(int*)((nint)list + 12) >> 2));
}
*(int*)((nint)list + 12) = 0;
*(int*)((nint)list + 16) = 0;
*(int*)((nint)list + 20) = 0;
}
internal static unsafe cGalleryCollision.cCollisionTriangle** UninitializedFillTriangleRefs(StdTypes.TriangleRefVector* list, cGalleryCollision.cCollisionTriangle** _Ptr, uint _Count, cGalleryCollision.cCollisionTriangle** _Val) {
FillTriangleRefsUninitialized(_Ptr, _Count, _Val, (StdTypes.TriangleRefAllocator*)((nint)list + 8));
return (cGalleryCollision.cCollisionTriangle**)((nint)_Ptr + (int)(_Count * 4u));
}
internal static unsafe StdTypes.TriangleRefAllocator* GetTriangleRefAllocator(StdTypes.TriangleRefAllocator* allocator) {
return allocator;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe StdTypes.TriangleRefAllocator* AssignTriangleRefAllocator(StdTypes.TriangleRefAllocator* allocator, StdTypes.TriangleRefAllocator* other) {
return allocator;
}
internal static unsafe StdTypes.IntersectionIterator* ConstructIntersectionIterator(StdTypes.IntersectionIterator* iterator, cGalleryCollision.GeIntersection* _Ptr, StdTypes._Container_base_aux* _Pvector) {
InitializeIntersectionIterator((StdTypes.IntersectionConstIterator*)iterator, _Ptr, _Pvector);
return iterator;
}
/// <summary>
/// Defined as the negation of IsIntersectionIteratorEqual, including its container checks.
/// </summary>
internal static unsafe bool IsIntersectionIteratorNotEqual(StdTypes.IntersectionConstIterator* iterator, StdTypes.IntersectionConstIterator* _Right) {
int flag;
if (!IsIntersectionIteratorEqual(iterator, _Right)) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
internal static unsafe StdTypes.TriangleRefIterator* ConstructTriangleRefIterator(StdTypes.TriangleRefIterator* iterator, cGalleryCollision.cCollisionTriangle** _Ptr, StdTypes._Container_base_aux* _Pvector) {
InitializeTriangleRefIterator((StdTypes.TriangleRefConstIterator*)iterator, _Ptr, _Pvector);
return iterator;
}
internal static unsafe bool IsTriangleRefIteratorNotEqual(StdTypes.TriangleRefConstIterator* iterator, StdTypes.TriangleRefConstIterator* _Right) {
int flag;
if (!IsIteratorEqual(iterator, _Right)) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
internal static unsafe StdTypes.SphereIterator* ConstructSphereIterator(StdTypes.SphereIterator* iterator, cGalleryCollision.GeCollisionSphere** _Ptr, StdTypes._Container_base_aux* _Pvector) {
InitializeSphereIterator((StdTypes.SphereConstIterator*)iterator, _Ptr, _Pvector);
return iterator;
}
internal static unsafe bool IsSphereIteratorEqual(StdTypes.SphereConstIterator* iterator, StdTypes.SphereConstIterator* _Right) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
_invalid_parameter_noinfo();
}
int flag;
if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4)) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
/// <summary>
/// Returns the fixed constant; because it is positive, the fallback of 1 is not taken.
/// </summary>
internal static unsafe uint GetMaxTriangleCount(StdTypes.Vector84Allocator* allocator) {
uint maxCount = 51130563u;
uint clamped;
if (0u < maxCount) {
clamped = maxCount;
} else {
clamped = 1u;
}
return clamped;
}
internal static unsafe uint GetIntersectionCapacity(StdTypes.IntersectionVector* list) {
return GetIntersectionMaxSize((StdTypes.IntersectionAllocator*)((nint)list + 8));
}
internal static unsafe void DeallocateIntersections(StdTypes.IntersectionAllocator* allocator, cGalleryCollision.GeIntersection* _Ptr, uint count) {
delete(_Ptr);
}
internal static unsafe cGalleryCollision.GeIntersection* AllocateIntersections(StdTypes.IntersectionAllocator* allocator, uint _Count) {
return AllocateIntersectionMemory(_Count, 0);
}
internal static unsafe uint GetTriangleRefCapacity(StdTypes.TriangleRefVector* list) {
return GetTriangleRefMaxSize((StdTypes.TriangleRefAllocator*)((nint)list + 8));
}
internal static unsafe void DeallocateTriangleRefs(StdTypes.TriangleRefAllocator* allocator, cGalleryCollision.cCollisionTriangle** _Ptr, uint count) {
delete(_Ptr);
}
internal static unsafe cGalleryCollision.cCollisionTriangle** AllocateTriangleRefs(StdTypes.TriangleRefAllocator* allocator, uint _Count) {
return AllocateTriangleRefMemory(_Count, 0);
}
/// <summary>
/// Resets the iterator base, then requires a container and a pointer within [begin, end] of that
/// container. End is included so that an end iterator can be built. The container is then adopted
/// and the raw pointer is stored at offset 4.
/// </summary>
internal static unsafe StdTypes.IntersectionConstIterator* InitializeIntersectionIterator(StdTypes.IntersectionConstIterator* iterator, cGalleryCollision.GeIntersection* _Ptr, StdTypes._Container_base_aux* _Pvector) {
InitializeIntersectionIteratorBase((StdTypes.IntersectionIteratorBase*)iterator);
if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16)))) {
_invalid_parameter_noinfo();
}
AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
*(int*)((nint)iterator + 4) = (int)_Ptr;
return iterator;
}
/// <summary>
/// Returns the distance in 28-byte elements after the same container checks; positions 56 bytes
/// apart give 2.
/// </summary>
internal static unsafe int GetIntersectionIteratorDistance(StdTypes.IntersectionConstIterator* iterator, StdTypes.IntersectionConstIterator* _Right) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
_invalid_parameter_noinfo();
}
return (*(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4)) / 28;
}
internal static unsafe bool IsIntersectionIteratorEqual(StdTypes.IntersectionConstIterator* iterator, StdTypes.IntersectionConstIterator* _Right) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
_invalid_parameter_noinfo();
}
int flag;
if (*(int*)((nint)iterator + 4) == *(int*)((nint)_Right + 4)) {
flag = 1;
} else {
flag = 0;
}
return flag != 0;
}
/// <summary>
/// Builds the iterator in the same way as InitializeIntersectionIterator, for triangle pointer
/// slots.
/// </summary>
internal static unsafe StdTypes.TriangleRefConstIterator* InitializeTriangleRefIterator(StdTypes.TriangleRefConstIterator* iterator, cGalleryCollision.cCollisionTriangle** _Ptr, StdTypes._Container_base_aux* _Pvector) {
InitializeTriangleRefIteratorBase((StdTypes.TriangleRefIteratorBase*)iterator);
if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || !((nuint)(nint)_Ptr <= (uint)(*(int*)((nint)_Pvector + 16)))) {
_invalid_parameter_noinfo();
}
AdoptContainer((StdTypes._Iterator_base_aux*)iterator, _Pvector);
*(int*)((nint)iterator + 4) = (int)_Ptr;
return iterator;
}
/// <summary>
/// Returns the distance in 4-byte slots, so positions 16 bytes apart give 4. The result is negative
/// when the left iterator is earlier.
/// </summary>
internal static unsafe int GetTriangleRefIteratorDistance(StdTypes.TriangleRefConstIterator* iterator, StdTypes.TriangleRefConstIterator* _Right) {
if (!HasContainer((StdTypes._Iterator_base_aux*)iterator) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)iterator, (StdTypes._Iterator_base_aux*)_Right)) {
_invalid_parameter_noinfo();
}
return *(int*)((nint)iterator + 4) - *(int*)((nint)_Right + 4) >> 2;
}
}
