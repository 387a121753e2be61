using System;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class FloodLightForm
	{
		/// <summary>
		/// Labels each light, then shows it as the gallery stores it (Module1.GetFloodLight): off,
		/// directional or ambient, and joins it to the one-sun rule and the colour picker.
		/// </summary>
		public unsafe FloodLightForm()
		{
			InitializeComponent();
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			Text = Module1.GetLocalizedText("IAB-448");
			m_Description.Text = Module1.GetLocalizedText("IAB-449");
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
			FloodLight[] floodLights = { m_FloodLight1, m_FloodLight2, m_FloodLight3, m_FloodLight4 };
			for (int i = 0; i < floodLights.Length; i++) {
				byte* light = Module1.GetFloodLight(i);
				float* colour = (float*)(light + 16);
				SetupFloodLight(floodLights[i]);
				if (*(int*)light == 0) {
					floodLights[i].LightDisable();
				} else if (*(int*)(light + 4) != 0) {
					floodLights[i].SetupDirectionalLight(colour[0], colour[1], colour[2], *(int*)(light + 8) != 0, *(int*)(light + 12) != 0, colour[3], colour[4]);
				} else {
					floodLights[i].SetupAmbientLight(colour[0], colour[1], colour[2]);
				}
				floodLights[i].SunChanged(SunChanged);
				floodLights[i].ColourChanged(ColourChanged);
			}
		}

		/// <summary>The colour button: the light colour dialog opens with the light's colour, and OK hands the pick back.</summary>
		private void ColourChanged(FloodLight floodLight)
		{
			using (LightColourForm form = new LightColourForm(floodLight.LightColourRed(), floodLight.LightColourGreen(), floodLight.LightColourBlue())) {
				if (form.ShowDialog(this) == DialogResult.OK) {
					float[] colour = form.Colour();
					floodLight.LightColour(colour[0], colour[1], colour[2]);
				}
			}
		}

		/// <summary>Closes with OK: the gallery keeps the four lights as set, and is marked changed.</summary>
		private unsafe void m_OKButton_Click(object sender, EventArgs e)
		{
			FloodLight[] floodLights = { m_FloodLight1, m_FloodLight2, m_FloodLight3, m_FloodLight4 };
			for (int i = 0; i < floodLights.Length; i++) {
				int* light = (int*)Module1.GetFloodLight(i);
				float* values = (float*)light;
				light[0] = floodLights[i].LightEnable().Checked ? 1 : 0;
				light[1] = floodLights[i].LightDirectional().Checked ? 1 : 0;
				light[2] = floodLights[i].LightPenetrating().Checked ? 1 : 0;
				light[3] = floodLights[i].LightSunSource().Checked ? 1 : 0;
				values[4] = floodLights[i].LightColourRed();
				values[5] = floodLights[i].LightColourGreen();
				values[6] = floodLights[i].LightColourBlue();
				values[7] = floodLights[i].LightInclinationRadians();
				values[8] = floodLights[i].LightAzimuthRadians();
			}
			Module1.MarkGalleryChanged();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
