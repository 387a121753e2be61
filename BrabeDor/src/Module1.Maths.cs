// The Builder's maths helpers that Module1 calls and nothing defines: float rounding, square root,
// random numbers, vector, matrix, quaternion and spherical conversions, the frustum test, and the
// static-light name index. Written from their callers and the 32-bit layouts they read: vectors are
// packed floats (x, y, z, w), matrices row-major 4x4 floats used with row vectors (translation in
// row 3), quaternions x, y, z, w.
using System;
using libcore;
using libmaths;

internal unsafe partial class Module1
{
    /// <summary>The base values of the scaled constants Module1.RenderGroups.cs derives; 1 where none is given.</summary>
    internal static float BaseConstantA = 1f, BaseConstantB = 1f, BaseConstantC = 1f, BaseConstantD = 1f, BaseConstantE = 1f, BaseConstantF = 1f;
    internal static float ScaledConstantA = (float)(3.0 * BaseConstantA), ScaledConstantB = (float)(2.0 * BaseConstantB);
    internal static float ScaledConstantC = (float)(3.0 * BaseConstantC), ScaledConstantD = (float)(2.0 * BaseConstantD);
    internal static float ScaledConstantE = (float)(3.0 * BaseConstantE), ScaledConstantF = (float)(2.0 * BaseConstantF);
    internal static float DefaultCachedValue = 1f;
    internal static float CachedValue = DefaultCachedValue;

    /// <summary>The seed of the global random numbers RandomFloat draws.</summary>
    private static uint randomSeed = 1;

    internal static float AbsFloat(float f) => Math.Abs(f);
    internal static float FloorFloat(float f) => (float)Math.Floor(f);
    internal static float SquareRoot(float f) => (float)Math.Sqrt(f);
    internal static int FloorToInt(float f) => (int)Math.Floor(f);

