using System;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class MovieRecordingForm
	{
		/// <summary>
		/// Writes the settings back to the preferences the constructor read them from: the
		/// compressor's code from the IAB-518 list, the data rate in bytes per second, the two
		/// choices as MovieFlags bits 4 and 2.
		/// </summary>
		private unsafe void m_OKButton_Click(object sender, EventArgs e)
		{
			CaGalleryPreferences* prefs = Module1.TheGalleryPreferences();
			prefs->MovieWidth = MovieWidth;
			prefs->MovieHeight = MovieHeight;
			prefs->MovieFPS = MovieFPS;
			prefs->MovieAntiAlias = MovieAntiAliased ? 1 : 0;
			string[] codes = Module1.GetLocalizedText("IAB-518").Split(';');
			string code = m_Compressor.SelectedIndex >= 0 && m_Compressor.SelectedIndex < codes.Length ? codes[m_Compressor.SelectedIndex] : "";
			char* target = Module1.GetWideStringCharPointer(&prefs->MovieCompressor);
			for (int i = 0; i < code.Length && i < 15; i++) {
				target[i] = code[i];
			}
			target[Math.Min(code.Length, 15)] = '\0';
			prefs->MovieDataRate = m_DataRate.Value * 1024;
			prefs->MovieKeyFrames = MovieKeyFrames;
			prefs->MovieFlags = (m_UseKeyFrames.Checked ? 4 : 0) | (m_UseDataRate.Checked ? 2 : 0);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
