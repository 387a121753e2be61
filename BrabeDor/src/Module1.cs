/*
 * Reads and copies fields of native engine structures through raw pointers at fixed byte offsets.
 * It also holds managed helpers for licensing, undo state, bitmap conversion, video extensions and
 * ribbon layout. Each vector accessor reads begin and end pointers at offsets 12 and 16, gets the
 * count from their byte distance divided by the element size, and checks an index against that
 * count before indexing. Copy helpers return the destination, and CopyLightModel is built from the
 * name, string, quaternion and vector copy helpers. Names are compared as null-terminated byte
 * strings with strcmp.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;


internal unsafe partial class Module1
{
	/// <summary>
	/// True only when the name stored 24 bytes into the entity matches pSubClass exactly;
	/// IsEntityClass compares the name at offset 0 instead.
	/// </summary>
	internal static bool IsEntityOfClass(GeApplicationEntity* pEntity, sbyte* pSubClass)
	{
		return EqualsName((libcore.ObjectName*)((byte*)pEntity + 24), pSubClass);
	}
	internal static GeEntity* GetEntityOwner(GeApplicationEntity* a)
	{
		// Reads a 32-bit integer at offset 56 and uses it as a pointer, so this layout assumes
		// 32-bit pointers.
		return (GeEntity*)*(int*)((byte*)a + 56);
	}
	internal static CaLightModelV4* CopyLightModel(CaLightModelV4* a, CaLightModelV4* rhs)
	{
		// Field layout traced by offset: 1024-byte wide name, 24-byte name at 1024, 16-byte
		// quaternion at 1048, 12-byte vectors at 1064 and 1076, an int at 1088, vectors at 1092
		// and 1104, floats at 1116 and 1120, parent object at 1124.
		CopyFixedWideNameBlock((libcore.BitmapName*)a, (libcore.BitmapName*)rhs);
		CopyFixedName((libcore.ObjectName*)((byte*)a + 1024), (libcore.ObjectName*)((byte*)rhs + 1024));
		CopyQuaternion((libmaths.GeQuaternion*)((byte*)a + 1048), (libmaths.GeQuaternion*)((byte*)rhs + 1048));
		CopyVector3((libmaths.GeVector3Lite*)((byte*)a + 1064), (libmaths.GeVector3Lite*)((byte*)rhs + 1064));
		CopyVector3((libmaths.GeVector3Lite*)((byte*)a + 1076), (libmaths.GeVector3Lite*)((byte*)rhs + 1076));
		*(int*)((byte*)a + 1088) = *(int*)((byte*)rhs + 1088);
		CopyVector3((libmaths.GeVector3Lite*)((byte*)a + 1092), (libmaths.GeVector3Lite*)((byte*)rhs + 1092));
		CopyVector3((libmaths.GeVector3Lite*)((byte*)a + 1104), (libmaths.GeVector3Lite*)((byte*)rhs + 1104));
		*(float*)((byte*)a + 1116) = *(float*)((byte*)rhs + 1116);
		*(float*)((byte*)a + 1120) = *(float*)((byte*)rhs + 1120);
		// The parent object part is initialised from the source rather than copied field by field
		// here.
		InitParentObject((BrabeDor.CaParentObject*)((byte*)a + 1124), (BrabeDor.CaParentObject*)((byte*)rhs + 1124));
		return a;
	}
	internal static bool EqualsName(libcore.ObjectName* a, sbyte* pSubClass)
	{
		// strcmp gives zero only for byte-identical strings, so the match is case-sensitive.
		return CompareName(a, pSubClass) == 0;
	}
	internal static uint GetElementCount(StdTypes.EntityPointerVector* a)
	{
		// Subtraction binds tighter than the shift; begin 1000 and end 1012 give 12 >> 2 = 3
		// four-byte pointers.
		return (uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12) >> 2);
	}
	internal static GeApplicationEntity** GetElementAt(StdTypes.EntityPointerVector* a, uint _Pos)
	{
		// An index equal to or past the count goes to _invalid_parameter_noinfo before the element
		// address is computed.
		if (_Pos >= GetElementCount(a))
		{
			_invalid_parameter_noinfo();
		}
		return (GeApplicationEntity**)((byte*)*(int*)((byte*)a + 12) + _Pos * 4u);
	}
	internal static int CompareName(libcore.ObjectName* a, sbyte* v0)
	{
		return strcmp(GetNameChars(a), v0);
	}
	internal static sbyte* GetNameChars(libcore.ObjectName* a)
	{
		return (sbyte*)a;
	}
	internal static GeRenderGroup* GetRenderGroup(GeMeshGeometry* a)
	{
		return *(GeRenderGroup**)((byte*)a + 12);
	}
	internal static ushort GetGroupFlags(GeRenderGroup* a)
	{
		return *(ushort*)((byte*)a + 4);
	}
	internal static int GetIndexCount(GeMeshGeometry* a)
	{
		return *(int*)((byte*)a + 8);
	}
	internal static GeMeshGeometry* GetGeometryAt(StdTypes.GeometryVector* a, uint _Pos)
	{
		if (_Pos >= GetGeometryCount(a))
		{
			_invalid_parameter_noinfo();
		}
		// Geometry entries are 20 bytes apiece, so index 2 lands 40 bytes past begin.
		return (GeMeshGeometry*)(*(byte**)((byte*)a + 12) + _Pos * 20u);
	}
	internal static GeMeshGeometry.GeType GetGeometryType(GeMeshGeometry* a)
	{
		return (GeMeshGeometry.GeType)(*(int*)a);
	}
	internal static uint GetGeometryCount(StdTypes.GeometryVector* a)
	{
		// A 60-byte span between begin and end gives 3 geometries.
		return (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 20);
	}
	internal static StdTypes.GeometryVector* GetGeometries(GeMeshNode* a)
	{
		// Returns a pointer into the node itself, since the vector is embedded at offset 112.
		return (StdTypes.GeometryVector*)((byte*)a + 112);
	}
	internal static GeMeshNode* GetNodeAt(StdTypes.NodeVector* a, uint _Pos)
	{
		if (_Pos >= GetNodeCount(a))
		{
			_invalid_parameter_noinfo();
		}
		// Node entries are 136 bytes, matching the divisor in GetNodeCount.
		return (GeMeshNode*)(*(byte**)((byte*)a + 12) + _Pos * 136u);
	}
	internal static GeMeshNode* GetNode(GeMesh* a, int nodeIndex)
	{
		// A negative nodeIndex becomes a very large uint after the cast, so it fails the bounds
		// check in GetNodeAt.
		return GetNodeAt((StdTypes.NodeVector*)((byte*)a + 40), (uint)nodeIndex);
	}
	internal static uint GetNodeCount(StdTypes.NodeVector* a)
	{
		return (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 136);
	}
	internal static int GetNodeCountAsInt(GeMesh* a)
	{
		return (int)GetNodeCount((StdTypes.NodeVector*)((byte*)a + 40));
	}
	internal static GeMesh* GetMeshOfRenderer(GeMeshRenderer* a)
	{
		return *(GeMesh**)((byte*)a + 8);
	}
	internal static GeMeshRenderer* GetRendererOfEntity(GeEntity* a)
	{
		return *(GeMeshRenderer**)((byte*)a + 24);
	}
	internal static GeAtomPhysicsProperties* CopyPhysicsProperties(GeAtomPhysicsProperties* a, GeAtomPhysicsProperties* b)
	{
		// Copies 40 bytes in total: position, rotation at 12, floats at 28 and 32, and an int at
		// 36.
		CopyVector3((libmaths.GeVector3Lite*)a, (libmaths.GeVector3Lite*)b);
		CopyQuaternion((libmaths.GeQuaternion*)((byte*)a + 12), (libmaths.GeQuaternion*)((byte*)b + 12));
		*(float*)((byte*)a + 28) = *(float*)((byte*)b + 28);
		*(float*)((byte*)a + 32) = *(float*)((byte*)b + 32);
		*(int*)((byte*)a + 36) = *(int*)((byte*)b + 36);
		return a;
	}
	internal static char* GetWideChars(libcore.FixedWideString* a)
	{
		return (char*)a;
	}
	internal static libcore.FixedWideString* CopyFixedWideString(libcore.FixedWideString* a, libcore.FixedWideString* v0)
	{
		*(short*)((byte*)a + 1022) = 0;
		wcsncpy_s((char*)a, 512u, GetWideChars(v0), 511u);
		return a;
	}
	internal static libcore.BitmapName* CopyFixedWideNameBlock(libcore.BitmapName* a, libcore.BitmapName* b)
	{
		CopyFixedWideString((libcore.FixedWideString*)a, (libcore.FixedWideString*)b);
		return a;
	}
	internal static sbyte* GetNameBytes(libcore.ObjectName* a)
	{
		return (sbyte*)a;
	}
	internal static libcore.ObjectName* CopyFixedName(libcore.ObjectName* a, libcore.ObjectName* v0)
	{
		*(sbyte*)((byte*)a + 23) = 0;
		strncpy_s((sbyte*)a, 24u, GetNameBytes(v0), 23u);
		return a;
	}
	internal static libmaths.GeVector3Lite* CopyVector3(libmaths.GeVector3Lite* a, libmaths.GeVector3Lite* rhs)
	{
		*(float*)a = *(float*)rhs;
		*(float*)((byte*)a + 4) = *(float*)((byte*)rhs + 4);
		*(float*)((byte*)a + 8) = *(float*)((byte*)rhs + 8);
		return a;
	}
	internal static libmaths.GeQuaternion* CopyQuaternion(libmaths.GeQuaternion* a, libmaths.GeQuaternion* rhs)
	{
		*(float*)a = *(float*)rhs;
		*(float*)((byte*)a + 4) = *(float*)((byte*)rhs + 4);
		*(float*)((byte*)a + 8) = *(float*)((byte*)rhs + 8);
		*(float*)((byte*)a + 12) = *(float*)((byte*)rhs + 12);
		return a;
	}
	internal static GeGeneralStatic* GetPointLightGeneral(CaGalleryPointLight* a)
	{
		return *(GeGeneralStatic**)((byte*)a + 144);
	}
	internal static GeGeneralStatic* GetSpotLightGeneral(CaGallerySpotLight* a)
	{
		return *(GeGeneralStatic**)((byte*)a + 168);
	}
	internal static bool IsLightDescriptorLess(CaLightDescriptor* a, CaLightDescriptor* rhs)
	{
		// Strict ordering by the wide string at the start of each descriptor; equal names return
		// false both ways.
		return CompareWideStdString((libcore.GeWideString*)a, GetWideStringData((libcore.GeWideString*)rhs)) < 0;
	}
	internal static CaGalleryLayoutPropertiesV3* CopyGalleryLayout(CaGalleryLayoutPropertiesV3* a, char* pGalleryName)
	{
		// The V3 block is first initialised as a V2 block, then only its extra bitmap name at
		// offset 1236 is cleared.
		InitLayoutPropertiesV2((CaGalleryLayoutPropertiesV2*)a, pGalleryName);
		ClearBitmapName((libcore.BitmapName*)((byte*)a + 1236));
		return a;
	}
	internal static bool IsLayoutDescriptorLess(CaLayoutDescriptor* a, CaLayoutDescriptor* rhs)
	{
		return CompareWideStdString((libcore.GeWideString*)a, GetWideStringData((libcore.GeWideString*)rhs)) < 0;
	}
	internal static BrabeDor.CaGalleryFurniturePropertiesV3* GetFurnitureProperties(BrabeDor.CaGalleryFurniture* a)
	{
		return *(BrabeDor.CaGalleryFurniturePropertiesV3**)((byte*)a + 56);
	}
	internal static bool IsFurnitureDescriptorLess(BrabeDor.CaFurnitureDescriptor* a, BrabeDor.CaFurnitureDescriptor* rhs)
	{
		return CompareWideStdString((libcore.GeWideString*)a, GetWideStringData((libcore.GeWideString*)rhs)) < 0;
	}
	internal static bool IsEntityClass(GeApplicationEntity* a, sbyte* pClass)
	{
		return EqualsName((libcore.ObjectName*)a, pClass);
	}
	internal static libcore.ObjectName* AsEntityObject(GeApplicationEntity* a)
	{
		return (libcore.ObjectName*)a;
	}
	internal static libcore.ObjectName* GetEntityBase(GeApplicationEntity* a)
	{
		return (libcore.ObjectName*)((byte*)a + 24);
	}
	internal static GeEntityProperties* GetEntityProperties(GeApplicationEntity* a)
	{
		return (GeEntityProperties*)*(int*)((byte*)a + 52);
	}
	internal static LogicNP.CryptoLicensing.CryptoLicense CreateLicense()
	{
		LogicNP.CryptoLicensing.CryptoLicense cryptoLicense = null;
		cryptoLicense = new LogicNP.CryptoLicensing.CryptoLicense();
		cryptoLicense.ValidationKey = "<validation-key>";
		cryptoLicense.LicenseCode = "<license-code>";
		// nnv receives the license after the key and code are set and before the service URL is
		// assigned.
		nnv(cryptoLicense);
		cryptoLicense.LicenseServiceURL = "http://licensing.example/LicenseService/Service.asmx";
		return cryptoLicense;
	}

	internal static bool IsLicenseValid()
	{
		LogicNP.CryptoLicensing.CryptoLicense license = null;
		license = CreateLicense();
		// A fresh license object is built on each call; Valid and five other numeric status values
		// count as success, and any other status as failure.
		return license.Status == (LogicNP.CryptoLicensing.LicenseStatus)26496 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)512 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)16 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)256 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)128 || license.Status == LogicNP.CryptoLicensing.LicenseStatus.Valid;
	}

	internal static bool IsLicenseCheckPassed()
	{
		bool bool365DaysOnly;
		DateTime now;
		now = System.DateTime.Now;
		// The license is evaluated only when DayOfYear is a multiple of 3, for example day 9; on
		// day 10 this returns true without building a license.
		if (now.DayOfYear % 3 == 0)
		{
			bool365DaysOnly = IsLicenseValid();
		}
		else
		{
			bool365DaysOnly = true;
		}
		return bool365DaysOnly;
	}

	internal static void ApplyLicenseCheck(bool licenceValid)
	{
		DateTime now;
		now = System.DateTime.Now;
		// Uses the same day-of-year gate as IsLicenseCheckPassed, so nnw is called only on those
		// days.
		if (now.DayOfYear % 3 == 0)
		{
			nnw(licenceValid);
		}
	}

	internal static void* DestroyTextureSwapList(BrabeDor.CaUndoableTextureSwapList* _First1, uint flags)
	{
		// The swaps are always released, but the list itself is deleted only when bit 0 of flags
		// is set; the pointer is returned either way.
		ReleaseUndoableTextureSwaps(_First1);
		if ((flags & 1u) != 0u)
		{
			delete(_First1);
		}
		return _First1;
	}

	internal static bool CanUndo(BrabeDor.CaUndoRedo* a)
	{
		// Offset 24 holds the current action position; -1 means nothing is left to undo.
		return GetIntVectorCount((StdTypes.ActionVector*)a) > 0u && *(int*)((byte*)a + 24) != -1;
	}
	internal static bool CanRedo(BrabeDor.CaUndoRedo* a)
	{
		// With position -1 and 2 actions, 0 < 2 gives true; at the last action the sum equals the
		// count and gives false.
		return (uint)(*(int*)((byte*)a + 24) + 1) < GetIntVectorCount((StdTypes.ActionVector*)a);
	}
	internal static bool IsUndoStackDirty(BrabeDor.CaUndoRedo* a)
	{
		// Dirty whenever the current position differs from the value kept at offset 28.
		return *(int*)((byte*)a + 24) != *(int*)((byte*)a + 28);
	}

	internal static bool ContainsSupportedFile(string[] fileNames)
	{
		int i = 0;
		for (i = 0; i < fileNames.Length; i += 1)
		{
			string fileName = fileNames[i];
			// Returns at the first match; an empty array gives false.
			if (IsLibraryPackage(fileName))
			{
				return true;
			}
		}
		return false;
	}

	internal static System.Drawing.Bitmap ToBitmap(libimage.GeBitmap* bitmap)
	{
		System.Drawing.Bitmap bmpOutput = null;
		int i;
		System.Drawing.Imaging.BitmapData bmpData = null;
		// The output is always 32bpp ARGB, whatever the source pixel size.
		bmpOutput = new System.Drawing.Bitmap(GetBitmapWidth(bitmap), GetBitmapHeight(bitmap), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmpOutput.Width, bmpOutput.Height);
		bmpData = bmpOutput.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		System.IntPtr ptr = bmpData.Scan0;
		byte* pPixel = (byte*)ptr.ToPointer();
		uint stride = (uint)bmpData.Stride;
		for (i = 0; i < bmpOutput.Height; i += 1)
		{
			// Source rows are tightly packed at width times bytes per pixel, while destination
			// rows advance by Stride; with width 10 and 4 bytes per pixel, each row copies 40
			// bytes.
			memcpy(pPixel, GetBitmapData(bitmap) + GetBitmapWidth(bitmap) * GetBytesPerPixel(bitmap) * i, (uint)(GetBitmapWidth(bitmap) * GetBytesPerPixel(bitmap)));
			pPixel = pPixel + (int)stride;
		}
		bmpOutput.UnlockBits(bmpData);
		return bmpOutput;
	}
	internal static int GetSupportedFormatCount()
	{
		// Matches the ten cases, 0 to 9, handled by GetVideoExtension.
		return 10;
	}

	internal static string GetVideoExtension(int index)
	{
		string s = null;
		switch (index)
		{
			case 0:
				s = "asf";
				break;
			case 1:
				s = "avi";
				break;
			case 2:
				s = "ivf";
				break;
			case 3:
				s = "m1v";
				break;
			case 4:
				s = "mp2";
				break;
			case 5:
				s = "mpe";
				break;
			case 6:
				s = "mpg";
				break;
			case 7:
				s = "mpeg";
				break;
			case 8:
				s = "wm";
				break;
			case 9:
				s = "wmv";
				break;
			// Any index outside 0 to 9 yields an empty string.
			default:
				s = "";
				break;
		}
		return s;
	}

	internal static bool ContainsVideoFile(string[] fileNames)
	{
		int i = 0;
		for (i = 0; i < fileNames.Length; i += 1)
		{
			string fileName = fileNames[i];
			if (IsVideoFile(fileName))
			{
				return true;
			}
		}
		return false;
	}

	internal static CaGalleryLRUList* ClearLruList(CaGalleryLRUList* pLRUList)
	{
		ClearBlockVector((StdTypes.BlockVector*)pLRUList);
		return pLRUList;
	}

	internal static DevComponents.DotNetBar.BaseItem FindSubItemByName(string controlName, DevComponents.DotNetBar.SubItemsCollection subItems)
	{
		// Exact, case-sensitive name match; the first matching item wins.
		foreach (DevComponents.DotNetBar.BaseItem bItem in (System.Collections.CollectionBase)subItems)
		{
			if (bItem.Name.Equals(controlName))
			{
				return bItem;
			}
		}
		return null;
	}

	internal static DevComponents.DotNetBar.BaseItem FindRibbonItemByName(string controlName, DevComponents.DotNetBar.RibbonPanel ribbonPanel)
	{
		DevComponents.DotNetBar.BaseItem bItem1 = null;
		// The foreach casts every panel control to RibbonBar and every item to ItemContainer, so
		// an element of another type throws InvalidCastException.
		foreach (DevComponents.DotNetBar.RibbonBar tempRibbonBar in ribbonPanel.Controls)
		{
			foreach (DevComponents.DotNetBar.ItemContainer tempItemControl in (System.Collections.CollectionBase)tempRibbonBar.Items)
			{
				bItem1 = FindSubItemByName(controlName, tempItemControl.SubItems);
				if (bItem1 != null)
				{
					return bItem1;
				}
			}
		}
		return null;
	}

	internal static void RecalcRibbonLayout(DevComponents.DotNetBar.RibbonControl ribbonControl)
	{
		int i;
		DevComponents.DotNetBar.RibbonPanel ribbonPanel = null;
		for (i = 0; i < ribbonControl.Controls.Count; i += 1)
		{
			// Exact type comparison, so subclasses of RibbonPanel are skipped.
			if (ribbonControl.Controls[i].GetType() == typeof(DevComponents.DotNetBar.RibbonPanel))
			{
				ribbonPanel = (DevComponents.DotNetBar.RibbonPanel)(ribbonControl.Controls[i]);
				foreach (DevComponents.DotNetBar.RibbonBar ribbonBar in ribbonPanel.Controls)
				{
					ribbonBar.RecalcLayout();
				}
				// Bars are recalculated before their panel is laid out and repainted, and the
				// ribbon control itself is recalculated last.
				ribbonPanel.PerformLayout();
				ribbonPanel.Update();
			}
		}
		ribbonControl.RecalcLayout();
		((System.Windows.Forms.Control)ribbonControl).Update();
	}
}
