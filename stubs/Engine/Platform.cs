// Stand-in for the Win32, Direct3D 9 and TinyXML types that the Builder's native code points at.

public struct D3D9RenderManager { }
public struct D3D9Transforms { }
public struct FRECT { }
public struct GeD3D9Driver { }
public struct GeD3D9RenderTechniques { }
public struct HWND__ { }
public struct TiXmlAttribute { }
public struct TiXmlAttributeSet { }
public struct TiXmlElement { }
public struct TiXmlString { }
public struct _RTL_CRITICAL_SECTION { }
public struct tagRECT { }
