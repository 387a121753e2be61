using System.Runtime.InteropServices;

namespace BrabeDor
{
	public partial class PreferencesForm : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// The preferences block as the user-interface settings see it: the style chosen from the ribbon
		/// is stored as an int at byte 31012.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct RLUI_Preferences
		{
			[FieldOffset(31012)] public int UIStyle;
		}
	}
}
