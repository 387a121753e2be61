/*
 * Most of these helpers read or write fields of native structures at fixed byte offsets instead of
 * through declared members, so every offset here must match the layout of the structure it is
 * applied to. The vector, spherical and colour routines write into a destination pointer (usually
 * named Os) and return that same pointer, so calls can be chained. Several float fields (the
 * derived angle values, and pairs such as ask and asj) are cached copies that change only when
 * their Update routine runs. Colours are stored as bytes in blue, green, red, alpha order and are
 * converted to and from HDR floats. The iterator helpers check their container before reading or
 * stepping through 24-byte entries, and the string helpers split URLs and Windows file paths at
 * their separators.
 */
using Microsoft.VisualC;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Assignment between allocators returns the left operand unchanged and never reads rhs; each
	/// Assign…Allocator below has the same body.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.NodePtrAllocator* AssignNodePtrAllocator(StdTypes.NodePtrAllocator* Os, StdTypes.NodePtrAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.DccCameraAllocator* AssignDccCameraAllocator(StdTypes.DccCameraAllocator* Os, StdTypes.DccCameraAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.AnimationKeyAllocator* AssignAnimationKeyAllocator(StdTypes.AnimationKeyAllocator* Os, StdTypes.AnimationKeyAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.NodeAnimationKeysAllocator* AssignNodeAnimationKeysAllocator(StdTypes.NodeAnimationKeysAllocator* Os, StdTypes.NodeAnimationKeysAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.NodeAnimationAllocator* AssignNodeAnimationAllocator(StdTypes.NodeAnimationAllocator* Os, StdTypes.NodeAnimationAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.DccLightAllocator* AssignDccLightAllocator(StdTypes.DccLightAllocator* Os, StdTypes.DccLightAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.MeshTextureAllocator* AssignMeshTextureAllocator(StdTypes.MeshTextureAllocator* Os, StdTypes.MeshTextureAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.MeshMaterialAllocator* AssignMeshMaterialAllocator(StdTypes.MeshMaterialAllocator* Os, StdTypes.MeshMaterialAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.DccMeshPtrAllocator* AssignDccMeshPtrAllocator(StdTypes.DccMeshPtrAllocator* Os, StdTypes.DccMeshPtrAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.Allocator* AssignTextureSwapAllocator(StdTypes.Allocator* Os, StdTypes.Allocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.ListHeadAllocator* AssignListHeadAllocator(StdTypes.ListHeadAllocator* Os, StdTypes.ListHeadAllocator* rhs)
	{
		return Os;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe StdTypes.TourKeyPtrAllocator* AssignTourKeyPtrAllocator(StdTypes.TourKeyPtrAllocator* Os, StdTypes.TourKeyPtrAllocator* rhs)
	{
		return Os;
	}

	internal static unsafe int GetThumbnailCount(CaGalleryPreferences* a)
	{
		// The count is stored as a 32-bit int at byte 0x74a4 of the preferences block, four bytes
		// before the column count that GetThumbnailColumns reads.
		return *(int*)((byte*)a + 0x74a4);
	}

	internal static unsafe libmaths.GeVector3* ZeroVector3(libmaths.GeVector3* a)
	{
		// The three components are written through SetVector3, and the same pointer is returned so
		// the call can sit inside a larger expression.
		SetVector3(a, 0f, 0f, 0f);
		return a;
	}

	/// <summary>
	/// Returns a pointer into the light itself, not a copy, so writes through the result change the
	/// light; point lights keep their position at the same offset, 0x78.
	/// </summary>
	internal static unsafe libmaths.GeVector3Lite* GetSpotLightPosition(GeSpotLight* a)
	{
		return (libmaths.GeVector3Lite*)((byte*)a + 0x78);
	}

	internal static unsafe libmaths.GeVector3Lite* GetPointLightPosition(GePointLight* a)
	{
		return (libmaths.GeVector3Lite*)((byte*)a + 0x78);
	}

	internal static void UpdateStepSize()
	{
		// ask is a cached triple of asj and stays stale until this runs after asj changes.
		ask = (float)(3.0 * asj);
	}

	/// <summary>
	/// The radius is fixed at 1 by SetSphericalAnglesRaw, so only direction is set; layout is
	/// radius at +0, azimuth at +4, inclination at +8.
	/// </summary>
	internal static unsafe libmaths.GeSpherical3RH* SetSphericalAngles(libmaths.GeSpherical3RH* Os, float azimuth, float inclination)
	{
		SetSphericalAnglesRaw((libmaths.GeSpherical3*)Os, azimuth, inclination);
		return Os;
	}

	internal static unsafe libmaths.GeSpherical3RH* SetSphericalFromVector(libmaths.GeSpherical3RH* Os, libmaths.GeVector3* rhs)
	{
		ZeroSpherical3((libmaths.GeSpherical3*)Os);
		ConvertVectorToSpherical(Os, rhs);
		return Os;
	}

	/// <summary>
	/// Radius is the vector length, inclination at +8 is acosf of z over that length, and azimuth
	/// at +4 is ComputeAtan2(y, x); for (0, 0, 2) the radius is 2 and z/r is 1. A zero-length
	/// vector gives 0/0 in the inclination step.
	/// </summary>
	internal static unsafe libmaths.GeSpherical3RH* ConvertVectorToSpherical(libmaths.GeSpherical3RH* Os, libmaths.GeVector3* rhs)
	{
		*(float*)Os = GetVector3Length(rhs);
		*(float*)((byte*)Os + 0x8) = acosf((float)(((double)GetVector3Z(rhs)) / ((double)*(float*)Os)));
		*(float*)((byte*)Os + 0x4) = ComputeAtan2(GetVector3Y(rhs), GetVector3X(rhs));
		return Os;
	}

	internal static unsafe int GetEntityFlags(GeApplicationEntity* a)
	{
		return *(int*)((byte*)a + 0x30);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreHandlesEqual(libcore.ObjectName* lhs, libcore.ObjectName* rhs)
	{
		// The names count as equal only when CompareName reports 0 for lhs against rhs's raw name
		// bytes.
		return CompareName(lhs, GetNameBytes(rhs)) == 0;
	}

	internal static unsafe void SetGalleriaRelatedOverride(cGalleria* a, [MarshalAs(UnmanagedType.U1)] bool overrideRelated)
	{
		// The environment lives inside the galleria at byte 0x3788, and its name text comes from
		// the bitmap name at 0x10ac in the gallery properties block.
		SetEnvironmentRelatedOverride((cGalleryEnvironment*)((byte*)a + 0x3788), GetBitmapNameText((libcore.BitmapName*)((byte*)GetGalleryPropertiesBlock(a) + 0x10ac)), overrideRelated);
	}

	/// <summary>
	/// Values below l return l, and otherwise values above h return h; with l = 0 and h = 255, -5
	/// gives 0 and 300 gives 255. If l is greater than h, any v below l still yields l.
	/// </summary>
	internal static int ClampInt(int v, int l, int h)
	{
		return ((v >= l) ? ((v <= h) ? v : h) : l);
	}

	internal static byte ToByteColour(float value)
	{
		// Scaling by just under 256 lets 1.0 become 255 (1.0 × 255.999893 = 255.999893), while 0.5
		// gives 127.99 and the clamp folds -0.2 to 0 and 2.0 (511.99) to 255.
		return (byte) ClampInt(TruncateToInt((value * 255.999893f)), 0, 255);
	}

	/// <summary>
	/// Red goes to byte 2, green to byte 1, blue to byte 0 and alpha to byte 3, matching the byte
	/// order that GetRgbaRed and the other readers expect.
	/// </summary>
	internal static unsafe libimage.ColorRgba* ConvertHdrToRgba(libimage.ColorRgba* Os, libimage.ColorRgbaHdr* colour)
	{
		*((byte*)Os + 0x2) = ToByteColour(GetHdrRed(colour));
		*((byte*)Os + 0x1) = ToByteColour(GetHdrGreen(colour));
		*(byte*)Os = ToByteColour(GetHdrBlue(colour));
		*((byte*)Os + 0x3) = ToByteColour(GetHdrAlpha(colour));
		return Os;
	}

	/// <summary>
	/// Each step clears or sets a fixed bit range (bits 0 to 16 cleared, bit 17 set, 18 to 28
	/// cleared, 29 set, then 30 set and 31 cleared), so every bit ends fixed and the word is always
	/// 0x60020000 whatever it held before.
	/// </summary>
	internal static unsafe GeEntityControl* ResetEntityControl(GeEntityControl* Os)
	{
		*(int*)Os = *(int*)Os & -2;
		*(int*)Os = *(int*)Os & -3;
		*(int*)Os = *(int*)Os & -5;
		*(int*)Os = *(int*)Os & -9;
		*(int*)Os = *(int*)Os & -131057;
		*(int*)Os = *(int*)Os | 131072;
		*(int*)Os = *(int*)Os & -262145;
		*(int*)Os = *(int*)Os & -524289;
		*(int*)Os = *(int*)Os & -1048577;
		*(int*)Os = *(int*)Os & -2097153;
		*(int*)Os = *(int*)Os & -4194305;
		*(int*)Os = *(int*)Os & -8388609;
		*(int*)Os = *(int*)Os & -251658241;
		*(int*)Os = *(int*)Os & -268435457;
		*(int*)Os = *(int*)Os | 536870912;
		*(int*)Os = (*(int*)Os & 1073741823) | 1073741824;
		return Os;
	}

	/// <summary>
	/// Only bit 3 changes: the mask -9 clears it, and On shifted left by 3 puts it back, so
	/// IsLightCastingShadow reads the same bit.
	/// </summary>
	internal static unsafe void SetLightCastsShadow(GeLightControl* Os, [MarshalAs(UnmanagedType.U1)] bool On)
	{
		*(int*)Os = (*(int*)Os & -9) | ((On ? 1 : 0) << 3);
	}

	/// <summary>
	/// Only bit 0 changes; -2 masks it out before On is ORed in.
	/// </summary>
	internal static unsafe void SetLightVisible(GeLightControl* Os, [MarshalAs(UnmanagedType.U1)] bool On)
	{
		*(int*)Os = (*(int*)Os & -2) | (On ? 1 : 0);
	}

	/// <summary>
	/// Bit 0 is set, bits 1 to 5 are cleared, and the final mask of 63 drops bits 6 and up, so the
	/// word always ends as exactly 1.
	/// </summary>
	internal static unsafe GeLightControl* ResetLightControl(GeLightControl* Os)
	{
		*(int*)Os = *(int*)Os | 1;
		*(int*)Os = *(int*)Os & -3;
		*(int*)Os = *(int*)Os & -5;
		*(int*)Os = *(int*)Os & -9;
		*(int*)Os = *(int*)Os & -17;
		*(int*)Os = *(int*)Os & -33;
		*(int*)Os = *(int*)Os & 63;
		return Os;
	}

	/// <summary>
	/// Unlike most helpers here, the source comes first and the destination second. The new y is
	/// the negated z and the new z is the negated y, so (1, 2, 3) becomes (1, -3, -2).
	/// </summary>
	internal static unsafe libmaths.GeVector3* NegateVector3YZ(libmaths.GeVector3* rhs, libmaths.GeVector3* Os)
	{
		SetVector3(Os, *(float*)rhs, -*(float*)((byte*)rhs + 0x8), -*(float*)((byte*)rhs + 0x4));
		return Os;
	}

	/// <summary>
	/// Each channel goes through its own setter; nothing is zeroed first, so any bytes outside
	/// those four channels keep their old contents.
	/// </summary>
	internal static unsafe ColorHdr* SetExtendedHdrColour(ColorHdr* Os, float red, float green, float blue, float alpha)
	{
		SetColourRed(Os, red);
		SetColourGreen(Os, green);
		SetColourBlue(Os, blue);
		SetColourAlpha(Os, alpha);
		return Os;
	}

	internal static unsafe libimage.ColorRgbaHdr* SetHdrChannels(libimage.ColorRgbaHdr* Os, float red, float green, float blue, float alpha)
	{
		// The whole four-float block is zeroed before the channel setters run, so no earlier value
		// survives in it.
		ZeroVector4((libmaths.GeVector4*)Os);
		SetHdrRed(Os, red);
		SetHdrGreen(Os, green);
		SetHdrBlue(Os, blue);
		SetHdrAlpha(Os, alpha);
		return Os;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLightCastingShadow(GeLightControl* a)
	{
		// Shift and mask isolate bit 3, the bit SetLightCastsShadow writes and ResetLightControl
		// clears.
		return ((*(int*)a >> 3) & 1) != 0;
	}

	internal static unsafe float GetSphericalInclination(libmaths.GeSpherical3* a)
	{
		return *(float*)((byte*)a + 0x8);
	}

	internal static void UpdateDoubleAtmScale()
	{
		// atn caches twice atm and is only refreshed when this runs.
		atn = (float)(2.0 * atm);
	}

	internal static unsafe float GetSphericalAzimuth(libmaths.GeSpherical3* a)
	{
		return *(float*)((byte*)a + 0x4);
	}

	/// <summary>
	/// The y slot gets the negated z and the z slot gets the unchanged y, so (1, 2, 3) becomes (1,
	/// -3, 2).
	/// </summary>
	internal static unsafe libmaths.GeVector3Lite* NegateVector3LiteY(libmaths.GeVector3Lite* rhs, libmaths.GeVector3Lite* Os)
	{
		SetVectorLite(Os, *(float*)rhs, -*(float*)((byte*)rhs + 0x8), *(float*)((byte*)rhs + 0x4));
		return Os;
	}

	/// <summary>The colour's bytes run blue, green, red, alpha, as SetRgba writes them.</summary>
	internal static unsafe byte GetRgbaRed(libimage.ColorRgba* a)
	{
		return *((byte*)a + 0x2);
	}

	internal static unsafe byte GetRgbaGreen(libimage.ColorRgba* a)
	{
		return *((byte*)a + 0x1);
	}

	/// <summary>
	/// Writes the whole 32-bit word at once; on a little-endian machine 0xFF102030 gives alpha
	/// 0xFF, red 0x10, green 0x20 and blue 0x30.
	/// </summary>
	internal static unsafe libimage.ColorRgba* SetRgbaFromUInt(libimage.ColorRgba* Os, uint colour)
	{
		*(int*)Os = (int) colour;
		return Os;
	}

	internal static unsafe uint GetRgbaAsUInt(libimage.ColorRgba* a)
	{
		return (uint) *(int*)a;
	}

	internal static unsafe void SwapBytes(byte* a, byte* b)
	{
		// If a and b point to the same byte, the value is unchanged.
		byte local = *b;
		*b = *a;
		*a = local;
	}

	internal static unsafe libimage.ColorRgba* GetAmbientLightColour(GeAmbientLightProperties* a, libimage.ColorRgba* Os)
	{
		// Copies the colour at byte 0x34 of the properties as one 32-bit word, so all four
		// channels move together.
		SetRgbaFromUInt(Os, GetRgbaAsUInt((libimage.ColorRgba*)((byte*)a + 0x34)));
		return Os;
	}

	internal static unsafe byte GetRgbaBlue(libimage.ColorRgba* a)
	{
		return *(byte*)a;
	}

	internal static float atan2f(float _Y, float _X)
	{
		return (float) Math.Atan2(_Y, _X);
	}

	/// <summary>
	/// The first argument becomes the Y of Math.Atan2 whatever its parameter name, so
	/// ConvertVectorToSpherical passes y first; ComputeAtan2(1, 0) is about 1.5708.
	/// </summary>
	internal static float ComputeAtan2(float x, float y)
	{
		return atan2f(x, y);
	}

	internal static unsafe float GetVector3Length(libmaths.GeVector3* a)
	{
		// (3, 4, 0) has squared length 25, which is handed to SquareRoot.
		return SquareRoot(GetVector3LengthSquared(a));
	}

	internal static unsafe libmaths.GeVector3* CopyFromSpherical(libmaths.GeVector3* Os, libmaths.GeSpherical3RH* rhs)
	{
		// The conversion writes into Os, the vector, from rhs, the spherical form, which is the
		// reverse of ConvertVectorToSpherical.
		ConvertSphericalToVector(Os, rhs);
		return Os;
	}

	internal static unsafe float GetVector3LengthSquared(libmaths.GeVector3* a)
	{
		// Each product and the sum are done in double and only narrowed to float at the end.
		return (float) ((((double)*(float*)a * (double)*(float*)a) + ((double)*(float*)((byte*)a + 0x4) * (double)*(float*)((byte*)a + 0x4))) + ((double)*(float*)((byte*)a + 0x8) * (double)*(float*)((byte*)a + 0x8)));
	}

	internal static unsafe libmaths.GeSpherical3* SetSphericalAnglesRaw(libmaths.GeSpherical3* Os, float azimuth, float inclination)
	{
		*(float*)Os = 1f;
		*(float*)((byte*)Os + 0x4) = azimuth;
		*(float*)((byte*)Os + 0x8) = inclination;
		return Os;
	}

	internal static unsafe libmaths.GeSpherical3* ZeroSpherical3(libmaths.GeSpherical3* Os)
	{
		*(float*)Os = 0f;
		*(float*)((byte*)Os + 0x4) = 0f;
		*(float*)((byte*)Os + 0x8) = 0f;
		return Os;
	}

	internal static unsafe char* CastToCharPointer(libcore.CoreCharBuffer* a)
	{
		// Reinterprets the buffer's start as UTF-16 chars without copying; the text is valid only
		// if a terminator has been written, as the Copy…ToBuffer helpers do.
		return (char*) a;
	}

	/// <summary>
	/// The buffer holds 64 chars (128 bytes); the last slot at byte 0x7e is zeroed first, and at
	/// most 63 chars are copied, so the text ends in a terminator even when the source is longer.
	/// </summary>
	internal static unsafe libcore.CoreCharBuffer* CopyWideStringToBuffer(libcore.CoreCharBuffer* Os, libcore.GeWideString* v0)
	{
		*(short*)((byte*)Os + 0x7e) = 0;
		wcsncpy_s((char*)Os, 64u, GetWideStringData(v0), 63u);
		return Os;
	}

	internal static unsafe libimage.ColorRgba* SetRgbaFromInt(libimage.ColorRgba* Os, int colour)
	{
		*(int*)Os = colour;
		return Os;
	}

	/// <summary>
	/// With "ab.cd/ef", the first dot is at 2, the slash is 3 past it, and the result is the first
	/// 5 chars, "ab.cd". If there is no dot, a leading dot, or no slash after the first dot, the
	/// whole url is returned.
	/// </summary>
	internal static string GetUrlHostPart(string url)
	{
		int num1 = url.IndexOf(".");
		if (num1 > 0)
		{
			int num = url.Substring(num1).IndexOf("/");
			if (num > 0)
			{
				return url.Substring(0, (num + num1));
			}
		}
		return url;
	}

	/// <summary>
	/// Takes everything after the slash found as in GetUrlHostPart, so "ab.cd/ef" gives "ef"; when
	/// no such slash is found the result is the empty string, not the url.
	/// </summary>
	internal static string GetUrlPathPart(string url)
	{
		int num1 = url.IndexOf(".");
		if (num1 > 0)
		{
			int num = url.Substring(num1).IndexOf("/");
			if (num > 0)
			{
				return url.Substring(((num + num1) + 1));
			}
		}
		return "";
	}

	/// <summary>
	/// Only the backslash separates parts: "C:\dir\a.txt" gives "a.txt", a name with no backslash
	/// comes back whole, and a trailing backslash gives the empty string.
	/// </summary>
	internal static string GetFileNameFromPath(string fullFileName)
	{
		string text1;
		int num = fullFileName.LastIndexOf('\\');
		if (num >= 0)
		{
			text1 = fullFileName.Substring((num + 1));
		}
		else
		{
			text1 = fullFileName;
		}
		return text1;
	}

	internal static unsafe ulong GetFileSize(libcore.GeFile* a)
	{
		// The first int of the file structure is passed as the handle to GetHandleFileSize.
		return GetHandleFileSize(*(int*)a);
	}

	internal static unsafe libcore.GeString* AssignCoreString(libcore.GeString* Os, libcore.GeString* v0)
	{
		AssignStdString((StdTypes.StdStringBase*)Os, (StdTypes.StdStringBase*)v0);
		return Os;
	}

	internal static unsafe void SetPreferenceFlag(CaGalleryPreferences* a, [MarshalAs(UnmanagedType.U1)] bool Param)
	{
		*(int*)((byte*)a + 0x78ec) = Param ? 1 : 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetPreferenceFlag(CaGalleryPreferences* a)
	{
		return *(int*)((byte*)a + 0x78ec) != 0;
	}

	internal static void SetPixelIfInBounds(Bitmap bitmap, int x, int y, Color colour)
	{
		// Coordinates outside the bitmap are ignored rather than raising; for a 100-pixel-wide
		// bitmap, x = 100 is skipped.
		if (((x >= 0) && ((y >= 0) && (x < bitmap.Width))) && (y < bitmap.Height))
		{
			bitmap.SetPixel(x, y, colour);
		}
	}

	internal static float ClampFloat(float v, float l, float h)
	{
		// A NaN value fails both comparisons and comes back as l.
		return ( (((double) v) >= ((double) l)) ? ( (((double) v) <= ((double) h)) ? v : h ) : l );
	}

	internal static unsafe byte GetRgbaAlpha(libimage.ColorRgba* a)
	{
		return *((byte*)a + 0x3);
	}

	internal static unsafe libimage.ColorRgbaHdr* SetHdrFromRgba(libimage.ColorRgbaHdr* Os, libimage.ColorRgba* colour)
	{
		ZeroVector4((libmaths.GeVector4*)Os);
		// num1 is 1/255, so byte 255 becomes 1.0 and 128 about 0.502.
		float num1 = 0.003921569f;
		// Red (byte 2) goes to the HDR red at +8 and blue (byte 0) to the HDR blue at +0, the
		// reverse of ConvertHdrToRgba.
		SetHdrRed(Os, ((float) ((GetRgbaRed(colour) * ((double) num1)))));
		SetHdrGreen(Os, ((float) ((GetRgbaGreen(colour) * ((double) num1)))));
		SetHdrBlue(Os, ((float) ((GetRgbaBlue(colour) * ((double) num1)))));
		SetHdrAlpha(Os, ((float) ((GetRgbaAlpha(colour) * ((double) num1)))));
		return Os;
	}

	internal static float MaxFloat(float a, float b)
	{
		// Ties and a NaN in either argument return b, because the comparison is false.
		return ( (((double) a) > ((double) b)) ? a : b );
	}

	internal static unsafe libimage.ColorRgba* ClearRgba(libimage.ColorRgba* Os)
	{
		*(int*)Os = 0;
		return Os;
	}

	internal static void UpdateDegreesPerRadian()
	{
		// degreesPerRadian holds 180/degreeConversionPi and must be refreshed after degreeConversionPi changes. RadiansToDegrees uses it.
		degreesPerRadian = (float)(180.0 / degreeConversionPi);
	}

	/// <summary>
	/// With degreeConversionPi at π, 1.5708 radians comes out as about 90.
	/// </summary>
	internal static float RadiansToDegrees(float a)
	{
		return (float) (((double) a) * degreesPerRadian);
	}

	internal static void UpdateRadiansPerDegree()
	{
		// With degreeConversionPi at π this caches about 0.0174533.
		radiansPerDegree = (float)(degreeConversionPi / 180.0);
	}

	/// <summary>
	/// A ten-char name buffer: the terminator slot at byte 0x12 (char 9) is zeroed and at most 9
	/// chars are copied.
	/// </summary>
	internal static unsafe libcore.CoreNameBuffer* CopyWideStringToNameBuffer(libcore.CoreNameBuffer* Os, libcore.GeWideString* v0)
	{
		*(short*)((byte*)Os + 0x12) = 0;
		wcsncpy_s((char*)Os, 10u, GetWideStringData(v0), 9u);
		return Os;
	}

	internal static unsafe libaudio.GeAudioPropertiesLibrary* GetAudioPropertiesLibrary(libaudio.GeAudioManager* Os)
	{
		// Returns a pointer into the manager at byte 4, not a separate object.
		return (libaudio.GeAudioPropertiesLibrary*)((byte*)Os + 0x4);
	}

	internal static void UpdateScaleA()
	{
		// awa caches three times avz; UpdateScaleD, UpdateScaleG and UpdateScaleJ follow the same
		// pattern for their own fields.
		awa = (float)(3.0 * avz);
	}

	internal static void UpdateScaleD()
	{
		awd = (float)(3.0 * awc);
	}

	/// <summary>
	/// The control enum is stored as an int at +0 and the scale as a float at +4.
	/// </summary>
	internal static unsafe libdcc.GeConversionParameters* SetConversionParameters(libdcc.GeConversionParameters* Os, libdcc.GeConversionControl control, float scale)
	{
		*(int*)Os = (int) control;
		*(float*)((byte*)Os + 0x4) = scale;
		return Os;
	}

	internal static void UpdateScaleG()
	{
		awg = (float)(3.0 * awf);
	}

	internal static unsafe int GetThumbnailColumns(CaGalleryPreferences* a)
	{
		return *(int*)((byte*)a + 0x74a8);
	}

	internal static void UpdateScaleJ()
	{
		awj = (float)(3.0 * awi);
	}

	internal static float IntToFloat(int IntToConvert)
	{
		// Values beyond 2^24 lose precision: 16777217 becomes 16777216.
		return (float) ((float) IntToConvert);
	}

	/// <summary>
	/// Layout used by these helpers: width int at +0, height at +4, bits per pixel at +8,
	/// full-screen bool at +0xc, then four floats from +0x10.
	/// </summary>
	internal static unsafe int GetDisplayWidth(GeDisplayCharacteristics* a)
	{
		return *(int*)a;
	}

	internal static unsafe int GetDisplayHeight(GeDisplayCharacteristics* a)
	{
		return *(int*)((byte*)a + 0x4);
	}

	internal static unsafe int GetDisplayBitsPerPixel(GeDisplayCharacteristics* a)
	{
		return *(int*)((byte*)a + 0x8);
	}

	/// <summary>
	/// Stores the device aspect and its reciprocal, then divides the aspect by width over height
	/// and stores that factor and its reciprocal. At 1024 × 768 with aspect 1.7778, the pixel ratio
	/// is 1.3333 and the factor is 1.3333. A zero height or zero aspect produces infinite floats
	/// rather than an exception.
	/// </summary>
	internal static unsafe void SetDisplayAspectRatio(GeDisplayCharacteristics* a, float aspectRatio)
	{
		*(float*)((byte*)a + 0x10) = aspectRatio;
		*(float*)((byte*)a + 0x14) = (float) (1.0 / *(float*)((byte*)a + 0x10));
		float local1 = (float) ((double)IntToFloat(*(int*)a) / (double)IntToFloat(*(int*)((byte*)a + 0x4)));
		*(float*)((byte*)a + 0x18) = (float) (*(float*)((byte*)a + 0x10) / ((double) local1));
		*(float*)((byte*)a + 0x1c) = (float) (1.0 / *(float*)((byte*)a + 0x18));
	}

	internal static unsafe void SetDisplayCharacteristics(GeDisplayCharacteristics* a, int Width, int Height, int BitsPerPixel, [MarshalAs(UnmanagedType.U1)] bool UseFullScreen, float InDeviceAspect)
	{
		*(int*)a = Width;
		*(int*)((byte*)a + 0x4) = Height;
		*(int*)((byte*)a + 0x8) = BitsPerPixel;
		*(bool*)((byte*)a + 0xc) = UseFullScreen;
		// This must come after width and height are written, because SetDisplayAspectRatio reads
		// them to compute the pixel ratio.
		SetDisplayAspectRatio(a, InDeviceAspect);
	}

	/// <summary>
	/// Same body as GetUrlHostPart, so "ab.cd/ef" gives "ab.cd".
	/// </summary>
	internal static string GetUrlRootPart(string url)
	{
		int num1 = url.IndexOf(".");
		if (num1 > 0)
		{
			int num = url.Substring(num1).IndexOf("/");
			if (num > 0)
			{
				return url.Substring(0, (num + num1));
			}
		}
		return url;
	}

	/// <summary>
	/// Same body as GetUrlPathPart: "ab.cd/ef" gives "ef", and a url without a slash after its
	/// first dot gives the empty string.
	/// </summary>
	internal static string GetUrlRemainderPart(string url)
	{
		int num1 = url.IndexOf(".");
		if (num1 > 0)
		{
			int num = url.Substring(num1).IndexOf("/");
			if (num > 0)
			{
				return url.Substring(((num + num1) + 1));
			}
		}
		return "";
	}

	/// <summary>
	/// The derived angle values are cached floats, recalculated from derivedAnglesPi only when these routines
	/// run.
	/// </summary>
	internal static void UpdatePiOver180()
	{
		// With derivedAnglesPi at π, piOver180 is about 0.0174533, oneEightyOverPi about 57.2958,
		// twoTimesPi about 6.2832, halfPi about 1.5708 and twoOverPi about 0.6366.
		piOver180 = (float)(derivedAnglesPi / 180.0);
	}

	internal static void Update180OverPi()
	{
		oneEightyOverPi = (float)(180.0 / derivedAnglesPi);
	}

	internal static void UpdateTwoPi()
	{
		twoTimesPi = (float)(2.0 * derivedAnglesPi);
	}

	internal static void UpdateHalfPi()
	{
		halfPi = (float)(derivedAnglesPi / 2.0);
	}

	internal static void UpdateTwoOverPi()
	{
		twoOverPi = (float)(2.0 / derivedAnglesPi);
	}

	internal static void UpdateTripleAyi()
	{
		// ayg caches three times ayi.
		ayg = (float)(3.0 * ayi);
	}

	internal static unsafe libimage.ColorRgbaHdr* SetHdrGreyscale(libimage.ColorRgbaHdr* Os, float greyScale)
	{
		// Zeroing first clears the whole four-float block; then red, green and blue get the same
		// value and alpha is 1, so 0.5 gives (0.5, 0.5, 0.5, 1).
		ZeroVector4((libmaths.GeVector4*)Os);
		*(float*)((byte*)Os + 0x8) = greyScale;
		*(float*)((byte*)Os + 0x4) = greyScale;
		*(float*)Os = greyScale;
		*(float*)((byte*)Os + 0xc) = 1f;
		return Os;
	}

	/// <summary>
	/// Writes nothing; the sphere's memory is left as it was.
	/// </summary>
	internal static unsafe void ResetSphere(libmaths.GeSphere* Os)
	{
	}

	internal static void CopyAykToAxr()
	{
		axr = ayk;
	}

	/// <summary>
	/// The value array pointer lives at +0x20, its capacity in floats at +0x24, and the type at
	/// +0x1c. The array is replaced only when it is too small, so it never shrinks: after a
	/// Matrix44 (16 floats, 64 bytes), a later Float reuses the 16-slot array and copies 4 bytes.
	/// pValue must hold at least count floats.
	/// </summary>
	internal static unsafe void SetParameterValues(GeRenderEffect.GeParameter* a, float* pValue, GeRenderEffect.GeParameter.GeType type)
	{
		int count = GetParameterValueCount(a, type);
		if (*(int*)((byte*)a + 0x24) < count)
		{
			if (*(int*)((byte*)a + 0x20) != 0)
			{
				DeleteArrayBlock(*(int*)((byte*)a + 0x20));
				*(int*)((byte*)a + 0x20) = 0;
			}
			*(int*)((byte*)a + 0x24) = count;
			// Counts above 0x3FFFFFFF would overflow count × 4, so they request -1 instead.
			int local = ((uint)count <= 1073741823u) ? (count * 4) : -1;
			int local2 = (int) NewArray((uint)local);
			*(int*)((byte*)a + 0x20) = local2;
		}
		*(int*)((byte*)a + 0x1c) = (int) type;
		// An unrecognised type gives a count of 0, so the type is still recorded but no bytes are
		// copied.
		memcpy((void*)*(int*)((byte*)a + 0x20), pValue, (uint)(count * 4));
	}

	internal static unsafe int GetParameterValueCount(GeRenderEffect.GeParameter* a, GeRenderEffect.GeParameter.GeType type)
	{
		// Float, Vector4 and Matrix44 map to 1, 4 and 16 floats; any other type maps to 0.
		switch (type)
		{
			case GeRenderEffect.GeParameter.GeType.Float:
			{
				return 1;
			}
			case GeRenderEffect.GeParameter.GeType.Vector4:
			{
				return 4;
			}
			case GeRenderEffect.GeParameter.GeType.Matrix44:
			{
				return 16;
			}
		}
		return 0;
	}

	/// <summary>
	/// Only the int at +0, the int at +0x34 and the byte at +0x38 are written; the rest of the
	/// descriptor keeps its old bytes.
	/// </summary>
	internal static unsafe libimage.GeBitmap.GePixelFormatDescriptor* ResetPixelFormatDescriptor(libimage.GeBitmap.GePixelFormatDescriptor* Os)
	{
		*(int*)Os = 8;
		*(int*)((byte*)Os + 0x34) = 0;
		*(sbyte*)((byte*)Os + 0x38) = 0;
		return Os;
	}

	/// <summary>
	/// Each field is written one by one; the HDR colour at +4 covers four floats through +0x13,
	/// which is why the next field starts at +0x14.
	/// </summary>
	internal static unsafe libimage.GeBitmap.GeRawDevelopment* ResetRawDevelopment(libimage.GeBitmap.GeRawDevelopment* Os)
	{
		*(int*)Os = 0;
		SetHdrGreyscale((libimage.ColorRgbaHdr*)((byte*)Os + 0x4), 1f);
		*(int*)((byte*)Os + 0x14) = 0;
		*(float*)((byte*)Os + 0x18) = 0f;
		*(int*)((byte*)Os + 0x1c) = 0;
		*(sbyte*)((byte*)Os + 0x20) = 0;
		*(int*)((byte*)Os + 0x24) = 0;
		*(int*)((byte*)Os + 0x28) = 1;
		*(int*)((byte*)Os + 0x2c) = 0;
		*(float*)((byte*)Os + 0x30) = 0f;
		*(float*)((byte*)Os + 0x34) = 2.4f;
		*(float*)((byte*)Os + 0x38) = 12.92f;
		*(int*)((byte*)Os + 0x3c) = 0;
		return Os;
	}

	internal static void ShowIabProcessDialog()
	{
		// The dialog is modal and owned by the application form; its two texts come from
		// localisation keys, and gxy is the work delegate.
		new BrabeDor.ProcessForm(GetLocalizedText("IAB-56"), GetLocalizedText("IAB-57"), false, false, true, new BrabeDor.ProcessForm.ProcessDelegate(gxy)).ShowDialog(BrabeDor.ApplicationForm.Get());
	}

	internal static void ShowSecondProcessDialog()
	{
		// Unlike ShowIabProcessDialog, no owner window is passed, the first flag is true, and gyb
		// is the work delegate.
		new BrabeDor.ProcessForm(GetLocalizedText("IAB-58"), GetLocalizedText("IAB-59"), true, false, true, new BrabeDor.ProcessForm.ProcessDelegate(gyb)).ShowDialog();
	}

	internal static unsafe D3D9Transforms* GetD3D9Transforms(D3D9RenderManager* a)
	{
		// Returns a pointer into the render manager at byte 0x260, not a copy.
		return (D3D9Transforms*)((byte*)a + 0x260);
	}

	internal static unsafe libcore.ObjectName* GetIteratorValue(StdTypes.EntryIteratorRef* Os)
	{
		return GetIteratorCurrent((StdTypes.EntryIterator*)Os);
	}

	internal static unsafe StdTypes.EntryIteratorRef* AdvanceIterator(StdTypes.EntryIteratorRef* Os)
	{
		IncrementIterator((StdTypes.EntryIterator*)Os);
		return Os;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(StdTypes.EntryIterator* lhs, StdTypes.EntryIterator* _Right)
	{
		return !IteratorEquals(lhs, _Right);
	}

	/// <summary>
	/// The entry pointer is held at byte 4 and compared, as unsigned, with the container's end
	/// pointer at +0x10. A detached or past-the-end iterator reports an invalid parameter before
	/// the pointer is returned.
	/// </summary>
	internal static unsafe libcore.ObjectName* GetIteratorCurrent(StdTypes.EntryIterator* a)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)a))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)*(int*)((byte*)a + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)a) + 0x10))
		{
			_invalid_parameter_noinfo();
		}
		return (libcore.ObjectName*)*(int*)((byte*)a + 4);
	}

	/// <summary>
	/// The same two checks run before stepping, then the position moves forward one 24-byte entry.
	/// </summary>
	internal static unsafe StdTypes.EntryIterator* IncrementIterator(StdTypes.EntryIterator* Os)
	{
		if (!HasContainer((StdTypes._Iterator_base_aux*)Os))
		{
			_invalid_parameter_noinfo();
		}
		if ((uint)*(int*)((byte*)Os + 4) >= (uint)*(int*)((byte*)GetIteratorContainer((StdTypes._Iterator_base_aux*)Os) + 0x10))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)Os + 4) += 0x18;
		return Os;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(StdTypes.EntryIterator* a, StdTypes.EntryIterator* _Right)
	{
		// Comparing iterators that fail the HasContainer or IteratorBaseEquals checks reports an invalid parameter before
		// the positions are compared.
		if (!HasContainer((StdTypes._Iterator_base_aux*)a) || !IteratorBaseEquals((StdTypes._Iterator_base_aux*)a, (StdTypes._Iterator_base_aux*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		// Only the position pointers at byte 4 decide equality.
		return *(int*)((byte*)a + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static void UpdateTwoAyy()
	{
		// ayz caches twice ayy.
		ayz = (float)(2.0 * ayy);
	}

	/// <summary>
	/// A box holds its minimum corner at +0 and its maximum at +0x10, each a 16-byte vector.
	/// </summary>
	internal static unsafe libmaths.GeVector3* GetBoxMaxPoint(libmaths.GeAxisAlignedBox* a)
	{
		return (libmaths.GeVector3*)((byte*)a + 0x10);
	}

	internal static unsafe libmaths.GeVector3* GetBoxMinPoint(libmaths.GeAxisAlignedBox* a)
	{
		return (libmaths.GeVector3*)a;
	}

	/// <summary>
	/// Writes nothing; ZeroAxisAlignedBox is the routine that clears both corners.
	/// </summary>
	internal static unsafe void ResetAxisAlignedBox(libmaths.GeAxisAlignedBox* a)
	{
	}

	internal static unsafe libmaths.GeAxisAlignedBox* ZeroAxisAlignedBox(libmaths.GeAxisAlignedBox* a)
	{
		ClearVector3((libmaths.GeVector3*)a);
		ClearVector3((libmaths.GeVector3*)((byte*)a + 0x10));
		return a;
	}

	/// <summary>
	/// Os = a + rhs. All three sums are computed before SetVector3 writes, so Os may be the same
	/// vector as a or rhs.
	/// </summary>
	internal static unsafe libmaths.GeVector3* AddVector3(libmaths.GeVector3* a, libmaths.GeVector3* Os, libmaths.GeVector3* rhs)
	{
		SetVector3(Os, (float)((double)*(float*)a + (double)*(float*)rhs), (float)((double)*(float*)((byte*)a + 4) + (double)*(float*)((byte*)rhs + 4)), (float)((double)*(float*)((byte*)a + 8) + (double)*(float*)((byte*)rhs + 8)));
		return Os;
	}

	internal static unsafe void SetVector3Z(libmaths.GeVector3* a, float v0)
	{
		*(float*)((byte*)a + 8) = v0;
	}

	internal static unsafe void SetVector3Y(libmaths.GeVector3* a, float v0)
	{
		*(float*)((byte*)a + 4) = v0;
	}

	internal static unsafe void SetVector3X(libmaths.GeVector3* a, float v0)
	{
		*(float*)a = v0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGalleriaFlagSet(cGalleria* a)
	{
		// Any non-zero byte at 0x3f counts as set.
		return *((byte*)a + 0x3f) != 0;
	}

	internal static unsafe libmaths.GeVector3* ScaleVector3(libmaths.GeVector3* a, libmaths.GeVector3* Os, float rhs)
	{
		// Each component of a is multiplied by rhs and written to Os, which may be the same vector
		// as a.
		SetVector3(Os, (float)((double)*(float*)a * (double)rhs), (float)((double)*(float*)((byte*)a + 4) * (double)rhs), (float)((double)*(float*)((byte*)a + 8) * (double)rhs));
		return Os;
	}

	internal static unsafe void TransformVector3Lite(libmaths.GeMatrix44* a, libmaths.GeVector3Lite* source, libmaths.GeVector3Lite* destination)
	{
		// The Lite vectors are passed as bare float pointers, so destination must have room for
		// the floats TransformPoint3DRaw writes.
		TransformPoint3DRaw(a, (float*)source, (float*)destination);
	}

	internal static unsafe libmaths.GeVector3Lite* ScaleVector3Lite(libmaths.GeVector3Lite* a, libmaths.GeVector3Lite* Os, float rhs)
	{
		SetVectorLite(Os, (float)((double)*(float*)a * (double)rhs), (float)((double)*(float*)((byte*)a + 4) * (double)rhs), (float)((double)*(float*)((byte*)a + 8) * (double)rhs));
		return Os;
	}

	internal static void UpdateTripleAzb()
	{
		// azc caches three times azb.
		azc = (float)(3.0 * azb);
	}

	internal static unsafe libmaths.GeVector3* CrossVector3(libmaths.GeVector3* a, libmaths.GeVector3* Os, libmaths.GeVector3* rhs)
	{
		// Os = a × rhs, with Os in the middle of the parameters. (1, 0, 0) × (0, 1, 0) gives x =
		// 0·0 − 0·1 = 0, y = 0·0 − 1·0 = 0 and z = 1·1 − 0·0 = 1.
		SetVector3(Os, (float)(((double)*(float*)((byte*)a + 4) * (double)*(float*)((byte*)rhs + 8)) - ((double)*(float*)((byte*)a + 8) * (double)*(float*)((byte*)rhs + 4))), (float)(((double)*(float*)((byte*)a + 8) * (double)*(float*)rhs) - ((double)*(float*)a * (double)*(float*)((byte*)rhs + 8))), (float)(((double)*(float*)a * (double)*(float*)((byte*)rhs + 4)) - ((double)*(float*)((byte*)a + 4) * (double)*(float*)rhs)));
		return Os;
	}

	/// <summary>
	/// Components are copied as raw 32-bit words, so float bit patterns pass through unchanged, and
	/// the fourth slot at +0xc, which a Lite vector lacks, is set to zero.
	/// </summary>
	internal static unsafe libmaths.GeVector3* CopyVector3LiteToVector3(libmaths.GeVector3* a, libmaths.GeVector3Lite* rhs)
	{
		*(int*)a = *(int*)rhs;
		*(int*)((byte*)a + 4) = *(int*)((byte*)rhs + 4);
		*(int*)((byte*)a + 8) = *(int*)((byte*)rhs + 8);
		*(int*)((byte*)a + 0x0c) = 0;
		return a;
	}

	internal static unsafe float GetVector3LiteLengthSquared(libmaths.GeVector3Lite* a)
	{
		return (float)((((double)*(float*)a * (double)*(float*)a) + ((double)*(float*)((byte*)a + 4) * (double)*(float*)((byte*)a + 4))) + ((double)*(float*)((byte*)a + 8) * (double)*(float*)((byte*)a + 8)));
	}

	internal static unsafe float NormalizeVector3Lite(libmaths.GeVector3Lite* a)
	{
		// A squared length of 25 for (3, 0, 4) is the input to the threshold test below.
		float num1 = GetVector3LiteLengthSquared(a);
		// Vectors whose squared length is at or below NormalizeThresholdVector3Lite are left unchanged, and their squared
		// length is returned. Otherwise the components are scaled by InverseSquareRoot of the squared
		// length, and that factor is returned.
		if (num1 > NormalizeThresholdVector3Lite)
		{
			num1 = InverseSquareRoot(num1);
			*(float*)a = (float)((double)*(float*)a * (double)num1);
			*(float*)((byte*)a + 4) = (float)((double)*(float*)((byte*)a + 4) * (double)num1);
			*(float*)((byte*)a + 8) = (float)((double)*(float*)((byte*)a + 8) * (double)num1);
		}
		return num1;
	}

	internal static unsafe libmaths.GeVector3Lite* CrossVector3Lite(libmaths.GeVector3Lite* a, libmaths.GeVector3Lite* Os, libmaths.GeVector3Lite* rhs)
	{
		// Same formula as CrossVector3 but on the 12-byte Lite vectors.
		SetVectorLite(Os, (float)(((double)*(float*)((byte*)a + 4) * (double)*(float*)((byte*)rhs + 8)) - ((double)*(float*)((byte*)a + 8) * (double)*(float*)((byte*)rhs + 4))), (float)(((double)*(float*)((byte*)a + 8) * (double)*(float*)rhs) - ((double)*(float*)a * (double)*(float*)((byte*)rhs + 8))), (float)(((double)*(float*)a * (double)*(float*)((byte*)rhs + 4)) - ((double)*(float*)((byte*)a + 4) * (double)*(float*)rhs)));
		return Os;
	}

	internal static unsafe libmaths.GeVector3Lite* SubtractVector3Lite(libmaths.GeVector3Lite* a, libmaths.GeVector3Lite* Os, libmaths.GeVector3Lite* rhs)
	{
		// Os = a − rhs, so (5, 3, 1) − (1, 1, 1) gives (4, 2, 0).
		SetVectorLite(Os, (float)((double)*(float*)a - (double)*(float*)rhs), (float)((double)*(float*)((byte*)a + 4) - (double)*(float*)((byte*)rhs + 4)), (float)((double)*(float*)((byte*)a + 8) - (double)*(float*)((byte*)rhs + 8)));
		return Os;
	}
}
