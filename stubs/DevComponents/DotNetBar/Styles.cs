// Stand-in for the DevComponents DotNetBar style objects (element styles, panel styles, scheme colours)
// that the Builder's designer code fills in. The plain controls keep the values; PanelEx draws its border
// and text alignment from them.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>A style slot of an item or control: a style class name and a corner type.</summary>
    public class ElementStyle
    {
        public string Class { get; set; } = "";
        public eCornerType CornerType { get; set; }
    }

    /// <summary>A colour taken from a part of the colour scheme.</summary>
    public class SchemeColor
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>The look of a PanelEx.</summary>
    public class PanelStyle
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public SchemeColor BackColor1 { get; } = new SchemeColor();
        public SchemeColor BackColor2 { get; } = new SchemeColor();
        public SchemeColor BorderColor { get; } = new SchemeColor();
        public SchemeColor ForeColor { get; } = new SchemeColor();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }
}
