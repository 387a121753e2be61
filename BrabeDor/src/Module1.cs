using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;


internal unsafe partial class Module1
{
	internal static bool IsEntityOfClass(GeApplicationEntity* pEntity, sbyte* pSubClass)
	{
		bool isSubClassOf = EqualsName((libcore.ObjectName*)((byte*)pEntity + 24), pSubClass);
		return isSubClassOf;
	}
	internal static GeEntity* GetEntityOwner(GeApplicationEntity* a)
	{
		GeEntity* pEntity = (GeEntity*)*(int*)((byte*)a + 56);
		return pEntity;
	}
	internal static CaLightModelV4* CopyLightModel(CaLightModelV4* a, CaLightModelV4* rhs)
	{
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
		InitParentObject((BrabeDor.CaParentObject*)((byte*)a + 1124), (BrabeDor.CaParentObject*)((byte*)rhs + 1124));
		return a;
	}
	internal static bool EqualsName(libcore.ObjectName* a, sbyte* pSubClass)
	{
		bool b = CompareName(a, pSubClass) == 0;
		return b;
	}
	internal static uint GetElementCount(StdTypes.EntityPointerVector* a)
	{
		uint nSize = (uint)(*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12) >> 2);
		return nSize;
	}
	internal static GeApplicationEntity** GetElementAt(StdTypes.EntityPointerVector* a, uint _Pos)
	{
		if (_Pos >= GetElementCount(a))
		{
			_invalid_parameter_noinfo();
		}
		GeApplicationEntity** pBlock = (GeApplicationEntity**)((byte*)*(int*)((byte*)a + 12) + _Pos * 4u);
		return pBlock;
	}
	internal static int CompareName(libcore.ObjectName* a, sbyte* v0)
	{
		int nCompEq = strcmp(GetNameChars(a), v0);
		return nCompEq;
	}
	internal static sbyte* GetNameChars(libcore.ObjectName* a)
	{
		sbyte* cstr = (sbyte*)a;
		return cstr;
	}
	internal static GeRenderGroup* GetRenderGroup(GeMeshGeometry* a)
	{
		GeRenderGroup* p = *(GeRenderGroup**)((byte*)a + 12);
		return p;
	}
	internal static ushort GetGroupFlags(GeRenderGroup* a)
	{
		ushort uVar = *(ushort*)((byte*)a + 4);
		return uVar;
	}
	internal static int GetIndexCount(GeMeshGeometry* a)
	{
		int num = *(int*)((byte*)a + 8);
		return num;
	}
	internal static GeMeshGeometry* GetGeometryAt(StdTypes.GeometryVector* a, uint _Pos)
	{
		if (_Pos >= GetGeometryCount(a))
		{
			_invalid_parameter_noinfo();
		}
		GeMeshGeometry* pBlock = (GeMeshGeometry*)(*(byte**)((byte*)a + 12) + _Pos * 20u);
		return pBlock;
	}
	internal static GeMeshGeometry.GeType GetGeometryType(GeMeshGeometry* a)
	{
		GeMeshGeometry.GeType type = (GeMeshGeometry.GeType)(*(int*)a);
		return type;
	}
	internal static uint GetGeometryCount(StdTypes.GeometryVector* a)
	{
		uint size = (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 20);
		return size;
	}
	internal static StdTypes.GeometryVector* GetGeometries(GeMeshNode* a)
	{
		StdTypes.GeometryVector* pVec = (StdTypes.GeometryVector*)((byte*)a + 112);
		return pVec;
	}
	internal static GeMeshNode* GetNodeAt(StdTypes.NodeVector* a, uint _Pos)
	{
		if (_Pos >= GetNodeCount(a))
		{
			_invalid_parameter_noinfo();
		}
		GeMeshNode* pBlock = (GeMeshNode*)(*(byte**)((byte*)a + 12) + _Pos * 136u);
		return pBlock;
	}
	internal static GeMeshNode* GetNode(GeMesh* a, int nodeIndex)
	{
		GeMeshNode* pNode = GetNodeAt((StdTypes.NodeVector*)((byte*)a + 40), (uint)nodeIndex);
		return pNode;
	}
	internal static uint GetNodeCount(StdTypes.NodeVector* a)
	{
		uint size = (uint)((*(int*)((byte*)a + 16) - *(int*)((byte*)a + 12)) / 136);
		return size;
	}
	internal static int GetNodeCountAsInt(GeMesh* a)
	{
		int i = (int)GetNodeCount((StdTypes.NodeVector*)((byte*)a + 40));
		return i;
	}
	internal static GeMesh* GetMeshOfRenderer(GeMeshRenderer* a)
	{
		GeMesh* meshPtr = *(GeMesh**)((byte*)a + 8);
		return meshPtr;
	}
	internal static GeMeshRenderer* GetRendererOfEntity(GeEntity* a)
	{
		GeMeshRenderer* pMeshRenderer = *(GeMeshRenderer**)((byte*)a + 24);
		return pMeshRenderer;
	}
	internal static GeAtomPhysicsProperties* CopyPhysicsProperties(GeAtomPhysicsProperties* a, GeAtomPhysicsProperties* b)
	{
		CopyVector3((libmaths.GeVector3Lite*)a, (libmaths.GeVector3Lite*)b);
		CopyQuaternion((libmaths.GeQuaternion*)((byte*)a + 12), (libmaths.GeQuaternion*)((byte*)b + 12));
		*(float*)((byte*)a + 28) = *(float*)((byte*)b + 28);
		*(float*)((byte*)a + 32) = *(float*)((byte*)b + 32);
		*(int*)((byte*)a + 36) = *(int*)((byte*)b + 36);
		return a;
	}
	internal static char* GetWideChars(libcore.FixedWideString* a)
	{
		char* cstr = (char*)a;
		return cstr;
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
		sbyte* cstr = (sbyte*)a;
		return cstr;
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
		GeGeneralStatic* i = *(GeGeneralStatic**)((byte*)a + 144);
		return i;
	}
	internal static GeGeneralStatic* GetSpotLightGeneral(CaGallerySpotLight* a)
	{
		GeGeneralStatic* i = *(GeGeneralStatic**)((byte*)a + 168);
		return i;
	}
	internal static bool IsLightDescriptorLess(CaLightDescriptor* a, CaLightDescriptor* rhs)
	{
		bool b = CompareWideStdString((libcore.GeWideString*)a, GetWideStringData((libcore.GeWideString*)rhs)) < 0;
		return b;
	}
	internal static CaGalleryLayoutPropertiesV3* CopyGalleryLayout(CaGalleryLayoutPropertiesV3* a, char* pGalleryName)
	{
		InitLayoutPropertiesV2((CaGalleryLayoutPropertiesV2*)a, pGalleryName);
		ClearBitmapName((libcore.BitmapName*)((byte*)a + 1236));
		return a;
	}
	internal static bool IsLayoutDescriptorLess(CaLayoutDescriptor* a, CaLayoutDescriptor* rhs)
	{
		bool b = CompareWideStdString((libcore.GeWideString*)a, GetWideStringData((libcore.GeWideString*)rhs)) < 0;
		return b;
	}
	internal static BrabeDor.CaGalleryFurniturePropertiesV3* GetFurnitureProperties(BrabeDor.CaGalleryFurniture* a)
	{
		BrabeDor.CaGalleryFurniturePropertiesV3* pProp = *(BrabeDor.CaGalleryFurniturePropertiesV3**)((byte*)a + 56);
		return pProp;
	}
	internal static bool IsFurnitureDescriptorLess(BrabeDor.CaFurnitureDescriptor* a, BrabeDor.CaFurnitureDescriptor* rhs)
	{
		bool b = CompareWideStdString((libcore.GeWideString*)a, GetWideStringData((libcore.GeWideString*)rhs)) < 0;
		return b;
	}
	internal static bool IsEntityClass(GeApplicationEntity* a, sbyte* pClass)
	{
		bool isSubClassOf = EqualsName((libcore.ObjectName*)a, pClass);
		return isSubClassOf;
	}
	internal static libcore.ObjectName* AsEntityObject(GeApplicationEntity* a)
	{
		libcore.ObjectName* sVar = (libcore.ObjectName*)a;
		return sVar;
	}
	internal static libcore.ObjectName* GetEntityBase(GeApplicationEntity* a)
	{
		libcore.ObjectName* sVar = (libcore.ObjectName*)((byte*)a + 24);
		return sVar;
	}
	internal static GeEntityProperties* GetEntityProperties(GeApplicationEntity* a)
	{
		GeEntityProperties* pProperties = (GeEntityProperties*)*(int*)((byte*)a + 52);
		return pProperties;
	}
	internal static LogicNP.CryptoLicensing.CryptoLicense CreateLicense()
	{
		LogicNP.CryptoLicensing.CryptoLicense cryptoLicense = null;
		cryptoLicense = new LogicNP.CryptoLicensing.CryptoLicense();
		cryptoLicense.ValidationKey = "<validation-key>";
		cryptoLicense.LicenseCode = "<license-code>";
		nnv(cryptoLicense);
		cryptoLicense.LicenseServiceURL = "http://licensing.example/LicenseService/Service.asmx";
		LogicNP.CryptoLicensing.CryptoLicense license = cryptoLicense;
		return license;
	}

	internal static bool IsLicenseValid()
	{
		LogicNP.CryptoLicensing.CryptoLicense license = null;
		license = CreateLicense();
		bool flag = license.Status == (LogicNP.CryptoLicensing.LicenseStatus)26496 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)512 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)16 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)256 || license.Status == (LogicNP.CryptoLicensing.LicenseStatus)128 || license.Status == LogicNP.CryptoLicensing.LicenseStatus.Valid;
		return flag;
	}

	internal static bool IsLicenseCheckPassed()
	{
		bool bool365DaysOnly;
		DateTime now;
		now = System.DateTime.Now;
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
		if (now.DayOfYear % 3 == 0)
		{
			nnw(licenceValid);
		}
	}

	internal static void* DestroyTextureSwapList(BrabeDor.CaUndoableTextureSwapList* _First1, uint flags)
	{
		ReleaseUndoableTextureSwaps(_First1);
		if ((flags & 1u) != 0u)
		{
			delete(_First1);
		}
		return _First1;
	}

	internal static bool CanUndo(BrabeDor.CaUndoRedo* a)
	{
		bool b = GetIntVectorCount((StdTypes.ActionVector*)a) > 0u && *(int*)((byte*)a + 24) != -1;
		return b;
	}
	internal static bool CanRedo(BrabeDor.CaUndoRedo* a)
	{
		bool b = (uint)(*(int*)((byte*)a + 24) + 1) < GetIntVectorCount((StdTypes.ActionVector*)a);
		return b;
	}
	internal static bool IsUndoStackDirty(BrabeDor.CaUndoRedo* a)
	{
		bool b = *(int*)((byte*)a + 24) != *(int*)((byte*)a + 28);
		return b;
	}

	internal static bool ContainsSupportedFile(string[] fileNames)
	{
		int i = 0;
		for (i = 0; i < fileNames.Length; i += 1)
		{
			string fileName = fileNames[i];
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
		bmpOutput = new System.Drawing.Bitmap(GetBitmapWidth(bitmap), GetBitmapHeight(bitmap), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmpOutput.Width, bmpOutput.Height);
		bmpData = bmpOutput.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		System.IntPtr ptr = bmpData.Scan0;
		byte* pPixel = (byte*)ptr.ToPointer();
		uint stride = (uint)bmpData.Stride;
		for (i = 0; i < bmpOutput.Height; i += 1)
		{
			memcpy(pPixel, GetBitmapData(bitmap) + GetBitmapWidth(bitmap) * GetBytesPerPixel(bitmap) * i, (uint)(GetBitmapWidth(bitmap) * GetBytesPerPixel(bitmap)));
			pPixel = pPixel + (int)stride;
		}
		bmpOutput.UnlockBits(bmpData);
		return bmpOutput;
	}
	internal static int GetSupportedFormatCount()
	{
		int k = 10;
		return k;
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
			if (ribbonControl.Controls[i].GetType() == typeof(DevComponents.DotNetBar.RibbonPanel))
			{
				ribbonPanel = (DevComponents.DotNetBar.RibbonPanel)(ribbonControl.Controls[i]);
				foreach (DevComponents.DotNetBar.RibbonBar ribbonBar in ribbonPanel.Controls)
				{
					ribbonBar.RecalcLayout();
				}
				ribbonPanel.PerformLayout();
				ribbonPanel.Update();
			}
		}
		ribbonControl.RecalcLayout();
		((System.Windows.Forms.Control)ribbonControl).Update();
	}
}
