// Stand-in for the DevComponents DotNetBar forms and style manager: plain Forms, drawn in the system
// colours; no colour theme is painted. The ribbon form runs its ribbon buttons' keyboard shortcuts.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
    }

    /// <summary>A form whose ribbon buttons answer their keyboard shortcuts.</summary>
    public class Office2007RibbonForm : Form
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            eShortcut key = ToShortcut(keyData);
            ButtonItem button = key == eShortcut.None ? null : FindShortcut(Controls, key);
            if (button == null)
                return base.ProcessCmdKey(ref msg, keyData);
            button.RaiseClick();
            return true;
        }

        private static ButtonItem FindShortcut(Control.ControlCollection controls, eShortcut key)
        {
            foreach (Control control in controls)
            {
                ButtonItem found = control is RibbonControl ribbon ? ribbon.FindShortcut(key) : FindShortcut(control.Controls, key);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static eShortcut ToShortcut(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.A: return eShortcut.CtrlA;
                case Keys.Control | Keys.O: return eShortcut.CtrlO;
                case Keys.Control | Keys.S: return eShortcut.CtrlS;
                case Keys.Control | Keys.X: return eShortcut.CtrlX;
                case Keys.Control | Keys.Y: return eShortcut.CtrlY;
                case Keys.Control | Keys.Z: return eShortcut.CtrlZ;
                case Keys.F2: return eShortcut.F2;
                default: return eShortcut.None;
            }
        }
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
