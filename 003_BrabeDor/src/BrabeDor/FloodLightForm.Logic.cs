using System;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class FloodLightForm
	{
		/// <summary>
		/// Labels each light, then sets it up (no flood lights are stored yet, so each starts as its
		/// controls are) and joins it to the one-sun rule.
		/// </summary>
		public FloodLightForm()
		{
			InitializeComponent();
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
			foreach (FloodLight floodLight in new FloodLight[] { m_FloodLight1, m_FloodLight2, m_FloodLight3, m_FloodLight4 }) {
				SetupFloodLight(floodLight);
				floodLight.LightDisable();
				floodLight.SunChanged(SunChanged);
			}
		}

		/// <summary>Closes with OK: the four lights keep the settings made.</summary>
		private void m_OKButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
