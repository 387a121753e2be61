using System;
using System.Drawing;

namespace BrabeDor
{
    public partial class LightColourForm
    {
        /// <summary>
        /// Builds the hue/lightness pad (hue across, lightness down, full saturation), starts at
        /// mid lightness with full saturation and power 0, and shows that colour.
        /// </summary>
        public LightColourForm()
        {
            InitializeComponent();
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
            m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
            m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
            m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
            m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
            int width = m_PictureHue.ClientSize.Width, height = m_PictureHue.ClientSize.Height;
            m_HueBitmap = new Bitmap(width, height);
            for (int x = 0; x < width; x++) {
                for (int y = 0; y < height; y++) {
                    m_HueBitmap.SetPixel(x, y, HslColour((float)x / width, (float)y / height, 1));
                }
            }
            m_Lightness = 0.5f;
            m_Saturation = 1;
            m_Power.Value = 0;
            PowerChanged(null, null);
            DrawHueBitmap();
            FillSaturationBitmap(m_Hue, m_Lightness);
            FillSelectedBitmap(m_Hue, m_Lightness, m_Saturation);
        }

        /// <summary>
        /// Rebuilds the saturation strip for a hue and lightness: grey at the top, full saturation at
        /// the bottom, and marks the current saturation.
        /// </summary>
        private void FillSaturationBitmap(float hue, float lightness)
        {
            int width = m_PictureSaturation.ClientSize.Width, height = m_PictureSaturation.ClientSize.Height;
            m_SaturationBitmap = new Bitmap(width, height);
            for (int y = 0; y < height; y++) {
                Color colour = HslColour(hue, lightness, (float)y / (height - 1));
                for (int x = 0; x < width; x++) {
                    m_SaturationBitmap.SetPixel(x, y, colour);
                }
            }
            DrawSaturationBitmap(hue, lightness);
        }

        /// <summary>Shows the selected colour behind its description.</summary>
        private void FillSelectedBitmap(float hue, float lightness, float saturation)
        {
            m_ColourDescription.BackColor = HslColour(hue, lightness, saturation);
            m_ColourDescription.ForeColor = lightness < 0.5f ? Color.White : Color.Black;
        }

        /// <summary>The colour of a hue, lightness and saturation, each 0..1.</summary>
        private static Color HslColour(float hue, float lightness, float saturation)
        {
            float chroma = (1 - Math.Abs(2 * lightness - 1)) * saturation;
            float h = (hue % 1) * 6;
            float x = chroma * (1 - Math.Abs(h % 2 - 1));
            float r = 0, g = 0, b = 0;
            switch ((int)h) {
                case 0: r = chroma; g = x; break;
                case 1: r = x; g = chroma; break;
                case 2: g = chroma; b = x; break;
                case 3: g = x; b = chroma; break;
                case 4: r = x; b = chroma; break;
                default: r = chroma; b = x; break;
            }
            float m = lightness - chroma / 2;
            return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }
    }
}
