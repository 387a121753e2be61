/*
 * A fixed dialog where the user picks a colour by dragging on a hue/lightness picture and a
 * saturation strip, with a slider for a power value. Hue, lightness and saturation are kept as
 * fractions and shared by all the mouse handlers. Pressing a picture sets a selecting flag;
 * releasing or leaving clears it. While the flag is set, each mouse move turns the pointer
 * position into fractions, redraws that picture's marker and refreshes the other bitmaps. A click
 * replays press, move and release, so a single click also picks a point.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace BrabeDor    
{
    public partial class LightColourForm : Office2007Form
    {
        /// <summary>
        /// Set by mouse down on the hue picture and cleared by mouse up or leave; mouse moves are
        /// ignored unless it is set.
        /// </summary>
        private bool m_SelectingHue;
        private bool m_SelectingSaturation;

        /// <summary>
        /// Hue is the x fraction and lightness the y fraction of the hue picture; saturation is the
        /// y fraction of the strip.
        /// </summary>
        private float m_Hue;
        private float m_Lightness;
        private float m_Saturation;

        /// <summary>
        /// Unmarked base images; each redraw clones them, so old markers never build up. They must
        /// be non-null before any redraw, since Clone is called on them.
        /// </summary>
        private Bitmap m_HueBitmap;
        private Bitmap m_SaturationBitmap;

        private ButtonX m_CancelButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip m_ToolTip;
        private ButtonX m_OKButton;
        private PictureBox m_PictureSaturation;
        private PictureBox m_PictureHue;
        private TextBox m_Author;
        private Label m_AuthorLabel;
        private Label m_ColourDescription;
        private PanelEx m_HelpPanel;
        private Label m_Description;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private DevComponents.DotNetBar.Controls.Slider m_Power;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not from the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_PictureSaturation = new System.Windows.Forms.PictureBox();
            this.m_PictureHue = new System.Windows.Forms.PictureBox();
            this.m_ColourDescription = new System.Windows.Forms.Label();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.m_Power = new DevComponents.DotNetBar.Controls.Slider();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureHue)).BeginInit();
            this.m_HelpPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.FocusCuesEnabled = false;
            this.m_CancelButton.Location = new System.Drawing.Point(96, 12);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_OKButton.FocusCuesEnabled = false;
            this.m_OKButton.Location = new System.Drawing.Point(12, 12);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_PictureSaturation
            // 
            this.m_PictureSaturation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PictureSaturation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_PictureSaturation.Location = new System.Drawing.Point(308, 16);
            this.m_PictureSaturation.Name = "m_PictureSaturation";
            this.m_PictureSaturation.Size = new System.Drawing.Size(24, 164);
            this.m_PictureSaturation.TabIndex = 3;
            this.m_PictureSaturation.TabStop = false;
            this.m_PictureSaturation.MouseLeave += new System.EventHandler(this.PictureSaturation_MouseLeave);
            this.m_PictureSaturation.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureSaturation_MouseMove);
            this.m_PictureSaturation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureSaturation_MouseClick);
            this.m_PictureSaturation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureSaturation_MouseDown);
            this.m_PictureSaturation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureSaturation_MouseUp);
            // 
            // m_PictureHue
            // 
            this.m_PictureHue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_PictureHue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_PictureHue.Location = new System.Drawing.Point(16, 16);
            this.m_PictureHue.Name = "m_PictureHue";
            this.m_PictureHue.Size = new System.Drawing.Size(280, 164);
            this.m_PictureHue.TabIndex = 2;
            this.m_PictureHue.TabStop = false;
            this.m_PictureHue.MouseLeave += new System.EventHandler(this.PictureHue_MouseLeave);
            this.m_PictureHue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureHue_MouseMove);
            this.m_PictureHue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureHue_MouseClick);
            this.m_PictureHue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureHue_MouseDown);
            this.m_PictureHue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureHue_MouseUp);
            // 
            // m_ColourDescription
            // 
            this.m_ColourDescription.Location = new System.Drawing.Point(8, 8);
            this.m_ColourDescription.Name = "m_ColourDescription";
            this.m_ColourDescription.Size = new System.Drawing.Size(336, 88);
            this.m_ColourDescription.TabIndex = 5;
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(13, 417);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(348, 100);
            this.m_HelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_HelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_HelpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.m_HelpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_HelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_HelpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_HelpPanel.Style.GradientAngle = 90;
            this.m_HelpPanel.TabIndex = 36;
            // 
            // m_Description
            // 
            this.m_Description.Location = new System.Drawing.Point(7, 5);
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new System.Drawing.Size(336, 88);
            this.m_Description.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.m_Power);
            this.panelEx1.Controls.Add(this.m_PictureSaturation);
            this.panelEx1.Controls.Add(this.m_PictureHue);
            this.panelEx1.Location = new System.Drawing.Point(12, 48);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(348, 236);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 37;
            // 
            // m_Power
            // 
            // 
            // 
            // 
            this.m_Power.BackgroundStyle.Class = "";
            this.m_Power.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Power.FocusCuesEnabled = false;
            this.m_Power.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Right;
            this.m_Power.Location = new System.Drawing.Point(12, 188);
            this.m_Power.Maximum = 10;
            this.m_Power.Minimum = -10;
            this.m_Power.Name = "m_Power";
            this.m_Power.Size = new System.Drawing.Size(324, 39);
            this.m_Power.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_Power.TabIndex = 21;
            this.m_Power.Text = "label";
            this.m_Power.Value = 1;
            this.m_Power.ValueChanged += new System.EventHandler(this.PowerChanged);
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.m_ColourDescription);
            this.panelEx2.Location = new System.Drawing.Point(12, 300);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(348, 100);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 38;
            // 
            // LightColourForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(373, 529);
            this.ControlBox = false;
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_OKButton);
            this.Controls.Add(this.m_CancelButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LightColourForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureHue)).EndInit();
            this.m_HelpPanel.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The designer gives each button a DialogResult, so closing is enough to report OK or
        /// Cancel to the caller.
        /// </summary>
        private void m_OKButton_Click ( object sender, System.EventArgs e )
        {
            Close();
        }

        private void m_CancelButton_Click ( object sender, System.EventArgs e )
        {
            Close();
        }

        private void DrawHueBitmap ()
        {
            Bitmap bm = null;
            m_PictureHue.Image = ( Bitmap )m_HueBitmap.Clone();
            bm = ( Bitmap )m_PictureHue.Image;

            // For example, width 280 and hue 0.5 give x = (int)(0.5 * 279) = 139; the fraction 1
            // maps to the last pixel.
            int cur_x = ( int )( m_Hue * ( m_PictureHue.ClientSize.Width - 1 ) );
            int cur_y = ( int )( m_Lightness * ( m_PictureHue.ClientSize.Height - 1 ) );
            // Draws a black diamond of radius 3 and then a white one of radius 2 over it, which
            // gives a white marker with a black outline.
            for ( int wid = 1; wid >= 0; wid-- )
            {
                Color col;
                if ( wid == 1 )
                    col = Color.Black;
                else
                    col = Color.White;
                for ( int dy = -2 - wid; dy <= wid + 2; dy++ )
                {
                    // Keeps |dx| + |dy| within wid + 2. With wid 1, dy 0 gives dx from -3 to 3,
                    // and dy 3 gives only dx 0.
                    int lendx = -( wid + 2 - Math.Abs(dy) );
                    for ( int dx = lendx; dx <= -lendx; dx++ )
                    {
                        Module1.SetPixelIfInBounds( bm, cur_x + dx, cur_y + dy, col );
                    }
                }
            }
            m_PictureHue.Refresh();
        }
        private void DrawSaturationBitmap ( float hue, float lightness )
        {
            Bitmap bm = null;
            m_PictureSaturation.Image = ( Bitmap )m_SaturationBitmap.Clone();
            bm = ( Bitmap )m_PictureSaturation.Image;

            // For example, height 164 and saturation 0.5 give row (int)(0.5 * 163) = 81: row 81 is
            // white and rows 80 and 82 are black.
            int cur_y = ( int )( m_Saturation * ( m_PictureSaturation.ClientSize.Height - 1 ) );
            for ( int dy = cur_y - 1; dy <= cur_y + 1; dy++ )
            {
                Color col;
                if ( dy == cur_y )
                    col = Color.White;
                else
                    col = Color.Black;
                for ( int dx = 0; dx < m_PictureSaturation.ClientSize.Width; dx++ )
                {
                    Module1.SetPixelIfInBounds( bm, dx, dy, col );
                }
            }
            m_PictureSaturation.Refresh();
        }

        private void PictureHue_MouseDown ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            m_SelectingHue = true;
            // Any press on the hue picture resets saturation to full before the new hue is
            // applied.
            m_Saturation = 1;
        }

        private void PictureHue_MouseUp ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            m_SelectingHue = false;
        }

        private void PictureHue_MouseMove ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            if ( m_SelectingHue )
            {
                int x = e.X;
                int y = e.Y;
                // Divides by the full size, so the fraction can fall outside 0 to 1 when the
                // pointer is off the picture; ClampFloat then limits it to 0 and 1.
                float x_frac = ( ( float )x ) / m_PictureHue.ClientSize.Width;
                float y_frac = ( ( float )y ) / m_PictureHue.ClientSize.Height;
                m_Hue = Module1.ClampFloat(x_frac, 0, 1);
                m_Lightness = Module1.ClampFloat(y_frac, 0, 1);
                // The order is: move the marker, rebuild the saturation strip for the new hue and
                // lightness, then update the selected colour from all three values.
                DrawHueBitmap();
                FillSaturationBitmap( m_Hue, m_Lightness );
                FillSelectedBitmap( m_Hue, m_Lightness, m_Saturation );
            }
        }

        private void PictureHue_MouseLeave ( System.Object sender, System.EventArgs e )
        {
            m_SelectingHue = false;
        }

        private void PictureHue_MouseClick ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            // Because the replayed MouseDown runs too, a click also resets saturation to 1.
            PictureHue_MouseDown( sender, e );
            PictureHue_MouseMove( sender, e );
            PictureHue_MouseUp( sender, e );
        }

        private void PictureSaturation_MouseDown ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            m_SelectingSaturation = true;
        }

        private void PictureSaturation_MouseUp ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            m_SelectingSaturation = false;
        }

        private void PictureSaturation_MouseMove ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            if ( m_SelectingSaturation )
            {
                int y = e.Y;
                float y_frac = ( ( float )y ) / m_PictureSaturation.ClientSize.Height;
                m_Saturation = Module1.ClampFloat(y_frac, 0, 1);
                // Only the strip's marker changes here; the hue picture stays as it is.
                DrawSaturationBitmap( m_Hue, m_Lightness );
                FillSelectedBitmap( m_Hue, m_Lightness, m_Saturation );
            }
        }

        private void PictureSaturation_MouseLeave ( System.Object sender, System.EventArgs e )
        {
            m_SelectingSaturation = false;
        }

        private void PictureSaturation_MouseClick ( System.Object sender, System.Windows.Forms.MouseEventArgs e )
        {
            PictureSaturation_MouseDown( sender, e );
            PictureSaturation_MouseMove( sender, e );
            PictureSaturation_MouseUp( sender, e );
        }

        private void PowerChanged ( System.Object sender, System.EventArgs e )
        {
            // The slider runs from -10 to 10 in whole steps, so the shown value is -2.5 to 2.5.
            // For example, 1 shows as 0.25. The designer sets Value before it subscribes this
            // handler, so the text stays "label" until the first change.
            m_Power.Text = Module1.GetLocalizedText("IAB-426") + " " + ( float )( m_Power.Value * 0.25 );
        }
    }
}
