using System;
using System.Drawing;

namespace BrabeDor
{
    public partial class LightColourForm
    {
        /// <summary>
        /// Builds the hue/lightness pad (hue across, lightness down, full saturation) and opens with a
        /// colour (red, green, blue): its power is the quarter step that brings a channel above 1 down
        /// to 1 (0 when none is above), its hue, lightness and saturation those of the colour so scaled.
        /// </summary>
        public LightColourForm(float red, float green, float blue)
        {
            InitializeComponent();
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
            Text = Module1.GetLocalizedText("IAB-156");
            m_Description.Text = Module1.GetLocalizedText("IAB-157");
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
            float max = Math.Max(red, Math.Max(green, blue));
            m_Power.Value = max > 1 ? Math.Min((int)Math.Ceiling(4 * Math.Log(max, 2)), m_Power.Maximum) : 0;
            float scale = (float)Math.Pow(2, Power());
            red = Math.Min(red / scale, 1);
            green = Math.Min(green / scale, 1);
            blue = Math.Min(blue / scale, 1);
            max = Math.Max(red, Math.Max(green, blue));
            float chroma = max - Math.Min(red, Math.Min(green, blue));
            m_Lightness = max - chroma / 2;
            m_Saturation = chroma == 0 ? 0 : Module1.ClampFloat(chroma / (1 - Math.Abs(2 * m_Lightness - 1)), 0, 1);
            m_Hue = chroma == 0 ? 0 : (max == red ? (green - blue) / chroma + 6 : max == green ? (blue - red) / chroma + 2 : (red - green) / chroma + 4) % 6 / 6;
            PowerChanged(null, null);
            DrawHueBitmap();
            FillSaturationBitmap(m_Hue, m_Lightness);
            FillSelectedBitmap(m_Hue, m_Lightness, m_Saturation);
        }

        /// <summary>The power, -2.5 to 2.5 in quarter steps.</summary>
        public float Power() => m_Power.Value * 0.25f;

        /// <summary>The colour picked (red, green, blue): that of the hue, lightness and saturation, times two to the power.</summary>
        public float[] Colour()
        {
            Color colour = HslColour(m_Hue, m_Lightness, m_Saturation);
            float scale = (float)Math.Pow(2, Power()) / 255;
            return new[] { colour.R * scale, colour.G * scale, colour.B * scale };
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
