/*
 * Low-level helpers for the visualisation code, reading and writing native records through raw
 * pointers at fixed byte offsets, with addresses held as 32-bit ints. They cover in-place vector
 * and colour arithmetic that returns its first operand for chaining, and flag tests on textures,
 * bitmaps, lights and materials. They also provide a counted lock built from a mutex and an event,
 * a ray–triangle test, and shadow-map ratio interpolation. The fixed-size render byte buffer
 * shares one layout across its methods and needs InitRenderList before any write, skip, reset or
 * free. Clouds, sky sphere and sun flare get setup and teardown helpers.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Writes Fraction times v0 plus (1 − Fraction) times v1 into target, so Fraction 1 yields v0
	/// and 0 yields v1; e.g. v0.x 4, v1.x 0 and Fraction 0.25 give 1. target is written before v1
	/// is read, so target may alias v0 but not v1.
	/// </summary>
	internal unsafe static void LerpUV(GeUVCoordinate *target, GeUVCoordinate *v0, GeUVCoordinate *v1, float Fraction)
	{
		float inverse = (float)(1.0 - Fraction);
		SetVector2X((libmaths.GeVector2*)(void*)target, (float)((double)GetVector2X((libmaths.GeVector2*)(void*)v0) * (double)Fraction));
		SetVector2Y((libmaths.GeVector2*)(void*)target, (float)((double)GetVector2Y((libmaths.GeVector2*)(void*)v0) * (double)Fraction));
		SetVector2X((libmaths.GeVector2*)(void*)target, (float)((double)GetVector2X((libmaths.GeVector2*)(void*)target) + (double)GetVector2X((libmaths.GeVector2*)(void*)v1) * (double)inverse));
		SetVector2Y((libmaths.GeVector2*)(void*)target, (float)((double)GetVector2Y((libmaths.GeVector2*)(void*)target) + (double)GetVector2Y((libmaths.GeVector2*)(void*)v1) * (double)inverse));
	}

	internal unsafe static int DominantAxisIndex(libmaths.GeVector3 *vector)
	{
		int result;
		uint absZ;
		uint absY;
		// Masking off the sign bit of each float's raw bits gives its magnitude as an unsigned
		// integer, and for non-NaN floats that integer order matches magnitude order, so no float
		// compares are needed.
		uint absX = (uint)(((int *)vector)[0] & int.MaxValue);
		absY = (uint)(((int *)vector)[1] & int.MaxValue);
		absZ = (uint)(((int *)vector)[2] & int.MaxValue);
		// Ties go to the later axis: X wins only when strictly larger than both others, then Y
		// only when strictly larger than Z, else Z; e.g. (3, −3, 1) returns 1 and (2, 2, 2)
		// returns 2.
		if (absX > absY && absX > absZ)
		{
			result = 0;
		}
		else if (absY > absZ)
		{
			result = 1;
		}
		else
		{
			result = 2;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetUsesAlpha(GeTextureInterface *texture)
	{
		// Bit 1 of the 16-bit word at byte offset 10; SetUsesAlpha writes this bit and
		// SetBitmapRequired writes bit 2 of the same word.
		return (*(ushort *)((int)texture + 10) >> 1 & 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBitmapFlagSet(libimage.GeBitmap *bitmap)
	{
		return ((byte *)bitmap)[76] != 0;
	}

	/// <summary>
	/// ANDing with −3 clears only bit 1, then the new value is ORed in at bit 1, so the other 15
	/// bits of the word keep their values.
	/// </summary>
	internal unsafe static void SetUsesAlpha(GeTextureInterface *texture, [MarshalAs(UnmanagedType.U1)] bool usesAlpha)
	{
		*(short *)((int)texture + 10) = unchecked((short)(*(ushort*)((int)texture + 10) & -3 | ((ushort)(usesAlpha ? 1 : 0) & 1) << 1));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsHdrFormat(libimage.GeBitmap *bitmap)
	{
		bool result;
		// The int at byte offset 16 is tested against the inclusive range 3 to 7; anything
		// outside, negatives included, gives false.
		if (((int *)bitmap)[4] >= 3 && ((int *)bitmap)[4] <= 7)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsLightEnabled(GeLightControl *light)
	{
		// Bit 0 of the light's first int; IsShadowDisabled reads bit 5 of the same int.
		return (*(int *)light & 1) != 0;
	}

	internal unsafe static ColorHdr *GetAmbientColor(GeMaterialProperties *material)
	{
		// Returns a pointer into the material at byte offset 48, so writes through it change the
		// material itself.
		ColorHdr *result = (ColorHdr *)((int)material + 48);
		return result;
	}

	/// <summary>
	/// Adds rhs into colour component by component in place and returns colour; each component is
	/// read before it is written, so passing the same pointer twice doubles the colour.
	/// </summary>
	internal unsafe static ColorHdr *AddColor(ColorHdr *colour, ColorHdr *rhs)
	{
		*(float *)colour = (float)((double)(*(float *)colour) + (double)(*(float *)rhs));
		*(float *)((int)colour + 4) = (float)((double)(*(float *)((int)colour + 4)) + (double)(*(float *)((int)rhs + 4)));
		*(float *)((int)colour + 8) = (float)((double)(*(float *)((int)colour + 8)) + (double)(*(float *)((int)rhs + 8)));
		*(float *)((int)colour + 12) = (float)((double)(*(float *)((int)colour + 12)) + (double)(*(float *)((int)rhs + 12)));
		ColorHdr *result = colour;
		return result;
	}

	/// <summary>
	/// Same in-place pattern as AddColor but multiplying, so a rhs of all ones leaves colour
	/// unchanged.
	/// </summary>
	internal unsafe static ColorHdr *MultiplyColor(ColorHdr *colour, ColorHdr *rhs)
	{
		*(float *)colour = (float)((double)(*(float *)colour) * (double)(*(float *)rhs));
		*(float *)((int)colour + 4) = (float)((double)(*(float *)((int)colour + 4)) * (double)(*(float *)((int)rhs + 4)));
		*(float *)((int)colour + 8) = (float)((double)(*(float *)((int)colour + 8)) * (double)(*(float *)((int)rhs + 8)));
		*(float *)((int)colour + 12) = (float)((double)(*(float *)((int)colour + 12)) * (double)(*(float *)((int)rhs + 12)));
		ColorHdr *result = colour;
		return result;
	}

	/// <summary>
	/// In-place four-float add; vector is changed and also returned.
	/// </summary>
	internal unsafe static libmaths.GeVector4 *AddVector4(libmaths.GeVector4 *vector, libmaths.GeVector4 *rhs)
	{
		*(float *)vector = (float)((double)(*(float *)vector) + (double)(*(float *)rhs));
		*(float *)((int)vector + 4) = (float)((double)(*(float *)((int)vector + 4)) + (double)(*(float *)((int)rhs + 4)));
		*(float *)((int)vector + 8) = (float)((double)(*(float *)((int)vector + 8)) + (double)(*(float *)((int)rhs + 8)));
		*(float *)((int)vector + 12) = (float)((double)(*(float *)((int)vector + 12)) + (double)(*(float *)((int)rhs + 12)));
		libmaths.GeVector4 *result = vector;
		return result;
	}

	/// <summary>
	/// Scales all four floats, w included, by rhs in place.
	/// </summary>
	internal unsafe static libmaths.GeVector4 *ScaleVector4(libmaths.GeVector4 *vector, float rhs)
	{
		*(float *)vector = (float)((double)(*(float *)vector) * (double)rhs);
		*(float *)((int)vector + 4) = (float)((double)(*(float *)((int)vector + 4)) * (double)rhs);
		*(float *)((int)vector + 8) = (float)((double)(*(float *)((int)vector + 8)) * (double)rhs);
		*(float *)((int)vector + 12) = (float)((double)(*(float *)((int)vector + 12)) * (double)rhs);
		libmaths.GeVector4 *result = vector;
		return result;
	}

	/// <summary>
	/// The component getters read the floats at byte offsets 0, 4, 8 and 12, the layout the other
	/// GeVector4 helpers here also write.
	/// </summary>
	internal unsafe static float GetX(libmaths.GeVector4 *vector)
	{
		return *(float *)vector;
	}

	internal unsafe static float GetY(libmaths.GeVector4 *vector)
	{
		return *(float *)((int)vector + 4);
	}

	internal unsafe static float GetZ(libmaths.GeVector4 *vector)
	{
		return *(float *)((int)vector + 8);
	}

	internal unsafe static float GetW(libmaths.GeVector4 *vector)
	{
		return *(float *)((int)vector + 12);
	}

	/// <summary>
	/// Reads scale through GetX to GetW, so both records must share the four-float layout; w is
	/// multiplied as well.
	/// </summary>
	internal unsafe static libmaths.GeVector4 *MultiplyComponents(libmaths.GeVector4 *vector, libmaths.GeVector4 *scale)
	{
		*(float *)vector = (float)((double)(*(float *)vector) * (double)GetX(scale));
		*(float *)((int)vector + 4) = (float)((double)(*(float *)((int)vector + 4)) * (double)GetY(scale));
		*(float *)((int)vector + 8) = (float)((double)(*(float *)((int)vector + 8)) * (double)GetZ(scale));
		*(float *)((int)vector + 12) = (float)((double)(*(float *)((int)vector + 12)) * (double)GetW(scale));
		libmaths.GeVector4 *result = vector;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTwoSided(GeMaterialProperties *material)
	{
		// Bit 5 of the int at byte offset 76 of the material.
		return (((int *)material)[19] >> 5 & 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsShadowDisabled(GeLightControl *light)
	{
		bool result;
		// Inverted sense: a clear bit 5 means disabled, so a first int of 0x20 gives false and 0
		// gives true.
		if ((*(int *)light >> 5 & 1) == 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// The cached product is recomputed only when this is called, so it must run again after
	/// DoubledValueSource changes; the other Refresh methods follow the same rule.
	/// </summary>
	internal static void RefreshDoubledValue()
	{
		DoubledValue = (float)(2.0 * DoubledValueSource);
	}

	internal static void RefreshTripledValue()
	{
		TripledValue = (float)(3.0 * TripledValueSource);
	}

	/// <summary>
	/// Waits with no time limit on the handle at int index 2, the one ReleaseMutex later releases,
	/// which guards the holder count at index 1; if the wait fails nothing is changed.
	/// </summary>
	internal unsafe static void ReleaseLock(libcore.GeLockMechanism *lockMechanism)
	{
		if (TryWait(lockMechanism, (void *)((int *)lockMechanism)[2], uint.MaxValue))
		{
			((int *)lockMechanism)[1] = ((int *)lockMechanism)[1] - 1;
			// When the count reaches zero the event at index 5 is signalled; TryEnterLock resets
			// it on every entry, so the last release is what sets it.
			if (((int *)lockMechanism)[1] == 0)
			{
				SetEvent(((int *)lockMechanism)[5]);
			}
			// Released only inside the successful-wait branch, matching the ownership TryWait
			// gained.
			ReleaseMutex(((int *)lockMechanism)[2]);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryEnterLock(libcore.GeLockMechanism *lockMechanism, [MarshalAs(UnmanagedType.U1)] bool wait)
	{
		bool result;
		uint timeout;
		// wait true blocks without limit (uint.MaxValue); false polls with timeout 0 and returns
		// at once.
		if (wait)
		{
			timeout = uint.MaxValue;
		}
		else
		{
			timeout = 0u;
		}
		// The handles at indices 2 and 4 go to TryWaitMultiple; on failure the count and event are
		// untouched and no release is made.
		if (!TryWaitMultiple(lockMechanism, ((int *)lockMechanism)[2], ((int *)lockMechanism)[4], timeout))
		{
			result = false;
		}
		else
		{
			((int *)lockMechanism)[1] = ((int *)lockMechanism)[1] + 1;
			// The count is raised and the event cleared while the mutex at index 2 is still held,
			// so ReleaseLock sees a consistent count; the mutex is let go before returning, so the
			// caller holds a count, not the mutex.
			ResetEvent(((int *)lockMechanism)[5]);
			ReleaseMutex(((int *)lockMechanism)[2]);
			result = true;
		}
		return result;
	}

	internal unsafe static uint GetTriangleVertexIndex(GeStaticLightManager.GeStaticGeometry.GeStaticTriangle *triangle, int Index)
	{
		// The 16-bit slot Index (0 to 2) plus the base int at byte offset 8; e.g. slot value 5
		// with base 100 gives 105.
		return (uint)(((ushort *)triangle)[Index] + ((int *)triangle)[2]);
	}

	internal unsafe static void FillTriangleVertices(GeStaticLightManager.GeStaticGeometry *geometry, GeStaticLightManager.GeStaticGeometry.GeStaticTriangle *triangle, libmaths.GeVector3Lite **pVertices)
	{
		// Each pointer is the vertex array address at byte offset 8 of geometry plus the global
		// index times 12, the size of three floats; e.g. index 105 gives address + 1260. pVertices
		// needs room for three pointers.
		for (int index = 0; index < 3; index++)
		{
			((int *)pVertices)[index] = ((int *)geometry)[2] + (int)GetTriangleVertexIndex(triangle, index) * 12;
		}
	}

	internal unsafe static int GetSpatialCount(GeRectangleSpacialiser *spatialiser)
	{
		return ((int *)spatialiser)[11];
	}

	internal unsafe static cStaticShadowCaster *ResetShadowCaster(cStaticShadowCaster *caster)
	{
		((int *)caster)[0] = 0;
		((int *)caster)[1] = 0;
		return caster;
	}

	internal unsafe static GeStaticLightManager.GeStaticGeometry.GeStaticTriangle *ClearTriangleCentroid(GeStaticLightManager.GeStaticGeometry.GeStaticTriangle *triangle)
	{
		// Clears only the three-float vector at byte offset 28; other triangle fields are left as
		// they were.
		ZeroVectorLite((libmaths.GeVector3Lite *)((int)triangle + 28));
		return triangle;
	}

	internal unsafe static void ReleaseTypeResources(GeStaticLightManager *manager, int Type)
	{
		// Each Type owns a 92-byte block starting at byte 152 of the manager, so Type 1 begins at
		// 244, and slots here are int indices in that block; Type is used unchecked. Slot 19 holds
		// a spatialiser, destroyed with flag 1 so its memory is freed too, then zeroed so a repeat
		// call skips it.
		if (((int *)((int)manager + 152 + Type * 92))[19] != 0)
		{
			GeRectangleSpacialiser *spatialiser = (GeRectangleSpacialiser *)((int *)((int)manager + 152 + Type * 92))[19];
			if (spatialiser != null)
			{
				DestroySpatialiser(spatialiser, 1u);
			}
			((int *)((int)manager + 152 + Type * 92))[19] = 0;
		}
		// Slots 0, 2, 3, 4 and 20 hold arrays; each is freed only when nonzero and then zeroed, so
		// calling twice frees nothing twice.
		if (((int *)((int)manager + 152 + Type * 92))[0] != 0)
		{
			DeleteArray(((int *)((int)manager + 152 + Type * 92))[0]);
			((int *)((int)manager + 152 + Type * 92))[0] = 0;
		}
		if (((int *)((int)manager + 152 + Type * 92))[2] != 0)
		{
			DeleteArray(((int *)((int)manager + 152 + Type * 92))[2]);
			((int *)((int)manager + 152 + Type * 92))[2] = 0;
		}
		if (((int *)((int)manager + 152 + Type * 92))[3] != 0)
		{
			DeleteArray(((int *)((int)manager + 152 + Type * 92))[3]);
			((int *)((int)manager + 152 + Type * 92))[3] = 0;
		}
		if (((int *)((int)manager + 152 + Type * 92))[4] != 0)
		{
			DeleteArray(((int *)((int)manager + 152 + Type * 92))[4]);
			((int *)((int)manager + 152 + Type * 92))[4] = 0;
		}
		// After the last array, slots 1, 17 and 18 are zeroed unconditionally.
		if (((int *)((int)manager + 152 + Type * 92))[20] != 0)
		{
			DeleteArray(((int *)((int)manager + 152 + Type * 92))[20]);
			((int *)((int)manager + 152 + Type * 92))[20] = 0;
		}
		((int *)((int)manager + 152 + Type * 92))[1] = 0;
		((int *)((int)manager + 152 + Type * 92))[17] = 0;
		((int *)((int)manager + 152 + Type * 92))[18] = 0;
	}

	internal unsafe static void *DestroySpatialiser(GeRectangleSpacialiser *spatialiser, uint flags)
	{
		// The destructor always runs; bit 0 of flags also frees the memory, after which the
		// returned address must not be dereferenced.
		DestructSpatialiser(spatialiser);
		if ((flags & 1u) != 0)
		{
			delete(spatialiser);
		}
		void *result = spatialiser;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IntersectRayTriangle(libmaths.GeVector3 *RayStart, libmaths.GeVector3 *RayLineVector, libmaths.GeVector3Lite **ppVertices, float tmin, float tmax, float *beta, float *gamma, float *t)
	{
		bool inRange;
		// ab and ac are vertex 0 minus vertex 1 and vertex 0 minus vertex 2, and offset is vertex
		// 0 minus the ray start; ppVertices is read as three 32-bit pointers at byte offsets 0, 4
		// and 8.
		float abX = (float)((double)GetVectorLiteX((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVectorLiteX((libmaths.GeVector3Lite *)(void*)((int *)((int)ppVertices + 4))[0]));
		float abY = (float)((double)GetVectorLiteY((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVectorLiteY((libmaths.GeVector3Lite *)(void*)((int *)((int)ppVertices + 4))[0]));
		float abZ = (float)((double)GetVectorLiteZ((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVectorLiteZ((libmaths.GeVector3Lite *)(void*)((int *)((int)ppVertices + 4))[0]));
		float acX = (float)((double)GetVectorLiteX((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVectorLiteX((libmaths.GeVector3Lite *)(void*)((int *)((int)ppVertices + 8))[0]));
		float acY = (float)((double)GetVectorLiteY((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVectorLiteY((libmaths.GeVector3Lite *)(void*)((int *)((int)ppVertices + 8))[0]));
		float acZ = (float)((double)GetVectorLiteZ((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVectorLiteZ((libmaths.GeVector3Lite *)(void*)((int *)((int)ppVertices + 8))[0]));
		float dirX = GetVector3X(RayLineVector);
		float dirY = GetVector3Y(RayLineVector);
		float dirZ = GetVector3Z(RayLineVector);
		float offsetX = (float)((double)GetVectorLiteX((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVector3X(RayStart));
		float offsetY = (float)((double)GetVectorLiteY((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVector3Y(RayStart));
		float offsetZ = (float)((double)GetVectorLiteZ((libmaths.GeVector3Lite *)(void*)((int *)ppVertices)[0]) - (double)GetVector3Z(RayStart));
		// cross is ac × dir and the determinant is ab · cross; a magnitude below Epsilon is
		// rejected before any division by it.
		float crossX = (float)((double)acY * (double)dirZ - (double)dirY * (double)acZ);
		float crossY = (float)((double)dirX * (double)acZ - (double)acX * (double)dirZ);
		float crossZ = (float)((double)acX * (double)dirY - (double)acY * (double)dirX);
		float determinant = (float)((double)abX * (double)crossX + (double)abY * (double)crossY + (double)abZ * (double)crossZ);
		bool hit;
		if ((double)AbsFloat(determinant) < Epsilon)
		{
			hit = false;
		}
		else
		{
			// beta reaches the caller even when it then fails; both bounds are exclusive, so a
			// point exactly on an edge is not a hit.
			float betaValue = (float)(((double)offsetX * (double)crossX + (double)offsetY * (double)crossY + (double)offsetZ * (double)crossZ) / (double)determinant);
			*beta = betaValue;
			if ((double)betaValue <= 0.0 || (double)betaValue >= 1.0)
			{
				hit = false;
			}
			else
			{
				// crossQ is built from ab and offset, and both gamma and the distance are dotted
				// with it and divided by the same determinant.
				float crossQX = (float)((double)abX * (double)offsetY - (double)offsetX * (double)abY);
				float crossQY = (float)((double)offsetX * (double)abZ - (double)abX * (double)offsetZ);
				float crossQZ = (float)((double)abY * (double)offsetZ - (double)offsetY * (double)abZ);
				float gammaValue = (float)(((double)dirZ * (double)crossQX + (double)dirY * (double)crossQY + (double)dirX * (double)crossQZ) / (double)determinant);
				*gamma = gammaValue;
				// gamma must be positive and beta + gamma below 1, which with beta's test keeps
				// the point strictly inside; e.g. beta 0.6 and gamma 0.5 are rejected.
				if ((double)gammaValue <= 0.0 || (double)betaValue + (double)gammaValue >= 1.0)
				{
					hit = false;
				}
				else
				{
					// t is written before its range test, and tmin and tmax are inclusive, so a
					// hit exactly at tmax counts. Earlier rejections leave gamma and t, or all
					// three outputs, unwritten.
					float distance = (float)(-(((double)acZ * (double)crossQX + (double)acY * (double)crossQY + (double)acX * (double)crossQZ) / (double)determinant));
					*t = distance;
					if ((double)distance >= (double)tmin && (double)distance <= (double)tmax)
					{
						inRange = true;
					}
					else
					{
						inRange = false;
					}
					hit = inRange;
				}
			}
		}
		return hit;
	}

	internal unsafe static ushort GetGroupId(GeRenderGroup *renderGroup)
	{
		return *(ushort*)((int)renderGroup + 6);
	}

	internal static void CopyStateValue()
	{
		CopiedStateValue = StateValue;
	}

	internal static void RefreshEpsilon()
	{
		// IntersectRayTriangle compares its determinant against Epsilon, so this must run before
		// ray tests for the threshold to follow EpsilonBase.
		Epsilon = (float)(3.0 * EpsilonBase);
	}

	internal unsafe static libmaths.GeLineSegment2 *InitLineSegment2(libmaths.GeLineSegment2 *segment, libmaths.GeVector2 *start, libmaths.GeVector2 *direction)
	{
		// start goes to byte 0 and direction to byte 8, two floats each.
		CopyVector2((libmaths.GeVector2 *)(void*)segment, start);
		CopyVector2((libmaths.GeVector2 *)(void*)((int)segment + 8), direction);
		return segment;
	}

	internal unsafe static void ComputeBarycentricRatios(sShadowMapTriangle *shadowTriangle, int *pEdges, libmaths.GeVector2 *MapPosition, float *Ratio0, float *Ratio1, float *Ratio2)
	{
		// pEdges holds four vertex indices into two-float vertices stored from byte 144: entries 0
		// and 1 form one edge, 2 and 3 the other. Ratio1 and Ratio2 are how far MapPosition's Y
		// lies along each edge; e.g. Y from 10 to 30 with Y 15 gives 0.25.
		float edgeStart = GetVector2Y((libmaths.GeVector2 *)((int)shadowTriangle + 144 + *pEdges * 8));
		*Ratio1 = (float)(((double)GetVector2Y(MapPosition) - (double)edgeStart) / ((double)GetVector2Y((libmaths.GeVector2 *)((int)shadowTriangle + 144 + ((int *)((int)pEdges + 4))[0] * 8)) - (double)edgeStart));
		edgeStart = GetVector2Y((libmaths.GeVector2 *)((int)shadowTriangle + 144 + ((int *)((int)pEdges + 8))[0] * 8));
		*Ratio2 = (float)(((double)GetVector2Y(MapPosition) - (double)edgeStart) / ((double)GetVector2Y((libmaths.GeVector2 *)((int)shadowTriangle + 144 + ((int *)((int)pEdges + 12))[0] * 8)) - (double)edgeStart));
		// Each edge's X at that row comes from interpolating its X endpoints by the edge's Y
		// ratio, giving leftX and rightX.
		edgeStart = GetVector2X((libmaths.GeVector2 *)((int)shadowTriangle + 144 + *pEdges * 8));
		float leftX = (float)(((double)GetVector2X((libmaths.GeVector2 *)((int)shadowTriangle + 144 + ((int *)((int)pEdges + 4))[0] * 8)) - (double)edgeStart) * *Ratio1);
		leftX = (float)((double)leftX + (double)edgeStart);
		edgeStart = GetVector2X((libmaths.GeVector2 *)((int)shadowTriangle + 144 + ((int *)((int)pEdges + 8))[0] * 8));
		float rightX = (float)(((double)GetVector2X((libmaths.GeVector2 *)((int)shadowTriangle + 144 + ((int *)((int)pEdges + 12))[0] * 8)) - (double)edgeStart) * *Ratio2);
		rightX = (float)((double)rightX + (double)edgeStart);
		*Ratio0 = (float)((double)rightX - (double)leftX);
		// Ratio0 is where MapPosition's X sits between leftX and rightX; if they coincide the
		// division is skipped and it stays 0. All three are then clamped to 0..1; e.g. leftX 2,
		// rightX 6 and X 3 give 0.25.
		if (*Ratio0 != 0.0)
		{
			*Ratio0 = (float)(((double)GetVector2X(MapPosition) - (double)leftX) / (double)(*Ratio0));
		}
		*Ratio0 = ClampFloat(*Ratio0, 0f, 1f);
		*Ratio1 = ClampFloat(*Ratio1, 0f, 1f);
		*Ratio2 = ClampFloat(*Ratio2, 0f, 1f);
	}

	internal unsafe static libmaths.GeVector3Lite *AddVector3Lite(libmaths.GeVector3Lite *vector, libmaths.GeVector3Lite *output, libmaths.GeVector3Lite *rhs)
	{
		// Every input is read as an argument before SetVectorLite writes, so output may alias
		// vector or rhs; ScaleVector2 and AddVector2 follow the same pattern.
		SetVectorLite(output, (float)((double)(*(float *)vector) + (double)(*(float *)rhs)), (float)((double)(*(float *)((int)vector + 4)) + (double)(*(float *)((int)rhs + 4))), (float)((double)(*(float *)((int)vector + 8)) + (double)(*(float *)((int)rhs + 8))));
		libmaths.GeVector3Lite *result = output;
		return result;
	}

	internal unsafe static float GetVector2Length(libmaths.GeVector2 *vector)
	{
		return SquareRoot(GetVector2LengthSquared(vector));
	}

	internal static int CeilToInt(float f)
	{
		// Whole values come back unchanged; otherwise one is added to FloorToInt's result, e.g.
		// 2.3 returns 3 when that result is 2.
		int truncated = FloorToInt(f);
		int ceiling;
		if (truncated == f)
		{
			ceiling = truncated;
		}
		else
		{
			ceiling = truncated + 1;
		}
		return ceiling;
	}

	internal unsafe static libmaths.GeVector2 *ScaleVector2(libmaths.GeVector2 *vector, libmaths.GeVector2 *output, float rhs)
	{
		SetVector2(output, (float)((double)(*(float *)vector) * (double)rhs), (float)((double)(*(float *)((int)vector + 4)) * (double)rhs));
		libmaths.GeVector2 *result = output;
		return result;
	}

	internal unsafe static float DotVector2(libmaths.GeVector2 *vector, libmaths.GeVector2 *rhs)
	{
		return (float)((double)(*(float *)vector) * (double)(*(float *)rhs) + (double)(*(float *)((int)vector + 4)) * (double)(*(float *)((int)rhs + 4)));
	}

	internal unsafe static libmaths.GeVector2 *AddVector2(libmaths.GeVector2 *vector, libmaths.GeVector2 *output, libmaths.GeVector2 *rhs)
	{
		SetVector2(output, (float)((double)(*(float *)vector) + (double)(*(float *)rhs)), (float)((double)(*(float *)((int)vector + 4)) + (double)(*(float *)((int)rhs + 4))));
		libmaths.GeVector2 *result = output;
		return result;
	}

	internal static void RefreshTripledLevelTwo()
	{
		TripledLevelTwo = (float)(3.0 * LevelTwoSource);
	}

	internal unsafe static libimage.GeImageDescriptor *InitImageDescriptor(libimage.GeImageDescriptor *descriptor)
	{
		((int *)descriptor)[0] = 0;
		((sbyte *)descriptor)[4] = 1;
		((sbyte *)descriptor)[5] = 1;
		((sbyte *)descriptor)[6] = 0;
		((int *)((int)descriptor + 8))[0] = 0;
		((int *)((int)descriptor + 12))[0] = 0;
		((sbyte *)((int)descriptor + 16))[0] = 0;
		return descriptor;
	}

	internal static void RefreshTripledLevelThree()
	{
		TripledLevelThree = (float)(3.0 * LevelThreeSource);
	}

	internal unsafe static byte *GetBufferStart(nVisualisation.cRenderList *renderList)
	{
		// The buffer start at byte 4, set by InitRenderList.
		byte *result = (byte *)((int *)renderList)[1];
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasRenderList(nVisualisation.cVisualisation *visualisation)
	{
		bool result;
		// The visualisation's own address is read as a render list, so its buffer start is the int
		// at byte 4; both the byte at 16 and a non-null start are needed for true.
		if (((byte *)visualisation)[16] != 0 && GetBufferStart((nVisualisation.cRenderList *)(void*)visualisation) != null)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Render-list layout used by the methods below: byte 0 capacity, 4 buffer start, 8 write
	/// cursor, 12 largest used size seen by ResetRenderList. Capacity is fixed at 102400 bytes.
	/// </summary>
	internal unsafe static nVisualisation.cRenderList *InitRenderList(nVisualisation.cRenderList *renderList)
	{
		((int *)renderList)[0] = 102400;
		((int *)((int)renderList + 4))[0] = 0;
		((int *)((int)renderList + 8))[0] = 0;
		((int *)((int)renderList + 12))[0] = 0;
		// If allocation returns 0 the start stays 0, and the methods below then treat the list as
		// empty: writes fail, skips and resets do nothing, size reads 0.
		if (((int *)renderList)[0] != 0)
		{
			((int *)((int)renderList + 4))[0] = core_malloc((uint)(((int*)renderList)[0]), 1u);
			((int *)((int)renderList + 8))[0] = ((int *)((int)renderList + 4))[0];
		}
		return renderList;
	}

	internal unsafe static void FreeRenderList(nVisualisation.cRenderList *renderList)
	{
		// The start pointer is left unchanged after freeing, so the list must not be written,
		// reset or freed again afterwards.
		if (((int *)((int)renderList + 4))[0] != 0)
		{
			core_free(((int *)((int)renderList + 4))[0]);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool WriteRenderData(nVisualisation.cRenderList *renderList, byte *pData, uint Size)
	{
		bool result;
		// Free space is capacity minus (cursor − start); e.g. 102000 bytes used leaves 400, so a
		// 401-byte write fails and copies nothing.
		if (((int *)((int)renderList + 4))[0] == 0)
		{
			result = false;
		}
		else if ((uint)(((int *)renderList)[0] - (((int *)((int)renderList + 8))[0] - ((int *)((int)renderList + 4))[0])) < Size)
		{
			result = false;
		}
		else
		{
			// Copies, then advances the cursor by Size; a Size of 0 succeeds with no change.
			memcpy(((int *)((int)renderList + 8))[0], pData, Size);
			((int *)((int)renderList + 8))[0] = ((int *)((int)renderList + 8))[0] + (int)Size;
			result = true;
		}
		return result;
	}

	internal unsafe static void SkipRenderData(nVisualisation.cRenderList *renderList, uint Size)
	{
		// The cursor is set to start + Size, measured from the buffer start rather than from the
		// current cursor.
		if (((int *)((int)renderList + 4))[0] == 0)
		{
		}
		else
		{
			((int *)((int)renderList + 8))[0] = ((int *)((int)renderList + 4))[0] + (int)Size;
		}
	}

	internal unsafe static uint GetRenderDataSize(nVisualisation.cRenderList *renderList)
	{
		uint result;
		if (((int *)((int)renderList + 4))[0] == 0)
		{
			result = 0u;
		}
		else
		{
			// Bytes written since the last reset; e.g. a cursor at start + 300 gives 300.
			result = (uint)(((int *)((int)renderList + 8))[0] - ((int *)((int)renderList + 4))[0]);
		}
		return result;
	}

	internal unsafe static void ResetRenderList(nVisualisation.cRenderList *renderList)
	{
		if (((int *)((int)renderList + 4))[0] == 0)
		{
		}
		else
		{
			// Before rewinding the cursor to the start, the used size replaces the value at byte
			// 12 when larger, so that value keeps the most bytes ever used between resets.
			if ((uint)(((int *)((int)renderList + 8))[0] - ((int *)((int)renderList + 4))[0]) > (uint)(((int *)((int)renderList + 12))[0]))
			{
				((int *)((int)renderList + 12))[0] = ((int *)((int)renderList + 8))[0] - ((int *)((int)renderList + 4))[0];
			}
			((int *)((int)renderList + 8))[0] = ((int *)((int)renderList + 4))[0];
		}
	}

	internal unsafe static void ReleaseVisualisation2(nVisualisation.cVisualisation *visualisation)
	{
		// Treats the visualisation's own address as its render list, as HasRenderList does.
		FreeRenderList((nVisualisation.cRenderList *)(void*)visualisation);
	}

	internal unsafe static libmaths.GeMatrix44 *BuildRotationMatrix(libmaths.GeMatrix44 *matrix, libmaths.GeVector3 *angles)
	{
		libmaths.GeMatrix44 *result = SetRotationFromAngles(matrix, angles);
		return result;
	}

	internal static float RandomRange(float Min, float Max)
	{
		// Min plus RandomFloat over the width Max − Min; e.g. Min 2 and Max 5 pass 3, and a
		// returned 1.5 gives 3.5.
		return (float)((double)Min + (double)RandomFloat((float)((double)Max - (double)Min)));
	}

	internal unsafe static void DisposeClouds(cClouds *clouds)
	{
		// The entity part is destroyed first, then the array at byte 4332 is freed and zeroed.
		DestroyEntity((GeEntity *)(void*)clouds);
		if (((int *)((int)clouds + 4332))[0] != 0)
		{
			DeleteArray(((int *)((int)clouds + 4332))[0]);
			((int *)((int)clouds + 4332))[0] = 0;
		}
		// Two layers, released 1 then 0: each has a 448-byte bitmap block from byte 4352 and a
		// group handle in the int array from byte 4340.
		for (int layer = 1; layer >= 0; layer--)
		{
			FreeBitmap((libimage.GeBitmap *)(void*)((int)clouds + 4352 + layer * 448));
			ReleaseGroupHandle(gpRenderer, ((int *)((int)clouds + 4340 + layer * 4))[0]);
		}
	}

	internal unsafe static void DrawClouds(cClouds *clouds)
	{
		int cacheOffset = GetCacheOffset(gpRenderer, 0, 2);
		// A layer-0 group handle of −1 skips both update and drawing; otherwise the clouds update
		// once and render in passes 2, 1 then 0 with one cache offset.
		if (((int *)((int)clouds + 4340))[0] == -1)
		{
		}
		else
		{
			UpdateClouds(clouds);
			for (int pass = 2; pass >= 0; pass--)
			{
				RenderEntity(gpRenderer, 0, (GeEntity *)(void*)clouds, cacheOffset, pass);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldSkipClouds(cClouds *clouds)
	{
		return false;
	}

	internal unsafe static float GetLuminance(ColorRgba *colour)
	{
		// Weights red, green and blue by 0.299, 0.587 and 0.114, then scales by 1/255; with
		// channels in 0 to 255, white gives 1.0.
		return (float)((float)(GetRgbaRed(colour) * 0.29899999499320984 + GetRgbaGreen(colour) * 0.5870000123977661 + GetRgbaBlue(colour) * 0.11400000005960464) * 0.003921568859368563);
	}

	internal unsafe static cClouds.sCloud *InitCloud(cClouds.sCloud *cloud)
	{
		ZeroVectorLite((libmaths.GeVector3Lite *)(void*)cloud);
		ZeroVectorLite((libmaths.GeVector3Lite *)(void*)((int)cloud + 16));
		InitQuadPolygon((GeQuadPolygon *)(void*)((int)cloud + 44));
		return cloud;
	}

	/// <summary>
	/// ANDing with −5 clears only bit 2 of the word at byte 10 before the new value is set, so bit
	/// 1 from SetUsesAlpha survives.
	/// </summary>
	internal unsafe static void SetBitmapRequired(GeTextureInterface *texture, [MarshalAs(UnmanagedType.U1)] bool bitmapRequired)
	{
		*(short *)((int)texture + 10) = unchecked((short)(*(ushort*)((int)texture + 10) & -5 | ((ushort)(bitmapRequired ? 1 : 0) & 1) << 2));
	}

	internal static void RefreshDoubledFactorB()
	{
		DoubledFactorB = (float)(2.0 * FactorBSource);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldSkipSky(cSkySphere *skySphere)
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static sSkySphereProperties *CopySkySphereProperties(sSkySphereProperties *target, sSkySphereProperties *source)
	{
		// Shared entity properties are copied first, then the ints at 52 and 56 and the name block
		// at 60; target is returned.
		CopyEntityProperties((GeEntityProperties *)(void*)target, (GeEntityProperties *)(void*)source);
		((int *)((int)target + 52))[0] = ((int *)((int)source + 52))[0];
		((int *)((int)target + 56))[0] = ((int *)((int)source + 56))[0];
		CopyFixedWideNameBlock((BitmapName *)(void*)((int)target + 60), (BitmapName *)(void*)((int)source + 60));
		return target;
	}

	internal unsafe static void DisposeSkySphere(cSkySphere *skySphere)
	{
		DisposeEntity((GeEntity *)(void*)skySphere);
	}

	internal unsafe static void ResetSkySphereState(cSkySphere *skySphere)
	{
		DestroyEntity((GeEntity *)(void*)skySphere);
		// The render group at byte 1156 is released with flag 1 and zeroed only when present.
		if (((int *)((int)skySphere + 1156))[0] != 0)
		{
			GeRenderGroup *renderGroup = (GeRenderGroup *)((int *)((int)skySphere + 1156))[0];
			if (renderGroup != null)
			{
				ReleaseRenderGroup(renderGroup, 1u);
			}
			((int *)((int)skySphere + 1156))[0] = 0;
		}
		// The group handle at 1152 and buffer handle at 1148 are released unconditionally and then
		// set to −1.
		ReleaseGroupHandle(gpRenderer, ((int *)((int)skySphere + 1152))[0]);
		((int *)((int)skySphere + 1152))[0] = -1;
		ReleaseBufferHandle(gpRenderer, ((int *)((int)skySphere + 1148))[0]);
		((int *)((int)skySphere + 1148))[0] = -1;
	}

	/// <summary>
	/// Bytes are stored blue, green, red, alpha at offsets 0 to 3, each converted by ToByteColour.
	/// </summary>
	internal unsafe static ColorRgba *SetRgba(ColorRgba *colour, float red, float green, float blue, float alpha)
	{
		((byte *)colour)[2] = ToByteColour(red);
		((byte *)((int)colour + 1))[0] = ToByteColour(green);
		((byte *)colour)[0] = ToByteColour(blue);
		((byte *)((int)colour + 3))[0] = ToByteColour(alpha);
		return colour;
	}

	internal static void RefreshTripledFactorC()
	{
		TripledFactorC = (float)(3.0 * FactorCSource);
	}

	internal static void RefreshDoubledFactorD()
	{
		DoubledFactorD = (float)(2.0 * FactorDSource);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ShouldSkipSunFlare(cSunFlare *sunFlare)
	{
		return false;
	}

	internal unsafe static cSunFlare.sSunFlareReflection *InitSunFlareReflection(cSunFlare.sSunFlareReflection *reflection)
	{
		((float *)reflection)[0] = 0f;
		((float *)((int)reflection + 4))[0] = 0f;
		((sbyte *)reflection)[8] = 0;
		((sbyte *)((int)reflection + 9))[0] = 0;
		ZeroVector4((libmaths.GeVector4*)(ColorRgbaHdr *)(void*)((int)reflection + 12));
		return reflection;
	}

	internal unsafe static cSunFlare.sSunFlareBitmap *InitSunFlareBitmap(cSunFlare.sSunFlareBitmap *flareBitmap)
	{
		// The name block fills the first 1024 bytes; the int after it is set to −1.
		ClearBitmapName((BitmapName *)(void*)flareBitmap);
		((int *)((int)flareBitmap + 1024))[0] = -1;
		return flareBitmap;
	}

	internal unsafe static void DisposeSunFlare(cSunFlare *sunFlare)
	{
		DisposeEntity((GeEntity *)(void*)sunFlare);
	}

	internal unsafe static GeLensFlareOverlay *InitLensFlareOverlay(GeLensFlareOverlay *overlay)
	{
		ResetUVRectangle((GeUVRectangle *)(void*)((int)overlay + 4));
		ClearRgba((ColorRgba *)(void*)((int)overlay + 20));
		return overlay;
	}

	internal unsafe static void WriteMatrix(BrabeDor.JSONWriter *writer, libmaths.GeMatrix44 *value)
	{
		// Opens an array, writes the matrix through WriteMatrix44 and closes it, so the matrix
		// forms one JSON array value.
		BeginArray(writer);
		WriteMatrix44(writer, value);
		EndArray(writer, true);
	}

	internal unsafe static void SetQuadAlpha(GeQuadPolygon *quad, byte iAlpha)
	{
		// The four colour records sit 32 bytes apart, from byte 24 to 120, and each gets the same
		// alpha.
		SetAlphaChannel((ColorRgba *)(void*)((int)quad + 24), iAlpha);
		SetAlphaChannel((ColorRgba *)(void*)((int)quad + 56), iAlpha);
		SetAlphaChannel((ColorRgba *)(void*)((int)quad + 88), iAlpha);
		SetAlphaChannel((ColorRgba *)(void*)((int)quad + 120), iAlpha);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ApplyViewCamera(GeSceneView *sceneView)
	{
		bool result;
		// Copies the camera matrix of the active scene's manager onto the view's camera; the
		// result is true in every case.
		GeCamera *camera = GetManagerCamera(GetSceneManager(GetActiveScene()));
		SetCameraMatrix(GetSceneCamera(sceneView), GetCameraMatrix(camera));
		result = true;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTourRecordingActive(BrabeDor.CaTourRecording *recording)
	{
		return ((byte *)recording)[1080] != 0;
	}

	internal unsafe static int GetTourFrameTotal(BrabeDor.CaTourRecording *recording)
	{
		int multiplier;
		// The byte at 1080, the flag IsTourRecordingActive tests, doubles the stored total at
		// 1072; e.g. 300 gives 600 while it is set.
		if (((byte *)recording)[1080] != 0)
		{
			multiplier = 2;
		}
		else
		{
			multiplier = 1;
		}
		return *(int *)((int)recording + 1072) * multiplier;
	}

	internal unsafe static int GetTourFrameCount(BrabeDor.CaTourRecording *recording)
	{
		int multiplier;
		// Same doubling rule as GetTourFrameTotal, applied to the count at byte 1068.
		if (((byte *)recording)[1080] != 0)
		{
			multiplier = 2;
		}
		else
		{
			multiplier = 1;
		}
		return *(int *)((int)recording + 1068) * multiplier;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsValidTourHeader(BrabeDor.CaTour.CaTourHeader *header)
	{
		bool result;
		// Needs the first int to equal that exact value and the second to be 0 or 1; the uint cast
		// makes negative values fail the bound.
		if (((int *)header)[0] == -900339842 && (uint)(((int *)((int)header + 4))[0]) <= 1u)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LoadBitmap(libimage.GeBitmap *bitmap, sbyte *pFile, uint fileSize, libimage.GeBitmap.GeFileFormat fileFormat)
	{
		// Forwards to the five-argument overload with false as the final argument.
		return LoadBitmap(bitmap, pFile, fileSize, fileFormat, false);
	}

	internal unsafe static int GetBitmapStride(libimage.GeBitmap *bitmap)
	{
		return ((int *)bitmap)[17];
	}
}
