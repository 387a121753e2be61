// Stand-in for the DevComponents DotNetBar.Controls editors (check box, slider, text box, combo box) as
// plain Windows Forms controls with the members the Builder calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        /// <summary>
        /// In this stub, BackgroundStyle and Style are only stored and never change how the check
        /// box is drawn, unlike DotNetBar, where they set the control's background and visual
        /// style.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; } = true;
        public eDotNetBarStyle Style { get; set; }

        protected override bool ShowFocusCues => FocusCuesEnabled && base.ShowFocusCues;
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }

    /// <summary>A combo box that draws its own items when it is set to owner-draw.</summary>
    public class ComboBoxEx : ComboBox
    {
        public bool FocusCuesEnabled { get; set; } = true;
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            if (FocusCuesEnabled)
                e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// A track bar with a label. Value is kept within Minimum..Maximum and ValueChanged fires only when it
    /// changes. Text is the label.
    /// </summary>
    public class Slider : Control
    {
        private readonly Label m_Label = new Label();
        private readonly TrackBar m_Track = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None };
        private int m_Minimum;
        private int m_Maximum = 100;
        private int m_Value;
        private eSliderLabelPosition m_LabelPosition;

        public Slider()
        {
            m_Track.SetRange(m_Minimum, m_Maximum);
            m_Track.ValueChanged += (s, e) => Value = m_Track.Value;
            Controls.Add(m_Track);
            Controls.Add(m_Label);
            LabelPosition = eSliderLabelPosition.Left;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; } = true;
        public eDotNetBarStyle Style { get; set; }

        public eSliderLabelPosition LabelPosition
        {
            get => m_LabelPosition;
            set
            {
                m_LabelPosition = value;
                m_Label.AutoSize = value == eSliderLabelPosition.Left || value == eSliderLabelPosition.Right;
                m_Label.Dock = value == eSliderLabelPosition.Top ? DockStyle.Top : value == eSliderLabelPosition.Bottom ? DockStyle.Bottom : value == eSliderLabelPosition.Right ? DockStyle.Right : DockStyle.Left;
            }
        }

        public int Minimum
        {
            get => m_Minimum;
            set { m_Minimum = value; if (m_Maximum < value) m_Maximum = value; UpdateRange(); }
        }

        public int Maximum
        {
            get => m_Maximum;
            set { m_Maximum = value; if (m_Minimum > value) m_Minimum = value; UpdateRange(); }
        }

        public int Value
        {
            get => m_Value;
            set
            {
                int v = Math.Max(m_Minimum, Math.Min(value, m_Maximum));
                if (v == m_Value) return;
                m_Value = v;
                m_Track.Value = v;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            m_Label.Text = Text;
            base.OnTextChanged(e);
        }

        private void UpdateRange()
        {
            m_Track.SetRange(m_Minimum, m_Maximum);
            Value = m_Value;
        }
    }
}
