// Stand-in for the DevComponents Editors number inputs (IntegerInput, DoubleInput): a Control around a
// NumericUpDown whose Value is kept within MinValue..MaxValue (checked again at EndInit).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>The free-text button of an input.</summary>
    public class InputButtonSettings
    {
        public bool Checked { get; set; }
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>The part both number inputs share; the value is held as a double.</summary>
    public abstract class NumericInput : Control, ISupportInitialize
    {
        private readonly NumericUpDown m_Box = new NumericUpDown { Dock = DockStyle.Fill, Minimum = -1000000000000m, Maximum = 1000000000000m };
        private bool m_Initialising;
        private double m_Min;
        private double m_Max;
        private double m_Value;

        protected NumericInput(double min, double max, int decimalPlaces)
        {
            m_Min = min;
            m_Max = max;
            m_Box.DecimalPlaces = decimalPlaces;
            m_Box.Value = 0m;
            m_Box.ValueChanged += (s, e) => Number = (double)m_Box.Value;
            Controls.Add(m_Box);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        /// <summary>
        /// ShowUpDown is only stored here: the NumericUpDown always shows its arrows, while the
        /// DevComponents input shows its spin buttons only when this is true.
        /// </summary>
        public bool ShowUpDown { get; set; }

        protected double Min { get => m_Min; set { m_Min = value; Number = m_Value; } }
        protected double Max { get => m_Max; set { m_Max = value; Number = m_Value; } }
        protected double Step { get => (double)m_Box.Increment; set => m_Box.Increment = (decimal)value; }

        /// <summary>The value, clamped to Min..Max except between BeginInit and EndInit.</summary>
        protected double Number
        {
            get => m_Value;
            set
            {
                m_Value = m_Initialising ? value : Math.Max(m_Min, Math.Min(value, m_Max));
                decimal shown = (decimal)Math.Max(-1e12, Math.Min(m_Value, 1e12));
                if (m_Box.Value != shown)
                    m_Box.Value = shown;
            }
        }

        public void BeginInit() { m_Initialising = true; }

        public void EndInit()
        {
            m_Initialising = false;
            Number = m_Value;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            m_Box.BackColor = BackColor;
            base.OnBackColorChanged(e);
        }
    }

    public class IntegerInput : NumericInput
    {
        public IntegerInput() : base(int.MinValue, int.MaxValue, 0) { }

        public bool FreeTextEntryMode { get; set; }
        public int MinValue { get => (int)Min; set => Min = value; }
        public int MaxValue { get => (int)Max; set => Max = value; }
        public int Value { get => (int)Math.Round(Number); set => Number = value; }
    }

    public class DoubleInput : NumericInput
    {
        public DoubleInput() : base(double.MinValue, double.MaxValue, 6) { }

        /// <summary>
        /// AllowEmptyState is only stored here: the box always holds a number, so the empty value
        /// that the DevComponents DoubleInput then allows cannot occur.
        /// </summary>
        public bool AllowEmptyState { get; set; }
        public double Increment { get => Step; set => Step = value; }
        public double MinValue { get => Min; set => Min = value; }
        public double MaxValue { get => Max; set => Max = value; }
        public double Value { get => Number; set => Number = value; }
    }
}
