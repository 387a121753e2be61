// Stand-in for the DevComponents DotNetBar forms and style manager: plain Forms, drawn in the system
// colours; no colour theme is painted.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }

    public class Office2007RibbonForm : Form
    {
    }

    public static class RibbonPredefinedColorSchemes
    {
        /// <summary>The plain controls use the system colours, so the form keeps its own.</summary>
        public static void ApplyOffice2007ColorTable(Form form)
        {
        }
    }

    public class StyleManager : Component
    {
        /// <summary>The plain controls have one look, so a style change leaves them as they are.</summary>
        public static void ChangeStyle(eStyle style, Color colorTint)
        {
        }
    }
}
