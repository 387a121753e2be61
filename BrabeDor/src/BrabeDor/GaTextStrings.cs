/*
 * Looks up text by ID for the current culture from file-based resources in a directory resolved
 * against the working directory. Get() lazily creates one shared instance, and Dispose clears it
 * so the next Get() builds a new one.
 */
namespace BrabeDor
{
	public class GaTextStrings : System.IDisposable
	{
		private System.Resources.ResourceManager m_ResourceManager;
		
		public GaTextStrings()
		{
			// Every construction replaces the shared instance, not only the one made by Get().
			m_pInstance = this;
			m_ResourceManager = System.Resources.ResourceManager.CreateFileBasedResourceManager("BrabeDor.Custom.Text", System.IO.Path.Combine("Data Root", "System", "Resource Files"), null);
			return;
		}
		
		public static BrabeDor.GaTextStrings Get()
		{
			if (m_pInstance == null)
			{
				new GaTextStrings();
			}
			GaTextStrings instance = m_pInstance;
			return instance;
		}
		
		/// <summary>
		/// The pointer is read as a null-terminated string of signed bytes.
		/// </summary>
		public unsafe string Get(sbyte* pTextID)
		{
			return m_ResourceManager.GetString(new string(pTextID), System.Globalization.CultureInfo.CurrentCulture);
		}
		
		public string Get(string textID)
		{
			return m_ResourceManager.GetString(textID, System.Globalization.CultureInfo.CurrentCulture);
		}
		
		private void ClearInstance()
		{
			m_pInstance = null;
			return;
		}
		
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// This only clears the static reference; the resource manager is not released
				// here.
				ClearInstance();
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		private static BrabeDor.GaTextStrings m_pInstance = null;
	}
	
}
