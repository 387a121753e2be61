/*
 * Settings dialog that persists its properties panel to a text file: the constructor parses
 * name=value lines and applies them by control name, OK writes every check box and text box back,
 * and the Browse handlers fill the image path boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class ViewerCustomisationForm
	{
		/// <summary>
		/// Where the viewer settings are kept between distributions: one "control=value" line for
		/// each text box and check box of the properties panel.
		/// </summary>
		internal static readonly string ViewerSettingsFile = Path.Combine("Data Root", "System", "Viewer Customisation.txt");

		public ViewerCustomisationForm()
		{
			InitializeComponent();
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
			// The path is relative, so it resolves against the current directory; with no file the
			// controls keep their designer values and the three file-name fields are left unset.
			if (File.Exists(ViewerSettingsFile)) {
				var values = new Dictionary<string, string>();
				foreach (string line in File.ReadAllLines(ViewerSettingsFile)) {
					int separator = line.IndexOf('=');
					// Splits at the first '=', so "m_LogoFile=a=b" gives key m_LogoFile and value
					// a=b; lines with no '=' (-1) or a leading '=' (0) are skipped, and a repeated
					// name keeps its last value.
					if (separator > 0) {
						values[line.Substring(0, separator)] = line.Substring(separator + 1);
					}
				}
				// Only direct children of m_Properties are matched; names absent from the file and
				// controls of other types stay as they are.
				foreach (Control control in m_Properties.Controls) {
					string value;
					if (values.TryGetValue(control.Name, out value)) {
						if (control is CheckBox) {
							((CheckBox)control).Checked = value == "1";
						} else if (control is TextBox) {
							control.Text = value;
						}
					}
				}
				// Needed because the loop set the text boxes directly, so the three file-name
				// fields would otherwise miss the stored paths.
				m_BackgroundFileName = m_BackgroundFile.Text;
				m_SpinnerFileName = m_SpinnerFile.Text;
				m_LogoFileName = m_LogoFile.Text;
			}
		}

		/// <summary>Keeps the settings for the next distribution and closes.</summary>
		private void m_OKButton_Click(object sender, EventArgs e)
		{
			var lines = new List<string>();
			foreach (Control control in m_Properties.Controls) {
				if (control is CheckBox) {
					lines.Add(control.Name + "=" + (((CheckBox)control).Checked ? "1" : "0"));
				} else if (control is TextBox) {
					// Line breaks become spaces so each setting stays on one line; otherwise the
					// extra lines would have no '=' and be dropped on reading.
					lines.Add(control.Name + "=" + control.Text.Replace('\r', ' ').Replace('\n', ' '));
				}
			}
			// Makes Data Root\System on first save and does nothing when it already exists.
			Directory.CreateDirectory(Path.GetDirectoryName(ViewerSettingsFile));
			File.WriteAllLines(ViewerSettingsFile, lines.ToArray());
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>Asks for an image file; gives its path, or null when the user cancels.</summary>
		private string BrowseImage(TextBox file)
		{
			using (var dialog = new OpenFileDialog()) {
				dialog.Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
				dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (dialog.ShowDialog(this) != DialogResult.OK) {
					return null;
				}
				file.Text = dialog.FileName;
				return dialog.FileName;
			}
		}

		private void DoBackgroundBrowseClick(object sender, EventArgs e)
		{
			// A cancelled browse returns null, so ?? keeps the previous path.
			m_BackgroundFileName = BrowseImage(m_BackgroundFile) ?? m_BackgroundFileName;
		}

		private void DoSpinnerBrowseClick(object sender, EventArgs e)
		{
			m_SpinnerFileName = BrowseImage(m_SpinnerFile) ?? m_SpinnerFileName;
		}

		private void DoLogoBrowseClick(object sender, EventArgs e)
		{
			m_LogoFileName = BrowseImage(m_LogoFile) ?? m_LogoFileName;
		}
	}
}
