using System;
using System.IO;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class LicenseCodeForm
	{
		/// <summary>Where an accepted licence code is kept.</summary>
		internal static readonly string LicenseCodeFile = Path.Combine("Data Root", "System", "Licence Code.txt");

		public LicenseCodeForm()
		{
			InitializeComponent();
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
		}

		/// <summary>
		/// Keeps the code only when the licence library accepts it (ValidateLicenseCode); otherwise
		/// the dialog stays open with the code selected.
		/// </summary>
		private void m_OKButton_Click(object sender, EventArgs e)
		{
			string code = m_LicenseCode.Text.Trim();
			if (!Module1.ValidateLicenseCode(code)) {
				m_LicenseCode.SelectAll();
				m_LicenseCode.Focus();
				return;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(LicenseCodeFile));
			File.WriteAllText(LicenseCodeFile, code);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