    /// <summary>Nearest integer, halves away from zero.</summary>
    internal static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.AwayFromZero);

    /// <summary>The next draw of a linear congruential generator whose seed is at seed, 0 to 32767.</summary>
    private static int NextRand(uint* seed)
    {
        *seed = *seed * 214013u + 2531011u;
        return (int)(*seed >> 16 & 0x7fff);
    }

    /// <summary>A random value from 0 to range.</summary>
    internal static float RandomFloat(float range)
    {
        fixed (uint* seed = &randomSeed) {
            return (float)(NextRand(seed) / 32767.0 * range);
        }
    }

    /// <summary>A random value from 0 to 1 from the generator whose 4-byte seed SeedRandom sets.</summary>
    internal static float NextRandomUnit(GeRandom* random) => (float)(NextRand((uint*)random) / 32767.0);

    /// <summary>
    /// The next 32-bit draw of the Mersenne twister: 624 state words, then the position at 2496.
    /// The state is regenerated when the position reaches 624; an unseeded one (position 625) is
    /// seeded with 5489 first.
    /// </summary>
    internal static uint NextRandomUInt(GeMTRandom* self)
    {
        uint* mt = (uint*)self;
        int* position = (int*)((byte*)self + 2496);
        if (*position >= 624) {
            if (*position == 625) {
                InitializeRandom(self, 5489u);
            }
            for (int i = 0; i < 624; i++) {
                uint y = (mt[i] & 0x80000000u) | (mt[(i + 1) % 624] & 0x7fffffffu);
                mt[i] = mt[(i + 397) % 624] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
            }
            *position = 0;
        }
        uint draw = mt[(*position)++];
        draw ^= draw >> 11;
        draw ^= (draw << 7) & 0x9d2c5680u;
        draw ^= (draw << 15) & 0xefc60000u;
        return draw ^ (draw >> 18);
    }

    internal static GeVector2* CopyVector2(GeVector2* v, GeVector2* rhs)
    {
        *(long*)v = *(long*)rhs;
        return v;
    }

    internal static GeVector4* CopyVector4(GeVector4* v, GeVector4* rhs)
    {
        Buffer.MemoryCopy(rhs, v, 16, 16);
        return v;
    }

    /// <summary>A shadow-map vertex with its UV: 36 bytes.</summary>
    internal static void CopyVertex(sShadowMapVertexUV* v, sShadowMapVertexUV* rhs) => Buffer.MemoryCopy(rhs, v, 36, 36);

    /// <summary>p times the 4x4 matrix as a row vector, with (w = 1) or without the translation row.</summary>
    private static void TransformRow(float* m, float* source, float* destination, bool translate)
    {
        float* p = stackalloc float[3];
        for (int i = 0; i < 3; i++) {
            p[i] = source[i];
        }
        for (int column = 0; column < 3; column++) {
            float sum = translate ? m[12 + column] : 0f;
            for (int row = 0; row < 3; row++) {
                sum += p[row] * m[row * 4 + column];
            }
            destination[column] = sum;
        }
    }

    internal static void NativeTransformPoint(float* matrix, float* source, float* destination) => TransformRow(matrix, source, destination, true);
    internal static void NativeTransformDirection(float* matrix, float* source, float* destination) => TransformRow(matrix, source, destination, false);
    internal static void TransformPoint3DRaw(GeMatrix44* matrix, float* source, float* destination) => TransformRow((float*)matrix, source, destination, true);
    internal static void MultiplyMatrixVector3Lite(GeMatrix44* matrix, GeVector3Lite* result, GeVector3Lite* vector) => TransformRow((float*)matrix, (float*)vector, (float*)result, true);
    internal static void MultiplyMatrixVector3(GeMatrix44* matrix, GeVector3* destination, GeVector3* vector) => TransformRow((float*)matrix, (float*)vector, (float*)destination, true);

    /// <summary>A 2D point times a 3x3 matrix (translation in row 2): the program's TransformPoint2DRaw.</summary>
    internal static void MultiplyMatrixVector2(GeMatrix33* matrix, GeVector2* destination, GeVector2* vector) => TransformPoint2DRaw(matrix, (float*)vector, (float*)destination);

    /// <summary>Every element of matrix times scale, into destination.</summary>
    internal static void ScaleMatrix44Elements(GeMatrix44* matrix, GeMatrix44* destination, float scale)
    {
        for (int i = 0; i < 16; i++) {
            ((float*)destination)[i] = ((float*)matrix)[i] * scale;
        }
    }

    private static void SetIdentity(float* m)
    {
        for (int i = 0; i < 16; i++) {
            m[i] = i % 5 == 0 ? 1f : 0f;
        }
    }

    /// <summary>Makes the matrix a uniform scale.</summary>
    internal static void SetMatrixScale(GeMatrix44* matrix, float scale)
    {
        SetIdentity((float*)matrix);
        ((float*)matrix)[0] = ((float*)matrix)[5] = ((float*)matrix)[10] = scale;
    }

    /// <summary>Sets the rotation part (rows 0 to 2, columns 0 to 2) from a unit quaternion.</summary>
    internal static GeMatrix44* SetRotationFromQuaternion(GeMatrix44* matrix, GeQuaternion* rotation)
    {
        float* q = (float*)rotation, m = (float*)matrix;
        float x = q[0], y = q[1], z = q[2], w = q[3];
        m[0] = 1 - 2 * (y * y + z * z); m[1] = 2 * (x * y + z * w); m[2] = 2 * (x * z - y * w);
        m[4] = 2 * (x * y - z * w); m[5] = 1 - 2 * (x * x + z * z); m[6] = 2 * (y * z + x * w);
        m[8] = 2 * (x * z + y * w); m[9] = 2 * (y * z - x * w); m[10] = 1 - 2 * (x * x + y * y);
        return matrix;
    }

    /// <summary>A rotation matrix from the x, y and z angles in radians, applied in that order.</summary>
    internal static GeMatrix44* SetRotationFromAngles(GeMatrix44* matrix, GeVector3* angles)
    {
        float* a = (float*)angles, m = (float*)matrix;
        double cx = Math.Cos(a[0]), sx = Math.Sin(a[0]), cy = Math.Cos(a[1]), sy = Math.Sin(a[1]), cz = Math.Cos(a[2]), sz = Math.Sin(a[2]);
        SetIdentity(m);
        m[0] = (float)(cy * cz); m[1] = (float)(cy * sz); m[2] = (float)-sy;
        m[4] = (float)(sx * sy * cz - cx * sz); m[5] = (float)(sx * sy * sz + cx * cz); m[6] = (float)(sx * cy);
        m[8] = (float)(cx * sy * cz + sx * sz); m[9] = (float)(cx * sy * sz - sx * cz); m[10] = (float)(cx * cy);
        return matrix;
    }

    /// <summary>The right-handed spherical (radius, azimuth from x in the xy plane, inclination from z) as a vector.</summary>
    internal static void ConvertSphericalToVector(GeVector3* v, GeSpherical3RH* rhs)
    {
        float* s = (float*)rhs;
        double r = s[0], azimuth = s[1], inclination = s[2];
        SetVector3(v, (float)(r * Math.Sin(inclination) * Math.Cos(azimuth)), (float)(r * Math.Sin(inclination) * Math.Sin(azimuth)), (float)(r * Math.Cos(inclination)));
    }

    /// <summary>
    /// False when the sphere (centre, radius at 12) lies wholly outside one of the frustum's six
    /// planes (a, b, c, d; inside where ax + by + cz + d is positive).
    /// </summary>
    internal static bool IsSphereInFrustum(GeFrustum* frustum, GeSphere* sphere)
    {
        float* s = (float*)sphere;
        for (int i = 0; i < 6; i++) {
            float* plane = (float*)frustum + i * 4;
            if (plane[0] * s[0] + plane[1] * s[1] + plane[2] * s[2] + plane[3] < -s[3]) {
                return false;
            }
        }
        return true;
    }

    /// <summary>The two axes that span the plane facing away from the given axis: 0 gives y, z; 1 gives x, z; 2 gives x, y.</summary>
    internal static int* GetPlaneAxes(int plane)
    {
        if (planeAxes == null) {
            planeAxes = (int*)ArenaAllocate(24);
            int[] axes = { 1, 2, 0, 2, 0, 1 };
            for (int i = 0; i < 6; i++) {
                planeAxes[i] = axes[i];
            }
        }
        return planeAxes + plane * 2;
    }

    private static int* planeAxes;

    /// <summary>The name a static-light index refers to: its name-table slot (ushort at 0).</summary>
    internal static ObjectName* GetIndexName(GeStaticLightIndex* index) => (ObjectName*)((byte*)nameTable + *(ushort*)index * 24);

    /// <summary>A 16-bit hash of a name's characters.</summary>
    internal static ushort HashName(ObjectName* name)
    {
        uint hash = 0;
        for (sbyte* c = GetNameChars(name); *c != 0; c++) {
            hash = hash * 31 + (byte)*c;
        }
        return (ushort)(hash ^ hash >> 16);
    }
}
