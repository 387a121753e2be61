/*
 * A WinForms user control, built from DotNetBar widgets, that edits one light: an enable box, a
 * colour button, a directional flag with penetrating and sun-source flags, and inclination and
 * azimuth sliders. Owners fill it through SetupAmbientLight, SetupDirectionalLight or
 * LightDisable. They read back the colour and the angles in radians, and reach the child controls
 * through accessor methods. Colour clicks and sun-source changes go out through callbacks
 * registered with ColourChanged and SunChanged. Each setup path calls StoreLabels before the
 * slider handlers, which format text from the labels it captures, and ends with
 * DoDirectionalChanged so enabling matches the directional state.
 */
namespace BrabeDor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    public class FloodLight : UserControl
    {
        public FloodLight()
        {
            InitializeComponent();
        }

        public delegate void SunChangedCallback(FloodLight floodLight,bool Checked);
        public delegate void ColourChangedCallback(FloodLight floodLight);

        /// <summary>
        /// Only one callback of each kind is held; registering again replaces it, and null is
        /// allowed because the handlers check before calling.
        /// </summary>
        private SunChangedCallback m_SunChangedCallback = null;
        private ColourChangedCallback m_ColourChangedCallback = null;

        public void SunChanged(SunChangedCallback sunChangedCallback)
        {
            m_SunChangedCallback = sunChangedCallback;
        }
        public void ColourChanged(ColourChangedCallback colourChangedCallback)
        {
            m_ColourChangedCallback = colourChangedCallback;
        }
        
        public CheckBoxX LightEnable()
        {
            return m_Enable;
        }

        /// <summary>
        /// Only stores the three components; the colour button itself is left unchanged.
        /// </summary>
        public void LightColour(float red,float green,float blue)
        {
            m_LightColourRed = red;
            m_LightColourGreen = green;
            m_LightColourBlue = blue;
        }
        public ButtonX LightColour()
        {
            return m_Colour;
        }

        public CheckBoxX LightDirectional()
        {
            return m_Directional;
        }
        public CheckBoxX LightPenetrating()
        {
            return m_Penetrating;
        }
        public Slider LightInclination()
        {
            return m_Inclination;
        }
        public Slider LightAzimuth()
        {
            return m_Azimuth;
        }
        public CheckBoxX LightSunSource()
        {
            return m_SunSource;
        }

        public void SetupAmbientLight(float red,float green,float blue)
        {
            // Captures the current slider texts as format strings before the handlers overwrite
            // them with formatted values; only the first call stores them.
            StoreLabels();

            LightColour(red,green,blue);
            m_Enable.Checked = true;
            m_Directional.Checked = false;
            // Ambient light has no direction, so both sliders go to their minimum and the handlers
            // are called directly to format the labels even if setting Value raised no event; they
            // ignore sender, so null is fine.
            m_Inclination.Value = m_Inclination.Minimum;
            m_Azimuth.Value = m_Azimuth.Minimum;
            DoInclinationChanged(null,null);
            DoAzimuthChanged(null,null);
            
            // Must be last for UI reason.
            DoDirectionalChanged(m_Directional,null);
        }

        public void SetupDirectionalLight(
                                        float red,
                                        float green,
                                        float blue,
                                        bool penetrating,
                                        bool sunSource,
                                        float inclination,
                                        float azimuth)
        {
            StoreLabels();

            LightColour(red,green,blue);
            m_Enable.Checked = true;
            m_Directional.Checked = true;
            m_Penetrating.Checked = penetrating;
            m_SunSource.Checked = sunSource;
    
		    // Maps radians onto slider steps: inclination 0..π onto 0..Maximum (180) and azimuth
		    // 0..2π onto 0..360; e.g. inclination π/2 gives 0.5 × 180 = 90.
		    inclination = (float)(inclination * (1/Module1.M_PI * m_Inclination.Maximum));
		    azimuth = (float)(azimuth * (1/Module1.M_2PI * m_Azimuth.Maximum));
		    
		    // Truncated to int and clamped to the slider range; e.g. azimuth 7 radians gives about
		    // 401, clamped to 360.
		    m_Inclination.Value = Math.Max(Math.Min((int)inclination,m_Inclination.Maximum),m_Inclination.Minimum); 
		    m_Azimuth.Value = Math.Max(Math.Min((int)azimuth,m_Azimuth.Maximum),m_Azimuth.Minimum); 
            DoInclinationChanged(null,null);
            DoAzimuthChanged(null,null);

            // Must be last for UI reason.
            DoDirectionalChanged(m_Directional,null);
        }
        /// <summary>
        /// Changes no check state; it only formats the labels and reapplies the
        /// directional-dependent enabling.
        /// </summary>
        public void LightDisable()
        {
            StoreLabels();
            DoInclinationChanged(null,null);
            DoAzimuthChanged(null,null);
            
            // Must be last for UI reason.
            DoDirectionalChanged(m_Directional,null);
        }


        public float LightColourRed()
        {
            return m_LightColourRed;
        }

        public  float LightColourGreen()
        {

            return m_LightColourGreen;
        }

        public float  LightColourBlue()
        {
            return m_LightColourBlue;
        }

        public float LightInclinationRadians()
        {
            // Inverse of the setup mapping; the float cast avoids integer division, so slider 90
            // of 180 gives 0.5π.
            return (float)(m_Inclination.Value/(float)m_Inclination.Maximum * Module1.M_PI);
        }
        
        public float LightAzimuthRadians()
        {
            return (float)(m_Azimuth.Value/(float)m_Azimuth.Maximum * Module1.M_2PI);
        }

        /// <summary>
        /// Base disposal runs in finally, so it still happens if disposing components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Every control but m_Enable starts disabled. The slider Text set here is what StoreLabels
        /// later captures as a format string, so a {0} placeholder in it would show the slider
        /// value. m_Penetrating has no handler; its state is read through LightPenetrating.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Enable = new CheckBoxX();
            this.m_Colour = new ButtonX();
            this.m_Directional = new CheckBoxX();
            this.m_Inclination = new Slider();
            this.m_Azimuth = new Slider();
            this.m_SunSource = new CheckBoxX();
            this.m_Penetrating = new CheckBoxX(); 
            this.SuspendLayout();

            // 
            // m_Enable
            // 
            this.m_Enable.BackgroundStyle.Class = "";
            this.m_Enable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Enable.FocusCuesEnabled = false;
            this.m_Enable.Location = new Point(0, 0);
            this.m_Enable.Name = "m_Enable";
            this.m_Enable.Size = new Size(92, 23);
            this.m_Enable.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_Enable.TabIndex = 0;
            this.m_Enable.Text = "Enable";
            this.m_Enable.CheckedChanged += new System.EventHandler(DoEnabledChanged);
                
            // 
            // m_Colour
            // 
            this.m_Colour.AccessibleRole = AccessibleRole.PushButton;
            this.m_Colour.Enabled = false;
            this.m_Colour.FocusCuesEnabled = false;
            this.m_Colour.Location = new Point(104, 0);
            this.m_Colour.Name = "m_Colour";
            this.m_Colour.Size =  new Size(92, 23);
            this.m_Colour.TabIndex = 39;
            this.m_Colour.Click += new System.EventHandler(DoColourClicked);
            
            // 
            // m_Directional
            // 
            this.m_Directional.BackgroundStyle.Class = "";
            this.m_Directional.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Directional.Enabled = false;
            this.m_Directional.FocusCuesEnabled = false;
            this.m_Directional.Location = new Point(0, 28);
            this.m_Directional.Name = "m_Directional";
            this.m_Directional.Size = new Size(92, 23);
            this.m_Directional.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_Directional.TabIndex = 40;
            this.m_Directional.Text = "Directional";
            this.m_Directional.CheckedChanged += new System.EventHandler(DoDirectionalChanged);
            // 
            // m_Inclination
            // 
            this.m_Inclination.BackgroundStyle.Class = "";
            this.m_Inclination.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Inclination.Enabled = false;
            this.m_Inclination.FocusCuesEnabled = false;
            this.m_Inclination.LabelPosition =  eSliderLabelPosition.Top;
            this.m_Inclination.Location = new Point(104, 28);
            this.m_Inclination.Maximum = 180;
            this.m_Inclination.Name = "m_Inclination";
            this.m_Inclination.Size = new Size(324, 39);
            this.m_Inclination.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_Inclination.TabIndex = 41;
            this.m_Inclination.Text = "label";
            this.m_Inclination.Value = 0;
            this.m_Inclination.ValueChanged += new System.EventHandler(DoInclinationChanged);
            
            // 
            // m_Azimuth
            // 
            this.m_Azimuth.BackgroundStyle.Class = "";
            this.m_Azimuth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Azimuth.Enabled = false;
            this.m_Azimuth.FocusCuesEnabled = false;
            this.m_Azimuth.LabelPosition = eSliderLabelPosition.Top;
            this.m_Azimuth.Location = new Point(104, 68);
            this.m_Azimuth.Maximum = 360;
            this.m_Azimuth.Name = "m_Azimuth";
            this.m_Azimuth.Size = new Size(324, 39);
            this.m_Azimuth.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_Azimuth.TabIndex = 42;
            this.m_Azimuth.Text = "label";
            this.m_Azimuth.Value = 0;
            this.m_Azimuth.ValueChanged += new System.EventHandler(DoAzimuthChanged);
            
            // 
            // m_SunSource
            // 
            this.m_SunSource.BackgroundStyle.Class = "";
            this.m_SunSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_SunSource.Enabled = false;
            this.m_SunSource.FocusCuesEnabled = false;
            this.m_SunSource.Location = new Point(0, 84);
            this.m_SunSource.Name = "m_SunSource";
            this.m_SunSource.Size = new Size(92, 23);
            this.m_SunSource.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_SunSource.TabIndex = 43;
            this.m_SunSource.Text = "Sun Source";
            this.m_SunSource.CheckedChanged += new System.EventHandler(DoSunSourceChanged);
            // 
            // m_Penetrating
            // 
            this.m_Penetrating.BackgroundStyle.Class = "";
            this.m_Penetrating.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Penetrating.Enabled = false;
            this.m_Penetrating.FocusCuesEnabled = false;
            this.m_Penetrating.Location = new Point(0, 56);
            this.m_Penetrating.Name = "m_Penetrating";
            this.m_Penetrating.Size = new Size(92, 23);
            this.m_Penetrating.Style = eDotNetBarStyle.StyleManagerControlled;
            this.m_Penetrating.TabIndex = 44;
            this.m_Penetrating.Text = "Penetrating";
            
            // 
            // FloodLight
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this. m_Penetrating);
            this.Controls.Add(this.m_SunSource);
            this.Controls.Add(this.m_Azimuth);
            this.Controls.Add(this.m_Inclination);
            this.Controls.Add(this.m_Directional);
            this.Controls.Add(this.m_Colour);
            this.Controls.Add(this.m_Enable);
            this.Name = "FloodLight";
            this.Size = new Size(431, 110);
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Enabling turns on every child control, then DoDirectionalChanged re-applies the
        /// directional-dependent enabling.
        /// </summary>
        private void DoEnabledChanged(object sender,EventArgs e)
        {
            // The sender must be a CheckBoxX or the cast throws.
            bool enable = ((CheckBoxX)sender).Checked;
            
            m_Directional.Enabled = enable;
            m_Penetrating.Enabled = enable;
            m_SunSource.Enabled = enable;
            m_Colour.Enabled = enable;
            m_Inclination.Enabled = enable;
            m_Azimuth.Enabled = enable;
            // When disabling, every child simply stays disabled.
            if (enable)
            {
                DoDirectionalChanged(m_Directional,null);
            }
        }
        
        private void DoDirectionalChanged(object sender,EventArgs e)
        {
            bool directional = ((CheckBoxX)sender).Checked;
            
            m_SunSource.Enabled = directional;
            m_Penetrating.Enabled = directional;
            
            // Unchecking SunSource here can raise its CheckedChanged and so report false through
            // the sun callback.
            if (!directional)
            {
                m_Penetrating.Checked = false;
                m_SunSource.Checked = false;
            }

            // The colour button is left alone, so it stays usable for non-directional lights.
            m_Inclination.Enabled = directional;
            m_Azimuth.Enabled = directional;
        }
        private void DoSunSourceChanged(object sender,EventArgs e)
        {
            if (m_SunChangedCallback != null)
            {
                bool enableSunSource = ((CheckBoxX)sender).Checked;
                m_SunChangedCallback(this,enableSunSource);
            }
        }
        /// <summary>
        /// The null checks keep the first capture, so later calls don't take the already formatted
        /// text as the format.
        /// </summary>
        private void StoreLabels()
        {
            if (m_InclinationText == null)
            {
                m_InclinationText = m_Inclination.Text;
            }
            if (m_AzimuthText == null)
            {
                m_AzimuthText = m_Azimuth.Text;
            }
        }
        
        private void DoInclinationChanged(object sender,EventArgs e)
        {
            // Needs StoreLabels to have run; a null format string makes string.Format throw.
            m_Inclination.Text = string.Format(m_InclinationText,m_Inclination.Value);
        }

        private void DoAzimuthChanged(object sender,EventArgs e)
        {
            m_Azimuth.Text = string.Format(m_AzimuthText,m_Azimuth.Value);
        }

        /// <summary>
        /// The callback only receives this control; choosing a colour and storing it, e.g. through
        /// LightColour, is up to the caller.
        /// </summary>
        private void DoColourClicked(object sender,EventArgs e)
        {
            if (m_ColourChangedCallback != null)
            {
                m_ColourChangedCallback(this);
            }
        }
        
        private CheckBoxX m_Enable = null;
        private ButtonX m_Colour = null;
    
        private CheckBoxX m_Directional = null;
        private Slider m_Inclination = null;
        private Slider m_Azimuth = null;
        private CheckBoxX m_SunSource = null;
        private CheckBoxX m_Penetrating = null;
        /// <summary>
        /// Format strings for the slider labels, null until StoreLabels captures them.
        /// </summary>
        private string m_InclinationText = null;
        private string m_AzimuthText = null;
        /// <summary>
        /// Colour components exactly as passed to LightColour, with no range check.
        /// </summary>
        private float m_LightColourRed;
        private float m_LightColourGreen;
        private float m_LightColourBlue;
        private System.ComponentModel.Container components = null;
    }
}
