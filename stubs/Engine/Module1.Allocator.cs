// Stand-in for the native engine's allocator (core_malloc/core_free, operator delete and delete[],
// the per-type std::allocator<T>::allocate helpers) that the Builder's native code calls.
//
// The arena. The native code was built for 32-bit x86 and keeps pointers in 4-byte slots, so every
// block it is handed must lie below 2 GB for its (int) casts to round-trip in a 64-bit process.
// One region is reserved once, on first use, with mmap through libc: MAP_32BIT on x86_64, and on
// other 64-bit machines (arm64) a fixed low hint address (MAP_FIXED_NOREPLACE) whose result is
// checked to end below 2 GB. The region is MAP_NORESERVE: pages are committed when first touched.
// Blocks are 16-byte aligned and preceded by a 16-byte header (block size, tag). Freed blocks of up
// to 4 KB go to an exact-size free list per 16-byte size class; larger ones to one first-fit list
// that is split on reuse. The rest is handed out from the top of the region. Every block is zeroed
// when handed out. Freeing null, or a pointer outside the region, does nothing.
using System;
using System.Runtime.InteropServices;
using BrabeDor;
using libcore;
using libdcc;
using libimage;
using libmaths;

internal unsafe partial class Module1
{
    [DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
    private static extern IntPtr ArenaMap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    [DllImport("libc", EntryPoint = "munmap")]
    private static extern int ArenaUnmap(IntPtr addr, UIntPtr length);

    private const long ArenaLimit = 0x80000000L;
    private const uint ArenaHeader = 16;
    private const uint ArenaTag = 0xA110CA7E;
    private const uint ArenaSmallClasses = 256;

    private static readonly object arenaLock = new object();
    private static byte* arenaBase;
    private static uint arenaSize;
    private static uint arenaTop;
    private static readonly uint[] arenaSmallFree = new uint[ArenaSmallClasses + 1];
    private static uint arenaLargeFree;

    /// <summary>
    /// Reserves the region below 2 GB: 512 MB, or half as much while that fails, down to 64 MB.
    /// </summary>
    private static void ArenaReserve()
    {
        const int protReadWrite = 3, mapPrivate = 2, mapAnonymous = 0x20, mapNoReserve = 0x4000;
        const int map32Bit = 0x40, mapFixedNoReplace = 0x100000;
        bool x64 = RuntimeInformation.ProcessArchitecture == Architecture.X64;
        for (uint size = 512u << 20; size >= 64u << 20; size >>= 1) {
            for (long hint = x64 ? 0 : 0x10000000L; hint + size <= ArenaLimit; hint += 0x10000000L) {
                int flags = mapPrivate | mapAnonymous | mapNoReserve | (x64 ? map32Bit : mapFixedNoReplace);
                IntPtr p = ArenaMap(new IntPtr(hint), new UIntPtr(size), protReadWrite, flags, -1, IntPtr.Zero);
                long at = p.ToInt64();
                if (at != -1 && at != 0 && at + size <= ArenaLimit) {
                    arenaBase = (byte*)p;
                    arenaSize = size;
                    arenaTop = ArenaHeader;
                    return;
                }
                if (at != -1) {
                    ArenaUnmap(p, new UIntPtr(size));
                }
                if (x64) {
                    break;
                }
            }
        }
        throw new OutOfMemoryException("no memory region below 2 GB could be reserved for the engine allocator");
    }

    /// <summary>
    /// Hands out a zeroed, 16-byte aligned block of at least size bytes below 2 GB.
    /// </summary>
    internal static void* ArenaAllocate(uint size)
    {
        ulong need = Math.Max(((ulong)size + ArenaHeader + 15) & ~15ul, 2 * ArenaHeader);
        lock (arenaLock) {
            if (arenaBase == null) {
                ArenaReserve();
            }
            uint block = 0;
            uint cls = (uint)(need >> 4);
            if (cls <= ArenaSmallClasses && arenaSmallFree[cls] != 0) {
                block = arenaSmallFree[cls];
                arenaSmallFree[cls] = *(uint*)(arenaBase + block);
            } else if (cls > ArenaSmallClasses) {
                uint prev = 0;
                for (uint found = arenaLargeFree; found != 0; prev = found, found = *(uint*)(arenaBase + found)) {
                    uint foundSize = *(uint*)(arenaBase + found - ArenaHeader);
                    if (foundSize < need) {
                        continue;
                    }
                    uint next = *(uint*)(arenaBase + found);
                    if (foundSize - need >= (ArenaSmallClasses + 1) * 16) {
                        *(uint*)(arenaBase + found - ArenaHeader) = (uint)need;
                        next = found + (uint)need;
                        *(uint*)(arenaBase + next - ArenaHeader) = foundSize - (uint)need;
                        *(uint*)(arenaBase + next) = *(uint*)(arenaBase + found);
                    }
                    if (prev == 0) {
                        arenaLargeFree = next;
                    } else {
                        *(uint*)(arenaBase + prev) = next;
                    }
                    block = found;
                    break;
                }
            }
            if (block == 0) {
                if (need > arenaSize - arenaTop + ArenaHeader) {
                    throw new OutOfMemoryException("the engine allocator's region below 2 GB is full");
                }
                block = arenaTop;
                arenaTop += (uint)need;
                *(uint*)(arenaBase + block - ArenaHeader) = (uint)need;
            }
            byte* p = arenaBase + block;
            *(uint*)(p - ArenaHeader + 4) = ArenaTag;
            uint blockSize = *(uint*)(p - ArenaHeader);
            memset(p, 0, blockSize - ArenaHeader);
            return p;
        }
    }

    /// <summary>
    /// Returns a block handed out by ArenaAllocate to its free list.
    /// </summary>
    internal static void ArenaFree(void* pointer)
    {
        byte* p = (byte*)pointer;
        if (arenaBase == null || p < arenaBase + ArenaHeader || p >= arenaBase + arenaTop) {
            return;
        }
        lock (arenaLock) {
            if (*(uint*)(p - ArenaHeader + 4) != ArenaTag) {
                throw new InvalidOperationException("engine allocator: block freed twice or not allocated");
            }
            *(uint*)(p - ArenaHeader + 4) = 0;
            uint block = (uint)(p - arenaBase);
            uint cls = *(uint*)(p - ArenaHeader) >> 4;
            if (cls <= ArenaSmallClasses) {
                *(uint*)p = arenaSmallFree[cls];
                arenaSmallFree[cls] = block;
            } else {
                *(uint*)p = arenaLargeFree;
                arenaLargeFree = block;
            }
        }
    }

    /// <summary>
    /// The engine's malloc. The address comes back as the 32-bit value the code stores in its
    /// 4-byte slots; (T*) casts of it are valid because it lies below 2 GB. The second argument is
    /// the engine's allocation tag, which has no effect here.
    /// </summary>
    internal static int core_malloc(uint size, uint tag)
    {
        return (int)ArenaAllocate(size);
    }

    internal static void core_free(void* pointer)
    {
        ArenaFree(pointer);
    }

    internal static void core_free(int pointer)
    {
        ArenaFree((void*)pointer);
    }

    /// <summary>
    /// operator delete(void*); the placement form delete(void*, void*) is in the Builder file.
    /// </summary>
    internal static void delete(void* pointer)
    {
        ArenaFree(pointer);
    }

    /// <summary>
    /// operator delete[] on a pointer held in a 32-bit slot.
    /// </summary>
    internal static void DeleteArray(int pointer)
    {
        ArenaFree((void*)pointer);
    }

    /// <summary>
    /// std::allocator&lt;T&gt;::allocate: count elements of elementSize bytes; a count whose bytes do
    /// not fit in 32 bits fails as bad_alloc does.
    /// </summary>
    private static void* AllocateElements(uint count, uint elementSize)
    {
        if (count != 0 && uint.MaxValue / count < elementSize) {
            throw new OutOfMemoryException("bad allocation");
        }
        return ArenaAllocate(count * elementSize);
    }

    // The per-type allocate helpers: element sizes of the 32-bit layout, pointer elements 4 bytes.
    internal static int* IntAllocate(uint _Count, int hint) => (int*)AllocateElements(_Count, 4);
    internal static uint* AllocateUIntBlock(uint _Count, uint* hint) => (uint*)AllocateElements(_Count, 4);
    internal static StdTypes._Aux_cont* AllocateAux(uint _Count, int hint) => (StdTypes._Aux_cont*)AllocateElements(_Count, 4);
    internal static BrabeDor.GeAction** AllocateActions(uint _Count, BrabeDor.GeAction** hint) => (BrabeDor.GeAction**)AllocateElements(_Count, 4);
    internal static GeNode** AllocateNodeBlock(uint _Count, int hint) => (GeNode**)AllocateElements(_Count, 4);
    internal static GeMesh** AllocateMeshBlock(uint _Count, int hint) => (GeMesh**)AllocateElements(_Count, 4);
    internal static cGalleryCollision.cCollisionTriangle** AllocateTriangleRefMemory(uint _Count, int hint) => (cGalleryCollision.cCollisionTriangle**)AllocateElements(_Count, 4);
    internal static BrabeDor.JSONTexture** AllocateTextureBlock(StdTypes.JsonTexturePtrAllocator* allocator, uint _Count) => (BrabeDor.JSONTexture**)AllocateElements(_Count, 4);
    internal static GeCollisionSphere** AllocateSpheres(StdTypes.IntAllocator* allocator, uint _Count) => (GeCollisionSphere**)AllocateElements(_Count, 4);
    internal static libcore.ObjectName* AllocateEntryArray(uint _Count, int hint) => (libcore.ObjectName*)AllocateElements(_Count, 24);
    internal static StdTypes.ListHead* AllocateListHeadArray(uint _Count, int hint) => (StdTypes.ListHead*)AllocateElements(_Count, 24);
    internal static cGalleryCollision.GeIntersection* AllocateIntersectionMemory(uint _Count, int hint) => (cGalleryCollision.GeIntersection*)AllocateElements(_Count, 28);
    internal static cGalleryCollision.cCollisionTriangle* AllocateTriangleMemory(uint _Count, int hint) => (cGalleryCollision.cCollisionTriangle*)AllocateElements(_Count, 84);
    internal static GeMeshMaterial* AllocateMeshMaterialBlock(uint _Count, int hint) => (GeMeshMaterial*)AllocateElements(_Count, 436);
    internal static libcore.BitmapName* AllocateBlockArray(uint _Count, int hint) => (libcore.BitmapName*)AllocateElements(_Count, 1024);
    internal static void* AllocateNodeMemory(uint _Count, int hint) => AllocateElements(_Count, 1044);
    internal static GeMeshTexture* AllocateMeshTextureBlock(uint _Count, int hint) => (GeMeshTexture*)AllocateElements(_Count, 1128);
    internal static CaFurnitureDescriptor* AllocateFurnitureBlock(uint _Count, int hint) => (CaFurnitureDescriptor*)AllocateElements(_Count, 2084);
    internal static CaLightDescriptor* AllocateLightDescriptorArray(uint _Count, CaLightDescriptor* hint) => (CaLightDescriptor*)AllocateElements(_Count, 2172);

    // The matching deallocate helpers, and the buffer a frame-model list holds in a 32-bit slot.
    internal static void FreeTextureBlock(StdTypes.JsonTexturePtrAllocator* allocator, BrabeDor.JSONTexture** _Ptr, uint count) => ArenaFree(_Ptr);
    internal static void DeallocateSphereBuffer(StdTypes.IntAllocator* allocator, GeCollisionSphere** _Ptr, uint count) => ArenaFree(_Ptr);
    internal static void FreeBuffer(int pointer) => ArenaFree((void*)pointer);

    /// <summary>operator new[] and delete[], called by their three-letter names.</summary>
    internal static void* NewArray(uint size) => ArenaAllocate(size);

    internal static void DeleteArrayBlock(int pointer) => ArenaFree((void*)pointer);
}
