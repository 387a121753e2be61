internal partial class Module1 {
/// <summary>
/// Initialises a fader in place and returns the same pointer. The four leading flag bytes are
/// zeroed, and IsAudioFading reads only the first of them. The float at +4 is set to 1. The queue
/// number goes to +8 and the two booleans to +12 and +13.
/// </summary>
internal static unsafe sFader* InitFader(sFader* self, uint Queue, bool PauseOnFade, bool Looped) {
  *(sbyte*)self = 0;
  *(sbyte*)((nint)self+1) = 0;
  *(sbyte*)((nint)self+2) = 0;
  *(sbyte*)((nint)self+3) = 0;
  *(float*)((nint)self+4) = 1f;
  *(int*)((nint)self+8) = (int)Queue;
  *(bool*)((nint)self+12) = PauseOnFade;
  *(bool*)((nint)self+13) = Looped;
  // The two name buffers start 1024 bytes apart (+14 and +1038), and the playlist follows at
  // +2064. Changing the size of either name shifts every offset after it.
  ClearBitmapName((libcore.BitmapName*)((nint)self+14));
  ClearBitmapName((libcore.BitmapName*)((nint)self+1038));
  InitPlaylist((cM3UPlayList*)((nint)self+2064));
  return self;
}
/// <summary>
/// Tears down only the playlist that InitFader set up; the flags and name buffers are left
/// untouched.
/// </summary>
internal static unsafe void StopFader(sFader* self) {
  DestroyPlaylist((cM3UPlayList*)((nint)self+2064));
}
/// <summary>
/// Uses the flags convention shared by the Delete* methods below. DestructTrackList runs in every
/// case, and bit 0 of flags decides whether the object's own memory is also deleted. The returned
/// pointer is the same address, so callers must not use it after a delete.
/// </summary>
internal static unsafe void* FreeTrackList(libaudio.GeTrackList* self, uint flags) {
  DestructTrackList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
/// <summary>
/// A fader straight from InitFader has this byte at 0, so it reports false until something sets the
/// byte.
/// </summary>
internal static unsafe bool IsAudioFading(uint QueueIndex) {
  return (*(sbyte*)GetFader(QueueIndex))!=0;
}
/// <summary>
/// The first int is the buffer handle. It is zeroed after freeing, so a second call skips
/// core_free.
/// </summary>
internal static unsafe void FreePlayList(cM3UPlayList* self) {
  if (*(int*)self!=0) {
    core_free(*(int*)self);
    *(int*)self = 0;
  }
}
/// <summary>
/// Sets elr to three times elq, computed in double and narrowed to float. For example, elq 0.5
/// gives elr 1.5.
/// </summary>
internal static void UpdateFadeTime() {
  elr = (float)(3.0*elq);
}
/// <summary>
/// Passes 0 for the high part of the distance and move method 1, which SetFilePointer treats as
/// relative to the current position. Offset is therefore a signed step forward or back from where
/// the file pointer already is.
/// </summary>
internal static unsafe void SeekFilePointer(void* pInputFile, int Offset) {
  SetFilePointer(pInputFile, Offset, 0, 1U);
}
/// <summary>
/// Each pixel is 16 bytes, hence the shift by 4, and the row width in pixels is read from +4. For
/// width 64, X 3 and Y 2 the offset is (2*64+3)*16 = 2096 bytes. X and Y are not checked against
/// the map size, so callers must keep them in range.
/// </summary>
internal static unsafe libimage.ColorRgbaHdr* GetPixelPointer(sShadowMap* self, int X, int Y, libimage.ColorRgbaHdr* pBitmap) {
  return (libimage.ColorRgbaHdr*)((nint)pBitmap+((Y**(int*)((nint)self+4))<<4)+(X<<4));
}
/// <summary>
/// Uses the bitmap address stored as an int at +0 of the shadow map.
/// </summary>
internal static unsafe libimage.ColorRgbaHdr* GetPixelPointer(sShadowMap* self, int X, int Y) {
  return GetPixelPointer(self, X, Y, (libimage.ColorRgbaHdr*)*(int*)self);
}
/// <summary>
/// Sets up the packer. The grid size is rounded up to a power of two and stored at +16, with its
/// alignment mask at +20 and its shift at +24. The grid cell counts across and down go to +28 and
/// +32. For GridSize 12, GetLog2Ceiling gives 4, so the grid is 16, the mask is ~15, the shift is
/// 4, and a width of 256 gives 16 cells.
/// </summary>
internal static unsafe GeBitmapPacker* InitBitmapPacker(GeBitmapPacker* self, int Width, int Height, int GridSize) {
  *(int*)((nint)self+8) = Width;
  *(int*)((nint)self+12) = Height;
  *(int*)((nint)self+40) = 0;
  *(int*)((nint)self+36) = 0;
  *(int*)((nint)self+16) = 1<<GetLog2Ceiling(GridSize);
  *(int*)((nint)self+20) = ~(*(int*)((nint)self+16)-1);
  *(int*)((nint)self+24) = GetShiftCount(self, *(int*)((nint)self+16));
  *(int*)((nint)self+28) = Width>>(*(int*)((nint)self+24)&31);
  *(int*)((nint)self+32) = *(int*)((nint)self+12)>>(*(int*)((nint)self+24)&31);
  *(int*)self = core_malloc((uint)(*(int*)((nint)self+8)**(int*)((nint)self+12)), 1U);
  *(int*)((nint)self+4) = core_malloc((uint)(*(int*)((nint)self+8)**(int*)((nint)self+12)), 1U);
  // Zeroes both buffers and the counters at +36 and +40. It must run after both core_malloc calls
  // because it writes through both pointers.
  ClearBitmapPacker(self);
  return self;
}
/// <summary>
/// Frees the buffer at +4 and then the one at +0, zeroing each pointer. Repeated calls, or a call
/// after a failed allocation, then skip the free.
/// </summary>
internal static unsafe void ReleaseBitmapPacker(GeBitmapPacker* self) {
  if (*(int*)((nint)self+4)!=0) {
    core_free(*(int*)((nint)self+4));
    *(int*)((nint)self+4) = 0;
  }
  if (*(int*)self!=0) {
    core_free(*(int*)self);
    *(int*)self = 0;
  }
}
/// <summary>
/// Assumes both buffers exist and are Width*Height bytes each, as InitBitmapPacker allocates them.
/// </summary>
internal static unsafe void ClearBitmapPacker(GeBitmapPacker* self) {
  memset(*(int*)self, 0, (uint)(*(int*)((nint)self+8)**(int*)((nint)self+12)));
  memset(*(int*)((nint)self+4), 0, (uint)(*(int*)((nint)self+8)**(int*)((nint)self+12)));
  *(int*)((nint)self+40) = 0;
  *(int*)((nint)self+36) = 0;
}
/// <summary>
/// Counts the trailing zero bits, so 16 gives 4 and 12 gives 2. The zero guard is needed because
/// the loop would never end on 0, which returns 0.
/// </summary>
internal static unsafe int GetShiftCount(GeBitmapPacker* self, int Number) {
  int shift = 0;
  if (Number!=0) {
    while ((Number&1)==0) {
      shift += 1;
      Number >>= 1;
    }
  }
  return shift;
}
/// <summary>
/// On a tie the second argument is returned, which is the same value.
/// </summary>
internal static int Max(int first, int second) {
  int result;
  if (first>second) {
    result = first;
  } else {
    result = second;
  }
  return result;
}
/// <summary>
/// Returns the smallest shift for which 1&lt;&lt;shift is at least value. For example, 12 gives 4,
/// 16 gives 4, and any value up to 1 gives 0.
/// </summary>
internal static int GetLog2Ceiling(int value) {
  int shift = 0;
  while (1<<shift<value) {
    shift += 1;
  }
  return shift;
}
/// <summary>
/// Sets emi to three times emh, computed in double and narrowed to float.
/// </summary>
internal static void UpdateScaleFactor2() {
  emi = (float)(3.0*emh);
}
/// <summary>
/// Clears the name at +0, then stores -1 in the short at +24 and 0 in the short at +26.
/// </summary>
internal static unsafe GeObjectLightMap* InitObjectLightMap(GeObjectLightMap* self) {
  ClearObjectName((libcore.ObjectName*)self);
  *(short*)((nint)self+24) = -1;
  *(short*)((nint)self+26) = 0;
  return self;
}
/// <summary>
/// The thread id vector at +44 is cleared between TryAcquire and Release on the lock at +20. Code
/// using the same lock therefore never sees the vector half cleared.
/// </summary>
internal static unsafe void ResetStaticGeometry(GeStaticLightManager.GeStaticGeometry* self) {
  TryAcquire((libcore.GeLockMechanism*)((nint)self+20), true);
  ClearThreadIdVector((StdTypes.ThreadIdVector*)((nint)self+20+24));
  Release((libcore.GeLockMechanism*)((nint)self+20));
}
/// <summary>
/// The shared list layout is the buffer at +0, element size at +4, count at +8 and capacity at +12.
/// No memory is allocated here; AllocateSimpleList must run before any append.
/// </summary>
internal static unsafe GeSimpleList* InitSimpleList(GeSimpleList* self, int iElementSize) {
  *(int*)self = 0;
  *(int*)((nint)self+4) = iElementSize;
  *(int*)((nint)self+8) = 0;
  *(int*)((nint)self+12) = 0;
  return self;
}
/// <summary>
/// Frees the buffer and zeroes its pointer, but count and capacity keep their values. Reset the
/// count and reallocate before reusing the list.
/// </summary>
internal static unsafe void FreeSimpleList(GeSimpleList* self) {
  if (*(int*)self!=0) {
    core_free(*(int*)self);
    *(int*)self = 0;
  }
}
/// <summary>
/// Resets only the count, keeping the buffer so the list can be refilled without reallocating.
/// </summary>
internal static unsafe void ClearSimpleListCount(GeSimpleList* self) {
  *(int*)((nint)self+8) = 0;
}
/// <summary>
/// Sets the capacity and allocates capacity*elementSize bytes. The old buffer pointer is
/// overwritten, so call this only on a list that holds no buffer.
/// </summary>
internal static unsafe void AllocateSimpleList(GeSimpleList* self, int iNumElements) {
  *(int*)((nint)self+12) = iNumElements;
  *(int*)self = core_malloc((uint)(*(int*)((nint)self+4)**(int*)((nint)self+12)), 1U);
}
/// <summary>
/// The new slot's address is buffer + elementSize*count, and the count then grows by one. With
/// 12-byte elements and count 3 the slot is at offset 36 and the count becomes 4. Capacity is not
/// checked and the slot is not initialised, so the caller must stay within capacity and fill the
/// slot.
/// </summary>
internal static unsafe void* AppendSimpleElement(GeSimpleList* self) {
  int address = *(int*)self+*(int*)((nint)self+4)**(int*)((nint)self+8);
  *(int*)((nint)self+8) = *(int*)((nint)self+8)+1;
  return (void*)address;
}
/// <summary>
/// Index is not checked against the count.
/// </summary>
internal static unsafe void* GetSimpleElement(GeSimpleList* self, int Index) {
  return (void*)(*(int*)self+*(int*)((nint)self+4)*Index);
}
internal static unsafe int GetSimpleCount(GeSimpleList* self) {
  return *(int*)((nint)self+8);
}
internal static unsafe cShadowMapVertexList* InitShadowMapVertexList(cShadowMapVertexList* self) {
  InitSimpleList((GeSimpleList*)self, 12);
  return self;
}
/// <summary>
/// When Unique is set, FindShadowMapVertex is tried first and an existing match's index is
/// returned. Otherwise, or when there is no match, a copy of v0 is appended. The linear search
/// makes each unique add cost time proportional to the list length.
/// </summary>
internal static unsafe int AddShadowMapVertex(cShadowMapVertexList* self, libmaths.GeVector3Lite* v0, bool Unique) {
  int index;
  if (Unique) {
    index = FindShadowMapVertex(self, v0);
    if (index!=-1) {
      return index;
    }
  }
  // The count read before appending is the index the new element will have.
  index = GetSimpleCount((GeSimpleList*)self);
  AssignVectorLite((libmaths.GeVector3Lite*)AppendSimpleElement((GeSimpleList*)self), v0);
  return index;
}
internal static unsafe libmaths.GeVector3Lite* GetShadowMapVertex(cShadowMapVertexList* self, int Index) {
  return (libmaths.GeVector3Lite*)GetSimpleElement((GeSimpleList*)self, Index);
}
/// <summary>
/// Orders first by the ushort at +6, then by the ushort at +8. Two triangles equal on both keys
/// give false either way round, which keeps the ordering usable for sorting.
/// </summary>
internal static unsafe bool LessLightMapTriangle(sLightMapTriangle* self, sLightMapTriangle* that) {
  bool result;
  if (((*(ushort*)((nint)self+6))<(*(ushort*)((nint)that+6)))) {
    result = true;
  } else {
    if (((*(ushort*)((nint)self+6))>(*(ushort*)((nint)that+6)))) {
      result = false;
    } else {
      int less;
      if (((*(ushort*)((nint)self+8))<(*(ushort*)((nint)that+8)))) {
        less = 1;
      } else {
        less = 0;
      }
      result = less!=0;
    }
  }
  return result;
}
/// <summary>
/// Compares raw bytes, so float fields match only on identical bit patterns; for example, 0.0 and
/// -0.0 differ.
/// </summary>
internal static unsafe bool EqualShadowMapVertexUV(sShadowMapVertexUV* self, sShadowMapVertexUV* other) {
  bool result;
  // The span is a constant 32 bytes, so only the first 32 bytes of each 36-byte element take part.
  nint span = (nint)self+32 - (nint)self;
  int length = (int)span;
  int equal;
  if (memcmp(self, other, (uint)length)==0) {
    equal = 1;
  } else {
    equal = 0;
  }
  result = equal!=0;
  return result;
}
/// <summary>
/// Orders by the three ushorts at +28, +30 and +32 in turn. The later keys decide only when all
/// earlier ones are equal.
/// </summary>
internal static unsafe bool LessShadowMapVertexUV(sShadowMapVertexUV* self, sShadowMapVertexUV* that) {
  bool result;
  if (((*(ushort*)((nint)self+28))<(*(ushort*)((nint)that+28)))) {
    result = true;
  } else {
    if (((*(ushort*)((nint)self+28))>(*(ushort*)((nint)that+28)))) {
      result = false;
    } else {
      if (((*(ushort*)((nint)self+30))<(*(ushort*)((nint)that+30)))) {
        result = true;
      } else {
        if (((*(ushort*)((nint)self+30))>(*(ushort*)((nint)that+30)))) {
          result = false;
        } else {
          int less;
          if (((*(ushort*)((nint)self+32))<(*(ushort*)((nint)that+32)))) {
            less = 1;
          } else {
            less = 0;
          }
          result = less!=0;
        }
      }
    }
  }
  return result;
}
/// <summary>
/// Scales the UV at +20 by 65535, converts it with TruncateFloatToInt and keeps 16 bits. For UVs in
/// 0..1 the products lie in 0..65535, so the short holds that value as an unsigned bit pattern. The
/// ushort at +34 is widened into the int at +4.
/// </summary>
internal static unsafe GeLightMapVertex* ConvertToLightMapVertex(GeLightMapVertex* self, sShadowMapVertexUV* other) {
  *(short*)self = (short)(TruncateFloatToInt((float)(GetVector2X((libmaths.GeVector2*)((nint)other+20))*65535.0)));
  *(short*)((nint)self+2) = (short)(TruncateFloatToInt((float)(GetVector2Y((libmaths.GeVector2*)((nint)other+20))*65535.0)));
  *(int*)((nint)self+4) = *(ushort*)((nint)other+34);
  return self;
}
/// <summary>
/// Elements are 36 bytes, matching the sShadowMapVertexUV fields this file reads, up to +34.
/// </summary>
internal static unsafe cShadowMapVertexUVList* InitShadowMapVertexUVList(cShadowMapVertexUVList* self) {
  InitSimpleList((GeSimpleList*)self, 36);
  return self;
}
/// <summary>
/// Deduplication works as in AddShadowMapVertex, but matches through the 32-byte comparison in
/// EqualShadowMapVertexUV.
/// </summary>
internal static unsafe int AddShadowMapVertexUV(cShadowMapVertexUVList* self, sShadowMapVertexUV* v0, bool Unique) {
  int index;
  if (Unique) {
    index = FindShadowMapVertexUV(self, v0);
    if (index!=-1) {
      return index;
    }
  }
  index = GetSimpleCount((GeSimpleList*)self);
  CopyVertex((sShadowMapVertexUV*)AppendSimpleElement((GeSimpleList*)self), v0);
  return index;
}
internal static unsafe sShadowMapVertexUV* GetShadowMapVertexUV(cShadowMapVertexUVList* self, int Index) {
  return (sShadowMapVertexUV*)GetSimpleElement((GeSimpleList*)self, Index);
}
/// <summary>
/// Returns the first matching index, or -1 for no match or an empty list.
/// </summary>
internal static unsafe int FindShadowMapVertexUV(cShadowMapVertexUVList* self, sShadowMapVertexUV* v0) {
  for (int index = 0; index<GetSimpleCount((GeSimpleList*)self); index += 1) {
    if (EqualShadowMapVertexUV(GetShadowMapVertexUV(self, index), v0)) {
      return index;
    }
  }
  return -1;
}
internal static unsafe void SetShadowMapEdge(cShadowMapEdge* self, int Index1, int Index2) {
  *(int*)self = Index1;
  *(int*)((nint)self+4) = Index2;
}
/// <summary>
/// Index 0 reads +0 and index 1 reads +4. Other values read outside the edge.
/// </summary>
internal static unsafe int GetEdgeIndex(cShadowMapEdge* self, int Index) {
  return *(int*)((nint)self+(Index<<2));
}
/// <summary>
/// Each edge is two 4-byte vertex indices.
/// </summary>
internal static unsafe cShadowMapEdgeList* InitShadowMapEdgeList(cShadowMapEdgeList* self) {
  InitSimpleList((GeSimpleList*)self, 8);
  return self;
}
internal static unsafe int AddShadowMapEdge(cShadowMapEdgeList* self, int v0, int v1, bool Unique) {
  int index;
  if (Unique) {
    index = FindShadowMapEdge(self, v0, v1);
    if (index!=-1) {
      return index;
    }
  }
  index = GetSimpleCount((GeSimpleList*)self);
  SetShadowMapEdge((cShadowMapEdge*)AppendSimpleElement((GeSimpleList*)self), v0, v1);
  return index;
}
internal static unsafe cShadowMapEdge* GetShadowMapEdge(cShadowMapEdgeList* self, int Index) {
  return (cShadowMapEdge*)GetSimpleElement((GeSimpleList*)self, Index);
}
/// <summary>
/// An edge matches in either direction, so (3,7) finds a stored (7,3). The list therefore treats
/// edges as undirected.
/// </summary>
internal static unsafe int FindShadowMapEdge(cShadowMapEdgeList* self, int v0, int v1) {
  for (int index = 0; index<GetSimpleCount((GeSimpleList*)self); index += 1) {
    cShadowMapEdge* edge = GetShadowMapEdge(self, index);
    if ((GetEdgeIndex(edge, 0)==v0)&&(GetEdgeIndex(edge, 1)==v1)) {
      return index;
    }
    if ((GetEdgeIndex(edge, 0)==v1)&&(GetEdgeIndex(edge, 1)==v0)) {
      return index;
    }
  }
  return -1;
}
/// <summary>
/// Elements are 44 bytes. GetPixelPointer reads the bitmap address at +0 and the width at +4 of
/// each one.
/// </summary>
internal static unsafe cShadowMapList* InitShadowMapList(cShadowMapList* self) {
  InitSimpleList((GeSimpleList*)self, 44);
  return self;
}
internal static unsafe sShadowMap* GetShadowMap(cShadowMapList* self, int Index) {
  return (sShadowMap*)GetSimpleElement((GeSimpleList*)self, Index);
}
/// <summary>
/// Each triangle element is 216 bytes.
/// </summary>
internal static unsafe cShadowMapTriangleList* InitShadowMapTriangleList(cShadowMapTriangleList* self) {
  InitSimpleList((GeSimpleList*)self, 216);
  return self;
}
internal static unsafe sShadowMapTriangle* AppendShadowMapTriangle(cShadowMapTriangleList* self) {
  return (sShadowMapTriangle*)AppendSimpleElement((GeSimpleList*)self);
}
internal static unsafe sShadowMapTriangle* GetShadowMapTriangle(cShadowMapTriangleList* self, int Index) {
  return (sShadowMapTriangle*)GetSimpleElement((GeSimpleList*)self, Index);
}
/// <summary>
/// Stores the triangle address as a 32-bit int in a 4-byte slot. These addresses point into a
/// triangle list's buffer and become invalid once that buffer is freed.
/// </summary>
internal static unsafe void AddTrianglePointer(cTrianglePointerList* self, sShadowMapTriangle* pv0) {
  *(int*)AppendSimpleElement((GeSimpleList*)self) = (int)pv0;
}
internal static unsafe sShadowMapTriangle* GetTrianglePointer(cTrianglePointerList* self, int Index) {
  return (sShadowMapTriangle*)*(int*)GetSimpleElement((GeSimpleList*)self, Index);
}
/// <summary>
/// Clears the two vectors at +0 and +16 and the two HDR colours at +32 and +48. Each field is 16
/// bytes.
/// </summary>
internal static unsafe cStaticVertexLight* ResetStaticVertexLight(cStaticVertexLight* self) {
  ClearVector3((libmaths.GeVector3*)self);
  ClearVector3((libmaths.GeVector3*)((nint)self+16));
  ZeroVector4((libmaths.GeVector4*)(libimage.ColorRgbaHdr*)((nint)self+32));
  ZeroVector4((libmaths.GeVector4*)(libimage.ColorRgbaHdr*)((nint)self+48));
  return self;
}
/// <summary>
/// Thread entry point. It passes the argument block to phase 2 of the global renderer's static
/// lighting, so the block must outlive the thread's work.
/// </summary>
internal static unsafe void Phase2ThreadProc(void* pArguments) {
  GePhase2ThreadParams* threadParams = (GePhase2ThreadParams*)pArguments;
  RunStaticLightingPhase2(GetStaticLighting(gpRenderer), threadParams);
}
/// <summary>
/// Like Phase2ThreadProc, but for phase 4 with its own parameter type.
/// </summary>
internal static unsafe void Phase4ThreadProc(void* pArguments) {
  GePhase4ThreadParams* threadParams = (GePhase4ThreadParams*)pArguments;
  RunStaticLightingPhase4(GetStaticLighting(gpRenderer), threadParams);
}
/// <summary>
/// Zeroes the two 2D vectors at +24 and +32.
/// </summary>
internal static unsafe sShadowMap* ResetShadowMapUVs(sShadowMap* self) {
  ZeroVector2((libmaths.GeVector2*)((nint)self+24));
  ZeroVector2((libmaths.GeVector2*)((nint)self+32));
  return self;
}
/// <summary>
/// Releases the vector's storage in every case; bit 0 of flags also deletes the vector object
/// itself.
/// </summary>
internal static unsafe void* DeleteRawVector(StdTypes.ShadowMapTrianglePtrVector* self, uint flags) {
  ReleaseVector(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
/// <summary>
/// Each Delete* method below frees the list buffer through its Clear* method, and deletes the list
/// object only when bit 0 of flags is set.
/// </summary>
internal static unsafe void* DeleteTrianglePointerList(cTrianglePointerList* self, uint flags) {
  ClearTrianglePointerList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
/// <summary>
/// Zeroes the position at +0 and passes the UV coordinates at +12 and +20 to NormalizeUVCoordinate.
/// </summary>
internal static unsafe sShadowMapVertexUV* ResetShadowMapVertexUV(sShadowMapVertexUV* self) {
  ZeroVectorLite((libmaths.GeVector3Lite*)self);
  NormalizeUVCoordinate((GeUVCoordinate*)((nint)self+12));
  NormalizeUVCoordinate((GeUVCoordinate*)((nint)self+20));
  return self;
}
internal static unsafe void* DeleteShadowMapVertexUVList(cShadowMapVertexUVList* self, uint flags) {
  ClearShadowMapVertexUVList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
internal static unsafe void* DeleteShadowMapList(cShadowMapList* self, uint flags) {
  ClearShadowMapList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
internal static unsafe void* DeleteShadowMapVertexList(cShadowMapVertexList* self, uint flags) {
  ClearShadowMapVertexList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
internal static unsafe void* DeleteShadowMapTriangleList(cShadowMapTriangleList* self, uint flags) {
  ClearShadowMapTriangleList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
internal static unsafe void* DeleteShadowMapEdgeList(cShadowMapEdgeList* self, uint flags) {
  ClearShadowMapEdgeList(self);
  if ((flags&1U)!=0U) {
    delete(self);
  }
  return self;
}
/// <summary>
/// Each Clear* method frees only the shared buffer, with the count and capacity left as they were.
/// </summary>
internal static unsafe void ClearTrianglePointerList(cTrianglePointerList* self) {
  FreeSimpleList((GeSimpleList*)self);
}
internal static unsafe void ClearShadowMapVertexUVList(cShadowMapVertexUVList* self) {
  FreeSimpleList((GeSimpleList*)self);
}
internal static unsafe void ClearShadowMapList(cShadowMapList* self) {
  FreeSimpleList((GeSimpleList*)self);
}
internal static unsafe void ClearShadowMapVertexList(cShadowMapVertexList* self) {
  FreeSimpleList((GeSimpleList*)self);
}
internal static unsafe void ClearShadowMapTriangleList(cShadowMapTriangleList* self) {
  FreeSimpleList((GeSimpleList*)self);
}
internal static unsafe void ClearShadowMapEdgeList(cShadowMapEdgeList* self) {
  FreeSimpleList((GeSimpleList*)self);
}
/// <summary>
/// The vector layout is the allocator at +8, first element at +12, end of used elements at +16 and
/// end of storage at +20. The begin iterator wraps +12, and GetVectorEnd wraps +16. Both are bound
/// to this container so later checks can confirm they belong to it.
/// </summary>
internal static unsafe StdTypes.ShadowMapTrianglePtrIterator* GetVectorBegin(StdTypes.ShadowMapTrianglePtrVector* self, StdTypes.ShadowMapTrianglePtrIterator* iterator) {
  InitTriangleIterator(iterator, (sShadowMapTriangle**)*(int*)((nint)self+12), (StdTypes._Container_base_aux*)self);
  return iterator;
}
internal static unsafe StdTypes.ShadowMapTrianglePtrIterator* GetVectorEnd(StdTypes.ShadowMapTrianglePtrVector* self, StdTypes.ShadowMapTrianglePtrIterator* iterator) {
  InitTriangleIterator(iterator, (sShadowMapTriangle**)*(int*)((nint)self+16), (StdTypes._Container_base_aux*)self);
  return iterator;
}
/// <summary>
/// The byte span between +12 and +16, shifted by 2, counts 4-byte pointers. For example, 24 bytes
/// give 6.
/// </summary>
internal static unsafe uint GetVectorCount(StdTypes.ShadowMapTrianglePtrVector* self) {
  return (uint)(*(int*)((nint)self+16)-*(int*)((nint)self+12)>>2);
}
internal static unsafe uint GetVectorSizeC(StdTypes.ShadowMapTriangleVectorPtrVector* self) {
  return (uint)(*(int*)((nint)self+16)-*(int*)((nint)self+12)>>2);
}
/// <summary>
/// An out-of-range _Pos calls _invalid_parameter_noinfo before the element address is computed as
/// first + _Pos*4.
/// </summary>
internal static unsafe StdTypes.ShadowMapTrianglePtrVector** GetVectorElementC(StdTypes.ShadowMapTriangleVectorPtrVector* self, uint _Pos) {
  if (!(_Pos<GetVectorSizeC(self))) {
    _invalid_parameter_noinfo();
  }
  return (StdTypes.ShadowMapTrianglePtrVector**)(*(int*)((nint)self+12)+(int)((_Pos)<<2));
}
/// <summary>
/// Renderer elements are 20 bytes, so _Pos 3 lies 60 bytes past the first element.
/// </summary>
internal static unsafe GeRenderer* GetRendererAt(StdTypes.RendererVector* self, uint _Pos) {
  if (_Pos>=GetVectorSizeD(self)) {
    _invalid_parameter_noinfo();
  }
  return (GeRenderer*)(*(int*)((nint)self+12)+(int)(_Pos*20U));
}
/// <summary>
/// These two wrappers reuse the const iterator's checked dereference and increment.
/// </summary>
internal static unsafe sShadowMapTriangle** DereferenceTriangleIterator(StdTypes.ShadowMapTrianglePtrIterator* self) {
  return GetIteratorTriangle((StdTypes.ShadowMapTrianglePtrConstIterator*)self);
}
internal static unsafe StdTypes.ShadowMapTrianglePtrIterator* IncrementTriangleIterator(StdTypes.ShadowMapTrianglePtrIterator* self) {
  IncrementIterator((StdTypes.ShadowMapTrianglePtrConstIterator*)self);
  return self;
}
/// <summary>
/// The negation of EqualIterator, so it inherits that method's container checks.
/// </summary>
internal static unsafe bool NotEqualIterator(StdTypes.ShadowMapTrianglePtrConstIterator* self, StdTypes.ShadowMapTrianglePtrConstIterator* _Right) {
  int notEqual;
  if (!EqualIterator(self, _Right)) {
    notEqual = 1;
  } else {
    notEqual = 0;
  }
  return notEqual!=0;
}
/// <summary>
/// Each ReleaseContainer method forwards its holder to the matching storage destroy routine.
/// </summary>
internal static unsafe void ReleaseContainerH(StdTypes.ShadowMapTrianglePtrVectorHolder* self) {
  DestroyShadowTriangleVectorBase((StdTypes.ShadowMapTrianglePtrVectorStorage*)self);
}
internal static unsafe void ReleaseContainerL(StdTypes.ShadowMapTriangleVectorPtrVectorHolder* self) {
  DestroyShadowTriangleListVectorBase((StdTypes.ShadowMapTriangleVectorPtrVectorStorage*)self);
}
internal static unsafe void ReleaseContainerP(StdTypes.RendererVectorHolder* self) {
  DestroyRendererVectorBase((StdTypes.RendererVectorStorage*)self);
}
/// <summary>
/// Measures from +12 to +20, the end of storage, so this gives the reserved capacity rather than
/// the used count. It returns 0 when no buffer exists.
/// </summary>
internal static unsafe uint GetBitVectorCount(StdTypes.ThreadIdVector* self) {
  int count;
  if ((*(int*)((nint)self+12))==0) {
    count = 0;
  } else {
    count = (*(int*)((nint)self+20)-*(int*)((nint)self+12)>>2);
  }
  return (uint)(count);
}
/// <summary>
/// Writes _Count copies of *_Val starting at _Ptr through the allocator at +8, and returns one past
/// the last one written.
/// </summary>
internal static unsafe uint* UninitFillUInts(StdTypes.ThreadIdVector* self, uint* _Ptr, uint _Count, uint* _Val) {
  UninitializedFillThreadIds(_Ptr, _Count, _Val, (StdTypes.UIntAllocator*)((nint)self+8));
  return _Ptr+_Count;
}
/// <summary>
/// Like GetBitVectorCount, this measures to +20 and so reports capacity, not the used count.
/// </summary>
internal static unsafe uint GetVectorSize(StdTypes.ShadowMapTrianglePtrVector* self) {
  int count;
  if ((*(int*)((nint)self+12))==0) {
    count = 0;
  } else {
    count = (*(int*)((nint)self+20)-*(int*)((nint)self+12)>>2);
  }
  return (uint)(count);
}
/// <summary>
/// All three pointers are cleared first, so any storage held before the call is no longer
/// referenced. A capacity of 0 allocates nothing and returns false. Otherwise first and last both
/// point at the new buffer and the end is first + _Capacity*4; for example, a capacity of 10 puts
/// the end 40 bytes in.
/// </summary>
internal static unsafe bool ReserveVector(StdTypes.ShadowMapTrianglePtrVector* self, uint _Capacity) {
  *(int*)((nint)self+12) = 0;
  *(int*)((nint)self+16) = 0;
  *(int*)((nint)self+20) = 0;
  bool reserved;
  if (_Capacity==0) {
    reserved = false;
  } else {
    // A request larger than the allocator's limit goes to ShadowTriangleVectorLengthError instead of allocating.
    if (GetVectorCapacity(self) < _Capacity) {
      ShadowTriangleVectorLengthError();
    } else {
      *(int*)((nint)self+12) = (int)AllocateTriangles((StdTypes.ShadowMapTrianglePtrAllocator*)((nint)self+8), _Capacity);
      *(int*)((nint)self+16) = *(int*)((nint)self+12);
      *(int*)((nint)self+20) = *(int*)((nint)self+12)+((int)_Capacity<<2);
    }
    // Set whenever _Capacity is nonzero, including when the length-error path ran.
    reserved = true;
  }
  return reserved;
}
/// <summary>
/// Destroys the elements in [first, last) and frees the buffer sized by capacity. All three
/// pointers are then nulled, so a second release does nothing.
/// </summary>
internal static unsafe void ReleaseVector(StdTypes.ShadowMapTrianglePtrVector* self) {
  if ((*(int*)((nint)self+12))!=0) {
    DestroyTriangleRange(self, (sShadowMapTriangle**)*(int*)((nint)self+12), (sShadowMapTriangle**)*(int*)((nint)self+16));
    DeallocateTriangles((StdTypes.ShadowMapTrianglePtrAllocator*)((nint)self+8), (sShadowMapTriangle**)*(int*)((nint)self+12), (uint)(*(int*)((nint)self+20)-*(int*)((nint)self+12)>>2));
  }
  *(int*)((nint)self+12) = 0;
  *(int*)((nint)self+16) = 0;
  *(int*)((nint)self+20) = 0;
}
/// <summary>
/// Returns _Ptr advanced by _Count pointer slots, one past the filled range.
/// </summary>
internal static unsafe sShadowMapTriangle** UninitFillTriangles(StdTypes.ShadowMapTrianglePtrVector* self, sShadowMapTriangle** _Ptr, uint _Count, sShadowMapTriangle** _Val) {
  UninitializedFillShadowTrianglePointers(_Ptr, _Count, _Val, (StdTypes.ShadowMapTrianglePtrAllocator*)((nint)self+8));
  return _Ptr+_Count;
}
/// <summary>
/// Both overloads return self, and the second ignores other.
/// </summary>
internal static unsafe StdTypes.ShadowMapTrianglePtrAllocator* GetAllocator(StdTypes.ShadowMapTrianglePtrAllocator* self) {
  return self;
}
internal static unsafe StdTypes.ShadowMapTrianglePtrAllocator* GetAllocator(StdTypes.ShadowMapTrianglePtrAllocator* self, StdTypes.ShadowMapTrianglePtrAllocator* other) {
  return self;
}
/// <summary>
/// Like GetBitVectorCount, this measures to +20 and so reports capacity.
/// </summary>
internal static unsafe uint GetVectorCountC(StdTypes.ShadowMapTriangleVectorPtrVector* self) {
  int count;
  if ((*(int*)((nint)self+12))==0) {
    count = 0;
  } else {
    count = (*(int*)((nint)self+20)-*(int*)((nint)self+12)>>2);
  }
  return (uint)(count);
}
internal static unsafe StdTypes.ShadowMapTriangleVectorPtrIterator* GetVectorBeginC(StdTypes.ShadowMapTriangleVectorPtrVector* self, StdTypes.ShadowMapTriangleVectorPtrIterator* iterator) {
  InitShadowTriangleListIterator(iterator, *(int*)((nint)self+12), (StdTypes._Container_base_aux*)self);
  return iterator;
}
internal static unsafe StdTypes.ShadowMapTriangleVectorPtrIterator* GetVectorEndC(StdTypes.ShadowMapTriangleVectorPtrVector* self, StdTypes.ShadowMapTriangleVectorPtrIterator* iterator) {
  InitShadowTriangleListIterator(iterator, *(int*)((nint)self+16), (StdTypes._Container_base_aux*)self);
  return iterator;
}
/// <summary>
/// Follows the same steps and return rule as ReserveVector, for a vector whose elements are
/// pointers to triangle-pointer vectors.
/// </summary>
internal static unsafe bool ReserveVectorC(StdTypes.ShadowMapTriangleVectorPtrVector* self, uint _Capacity) {
  *(int*)((nint)self+12) = 0;
  *(int*)((nint)self+16) = 0;
  *(int*)((nint)self+20) = 0;
  bool reserved;
  if (_Capacity==0) {
    reserved = false;
  } else {
    if (GetVectorCapacityC(self) < _Capacity) {
      ShadowTriangleListVectorLengthError();
    } else {
      *(int*)((nint)self+12) = AllocateShadowTriangleListBuffer((StdTypes.ShadowMapTriangleVectorPtrAllocator*)((nint)self+8), _Capacity);
      *(int*)((nint)self+16) = *(int*)((nint)self+12);
      *(int*)((nint)self+20) = *(int*)((nint)self+12)+((int)_Capacity<<2);
    }
    reserved = true;
  }
  return reserved;
}
/// <summary>
/// Follows the same order as ReleaseVector: destroy the used range, free the whole buffer, then
/// null the pointers.
/// </summary>
internal static unsafe void ReleaseVectorC(StdTypes.ShadowMapTriangleVectorPtrVector* self) {
  if ((*(int*)((nint)self+12))!=0) {
    DestroyShadowTriangleListVectorRange(self, *(int*)((nint)self+12), *(int*)((nint)self+16));
    FreeShadowTriangleListBuffer((StdTypes.ShadowMapTriangleVectorPtrAllocator*)((nint)self+8), *(int*)((nint)self+12), (uint)(*(int*)((nint)self+20)-*(int*)((nint)self+12)>>2));
  }
  *(int*)((nint)self+12) = 0;
  *(int*)((nint)self+16) = 0;
  *(int*)((nint)self+20) = 0;
}
internal static unsafe StdTypes.ShadowMapTrianglePtrVector** UninitFillVectorC(StdTypes.ShadowMapTriangleVectorPtrVector* self, StdTypes.ShadowMapTrianglePtrVector** _Ptr, uint _Count, StdTypes.ShadowMapTrianglePtrVector** _Val) {
  UninitializedFillShadowTriangleListPointers(_Ptr, _Count, _Val, (StdTypes.ShadowMapTriangleVectorPtrAllocator*)((nint)self+8));
  return _Ptr+_Count;
}
internal static unsafe StdTypes.ShadowMapTriangleVectorPtrAllocator* GetAllocatorC(StdTypes.ShadowMapTriangleVectorPtrAllocator* self) {
  return self;
}
internal static unsafe StdTypes.ShadowMapTriangleVectorPtrAllocator* GetAllocatorC(StdTypes.ShadowMapTriangleVectorPtrAllocator* self, StdTypes.ShadowMapTriangleVectorPtrAllocator* other) {
  return self;
}
/// <summary>
/// Divides the byte span to +20 by the 20-byte element size, giving capacity; for example, 100
/// bytes give 5. GetVectorSizeD below measures to +16 for the used count.
/// </summary>
internal static unsafe uint GetVectorCountD(StdTypes.RendererVector* self) {
  int count;
  if ((*(int*)((nint)self+12))==0) {
    count = 0;
  } else {
    count = (*(int*)((nint)self+20)-*(int*)((nint)self+12))/20;
  }
  return (uint)(count);
}
internal static unsafe StdTypes.RendererIterator* GetVectorBeginD(StdTypes.RendererVector* self, StdTypes.RendererIterator* iterator) {
  InitRendererIterator(iterator, *(int*)((nint)self+12), (StdTypes._Container_base_aux*)self);
  return iterator;
}
internal static unsafe StdTypes.RendererIterator* GetVectorEndD(StdTypes.RendererVector* self, StdTypes.RendererIterator* iterator) {
  InitRendererIterator(iterator, *(int*)((nint)self+16), (StdTypes._Container_base_aux*)self);
  return iterator;
}
internal static unsafe uint GetVectorSizeD(StdTypes.RendererVector* self) {
  return (uint)(*(int*)((nint)self+16)-*(int*)((nint)self+12))/(20U);
}
/// <summary>
/// The end of storage is first + 20*_Capacity bytes, because renderer elements are 20 bytes.
/// </summary>
internal static unsafe bool ReserveVectorD(StdTypes.RendererVector* self, uint _Capacity) {
  *(int*)((nint)self+12) = 0;
  *(int*)((nint)self+16) = 0;
  *(int*)((nint)self+20) = 0;
  bool reserved;
  if (_Capacity==0) {
    reserved = false;
  } else {
    if (RendererVectorMaxSize(self) < _Capacity) {
      RendererVectorLengthError();
    } else {
      *(int*)((nint)self+12) = AllocateRendererBuffer((StdTypes.RendererAllocator*)((nint)self+8), _Capacity);
      *(int*)((nint)self+16) = *(int*)((nint)self+12);
      *(int*)((nint)self+20) = *(int*)((nint)self+12)+(int)(20U*_Capacity);
    }
    reserved = true;
  }
  return reserved;
}
internal static unsafe void ReleaseVectorD(StdTypes.RendererVector* self) {
  if ((*(int*)((nint)self+12))!=0) {
    DestroyRendererVectorRange(self, *(int*)((nint)self+12), *(int*)((nint)self+16));
    FreeRendererBuffer((StdTypes.RendererAllocator*)((nint)self+8), *(int*)((nint)self+12), (uint)((*(int*)((nint)self+20)-*(int*)((nint)self+12))/(20U)));
  }
  *(int*)((nint)self+12) = 0;
  *(int*)((nint)self+16) = 0;
  *(int*)((nint)self+20) = 0;
}
/// <summary>
/// Advances the returned pointer by _Count*20 bytes, one past the last renderer filled.
/// </summary>
internal static unsafe GeRenderer* UninitFillRenderers(StdTypes.RendererVector* self, GeRenderer* _Ptr, uint _Count, GeRenderer* _Val) {
  UninitializedFillRenderers(_Ptr, _Count, _Val, (StdTypes.RendererAllocator*)((nint)self+8));
  return (GeRenderer*)((nint)_Ptr+(int)(_Count*20U));
}
internal static unsafe StdTypes.RendererAllocator* GetAllocatorD(StdTypes.RendererAllocator* self) {
  return self;
}
internal static unsafe StdTypes.RendererAllocator* GetAllocatorD(StdTypes.RendererAllocator* self, StdTypes.RendererAllocator* other) {
  return self;
}
/// <summary>
/// The mutable and const iterators share one layout, so initialisation goes through the const form.
/// </summary>
internal static unsafe StdTypes.ShadowMapTrianglePtrIterator* InitTriangleIterator(StdTypes.ShadowMapTrianglePtrIterator* self, sShadowMapTriangle** _Ptr, StdTypes._Container_base_aux* _Pvector) {
  InitShadowTriangleConstIterator((StdTypes.ShadowMapTrianglePtrConstIterator*)self, _Ptr, _Pvector);
  return self;
}
/// <summary>
/// Fails through _invalid_parameter_noinfo if the iterator has no container, or if its position at
/// +4 is at or past the container's last pointer at +16. Dereferencing an end iterator is therefore
/// caught. The comparison is unsigned, on addresses.
/// </summary>
internal static unsafe sShadowMapTriangle** GetIteratorTriangle(StdTypes.ShadowMapTrianglePtrConstIterator* self) {
  if ((!HasContainer((StdTypes._Iterator_base_aux*)self))) {
    _invalid_parameter_noinfo();
  }
  if ((uint)(*(int*)((nint)self+4))>=(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)self)+16))) {
    _invalid_parameter_noinfo();
  }
  return (sShadowMapTriangle**)*(int*)((nint)self+4);
}
/// <summary>
/// Runs the same two checks as GetIteratorTriangle, then steps 4 bytes. An iterator already at the
/// end cannot be incremented.
/// </summary>
internal static unsafe StdTypes.ShadowMapTrianglePtrConstIterator* IncrementIterator(StdTypes.ShadowMapTrianglePtrConstIterator* self) {
  if ((!HasContainer((StdTypes._Iterator_base_aux*)self))) {
    _invalid_parameter_noinfo();
  }
  if ((uint)(*(int*)((nint)self+4))>=(uint)(*(int*)((nint)GetIteratorContainer((StdTypes._Iterator_base_aux*)self)+16))) {
    _invalid_parameter_noinfo();
  }
  *(int*)((nint)self+4) = *(int*)((nint)self+4)+4;
  return self;
}
/// <summary>
/// Both iterators must belong to the same container, or the invalid-parameter handler runs before
/// the positions at +4 are compared.
/// </summary>
internal static unsafe bool EqualIterator(StdTypes.ShadowMapTrianglePtrConstIterator* self, StdTypes.ShadowMapTrianglePtrConstIterator* _Right) {
  if (((!HasContainer((StdTypes._Iterator_base_aux*)self))||(!IteratorBaseEquals((StdTypes._Iterator_base_aux*)self, (StdTypes._Iterator_base_aux*)_Right)))) {
    _invalid_parameter_noinfo();
  }
  int equal;
  if ((*(int*)((nint)self+4))==(*(int*)((nint)_Right+4))) {
    equal = 1;
  } else {
    equal = 0;
  }
  return equal!=0;
}
/// <summary>
/// Returns (self - _Right) in bytes shifted right by 2, a signed element count. A position 8 bytes
/// before _Right gives -2.
/// </summary>
internal static unsafe int DistanceIterator(StdTypes.bf* self, StdTypes.bf* _Right) {
  if (((!HasContainer((StdTypes._Iterator_base_aux*)self))||(!IteratorBaseEquals((StdTypes._Iterator_base_aux*)self, (StdTypes._Iterator_base_aux*)_Right)))) {
    _invalid_parameter_noinfo();
  }
  return *(int*)((nint)self+4)-*(int*)((nint)_Right+4)>>2;
}
/// <summary>
/// Returns the allocator's maximum element count, which ReserveVector uses as its upper limit.
/// </summary>
internal static unsafe uint GetVectorCapacity(StdTypes.ShadowMapTrianglePtrVector* self) {
  return ShadowTriangleAllocatorMaxSize((StdTypes.ShadowMapTrianglePtrAllocator*)((nint)self+8));
}
internal static unsafe void DestroyTriangleRange(StdTypes.ShadowMapTrianglePtrVector* self, sShadowMapTriangle** _First, sShadowMapTriangle** _Last) {
  DestroyShadowTrianglePointerElements(_First, _Last, (StdTypes.ShadowMapTrianglePtrAllocator*)((nint)self+8));
}
/// <summary>
/// Ignores the allocator and count and deletes the buffer directly.
/// </summary>
internal static unsafe void DeallocateTriangles(StdTypes.ShadowMapTrianglePtrAllocator* allocator, sShadowMapTriangle** _Ptr, uint count) {
  delete(_Ptr);
}
/// <summary>
/// Requests _Count triangle pointers from AllocateShadowTriangleMemory with a second argument of 0.
/// </summary>
internal static unsafe sShadowMapTriangle** AllocateTriangles(StdTypes.ShadowMapTrianglePtrAllocator* allocator, uint _Count) {
  return AllocateShadowTriangleMemory(_Count, 0);
}
/// <summary>
/// Returns the maximum element count ReserveVectorC allows, taken from the allocator at +8.
/// </summary>
internal static unsafe uint GetVectorCapacityC(StdTypes.ShadowMapTriangleVectorPtrVector* self) {
  return ShadowTriangleListAllocatorMaxSize((StdTypes.ShadowMapTriangleVectorPtrAllocator*)((nint)self+8));
}
}
