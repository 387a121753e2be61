/*
 * Gives native engine structures typed access by reading and writing fields at fixed byte offsets,
 * alongside small vector, matrix, colour, string and random-number helpers. Render groups,
 * primitive buffers, materials, spheres, rays and scene views are all handled through raw
 * pointers, so every accessor depends on the layout of the structure it is given. Many helpers
 * build on each other: spheres and rays reuse the four-float vector routines, and GetW holds a
 * sphere's radius. Render effect parameter lists are torn down in two stages: each element is
 * destroyed in place, then the whole block is freed once.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BrabeDor;
using libcore;
using libimage;
using libmaths;

internal partial class Module1
{
    /// <summary>
    /// Forwards to the native point transform by reinterpreting the matrix and both vectors as
    /// float arrays, so source and destination must each hold at least three floats.
    /// </summary>
    internal static unsafe void TransformPointLite(GeMatrix44* matrix, GeVector3Lite* source, GeVector3Lite* destination)
    {
        NativeTransformPoint((float*)matrix, (float*)source, (float*)destination);
    }

    internal static unsafe GePrimitiveType GetPrimitiveType(GePrimitiveBuffer* buffer)
    {
        // The primitive type is stored as a 32-bit integer 8 bytes into the buffer and is cast
        // straight to the enum without any range check.
        return (GePrimitiveType)(*(int*)((nint)buffer + 8));
    }

    internal static unsafe GeSphere* GetBoundingSphere(GeRenderGroup* group)
    {
        // Returns an address inside the group, not a copy, so writes through the result change the
        // group's own sphere.
        return (GeSphere*)((nint)group + 32);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagOneSet(GeMaterialProperties* material)
    {
        // Bit 0 of the material flag word at offset 76; ResetMaterial clears it.
        return (*(int*)((nint)material + 76) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFlagFourSet(GeMaterialProperties* material)
    {
        // Shifts the flag word right by two and masks it, so this reads bit 2, for example 0b0100
        // gives true. ResetMaterial clears this bit as well.
        return (*(int*)((nint)material + 76) >>> 2 & 1) != 0;
    }

    internal static unsafe GePrimitiveBuffer* GetPrimitiveBuffer(GeRenderGroup* group)
    {
        // The primitive buffer pointer is held as a 32-bit value at offset 20, so this only works
        // where pointers are 32 bits; SetPrimitiveBuffer writes the same slot.
        return (GePrimitiveBuffer*)*(int*)((nint)group + 20);
    }

    internal static unsafe GeVertexBuffer* GetVertexBuffer(GeRenderGroup* group)
    {
        // Reads the 32-bit vertex buffer pointer at offset 16 that SetVertexBuffer stores.
        return (GeVertexBuffer*)*(int*)((nint)group + 16);
    }

    internal static unsafe GeVector3* GetRayOrigin(GeRay3* ray)
    {
        // The ray origin is the ray's first 16 bytes, which SetRay fills; the direction follows at
        // offset 16.
        return (GeVector3*)ray;
    }

    internal static unsafe float GetSphereRadiusSquared(GeSphere* sphere)
    {
        // The radius is kept in the fourth float, so a radius of 3 gives 9. A negative radius
        // squares to a positive value, so use IsRadiusNonPositive to detect an empty sphere.
        return Module1.GetW((GeVector3*)sphere) * Module1.GetW((GeVector3*)sphere);
    }

    internal static unsafe GeSphere* GetNodeSphere(GeNode* node)
    {
        // Gives a pointer into the node at offset 156, a separate sphere from the one
        // GetNodeBoundingSphere returns at offset 172.
        return (GeSphere*)((nint)node + 156);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRadiusNonPositive(GeSphere* sphere)
    {
        // Treats zero and negative radii alike, which matches the negative radius that
        // ResetSphere2 writes when ScaledConstantA is positive.
        return Module1.GetW((GeVector3*)sphere) <= 0.0;
    }

    /// <summary>
    /// Subtracts the matrix's translation row (row 3) from the point, then dots the difference with
    /// rows 0, 1 and 2 in turn. For an identity rotation with translation (1,2,3), the point
    /// (4,6,8) becomes (3,4,5). The source is fully read into dx, dy and dz before any write, so
    /// the same pointer can be passed as source and destination.
    /// </summary>
    internal static unsafe void TransformPointRaw(GeMatrix44* matrix, float* pSource, float* pDestination)
    {
        float dx = *pSource - Module1.GetMatrixElement(matrix, 3, 0);
        float dy = *(float*)((nint)pSource + 4) - Module1.GetMatrixElement(matrix, 3, 1);
        float dz = *(float*)((nint)pSource + 8) - Module1.GetMatrixElement(matrix, 3, 2);
        *pDestination = (float)((double)Module1.GetMatrixElement(matrix, 0, 0) * (double)dx + (double)Module1.GetMatrixElement(matrix, 0, 1) * (double)dy + (double)Module1.GetMatrixElement(matrix, 0, 2) * (double)dz);
        *(float*)((nint)pDestination + 4) = (float)((double)Module1.GetMatrixElement(matrix, 1, 0) * (double)dx + (double)Module1.GetMatrixElement(matrix, 1, 1) * (double)dy + (double)Module1.GetMatrixElement(matrix, 1, 2) * (double)dz);
        *(float*)((nint)pDestination + 8) = (float)((double)Module1.GetMatrixElement(matrix, 2, 0) * (double)dx + (double)Module1.GetMatrixElement(matrix, 2, 1) * (double)dy + (double)Module1.GetMatrixElement(matrix, 2, 2) * (double)dz);
    }

    /// <summary>
    /// Passes the vectors to TransformPointRaw as float arrays, so only x, y and z are read and
    /// written and the destination's fourth float is left unchanged.
    /// </summary>
    internal static unsafe void TransformPointVector(GeMatrix44* matrix, GeVector3* source, GeVector3* destination)
    {
        Module1.TransformPointRaw(matrix, (float*)source, (float*)destination);
    }

    internal static unsafe void TransformDirectionVector(GeMatrix44* matrix, GeVector3* source, GeVector3* destination)
    {
        // Direction transform done natively; unlike TransformPointRaw it is handed the whole
        // matrix with no translation subtracted in managed code.
        NativeTransformDirection((float*)matrix, (float*)source, (float*)destination);
    }

    internal static float InverseSquareRoot(float f)
    {
        // Computes the square root first and then takes the reciprocal in double precision; 4
        // gives 0.5.
        return (float)(1.0 / (double)Module1.SquareRoot(f));
    }

    /// <summary>
    /// Returns the inverse length used for scaling, not the length. For (3,4,0) the squared length
    /// is 25, the factor is 0.2, the vector becomes (0.6,0.8,0) and 0.2 is returned.
    /// </summary>
    internal static unsafe float NormalizeVector(GeVector3* vector)
    {
        float value = Module1.GetVector3LengthSquared(vector);
        // When the squared length is at or below Epsilon, the vector is left untouched and the
        // squared length itself is returned, so callers cannot tell the two cases apart by the
        // return value alone.
        if ((double)value > Epsilon)
        {
            value = Module1.InverseSquareRoot(value);
            *(float*)vector = (float)((double)*(float*)vector * (double)value);
            *(float*)((nint)vector + 4) = (float)((double)*(float*)((nint)vector + 4) * (double)value);
            *(float*)((nint)vector + 8) = (float)((double)*(float*)((nint)vector + 8) * (double)value);
        }
        return value;
    }

    internal static unsafe GeVector3* GetMatrixRowZ(GeMatrix44* matrix, GeVector3* row)
    {
        // Copies the first three elements of row 2 into the caller's vector and returns that same
        // pointer, so the call can be nested inside other expressions.
        Module1.SetVector3(row, Module1.GetMatrixElement(matrix, 2, 0), Module1.GetMatrixElement(matrix, 2, 1), Module1.GetMatrixElement(matrix, 2, 2));
        return row;
    }

    internal static unsafe GeVector3* GetMatrixRowY(GeMatrix44* matrix, GeVector3* row)
    {
        Module1.SetVector3(row, Module1.GetMatrixElement(matrix, 1, 0), Module1.GetMatrixElement(matrix, 1, 1), Module1.GetMatrixElement(matrix, 1, 2));
        return row;
    }

    internal static unsafe GeVector3* GetMatrixRowX(GeMatrix44* matrix, GeVector3* row)
    {
        Module1.SetVector3(row, Module1.GetMatrixElement(matrix, 0, 0), Module1.GetMatrixElement(matrix, 0, 1), Module1.GetMatrixElement(matrix, 0, 2));
        return row;
    }

    /// <summary>
    /// The bounding sphere lives at node offset 172; GetNodeSphere reads a different sphere at 156.
    /// </summary>
    internal static unsafe GeSphere* GetNodeBoundingSphere(GeNode* node)
    {
        return (GeSphere*)((nint)node + 172);
    }

    internal static unsafe GeRay3* SetRay(GeRay3* ray, GeVector3* start, GeVector3* direction)
    {
        // CopyVector moves 16 bytes, so the origin's fourth float is copied as well and the
        // direction must begin at offset 16.
        Module1.CopyVector((GeVector3*)ray, start);
        Module1.CopyVector((GeVector3*)((nint)ray + 16), direction);
        return ray;
    }

    internal static void ResetCachedValue()
    {
        // Writes the default back into the shared static, which affects every reader of
        // CachedValue.
        Module1.CachedValue = Module1.DefaultCachedValue;
    }

    internal static unsafe float* GetMatrixElementPtr(GeMatrix44* matrix, int row, int column)
    {
        return Module1.ComputeElementAddress(matrix, row, column);
    }

    internal static unsafe float* ComputeElementAddress(GeMatrix44* matrix, int row, int column)
    {
        // Row-major layout of 4 floats per row: row 3, column 1 is at byte 3*16 + 1*4 = 52, the
        // translation Y that SetMatrixTranslation writes. No bounds check is made on row or
        // column.
        return (float*)((nint)matrix + (row * 16 + column * 4));
    }

    internal static unsafe void TransformPoint(GeMatrix44* matrix, GeVector3* source, GeVector3* destination)
    {
        NativeTransformPoint((float*)matrix, (float*)source, (float*)destination);
    }

    internal static unsafe float GetW(GeVector3* vector)
    {
        // The fourth float at offset 12; spheres use it as the radius.
        return *(float*)((nint)vector + 12);
    }

    internal static unsafe GeVector3* SphereAsVector(GeSphere* sphere)
    {
        return (GeVector3*)sphere;
    }

    /// <summary>
    /// The parameter order is left, result, rhs, and the result is left minus rhs. Only x, y and z
    /// are written, so the result's fourth float keeps its old value.
    /// </summary>
    internal static unsafe GeVector3* SubtractVectors(GeVector3* left, GeVector3* result, GeVector3* rhs)
    {
        Module1.SetVector3(result, (float)((double)*(float*)left - (double)*(float*)rhs), (float)((double)*(float*)((nint)left + 4) - (double)*(float*)((nint)rhs + 4)), (float)((double)*(float*)((nint)left + 8) - (double)*(float*)((nint)rhs + 8)));
        return result;
    }

    internal static unsafe float DotProduct(GeVector3* vector, GeVector3* rhs)
    {
        return (float)((double)*(float*)vector * (double)*(float*)rhs + (double)*(float*)((nint)vector + 4) * (double)*(float*)((nint)rhs + 4) + (double)*(float*)((nint)vector + 8) * (double)*(float*)((nint)rhs + 8));
    }

    /// <summary>
    /// Copies four 32-bit words bit for bit, including the fourth float, which is how sphere radii
    /// carry over through this helper.
    /// </summary>
    internal static unsafe GeVector3* CopyVector(GeVector3* target, GeVector3* rhs)
    {
        *(int*)target = *(int*)rhs;
        *(int*)((nint)target + 4) = *(int*)((nint)rhs + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)rhs + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)rhs + 12);
        return target;
    }

    /// <summary>
    /// Clears only three floats, matching the three-float size used by GeVector3Lite.
    /// </summary>
    internal static unsafe GeVector3Lite* ZeroVectorLite(GeVector3Lite* vector)
    {
        *(float*)vector = 0.0f;
        *(float*)((nint)vector + 4) = 0.0f;
        *(float*)((nint)vector + 8) = 0.0f;
        return vector;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ShowExportDialog(BitmapName* fileName, BitmapName* folderName, GeWideString* extension, IWin32Window window)
    {
        // The filter is built as the localized description, then "|*.", then the extension, giving
        // one description-and-pattern pair; the raw extension is also passed separately.
        return Module1.ShowFileDialog(GetLocalizedText("IAB-083"), GetLocalizedText("IAB-514") + "|*." + new string(Module1.GetWideStringData(extension)), Module1.GetWideStringData(extension), folderName, fileName, window);
    }

    internal static unsafe int CompareWideStringsNoCase(FixedWideString* text, char* other)
    {
        // Compares case-insensitively and returns the sign-style result of _wcsicmp, so 0 means
        // the strings are equal.
        return Module1._wcsicmp(Module1.GetFixedWideChars(text), other);
    }

    /// <summary>
    /// Copies the last length characters of source. For "texture" (7 characters) and length 3, the
    /// copy starts at index 4 and gives "ure".
    /// </summary>
    internal static unsafe FixedWideString* CopyStringTail(FixedWideString* source, FixedWideString* destination, uint length)
    {
        uint sourceLength = (uint)Module1.GetWideLength(source);
        // Clamping keeps sourceLength - length from underflowing as an unsigned value; asking for
        // more characters than exist copies the whole string.
        if (length > sourceLength)
            length = sourceLength;
        Module1.CopySubstring(source, destination, sourceLength - length, length);
        return destination;
    }

    internal static unsafe void fmemset(void* pMemory, int SetTo, int AmountToSet)
    {
        // The signed count is reinterpreted as unsigned before memset, so callers must pass a
        // non-negative amount.
        Module1.memset(pMemory, SetTo, (uint)AmountToSet);
    }

    internal static unsafe int GetDisplayBitDepth(GeDisplayCharacteristics* display)
    {
        return *(int*)((nint)display + 32);
    }

    internal static unsafe GeSceneView* GetActiveSceneView()
    {
        return Module1.ActiveSceneView;
    }

    internal static unsafe GeCamera* GetSceneCamera(GeSceneView* view)
    {
        // The camera pointer is stored as a 32-bit value at offset 96 of the view.
        return (GeCamera*)*(int*)((nint)view + 96);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVolumeInFrustum(GeSceneView* view, GeSphere* Volume)
    {
        // The view's frustum is embedded at offset 356, so the test uses the view's current
        // frustum with no separate lookup.
        return Module1.IsSphereInFrustum((GeFrustum*)((nint)view + 356), Volume);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLavaSheetVisible(cLavaSheet* sheet)
    {
        return false;
    }

    internal static unsafe sbyte* GetAttributeName(TiXmlAttribute* attribute)
    {
        return Module1.GetTiXmlStringChars((TiXmlString*)((nint)attribute + 20));
    }

    internal static unsafe sbyte* GetAttributeValue(TiXmlAttribute* attribute)
    {
        return Module1.GetTiXmlStringChars((TiXmlString*)((nint)attribute + 32));
    }

    internal static unsafe TiXmlAttribute* GetFirstAttribute(TiXmlAttributeSet* attributes)
    {
        // The attribute set holds a circular list whose sentinel is the set itself. When the first
        // link at offset 48 points back to the set, the list is empty and null is returned instead
        // of the sentinel.
        int first = (nint)(uint)*(int*)((nint)attributes + 48) != (nint)attributes ? *(int*)((nint)attributes + 48) : 0;
        return (TiXmlAttribute*)first;
    }

    internal static unsafe TiXmlAttribute* GetElementFirstAttribute(TiXmlElement* element)
    {
        // The element's attribute set is embedded at offset 52.
        return Module1.GetFirstAttribute((TiXmlAttributeSet*)((nint)element + 52));
    }

    /// <summary>
    /// Bit 0 of flags selects whether the memory is freed after the destructor runs. The original
    /// pointer is returned either way, so after a deleting call it must not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseRenderGroup(GeRenderGroup* group, uint flags)
    {
        Module1.DestroyRenderGroup(group);
        if (((int)flags & 1) != 0)
        {
            Module1.@delete(group);
            return group;
        }
        return group;
    }

    /// <summary>
    /// -4194305 is every bit except bit 22, so the old bit 22 is cleared and then replaced by Set;
    /// the other 31 bits are kept.
    /// </summary>
    internal static unsafe void SetEntityFlag22(GeEntityControl* control, [MarshalAs(UnmanagedType.U1)] bool Set)
    {
        bool enabled = true;
        *(int*)control = *(int*)control & -4194305 | (Set & enabled ? 1 : 0) << 22;
    }

    internal static unsafe void SetShininess(GeMaterialProperties* material, float iShininess)
    {
        *(float*)((nint)material + 64) = iShininess;
    }

    internal static unsafe char* GetStringAsCString(GeString* text)
    {
        // Converts the string's characters to a wide string through ConvertToWideString, passing
        // true as its second argument.
        return Module1.ConvertToWideString(Module1.GetStringChars(text), true);
    }

    internal static unsafe GeSphere* SetSphereCenterAndRadius(GeSphere* sphere, GeVector3* point, float radius)
    {
        Module1.CopyVector((GeVector3*)sphere, point);
        // CopyVector has already copied the point's fourth float, and this step overwrites it with
        // the radius.
        Module1.SetW((GeVector3*)sphere, (float)radius);
        return sphere;
    }

    internal static unsafe void EmptyFrameTimerUpdate(GeFrameTimer* timer)
    {
    }

    internal static unsafe float GetFrameTimerElapsed(GeFrameTimer* timer)
    {
        // The update is empty, so the result is simply the float at offset 12 as last stored by
        // other code.
        Module1.EmptyFrameTimerUpdate(timer);
        return *(float*)((nint)timer + 12);
    }

    internal static unsafe float NextRandomSymmetric(GeRandom* random, float rhs)
    {
        // Maps a unit value u to u*2r - r, so u = 0 gives -r, 0.5 gives 0 and 1 gives r.
        return (float)((double)Module1.NextRandomUnit(random) * (double)rhs * 2.0 - (double)rhs);
    }

    internal static unsafe GeRandom* ResetRandom(GeRandom* random)
    {
        *(int*)random = 0;
        // Clears only the first 32-bit word of the generator.
        return random;
    }

    /// <summary>
    /// Keeps the low 16 bits of the id, so 70000 is stored as 4464, and sets the byte at offset 5
    /// to 1.
    /// </summary>
    internal static unsafe void SetRenderEffectId(GeRenderEffect* effect, int effectID)
    {
        *(short*)effect = (short)(effectID & (long)ushort.MaxValue);
        *(sbyte*)((nint)effect + 5) = 1;
    }

    /// <summary>
    /// The index is truncated to 16 bits, so 65536 is stored as 0.
    /// </summary>
    internal static unsafe void SetMaterialIndex(GeRenderGroup* group, int iMaterial)
    {
        *(short*)((nint)group + 8) = (short)(iMaterial & (long)ushort.MaxValue);
    }

    /// <summary>
    /// Stores the inverse of Value in bit 6 of the 16-bit flags at offset 10: true clears the bit
    /// and false sets it. 65471 masks out only bit 6, so the other bits survive.
    /// </summary>
    internal static unsafe void SetBit6Inverted(GeRenderGroup* group, [MarshalAs(UnmanagedType.U1)] bool Value)
    {
        ushort bit = Value ? (ushort)0 : (ushort)1;
        *(short*)((nint)group + 10) = (short)(*(ushort*)((nint)group + 10) & 65471 | (bit & 1) << 6);
    }

    /// <summary>
    /// The vertex count is truncated to 16 bits at offset 6, which caps it at 65535.
    /// </summary>
    internal static unsafe void SetVertexCount(GeRenderGroup* group, int numVertices)
    {
        *(short*)((nint)group + 6) = (short)(numVertices & (long)ushort.MaxValue);
    }

    /// <summary>
    /// The face count at offset 4 is what GetPrimitiveIndexCount multiplies; it is also truncated
    /// to 16 bits.
    /// </summary>
    internal static unsafe void SetFaceCount(GeRenderGroup* group, int iNumFaces)
    {
        *(short*)((nint)group + 4) = (short)(iNumFaces & (long)ushort.MaxValue);
    }

    /// <summary>
    /// Stores the pointer in a 32-bit slot, the same one that GetPrimitiveBuffer reads.
    /// </summary>
    internal static unsafe void SetPrimitiveBuffer(GeRenderGroup* group, GePrimitiveBuffer* ipPrimitiveBuffer)
    {
        *(int*)((nint)group + 20) = (int)ipPrimitiveBuffer;
    }

    internal static unsafe void SetVertexBuffer(GeRenderGroup* group, GeVertexBuffer* ipVertexBuffer)
    {
        *(int*)((nint)group + 16) = (int)ipVertexBuffer;
    }

    /// <summary>
    /// Replaces the whole 16-bit effects word instead of merging with the existing bits.
    /// </summary>
    internal static unsafe GeRenderOptions* SetEffectFlags(GeRenderOptions* options, ushort iEffects)
    {
        *(ushort*)options = iEffects;
        return options;
    }

    internal static unsafe GeSphere* ResetSphere2(GeSphere* sphere)
    {
        // Centres the sphere at the origin and gives it the radius -ScaledConstantA, using the
        // value InitializeScaledConstantA stored there.
        Module1.SetVector3((GeVector3*)sphere, 0.0f, 0.0f, 0.0f);
        Module1.SetW((GeVector3*)sphere, -Module1.ScaledConstantA);
        return sphere;
    }

    internal static unsafe void ClearVector(StdTypes.VectorBase* vector)
    {
        Module1.ClearVectorStorage((StdTypes.VectorBaseImpl*)vector);
    }

    internal static unsafe void* DestroyRenderParameter(GeRenderEffect.GeParameter* parameter, uint flags)
    {
        // Runs the destructor, then frees the memory only when bit 0 of flags is set, the same
        // convention as ReleaseRenderGroup.
        Module1.DestructParameter(parameter);
        if (((int)flags & 1) != 0)
        {
            Module1.@delete(parameter);
            return parameter;
        }
        return parameter;
    }

    internal static unsafe void DestroyParameter(GeRenderEffect.GeParameter* _Ptr)
    {
        // Passes flags 0 so the element is destroyed but not freed, because its storage belongs to
        // the containing block.
        Module1.DestroyRenderParameter(_Ptr, 0U);
    }

    internal static unsafe void DestroyParameterAt(StdTypes.ParameterAllocator* _Al, GeRenderEffect.GeParameter* _Ptr)
    {
        Module1.DestroyParameter(_Ptr);
    }

    internal static unsafe void DestroyParameterRange(GeRenderEffect.GeParameter* _First, GeRenderEffect.GeParameter* _Last, StdTypes.ParameterAllocator* _Al, StdTypes._Nonscalar_ptr_iterator_tag tag)
    {
        // Walks the half-open range from _First up to _Last in 40-byte steps, so both ends must
        // lie on element boundaries of the same block, or the loop will not stop at _Last.
        while (_First != _Last)
        {
            Module1.DestroyParameterAt(_Al, _First);
            _First = (GeRenderEffect.GeParameter*)((nint)_First + 40);
        }
    }

    internal static unsafe StdTypes._Nonscalar_ptr_iterator_tag PassThroughIteratorTag(GeRenderEffect.GeParameter** first, GeRenderEffect.GeParameter** last)
    {
        // Returns only a default tag value; the pointers are not read.
        return default(StdTypes._Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void ClearParameterRange(StdTypes.Vector* vector, GeRenderEffect.GeParameter* _First, GeRenderEffect.GeParameter* _Last)
    {
        // The allocator sits at offset 8 of the vector and is passed along unused by the element
        // destroy path.
        Module1.DestroyParameterRange(_First, _Last, (StdTypes.ParameterAllocator*)((nint)vector + 8), default(StdTypes._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe void DeallocateParameters(StdTypes.ParameterAllocator* allocator, GeRenderEffect.GeParameter* _Ptr, uint count)
    {
        // Frees the whole block in one delete; the count is accepted but not used.
        Module1.@delete(_Ptr);
    }

    internal static unsafe void ClearParameterList(StdTypes.Vector* vector)
    {
        // The begin pointer at offset 12 is null for a list that never allocated, and then both
        // the destroy and the free steps are skipped.
        if (*(int*)((nint)vector + 12) != 0)
        {
            // Destroys the live elements between begin (offset 12) and end (offset 16), then frees
            // storage sized by the capacity end at offset 20. With 200 bytes of capacity that is 5
            // elements of 40 bytes.
            Module1.ClearParameterRange(vector, (GeRenderEffect.GeParameter*)*(int*)((nint)vector + 12), (GeRenderEffect.GeParameter*)*(int*)((nint)vector + 16));
            Module1.DeallocateParameters((StdTypes.ParameterAllocator*)((nint)vector + 8), (GeRenderEffect.GeParameter*)*(int*)((nint)vector + 12), (uint)((*(int*)((nint)vector + 20) - *(int*)((nint)vector + 12)) / 40));
        }
        *(int*)((nint)vector + 12) = 0;
        *(int*)((nint)vector + 16) = 0;
        *(int*)((nint)vector + 20) = 0;
    }

    internal static unsafe void SetBlendMode(GeMaterialProperties* material, GeBlendMode blendMode)
    {
        *(int*)((nint)material + 72) = (int)blendMode;
    }

    internal static unsafe void SetTransparency(GeMaterialProperties* material, float iTransparency)
    {
        *(float*)((nint)material + 68) = iTransparency;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEntityFlag23Set(GeEntityControl* control)
    {
        // Unsigned shift by 23 and mask with 1 isolates bit 23, next to the bit 22 that
        // SetEntityFlag22 writes.
        return (*(int*)control >>> 23 & 1) != 0;
    }

    internal static unsafe GeEntityControl* GetEntityControl(GeEntity* entity)
    {
        // The control word is embedded at entity offset 12, so the flag helpers work on the
        // entity's own memory.
        return (GeEntityControl*)((nint)entity + 12);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEntityFlag23Clear(GeEntity* entity)
    {
        return !Module1.IsEntityFlag23Set(Module1.GetEntityControl(entity));
    }

    /// <summary>
    /// The first mask clears the low byte and the second keeps only that now-zero byte before the
    /// type is placed in bits 8 to 31. The result is the type shifted left by 8: type 5 gives
    /// 0x500.
    /// </summary>
    internal static unsafe GeEntityOrder* SetEntityOrderType(GeEntityOrder* order, GeCoreEntityType ObjType)
    {
        *(int*)order = *(int*)order & -256;
        *(int*)order = *(int*)order & byte.MaxValue | ((int)ObjType & 16777215) << 8;
        return order;
    }

    internal static unsafe GeMaterialProperties* ResetMaterial(GeMaterialProperties* material)
    {
        // Zeroes the four 16-byte colours at offsets 0, 16, 32 and 48, of which offset 16 is the
        // one GetDiffuseColour returns.
        Module1.SetExtendedHdrColour((ColorHdr*)material, 0.0f, 0.0f, 0.0f, 0.0f);
        Module1.SetExtendedHdrColour((ColorHdr*)((nint)material + 16), 0.0f, 0.0f, 0.0f, 0.0f);
        Module1.SetExtendedHdrColour((ColorHdr*)((nint)material + 32), 0.0f, 0.0f, 0.0f, 0.0f);
        // Then clears shininess (64), transparency (68), blend mode (72) and the word at 88. The
        // mask sequence leaves the flag word at 76 as exactly 0x10000040, with only bits 6 and 28
        // set, and the final byte at 80 is cleared.
        Module1.SetExtendedHdrColour((ColorHdr*)((nint)material + 48), 0.0f, 0.0f, 0.0f, 0.0f);
        *(float*)((nint)material + 64) = 0.0f;
        *(float*)((nint)material + 68) = 0.0f;
        *(int*)((nint)material + 72) = 0;
        *(int*)((nint)material + 88) = 0;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -2;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -3;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -5;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -9;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -17;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -33;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) | 64;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -385;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) | 268435456;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -67107841;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -67108865;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -134217729;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & 536870911;
        *(int*)((nint)material + 76) = *(int*)((nint)material + 76) & -513;
        *(sbyte*)((nint)material + 80) = 0;
        return material;
    }

    internal static void InitializeScaledConstantA()
    {
        // Like the other InitializeScaledConstant methods, this must run before the scaled field
        // is read, or readers such as ResetSphere2 see whatever value was there before.
        Module1.ScaledConstantA = (float)(3.0 * BaseConstantA);
    }

    internal static void InitializeScaledConstantB()
    {
        Module1.ScaledConstantB = (float)(2.0 * BaseConstantB);
    }

    internal static unsafe float NextRandomScaled(GeRandom* random, float rhs)
    {
        // Scales a unit random value by rhs, so 0.25 with rhs 8 gives 2.
        return (float)((double)Module1.NextRandomUnit(random) * (double)rhs);
    }

    /// <summary>
    /// Subtracts in place from the first argument and leaves the fourth float unchanged, unlike
    /// SubtractVectors, which writes to a separate result.
    /// </summary>
    internal static unsafe GeVector3* SubtractInPlace(GeVector3* vector, GeVector3* rhs)
    {
        *(float*)vector = (float)((double)*(float*)vector - (double)*(float*)((nint)rhs + 0));
        *(float*)((nint)vector + 4) = (float)((double)*(float*)((nint)vector + 4) - (double)*(float*)((nint)rhs + 4));
        *(float*)((nint)vector + 8) = (float)((double)*(float*)((nint)vector + 8) - (double)*(float*)((nint)rhs + 8));
        return vector;
    }

    internal static unsafe void SetW(GeVector3* vector, float f)
    {
        *(float*)((nint)vector + 12) = f;
    }

    internal static unsafe float GetSphereRadius(GeSphere* sphere)
    {
        return Module1.GetW((GeVector3*)sphere);
    }

    internal static unsafe GeString* GetSceneViewString(GeSceneView* view)
    {
        return (GeString*)((nint)view + 32);
    }

    internal static unsafe void ReleaseWidgetRenderGroup(CaUserInterfaceWidgets* widgets)
    {
        // The widget's render group pointer is held at offset 4. A zero slot means nothing to
        // release, so repeated calls do nothing.
        if (*(int*)((nint)widgets + 4) == 0)
            return;
        GeRenderGroup* group = (GeRenderGroup*)*(int*)((nint)widgets + 4);
        // Releases with flag 1, which frees the memory, then clears the slot so the freed pointer
        // is not kept.
        if (group != null)
            Module1.ReleaseRenderGroup(group, 1U);
        *(int*)((nint)widgets + 4) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CheckReady()
    {
        return Module1.QueryReady();
    }

    /// <summary>
    /// Writes translation into row 3, columns 0 to 2, the same elements TransformPointRaw
    /// subtracts, and leaves column 3 unchanged.
    /// </summary>
    internal static unsafe void SetMatrixTranslation(GeMatrix44* matrix, GeVector3* translation)
    {
        *Module1.ComputeElementAddress(matrix, 3, 0) = Module1.GetVector3X(translation);
        *Module1.ComputeElementAddress(matrix, 3, 1) = Module1.GetVector3Y(translation);
        *Module1.ComputeElementAddress(matrix, 3, 2) = Module1.GetVector3Z(translation);
    }

    internal static unsafe GeMatrix44* ScaleMatrix(GeMatrix44* matrix, float scale)
    {
        // Delegates to SetMatrixScale and returns the same matrix so calls can be chained.
        Module1.SetMatrixScale(matrix, (float)scale);
        return matrix;
    }

    internal static unsafe GeVector3* SetVectorUp(GeVector3* vector)
    {
        Module1.SetVector3(vector, 0.0f, 1f, 0.0f);
        return vector;
    }

    internal static int MinInt(int left, int right)
    {
        return left < right ? left : right;
    }

    internal static unsafe int GetIndexCount(GePrimitiveBuffer* buffer)
    {
        return *(int*)((nint)buffer + 4);
    }

    internal static unsafe int GetIndexUsed(GePrimitiveBuffer* buffer)
    {
        // Used count in 16-bit indices: the write pointer at offset 16 minus the base at 12,
        // halved. A 20-byte gap is 10 indices.
        return *(int*)((nint)buffer + 16) - *(int*)((nint)buffer + 12) >> 1;
    }

    internal static unsafe void AppendIndices(GePrimitiveBuffer* buffer, ushort* pSourceIndices, int NumIndices)
    {
        // Clamps the request to the space left. With a capacity of 100 and 90 used, a request for
        // 20 copies 10 indices (20 bytes), and the extra input is silently dropped.
        NumIndices = Module1.MinInt(NumIndices, Module1.GetIndexCount(buffer) - Module1.GetIndexUsed(buffer));
        // Copies into the current write position and then advances that pointer by the bytes
        // copied, so later calls append after this data.
        Module1.memcpy((void*)*(int*)((nint)buffer + 16), pSourceIndices, (uint)(NumIndices * 2));
        *(int*)((nint)buffer + 16) = *(int*)((nint)buffer + 16) + NumIndices * 2;
    }

    internal static unsafe int GetPrimitiveIndexCount(GeRenderGroup* group, GePrimitiveType PrimitiveType)
    {
        int count = 0;
        // Derives the index count from the face count at offset 4. For 10 faces: 30 for triangles,
        // 12 for strips or fans, 20 for line lists, 11 for line strips and 10 for points. Any
        // other type gives 0.
        switch (PrimitiveType)
        {
            case GePrimitiveType.GE_TRIANGLES:
            case GePrimitiveType.GE_TRIANGLE_LIST:
                count = *(ushort*)((nint)group + 4) * 3;
                break;
            case GePrimitiveType.GE_TRIANGLE_STRIP:
            case GePrimitiveType.GE_TRIANGLE_FAN:
                count = *(ushort*)((nint)group + 4) + 2;
                break;
            case GePrimitiveType.GE_LINE_LIST:
                count = *(ushort*)((nint)group + 4) * 2;
                break;
            case GePrimitiveType.GE_LINE_STRIP:
                count = *(ushort*)((nint)group + 4) + 1;
                break;
            case GePrimitiveType.GE_POINT_LIST:
                count = *(ushort*)((nint)group + 4);
                break;
        }
        return count;
    }

    internal static unsafe void SetBit4Inverted(GeRenderGroup* group, [MarshalAs(UnmanagedType.U1)] bool Value)
    {
        // Same inverted storage as SetBit6Inverted, but for bit 4: 65519 clears only that bit
        // before the new value is ORed in.
        ushort bit = Value ? (ushort)0 : (ushort)1;
        *(short*)((nint)group + 10) = (short)(*(ushort*)((nint)group + 10) & 65519 | (bit & 1) << 4);
    }

    internal static unsafe void SetBit3Inverted(GeRenderGroup* group, [MarshalAs(UnmanagedType.U1)] bool Value)
    {
        // Inverted store into bit 3, using the mask 65527.
        ushort bit = Value ? (ushort)0 : (ushort)1;
        *(short*)((nint)group + 10) = (short)(*(ushort*)((nint)group + 10) & 65527 | (bit & 1) << 3);
    }

    internal static unsafe void SetBit5Inverted(GeRenderGroup* group, [MarshalAs(UnmanagedType.U1)] bool Value)
    {
        // Inverted store into bit 5, using the mask 65503.
        ushort bit = Value ? (ushort)0 : (ushort)1;
        *(short*)((nint)group + 10) = (short)(*(ushort*)((nint)group + 10) & 65503 | (bit & 1) << 5);
    }

    internal static unsafe GeVector2* SetVector2(GeVector2* vector, float v0, float v1)
    {
        *(float*)vector = v0;
        *(float*)((nint)vector + 4) = v1;
        return vector;
    }

    internal static unsafe GeUVCoordinate* SetUVCoordinate(GeUVCoordinate* coordinate, float iU, float iV)
    {
        // Treats the UV coordinate as two floats laid out like a GeVector2.
        Module1.SetVector2((GeVector2*)coordinate, iU, iV);
        return coordinate;
    }

    internal static void InitializeScaledConstantC()
    {
        Module1.ScaledConstantC = (float)(3.0 * BaseConstantC);
    }

    internal static unsafe ColorHdr* SetColourHdr(ColorHdr* colour, ColorRgba* rgbaValues)
    {
        // Multiplying by this factor maps a 0 to 255 byte onto 0 to 1, so 255 gives about 1.0 and
        // 128 about 0.502. The red source byte is stored through SetColourBlue and the blue source
        // byte through SetColourRed.
        float scale = 0.003921569f;
        Module1.SetColourBlue(colour, (float)((double)(float)Module1.GetRgbaRed(rgbaValues) * (double)scale));
        Module1.SetColourGreen(colour, (float)((double)(float)Module1.GetRgbaGreen(rgbaValues) * (double)scale));
        Module1.SetColourRed(colour, (float)((double)(float)Module1.GetRgbaBlue(rgbaValues) * (double)scale));
        Module1.SetColourAlpha(colour, (float)((double)(float)Module1.GetRgbaAlpha(rgbaValues) * (double)scale));
        return colour;
    }

    internal static void InitializeScaledConstantD()
    {
        Module1.ScaledConstantD = (float)(2.0 * BaseConstantD);
    }

    internal static unsafe int CompareString(GeString* text, sbyte* other)
    {
        return Module1.CompareStdString((StdTypes.StdStringBase*)text, other);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreStringsEqual(GeString* text, GeString* rhs)
    {
        // Compares the first string against the character data of the second, so equality follows
        // CompareStdString's result of 0.
        return Module1.CompareString(text, Module1.GetStringChars(rhs)) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWaterSheetVisible(cWaterSheet* sheet)
    {
        return false;
    }

    internal static unsafe int GetRendererCacheOffset(cWaterSheet* sheet)
    {
        // Always asks renderer cache 0 with offset 3; the sheet argument is not used.
        return Module1.GetCacheOffset(gpRenderer, 0, 3);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEmptyString(ByteString* text)
    {
        // Looks only at the first byte, so a string starting with a zero byte is empty regardless
        // of what follows.
        return *(sbyte*)text == 0;
    }

    internal static unsafe void SwapFloats(float* a, float* b)
    {
        float temporary = *b;
        *b = *a;
        *a = temporary;
    }

    /// <summary>
    /// Clears bits 0 and 1 of the first word, sets the int at offset 4 to -1 and clears the vector
    /// at offset 8.
    /// </summary>
    internal static unsafe GeActiveLights* ResetActiveLights(GeActiveLights* lights)
    {
        *(int*)lights = *(int*)lights & -2;
        *(int*)lights = *(int*)lights & -3;
        *(int*)((nint)lights + 4) = -1;
        Module1.ClearVector3((GeVector3*)((nint)lights + 8));
        return lights;
    }

    internal static unsafe int ComputeCacheIndex(GeRenderCache* cache, int Offset)
    {
        // Counts back from the last slot and shifts by the exponent at offset 20. With a count of
        // 8 at offset 28, offset 3 and a shift of 4, the result is (8-1-3)<<4 = 64.
        return (*(int*)((nint)cache + 28) - 1 - Offset) << *(int*)((nint)cache + 20);
    }

    internal static unsafe int GetCacheOffset(GeRenderManager* manager, int CacheIndex, int Offset)
    {
        // The manager holds an array of 32-bit cache pointers at offset 124, indexed by CacheIndex
        // with no bounds check.
        return Module1.ComputeCacheIndex((GeRenderCache*)*((int*)((nint)manager + 124) + CacheIndex), Offset);
    }

    internal static unsafe GeBlendMode GetBlendMode(GeMaterialProperties* material)
    {
        return (GeBlendMode)(*(int*)((nint)material + 72));
    }

    /// <summary>
    /// Three-component dot product, the same as DotProduct but for GeVector3Lite.
    /// </summary>
    internal static unsafe float DotProductLite(GeVector3Lite* vector, GeVector3Lite* rhs)
    {
        return (float)((double)*(float*)vector * (double)*(float*)rhs + (double)*(float*)((nint)vector + 4) * (double)*(float*)((nint)rhs + 4) + (double)*(float*)((nint)vector + 8) * (double)*(float*)((nint)rhs + 8));
    }

    /// <summary>
    /// The channel bytes are red at offset 0, green at 1, blue at 2 and alpha at 3, written as raw
    /// bytes.
    /// </summary>
    internal static unsafe void SetRedChannel(ColorRgba* colour, byte value)
    {
        *(sbyte*)colour = (sbyte)value;
    }

    internal static unsafe void SetGreenChannel(ColorRgba* colour, byte value)
    {
        *(sbyte*)((nint)colour + 1) = (sbyte)value;
    }

    internal static unsafe ColorHdr* GetDiffuseColour(GeMaterialProperties* material)
    {
        return (ColorHdr*)((nint)material + 16);
    }

    internal static unsafe void SetBlueChannel(ColorRgba* colour, byte value)
    {
        *(sbyte*)((nint)colour + 2) = (sbyte)value;
    }

    internal static unsafe int NextRandomInt(GeRandom* random, int rhs)
    {
        // Scales a unit value by rhs and rounds, so with rhs 10, 0.34 becomes 3.4 and then 3.
        return Module1.RoundToInt((float)((double)Module1.NextRandomUnit(random) * (double)(float)rhs));
    }

    internal static unsafe void SetEffectPriority(GeRenderEffect* effect, byte Value)
    {
        *(sbyte*)((nint)effect + 6) = (sbyte)Value;
    }

    internal static unsafe char* GetStringPointer(ByteString* text)
    {
        return Module1.ConvertToWideString(Module1.GetByteStringChars(text), true);
    }

    internal static void InitializeScaledConstantE()
    {
        Module1.ScaledConstantE = (float)(3.0 * BaseConstantE);
    }

    internal static void InitializeScaledConstantF()
    {
        Module1.ScaledConstantF = (float)(2.0 * BaseConstantF);
    }

    internal static unsafe void SetAlphaChannel(ColorRgba* colour, byte value)
    {
        *(sbyte*)((nint)colour + 3) = (sbyte)value;
    }

    internal static unsafe void SetCameraPosition(cGalleryCamera* camera, GeVector3* position, [MarshalAs(UnmanagedType.U1)] bool setPhysics)
    {
        // The camera node is always moved. The collision sphere at offset 264 follows only when
        // setPhysics is true, so passing false can leave the two positions out of step.
        Module1.SetCameraPositionOnly((GeCamera*)camera, position);
        if (!setPhysics)
            return;
        Module1.SetSpherePosition((GeCollisionSphere*)*(int*)((nint)camera + 264), position);
    }

    internal static unsafe void SetCameraPositionOnly(GeCamera* camera, GeVector3* position)
    {
        // The camera's node pointer is read as a 32-bit value at offset 60, and true is passed
        // through to SetNodePosition.
        Module1.SetNodePosition((GeNode*)*(int*)((nint)camera + 60), position, true);
    }

    /// <summary>
    /// Scales x, y and z in place and leaves the fourth float, such as a sphere radius, unchanged.
    /// </summary>
    internal static unsafe GeVector3* ScaleVector(GeVector3* vector, float rhs)
    {
        *(float*)vector = (float)((double)*(float*)vector * (double)rhs);
        *(float*)((nint)vector + 4) = (float)((double)*(float*)((nint)vector + 4) * (double)rhs);
        *(float*)((nint)vector + 8) = (float)((double)*(float*)((nint)vector + 8) * (double)rhs);
        return vector;
    }

    internal static unsafe float GetGalleriaScale(cGalleria* galleria)
    {
        // Reads a float at a large fixed offset, so the object must be the full galleria
        // structure.
        return *(float*)((nint)galleria + 14048);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasGalleryItems(CaGalleryPreferences* preferences)
    {
        // Any nonzero int at offset 30920 counts as having items.
        return *(int*)((nint)preferences + 30920) != 0;
    }
}
