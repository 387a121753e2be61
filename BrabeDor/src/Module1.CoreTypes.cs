/*
 * Static helpers that read and write engine objects through raw pointers at fixed byte offsets,
 * with pointers stored and read back as 32-bit ints. They cover a tour recording and its vector of
 * key pointers, fixed-size text buffers, vectors, matrices, colours, file handles and static
 * lights. A recording keeps a state int at offset 0: StartRecording sets 2 and StartPlayback sets
 * 1, and IsRecording and IsPlaying test those values. The key vector keeps its begin pointer at
 * offset 12 and its end pointer at offset 16, so GetKeyCount, GetKeyAt, GetKeysBegin and ClearTour
 * all rely on that layout. Most setters return the same pointer they were given, so calls can be
 * chained.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Builds the mutable iterator by running the const-iterator initializer on the same memory, so
    /// both iterator kinds share one layout.
    /// </summary>
    internal static unsafe StdTypes.KeyIterator* InitKeyIterator(StdTypes.KeyIterator* self, BrabeDor.CaTour.CaKey** _Ptr, StdTypes._Container_base_aux* _Pvector)
    {
        InitKeyConstIterator((StdTypes.KeyConstIterator*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Reads the vector's begin pointer from offset 12 and passes the vector itself as the owning
    /// container, so the iterator points at the first key slot.
    /// </summary>
    internal static unsafe StdTypes.KeyIterator* GetKeysBegin(StdTypes.KeyPointerVector* self, StdTypes.KeyIterator* iterator)
    {
        InitKeyIterator(iterator, (BrabeDor.CaTour.CaKey**)*(int*)((nint)self + 12), (StdTypes._Container_base_aux*)self);
        return iterator;
    }

    /// <summary>
    /// Does nothing, so DestroyKeys leaves the keys the stored pointers refer to untouched;
    /// ClearTour deletes those keys itself before it clears the vector.
    /// </summary>
    internal static unsafe void DestroyKeyRange(BrabeDor.CaTour.CaKey** _First, BrabeDor.CaTour.CaKey** _Last, StdTypes.TourKeyPtrAllocator* _Al, StdTypes._Scalar_ptr_iterator_tag iteratorTag)
    {
    }

    /// <summary>
    /// Returns a default scalar-pointer tag whatever the range, which selects the DestroyKeyRange
    /// overload above.
    /// </summary>
    internal static unsafe StdTypes._Scalar_ptr_iterator_tag GetKeyIteratorCategory(BrabeDor.CaTour.CaKey*** first, BrabeDor.CaTour.CaKey*** last)
    {
        StdTypes._Scalar_ptr_iterator_tag result, tag = default(StdTypes._Scalar_ptr_iterator_tag);
        result = tag;
        return result;
    }

    /// <summary>
    /// The allocator lives at offset 8 inside the vector, just before the begin pointer at 12.
    /// </summary>
    internal static unsafe void DestroyKeys(StdTypes.KeyPointerVector* self, BrabeDor.CaTour.CaKey** _First, BrabeDor.CaTour.CaKey** _Last)
    {
        DestroyKeyRange(_First, _Last, (StdTypes.TourKeyPtrAllocator*)((nint)self + 8), default(StdTypes._Scalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Frees the whole block with one delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateKeys(StdTypes.TourKeyPtrAllocator* self, BrabeDor.CaTour.CaKey** _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Tears down every key and then resets the vector: each stored pointer is deleted, the
    /// pointers are cleared, room for 600 keys is reserved again, and the float at offset 24 is set
    /// to 0.
    /// </summary>
    internal static unsafe void ClearTour(BrabeDor.CaTour* self)
    {
        uint index = 0u;
        // The count is read again on each pass; the vector is not changed inside the loop, so it
        // stays the same.
        while (index < GetKeyCount((StdTypes.KeyPointerVector*)self)) {
            // GetKeyAt returns the address of the slot, so the slot's int is read to get the key
            // pointer that is deleted.
            delete((void*)*(uint*)GetKeyAt((StdTypes.KeyPointerVector*)self, index));
            index = index + 1u;
        }
        // Clearing happens after the deletes, because the loop needs the pointers that this call
        // removes.
        ClearKeyPointers((StdTypes.KeyPointerVector*)self);
        ReserveKeys((StdTypes.KeyPointerVector*)self, 600u);
        *(float*)((nint)self + 24) = 0f;
    }

    /// <summary>
    /// The tour sits at offset 16 of the recording and is emptied first; then the float at offset
    /// 12 goes to 0 and the state becomes 2, which IsRecording tests.
    /// </summary>
    internal static unsafe void StartRecording(BrabeDor.CaTourRecording* self)
    {
        ClearTour((BrabeDor.CaTour*)((nint)self + 16));
        *(float*)((nint)self + 12) = 0f;
        *(int*)self = 2;
    }

    /// <summary>
    /// Fills a header in order: a fixed constant at offset 0, 1 at offset 4, the key count at 8,
    /// and two 1024-byte wide-name blocks at 12 and 1036. The blocks are 1024 bytes apart, so 12 +
    /// 1024 gives 1036.
    /// </summary>
    internal static unsafe BrabeDor.CaTour.CaTourHeader* InitTourHeader(BrabeDor.CaTour.CaTourHeader* self, uint numKeys, libcore.BitmapName* galleryName, libcore.BitmapName* layoutName)
    {
        *(int*)self = -900339842;
        *(int*)((nint)self + 4) = 1;
        *(int*)((nint)self + 8) = (int)numKeys;
        CopyFixedWideNameBlock((libcore.BitmapName*)((nint)self + 12), galleryName);
        CopyFixedWideNameBlock((libcore.BitmapName*)((nint)self + 1036), layoutName);
        return self;
    }

    /// <summary>
    /// Passes the int at offset 0 of the file, the same value IsFileValid compares with -1, as the
    /// handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteFileData(libcore.GeFile* self, void* pData, uint dataSize)
    {
        return WriteHandleData(*(int*)self, pData, dataSize);
    }

    /// <summary>
    /// Returns the address of slot _Pos, computed as begin + _Pos * 4. For example, begin 1000 and
    /// _Pos 3 give 1012. Positions at or past the count go to _invalid_parameter_noinfo first.
    /// </summary>
    internal static unsafe BrabeDor.CaTour.CaKey** GetKeyAt(StdTypes.KeyPointerVector* self, uint _Pos)
    {
        if (_Pos >= GetKeyCount(self)) {
            _invalid_parameter_noinfo();
        }
        return (BrabeDor.CaTour.CaKey**)(*(int*)((nint)self + 12) + (int)(_Pos * 4u));
    }

    /// <summary>
    /// Subtracts begin from end and shifts right by 2 to count 4-byte pointers. For example, begin
    /// 1000 and end 1012 give 12 &gt;&gt; 2 = 3 keys, and an empty vector gives 0.
    /// </summary>
    internal static unsafe uint GetKeyCount(StdTypes.KeyPointerVector* self)
    {
        return (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12) >> 2);
    }

    /// <summary>
    /// True only when GetKeyCount is 0; StartPlayback uses this to decide whether to enter the
    /// playing state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTourEmpty(BrabeDor.CaTour* self)
    {
        int c;
        if (GetKeyCount((StdTypes.KeyPointerVector*)self) == 0u) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    internal static unsafe BrabeDor.CaTour* GetTour(BrabeDor.CaTourRecording* self)
    {
        return (BrabeDor.CaTour*)((nint)self + 16);
    }

    /// <summary>
    /// Resets the float at offset 12 and the int at offset 8, and stores the render-frame flag at
    /// offset 4. The state becomes 1 only when the tour has keys. With an empty tour the state is
    /// left as it was, while the other fields are still reset.
    /// </summary>
    internal static unsafe void StartPlayback(BrabeDor.CaTourRecording* self, [MarshalAs(UnmanagedType.U1)] bool recordRenderFrames)
    {
        *(float*)((nint)self + 12) = 0f;
        *(bool*)((nint)self + 4) = recordRenderFrames;
        *(int*)((nint)self + 8) = 0;
        if (!IsTourEmpty(GetTour(self))) {
            *(int*)self = 1;
        }
    }

    /// <summary>
    /// True when the state int at offset 0 is 1, the value StartPlayback sets.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPlaying(BrabeDor.CaTourRecording* self)
    {
        int c;
        if (*(int*)self == 1) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    internal static unsafe libcore.BitmapName* GetFourthPreferenceName(CaGalleryPreferences* self)
    {
        return (libcore.BitmapName*)((nint)self + 7168);
    }

    internal static unsafe libcore.BitmapName* GetSecondPreferenceName(CaGalleryPreferences* self)
    {
        return (libcore.BitmapName*)((nint)self + 2048);
    }

    internal static unsafe libcore.BitmapName* GetThirdPreferenceName(CaGalleryPreferences* self)
    {
        return (libcore.BitmapName*)((nint)self + 3072);
    }

    /// <summary>
    /// The light manager pointer is stored as an int at offset 532 of the render manager.
    /// </summary>
    internal static unsafe GeStaticLightManager* GetStaticLightManager(GeRenderManager* self)
    {
        return (GeStaticLightManager*)*(int*)((nint)self + 532);
    }

    /// <summary>
    /// Creates the application on the first call only; later calls return the same stored instance.
    /// </summary>
    internal static unsafe cApplication* GetApplication()
    {
        if (applicationInstance == null) {
            applicationInstance = CreateApplication();
        }
        return applicationInstance;
    }

    internal static unsafe libcore.BitmapName* GetFirstPreferenceName(CaGalleryPreferences* self)
    {
        return (libcore.BitmapName*)self;
    }

    internal static unsafe libcore.BitmapName* GetLastPreferenceName(CaGalleryPreferences* self)
    {
        return (libcore.BitmapName*)((nint)self + 29892);
    }

    /// <summary>
    /// Row-major layout of four floats per row: the byte offset is row * 16 + column * 4. For
    /// example, row 3, column 2 gives 48 + 8 = 56.
    /// </summary>
    internal static unsafe float GetMatrixElement(libmaths.GeMatrix44* self, int row, int column)
    {
        return *(float*)((nint)self + row * 4 * 4 + column * 4);
    }

    /// <summary>
    /// Takes x, y and z from row 3, where this layout keeps the translation, and SetVector3 sets w
    /// to 0.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetMatrixTranslation(libmaths.GeMatrix44* self, libmaths.GeVector3* translation)
    {
        SetVector3(translation, GetMatrixElement(self, 3, 0), GetMatrixElement(self, 3, 1), GetMatrixElement(self, 3, 2));
        return translation;
    }

    internal static unsafe libmaths.GeMatrix44* GetNodeMatrix(GeNode* self)
    {
        return (libmaths.GeMatrix44*)((nint)self + 64);
    }

    /// <summary>
    /// The camera keeps its node pointer as an int at offset 60, and the node's matrix starts at
    /// offset 64 of the node.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetCameraPosition(GeCamera* self, libmaths.GeVector3* position)
    {
        GetMatrixTranslation(GetNodeMatrix((GeNode*)*(int*)((nint)self + 60)), position);
        return position;
    }

    /// <summary>
    /// Copies only x, y and z; the lite vector has no fourth component.
    /// </summary>
    internal static unsafe libmaths.GeVector3Lite* SetVectorLite(libmaths.GeVector3Lite* self, libmaths.GeVector3* rhs)
    {
        *(float*)self = GetVector3X(rhs);
        *(float*)((nint)self + 4) = GetVector3Y(rhs);
        *(float*)((nint)self + 8) = GetVector3Z(rhs);
        return self;
    }

    internal static unsafe float GetVectorLiteX(libmaths.GeVector3Lite* self)
    {
        return *(float*)self;
    }

    internal static unsafe float GetVectorLiteY(libmaths.GeVector3Lite* self)
    {
        return *(float*)((nint)self + 4);
    }

    internal static unsafe float GetVectorLiteZ(libmaths.GeVector3Lite* self)
    {
        return *(float*)((nint)self + 8);
    }

    /// <summary>
    /// Widens a lite vector to a four-float vector, with the fourth float always 0.
    /// </summary>
    internal static unsafe libmaths.GeVector3* SetVector3(libmaths.GeVector3* self, libmaths.GeVector3Lite* rhs)
    {
        *(float*)self = GetVectorLiteX(rhs);
        *(float*)((nint)self + 4) = GetVectorLiteY(rhs);
        *(float*)((nint)self + 8) = GetVectorLiteZ(rhs);
        *(float*)((nint)self + 12) = 0f;
        return self;
    }

    /// <summary>
    /// The recording is embedded in the gallery at offset 57724; no copy is made.
    /// </summary>
    internal static unsafe BrabeDor.CaTourRecording* GetTourRecording(cGalleria* self)
    {
        return (BrabeDor.CaTourRecording*)((nint)self + 57724);
    }

    /// <summary>
    /// True when the state int at offset 0 is 2, the value StartRecording sets.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRecording(BrabeDor.CaTourRecording* self)
    {
        int c;
        if (*(int*)self == 2) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    internal static unsafe void SetGalleryIndex(cGalleria* self, int index)
    {
    }

    /// <summary>
    /// Elements are 12 bytes, so the begin-to-end byte span is divided by 12. For example, a span
    /// of 36 bytes gives 3.
    /// </summary>
    internal static unsafe uint GetMonitorVectorSize(StdTypes.SelectionVector* self)
    {
        return (uint)((*(int*)((nint)self + 16) - *(int*)((nint)self + 12)) / 12);
    }

    /// <summary>
    /// The selection vector is embedded at offset 168 of the gallery, and its element count is
    /// returned as an int.
    /// </summary>
    internal static unsafe int GetMonitorCount(cGalleria* self)
    {
        return (int)GetMonitorVectorSize((StdTypes.SelectionVector*)((nint)self + 168));
    }

    internal static unsafe CaGalleryPropertiesV5* GetGalleryProperties(cGalleria* self)
    {
        return (CaGalleryPropertiesV5*)((nint)self + 200);
    }

    internal static unsafe int GetWideLength(libcore.FixedWideString* self)
    {
        return (int)wcslen((char*)self);
    }

    /// <summary>
    /// Writes a zero char at the given char index to cut the string. Nothing happens when length is
    /// not below the current length, or is 512 or more, which keeps writes inside the 512-char
    /// buffer.
    /// </summary>
    internal static unsafe void TruncateWideString(libcore.FixedWideString* self, int length)
    {
        if (length < GetWideLength(self) && length < 512) {
            *(short*)((nint)self + length * 2) = 0;
        }
    }

    /// <summary>
    /// Replaces, removes or adds an extension by searching backwards for the last '.' (char 46).
    /// For example, "photo.bmp" with "png" finds the dot at 5, truncates at 6 to "photo." and
    /// appends "png". With an empty extension it truncates at 5 to "photo". Without a dot, "." and
    /// the extension are appended, unless the extension is empty.
    /// </summary>
    internal static unsafe void SetExtension(libcore.BitmapName* self, char* pExtension)
    {
        // The scan starts at the terminator position, so a name of length 0 checks only index 0
        // and then ends with index -1.
        int index = GetWideLength((libcore.FixedWideString*)self);
        while (index >= 0) {
            if (*(ushort*)((nint)GetFixedWideChars((libcore.FixedWideString*)self) + index * 2) == 46) {
                break;
            }
            index = index - 1;
        }
        if (index < 0) {
            if (*(ushort*)pExtension != 0) {
                fixed (char* dot = ".") AppendWideString((libcore.FixedWideString*)self, dot);
                AppendWideString((libcore.FixedWideString*)self, pExtension);
            }
        } else if (*(ushort*)pExtension == 0) {
            TruncateWideString((libcore.FixedWideString*)self, index);
        } else {
            TruncateWideString((libcore.FixedWideString*)self, index + 1);
            AppendWideString((libcore.FixedWideString*)self, pExtension);
        }
    }

    /// <summary>
    /// A handle value of -1 marks a file that is not open; any other value counts as valid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFileValid(libcore.GeFile* self)
    {
        int c;
        if (*(int*)self != -1) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    internal static unsafe void CloseFile(libcore.GeFile* self)
    {
        CloseFileHandle(self);
    }

    /// <summary>
    /// The handle is set to -1 and the other fields to 0 before OpenFileHandle runs, so the file
    /// starts out as not valid.
    /// </summary>
    internal static unsafe libcore.GeFile* InitFile(libcore.GeFile* self, char* pFileName, libcore.GeFileAccess access, [MarshalAs(UnmanagedType.U1)] bool asynchronous, libcore.GeFileCaching fileCaching)
    {
        *(int*)self = -1;
        *(bool*)((nint)self + 4) = asynchronous;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        OpenFileHandle(self, pFileName, access, asynchronous, fileCaching);
        return self;
    }

    /// <summary>
    /// Copies at most 999 chars into the 1000-char buffer. The last char, at byte 1998, is zeroed
    /// first. A null text leaves the buffer unchanged.
    /// </summary>
    internal static unsafe libcore.WideBuffer1000* SetWideBuffer(libcore.WideBuffer1000* self, char* text)
    {
        if (text != null) {
            *(short*)((nint)self + 1998) = 0;
            wcsncpy_s((char*)self, 1000u, text, 999u);
        }
        return self;
    }

    internal static unsafe libcore.ByteString* ClearByteString(libcore.ByteString* self)
    {
        memset(self, 0, 260u);
        return self;
    }

    /// <summary>
    /// An image property is a 260-byte byte string, so clearing it zeroes the same 260 bytes.
    /// </summary>
    internal static unsafe libcore.ImageProperty* ClearImageProperty(libcore.ImageProperty* self)
    {
        ClearByteString((libcore.ByteString*)self);
        return self;
    }

    /// <summary>
    /// Compares the offsets 56 and 52 as unsigned values; end of file is reached once the first is
    /// at or past the second.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEndOfFile(libcore.GeASCIIFile* self)
    {
        int c;
        if ((uint)(*(int*)((nint)self + 56)) >= (uint)(*(int*)((nint)self + 52))) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// The file counts as usable when the int at offset 48 is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAsciiFileValid(libcore.GeASCIIFile* self)
    {
        int c;
        if (*(int*)((nint)self + 48) != 0) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// Appends within the 512-char size of a fixed wide string, using the checked CRT
    /// concatenation.
    /// </summary>
    internal static unsafe libcore.FixedWideString* AppendWideString(libcore.FixedWideString* self, char* rhs)
    {
        wcscat_s((char*)self, 512u, rhs);
        return self;
    }

    /// <summary>
    /// The pixel pointer is stored as an int at offset 4 of the bitmap.
    /// </summary>
    internal static unsafe byte* GetBitmapData(libimage.GeBitmap* self)
    {
        return (byte*)*(int*)((nint)self + 4);
    }

    /// <summary>
    /// Converts the bit depth at offset 68 to bytes with a shift by 3. For example, 32 bits give 4
    /// and 24 bits give 3.
    /// </summary>
    internal static unsafe int GetBytesPerPixel(libimage.GeBitmap* self)
    {
        return *(int*)((nint)self + 68) >> 3;
    }

    internal static unsafe int GetBitmapWidth(libimage.GeBitmap* self)
    {
        return *(int*)((nint)self + 8);
    }

    internal static unsafe int GetBitmapHeight(libimage.GeBitmap* self)
    {
        return *(int*)((nint)self + 12);
    }

    internal static unsafe libmaths.GeVector2* ZeroVector2(libmaths.GeVector2* self)
    {
        *(float*)self = 0f;
        *(float*)((nint)self + 4) = 0f;
        return self;
    }

    internal static unsafe libcore.NameBuffer* ClearNameBuffer(libcore.NameBuffer* self)
    {
        // Name buffers are 100 bytes.
        memset(self, 0, 100u);
        return self;
    }

    internal static unsafe libcore.WideBuffer1000* ClearWideBuffer(libcore.WideBuffer1000* self)
    {
        // 2000 bytes, which is the whole 1000-char wide buffer used by SetWideBuffer.
        memset(self, 0, 2000u);
        return self;
    }

    internal static unsafe libcore.CoreCharBuffer* ClearCharBuffer(libcore.CoreCharBuffer* self)
    {
        // 128 bytes, which is the whole 64-char buffer used by SetCharBuffer.
        memset(self, 0, 128u);
        return self;
    }

    /// <summary>
    /// Bytes are stored as blue, green, red, alpha from offset 0 up, not in parameter order.
    /// </summary>
    internal static unsafe libimage.ColorRgba* SetRgba(libimage.ColorRgba* self, byte red, byte green, byte blue, byte alpha)
    {
        *(byte*)((nint)self + 2) = red;
        *(byte*)((nint)self + 1) = green;
        *(byte*)self = blue;
        *(byte*)((nint)self + 3) = alpha;
        return self;
    }

    /// <summary>
    /// Copies at most 63 wide chars into the 64-char buffer, whose last char is at byte 126. A null
    /// text leaves the buffer unchanged.
    /// </summary>
    internal static unsafe libcore.CoreCharBuffer* SetCharBuffer(libcore.CoreCharBuffer* self, char* text)
    {
        if (text != null) {
            *(short*)((nint)self + 126) = 0;
            wcsncpy_s((char*)self, 64u, text, 63u);
        }
        return self;
    }

    internal static unsafe sbyte* GetNarrowChars(libcore.GeString* self)
    {
        return GetStdStringData((StdTypes.StdStringBase*)self);
    }

    /// <summary>
    /// Copies all four floats, including the fourth component that the other SetVector3 overloads
    /// set to 0.
    /// </summary>
    internal static unsafe libmaths.GeVector3* SetVector3(libmaths.GeVector3* self, libmaths.GeVector3* rhs)
    {
        *(float*)self = *(float*)rhs;
        *(float*)((nint)self + 4) = *(float*)((nint)rhs + 4);
        *(float*)((nint)self + 8) = *(float*)((nint)rhs + 8);
        *(float*)((nint)self + 12) = *(float*)((nint)rhs + 12);
        return self;
    }

    internal static unsafe libmaths.GeVector3* ClearVector3(libmaths.GeVector3* self)
    {
        *(float*)self = 0f;
        *(float*)((nint)self + 4) = 0f;
        *(float*)((nint)self + 8) = 0f;
        *(float*)((nint)self + 12) = 0f;
        return self;
    }

    internal static unsafe char* GetWideText(libcore.GeWideString* self)
    {
        return GetWideStringData(self);
    }

    internal static unsafe libcore.GeWideString* CopyWideString(libcore.GeWideString* self, libcore.GeWideString* other)
    {
        ConstructWideStdString((StdTypes.WideCharPointer*)self, (StdTypes.WideCharPointer*)other);
        return self;
    }

    internal static unsafe StdTypes._Container_base_aux* InitContainerBase(StdTypes._Container_base_aux* self)
    {
        return self;
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and does not use size.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    internal static unsafe StdTypes._Aux_cont* AllocateAuxContainer(StdTypes.AllocatorBase* self, uint _Count)
    {
        return AllocateAux(_Count, 0);
    }

    internal static unsafe void delete(void* pointer, void* place)
    {
    }

    /// <summary>
    /// Stores the owning container's address as an int in the first field.
    /// </summary>
    internal static unsafe StdTypes._Aux_cont* InitAuxContainer(StdTypes._Aux_cont* self, StdTypes._Container_base_aux* _Pcont)
    {
        *(int*)self = (int)_Pcont;
        return self;
    }

    /// <summary>
    /// Returns self without copying anything from other.
    /// </summary>
    internal static unsafe StdTypes.UIntAllocator* AssignOperandI(StdTypes.UIntAllocator* self, StdTypes.UIntAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Stored as a float after the multiply is done in double; it reads angleConstant, so that
    /// value must be set before this runs.
    /// </summary>
    internal static void InitTripleAngleConstant()
    {
        tripleAngleConstant = (float)(3d * angleConstant);
    }

    internal static unsafe void ReleaseContainerBase(StdTypes._Container_base_aux* self)
    {
    }

    /// <summary>
    /// Frees the aux container with one delete; count is not used.
    /// </summary>
    internal static unsafe void DeallocateAuxContainer(StdTypes.AllocatorBase* self, StdTypes._Aux_cont* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// An iterator has a container when its first int is nonzero; InitIteratorBase sets it to 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasContainer(StdTypes._Iterator_base_aux* self)
    {
        int c;
        if (*(int*)self != 0) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    /// <summary>
    /// Iterators compare equal when their first ints match; no other field is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorBaseEquals(StdTypes._Iterator_base_aux* self, StdTypes._Iterator_base_aux* _Other)
    {
        int c;
        if (*(int*)self == *(int*)_Other) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    internal static unsafe char* GetFixedWideChars(libcore.FixedWideString* self)
    {
        return (char*)self;
    }

    internal static unsafe char* GetFixedWideText(libcore.FixedWideString* self)
    {
        return GetFixedWideChars(self);
    }

    internal static unsafe StdTypes._Iterator_base_aux* InitIteratorBase(StdTypes._Iterator_base_aux* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Copies the container's first int into the iterator's first field, the field that
    /// HasContainer and IteratorBaseEquals read.
    /// </summary>
    internal static unsafe void AdoptContainer(StdTypes._Iterator_base_aux* self, StdTypes._Container_base_aux* _Pcont)
    {
        *(int*)self = *(int*)_Pcont;
    }

    internal static unsafe GeAtomPhysicsProperties* InitPhysicsProperties(GeAtomPhysicsProperties* self, libmaths.GeVector3Lite* position, libmaths.GeQuaternion* orientation, float CF, float CR, int I)
    {
        CopyVector3((libmaths.GeVector3Lite*)self, position);
        CopyQuaternion((libmaths.GeQuaternion*)((nint)self + 12), orientation);
        *(float*)((nint)self + 28) = CF;
        *(float*)((nint)self + 32) = CR;
        *(int*)((nint)self + 36) = I;
        return self;
    }

    /// <summary>
    /// Layout: entity state at 0, physics at 52, file name at 92, a 1024-byte block ending at 1116,
    /// then two flags at 1116 and 1117 and a zeroed short at 1118.
    /// </summary>
    internal static unsafe GeGeneralStaticPropertiesV2* InitGeneralStaticProperties(GeGeneralStaticPropertiesV2* self, GeEntityProperties* State, GeAtomPhysicsProperties* Physics, libcore.BitmapName* fileName, [MarshalAs(UnmanagedType.U1)] bool InUniqueModel, [MarshalAs(UnmanagedType.U1)] bool InUseModelCollisionGeometry)
    {
        CopyEntityProperties((GeEntityProperties*)self, State);
        CopyPhysicsProperties((GeAtomPhysicsProperties*)((nint)self + 52), Physics);
        CopyFixedWideNameBlock((libcore.BitmapName*)((nint)self + 92), fileName);
        *(bool*)((nint)self + 1116) = InUniqueModel;
        *(bool*)((nint)self + 1117) = InUseModelCollisionGeometry;
        *(short*)((nint)self + 1118) = 0;
        return self;
    }

    /// <summary>
    /// Checks only the first char, so a string is empty exactly when it starts with the terminator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWideStringEmpty(libcore.FixedWideString* self)
    {
        int c;
        if (*(ushort*)self == 0) {
            c = 1;
        } else {
            c = 0;
        }
        return c != 0;
    }

    internal static unsafe char* GetBitmapNameText(libcore.BitmapName* self)
    {
        return GetFixedWideText((libcore.FixedWideString*)self);
    }

    internal static unsafe void ReleaseString(libcore.GeString* self)
    {
        ReleaseStdString((StdTypes.StdStringBase*)self);
    }

    internal static unsafe char* GetWideCString(libcore.GeWideString* self)
    {
        return GetWideStdStringData((StdTypes.WideCharPointer*)self);
    }

    internal static unsafe char* GetWideStringData(libcore.GeWideString* self)
    {
        return GetWideStdStringData((StdTypes.WideCharPointer*)self);
    }

    /// <summary>
    /// Returns _wcsicmp's result: 0 when the strings match ignoring case, negative or positive by
    /// order otherwise.
    /// </summary>
    internal static unsafe int CompareNoCase(libcore.GeWideString* self, char* text)
    {
        return _wcsicmp(GetWideStringData(self), text);
    }

    internal static unsafe libcore.FixedWideString* ClearFixedWideString(libcore.FixedWideString* self)
    {
        // 1024 bytes, which is 512 wide chars, the size used by SetFixedWideString and
        // AppendWideString.
        memset(self, 0, 1024u);
        return self;
    }

    internal static unsafe libcore.BitmapName* ClearBitmapName(libcore.BitmapName* self)
    {
        ClearFixedWideString((libcore.FixedWideString*)self);
        return self;
    }

    internal static unsafe void ReleaseWideString(libcore.GeWideString* self)
    {
        ReleaseWideStdString((StdTypes.WideCharPointer*)self);
    }

    internal static unsafe libcore.GeWideString* InitWideString(libcore.GeWideString* self)
    {
        ConstructWideStdString((StdTypes.WideCharPointer*)self);
        return self;
    }

    /// <summary>
    /// Copies the three components as ints, so the exact bit patterns are moved.
    /// </summary>
    internal static unsafe libmaths.GeVector3Lite* AssignVectorLite(libmaths.GeVector3Lite* self, libmaths.GeVector3Lite* rhs)
    {
        *(int*)self = *(int*)rhs;
        *(int*)((nint)self + 4) = *(int*)((nint)rhs + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)rhs + 8);
        return self;
    }

    internal static unsafe libmaths.GeVector4* ZeroVector4(libmaths.GeVector4* self)
    {
        *(float*)self = 0f;
        *(float*)((nint)self + 4) = 0f;
        *(float*)((nint)self + 8) = 0f;
        *(float*)((nint)self + 12) = 0f;
        return self;
    }

    /// <summary>
    /// In the HDR layout blue is at 0, green at 4, red at 8 and alpha at 12; ColorHdr keeps red at
    /// 0 and blue at 8.
    /// </summary>
    internal static unsafe void SetHdrRed(libimage.ColorRgbaHdr* self, float value)
    {
        *(float*)((nint)self + 8) = value;
    }

    internal static unsafe void SetHdrGreen(libimage.ColorRgbaHdr* self, float value)
    {
        *(float*)((nint)self + 4) = value;
    }

    internal static unsafe void SetHdrBlue(libimage.ColorRgbaHdr* self, float value)
    {
        *(float*)self = value;
    }

    internal static unsafe void SetHdrAlpha(libimage.ColorRgbaHdr* self, float value)
    {
        *(float*)((nint)self + 12) = value;
    }

    internal static unsafe float GetColourBlue(ColorHdr* self)
    {
        return *(float*)((nint)self + 8);
    }

    internal static unsafe float GetColourGreen(ColorHdr* self)
    {
        return *(float*)((nint)self + 4);
    }

    internal static unsafe float GetColourRed(ColorHdr* self)
    {
        return *(float*)self;
    }

    internal static unsafe void SetColourRed(ColorHdr* self, float value)
    {
        *(float*)self = value;
    }

    internal static unsafe float GetHdrRed(libimage.ColorRgbaHdr* self)
    {
        return *(float*)((nint)self + 8);
    }

    internal static unsafe void SetColourGreen(ColorHdr* self, float value)
    {
        *(float*)((nint)self + 4) = value;
    }

    internal static unsafe float GetHdrGreen(libimage.ColorRgbaHdr* self)
    {
        return *(float*)((nint)self + 4);
    }

    internal static unsafe void SetColourBlue(ColorHdr* self, float value)
    {
        *(float*)((nint)self + 8) = value;
    }

    internal static unsafe float GetHdrBlue(libimage.ColorRgbaHdr* self)
    {
        return *(float*)self;
    }

    internal static unsafe void SetColourAlpha(ColorHdr* self, float value)
    {
        *(float*)((nint)self + 12) = value;
    }

    internal static unsafe float GetHdrAlpha(libimage.ColorRgbaHdr* self)
    {
        return *(float*)((nint)self + 12);
    }

    /// <summary>
    /// Copies each channel by name, so red moves from offset 8 to offset 0 and blue from 0 to 8,
    /// while green and alpha stay at 4 and 12.
    /// </summary>
    internal static unsafe ColorHdr* SetColourHdr(ColorHdr* self, libimage.ColorRgbaHdr* colour)
    {
        SetColourRed(self, GetHdrRed(colour));
        SetColourGreen(self, GetHdrGreen(colour));
        SetColourBlue(self, GetHdrBlue(colour));
        SetColourAlpha(self, GetHdrAlpha(colour));
        return self;
    }

    /// <summary>
    /// Every one of the 32 bits is set or cleared here, so the old contents do not matter. Bits
    /// 0–16 are cleared, 17 is set, 18, 19 and 20 take update, physics and render, 21–28 are
    /// cleared, 29 and 30 are set and 31 is cleared. For example, physics alone gives 0x600A0000.
    /// </summary>
    internal static unsafe GeEntityControl* InitEntityControl(GeEntityControl* self, [MarshalAs(UnmanagedType.U1)] bool requiresPhysics, [MarshalAs(UnmanagedType.U1)] bool requiresUpdate, [MarshalAs(UnmanagedType.U1)] bool requiresRender)
    {
        // Always true, so each flag passes through the & unchanged.
        bool enabled = true;
        *(int*)self = *(int*)self & -2;
        *(int*)self = *(int*)self & -3;
        *(int*)self = *(int*)self & -5;
        *(int*)self = *(int*)self & -9;
        *(int*)self = *(int*)self & -131057;
        *(int*)self = *(int*)self | 131072;
        *(int*)self = *(int*)self & -262145 | (requiresUpdate & enabled ? 1 : 0) << 18;
        *(int*)self = *(int*)self & -524289 | (requiresPhysics & enabled ? 1 : 0) << 19;
        *(int*)self = *(int*)self & -1048577 | (requiresRender & enabled ? 1 : 0) << 20;
        *(int*)self = *(int*)self & -2097153;
        *(int*)self = *(int*)self & -4194305;
        *(int*)self = *(int*)self & -8388609;
        *(int*)self = *(int*)self & -251658241;
        *(int*)self = *(int*)self & -268435457;
        *(int*)self = *(int*)self | 536870912;
        *(int*)self = *(int*)self & 1073741823 | 1073741824;
        return self;
    }

    internal static unsafe ColorHdr* ClearColourHdr(ColorHdr* self)
    {
        *(float*)((nint)self + 12) = 0f;
        *(float*)((nint)self + 8) = 0f;
        *(float*)((nint)self + 4) = 0f;
        *(float*)self = 0f;
        return self;
    }

    /// <summary>
    /// Zeroes the 24-byte name that SetObjectName fills.
    /// </summary>
    internal static unsafe libcore.ObjectName* ClearObjectName(libcore.ObjectName* self)
    {
        memset(self, 0, 24u);
        return self;
    }

    /// <summary>
    /// Returns the matrix with its contents left as they were.
    /// </summary>
    internal static unsafe libmaths.GeMatrix44* InitMatrix44(libmaths.GeMatrix44* self)
    {
        return self;
    }

    /// <summary>
    /// The name takes the first 24 bytes, and the matrix follows at offset 28.
    /// </summary>
    internal static unsafe BrabeDor.CaParentObject* InitParentObject(BrabeDor.CaParentObject* self)
    {
        ClearObjectName((libcore.ObjectName*)self);
        InitMatrix44((libmaths.GeMatrix44*)((nint)self + 28));
        return self;
    }

    internal static unsafe libmaths.GeVector3Lite* SetVectorLite(libmaths.GeVector3Lite* self, float x, float y, float z)
    {
        *(float*)self = x;
        *(float*)((nint)self + 4) = y;
        *(float*)((nint)self + 8) = z;
        return self;
    }

    internal static unsafe libmaths.GeVector3Lite* ResetVectorLite(libmaths.GeVector3Lite* self)
    {
        SetVectorLite(self, 0f, 0f, 0f);
        return self;
    }

    internal static unsafe float GetVector3X(libmaths.GeVector3* self)
    {
        return *(float*)self;
    }

    internal static unsafe float GetVector3Y(libmaths.GeVector3* self)
    {
        return *(float*)((nint)self + 4);
    }

    internal static unsafe float GetVector3Z(libmaths.GeVector3* self)
    {
        return *(float*)((nint)self + 8);
    }

    /// <summary>
    /// x, y and z come from the vector and scalar goes in the fourth float; the vector's own fourth
    /// component is not read.
    /// </summary>
    internal static unsafe libmaths.GeQuaternion* SetQuaternion(libmaths.GeQuaternion* self, libmaths.GeVector3* vector, float scalar)
    {
        *(float*)self = GetVector3X(vector);
        *(float*)((nint)self + 4) = GetVector3Y(vector);
        *(float*)((nint)self + 8) = GetVector3Z(vector);
        *(float*)((nint)self + 12) = scalar;
        return self;
    }

    internal static unsafe libmaths.GeVector3* SetVector3(libmaths.GeVector3* self, float x, float y, float z)
    {
        *(float*)self = x;
        *(float*)((nint)self + 4) = y;
        *(float*)((nint)self + 8) = z;
        *(float*)((nint)self + 12) = 0f;
        return self;
    }

    /// <summary>
    /// Copies at most 23 chars into the 24-byte name, whose last byte is zeroed first. A null text
    /// leaves the name unchanged.
    /// </summary>
    internal static unsafe libcore.ObjectName* SetObjectName(libcore.ObjectName* self, sbyte* text)
    {
        if (text != null) {
            *(sbyte*)((nint)self + 23) = 0;
            strncpy_s((sbyte*)self, 24u, text, 23u);
        }
        return self;
    }

    /// <summary>
    /// Copies at most 511 chars into the 512-char buffer, whose last char is at byte 1022. A null
    /// text leaves the buffer unchanged.
    /// </summary>
    internal static unsafe libcore.FixedWideString* SetFixedWideString(libcore.FixedWideString* self, char* text)
    {
        if (text != null) {
            *(short*)((nint)self + 1022) = 0;
            wcsncpy_s((char*)self, 512u, text, 511u);
        }
        return self;
    }

    internal static unsafe libcore.BitmapName* SetBitmapName(libcore.BitmapName* self, char* pString)
    {
        SetFixedWideString((libcore.FixedWideString*)self, pString);
        return self;
    }

    /// <summary>
    /// Stores piValue / 180 as a float; DegreesToRadians reads this factor, so this must run first.
    /// </summary>
    internal static void InitDegreesToRadians()
    {
        degreesToRadiansFactor = (float)(piValue / 180d);
    }

    /// <summary>
    /// Multiplies by the stored factor, so 90 degrees gives piValue / 2.
    /// </summary>
    internal static float DegreesToRadians(float degrees)
    {
        return (float)((double)degrees * degreesToRadiansFactor);
    }

    /// <summary>
    /// Unlike the overload above, there is no null check; the source text always comes from the
    /// wide string.
    /// </summary>
    internal static unsafe libcore.WideBuffer1000* SetWideBuffer(libcore.WideBuffer1000* self, libcore.GeWideString* text)
    {
        *(short*)((nint)self + 1998) = 0;
        wcsncpy_s((char*)self, 1000u, GetWideCString(text), 999u);
        return self;
    }

    internal static unsafe sbyte* GetByteStringText(libcore.ByteString* self)
    {
        return GetByteStringChars(self);
    }

    /// <summary>
    /// Walks back from the terminator to the last '\\' (92) or '/' (47) and copies what follows.
    /// For example, "dir\\a.bmp" stops at index 3 and copies "a.bmp". Index 0 is never tested, so a
    /// string with no separator, or with one only at index 0, is copied whole.
    /// </summary>
    internal static unsafe libcore.ImageProperty* GetFileName(libcore.ImageProperty* self, libcore.ImageProperty* fileName)
    {
        int index = GetByteStringLength((libcore.ByteString*)self);
        while (index > 0) {
            if (*(sbyte*)((nint)GetByteStringChars((libcore.ByteString*)self) + index) == 92 || *(sbyte*)((nint)GetByteStringChars((libcore.ByteString*)self) + index) == 47) {
                index = index + 1;
                break;
            }
            index = index - 1;
        }
        SetImageProperty(fileName, (sbyte*)((nint)GetByteStringChars((libcore.ByteString*)self) + index));
        return fileName;
    }

    internal static unsafe int GetByteStringLength(libcore.ByteString* self)
    {
        return (int)strlen((sbyte*)self);
    }

    internal static unsafe libcore.ImageProperty* SetImageProperty(libcore.ImageProperty* self, sbyte* pString)
    {
        SetByteString((libcore.ByteString*)self, pString);
        return self;
    }

    /// <summary>
    /// Copies at most 259 chars into the 260-byte buffer, whose last byte is zeroed first. A null
    /// text leaves the buffer unchanged.
    /// </summary>
    internal static unsafe libcore.ByteString* SetByteString(libcore.ByteString* self, sbyte* text)
    {
        if (text != null) {
            *(sbyte*)((nint)self + 259) = 0;
            strncpy_s((sbyte*)self, 260u, text, 259u);
        }
        return self;
    }

    internal static unsafe sbyte* GetByteStringChars(libcore.ByteString* self)
    {
        return (sbyte*)self;
    }

    internal static unsafe sbyte* GetStringChars(libcore.GeString* self)
    {
        return GetStdStringData((StdTypes.StdStringBase*)self);
    }

    internal static unsafe sbyte* GetAnsiText(libcore.GeString* self)
    {
        return GetStringChars(self);
    }

    internal static unsafe libcore.GeString* AssignString(libcore.GeString* self, libcore.GeString* other)
    {
        AssignStdString((StdTypes.StdStringBase*)self, (StdTypes.StdStringBase*)other);
        return self;
    }

    /// <summary>
    /// The count is the int at offset 52 of the manager.
    /// </summary>
    internal static unsafe int GetStaticLightCount(GeStaticLightManager* self)
    {
        return *(int*)((nint)self + 52);
    }

    /// <summary>
    /// Sets the byte at offset 116 to 1; nothing here clears it again.
    /// </summary>
    internal static unsafe void MarkStaticLightsDirty(GeStaticLightManager* self)
    {
        *(sbyte*)((nint)self + 116) = 1;
    }

    /// <summary>
    /// The entity pointer is stored as an int at offset 4, and the light type at offset 8.
    /// </summary>
    internal static unsafe GeApplicationEntity* GetLightEntity(cStaticLight* self)
    {
        return (GeApplicationEntity*)*(int*)((nint)self + 4);
    }

    internal static unsafe GeLight.GeType GetLightType(cStaticLight* self)
    {
        return (GeLight.GeType)(*(int*)((nint)self + 8));
    }

    internal static unsafe void SetLightOn(cStaticLight* self, [MarshalAs(UnmanagedType.U1)] bool On)
    {
        *(bool*)self = On;
    }

    /// <summary>
    /// Point and spot lights take their position from the owning light object. Any other type
    /// yields a zero vector, so callers always get a filled result.
    /// </summary>
    internal static unsafe libmaths.GeVector3* GetLightPosition(cStaticLight* self, libmaths.GeVector3* position)
    {
        libmaths.GeVector3* result;
        GeSpotLight* spotLight;
        if (GetLightType(self) == GeLight.GeType.gvPoint) {
            GePointLight* pointLight = (GePointLight*)GetEntityOwner(GetLightEntity(self));
            SetVector3(position, GetPointLightPosition(pointLight));
            result = position;
        } else {
            if (GetLightType(self) == GeLight.GeType.gvSpot) {
                spotLight = (GeSpotLight*)GetEntityOwner(GetLightEntity(self));
                SetVector3(position, GetSpotLightPosition(spotLight));
                result = position;
            } else {
                ZeroVector3(position);
                result = position;
            }
        }
        return result;
    }

    /// <summary>
    /// The count is stored at offset 29860, just before the last preference name at 29892.
    /// </summary>
    internal static unsafe void SetThumbnailCount(CaGalleryPreferences* self, int Param)
    {
        *(int*)((nint)self + 29860) = Param;
    }
}
