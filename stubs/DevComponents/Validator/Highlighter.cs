// Stand-in for the DevComponents DotNetBar.Validator Highlighter: a component that gives the controls
// it is told about a highlight colour while they have the focus.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Validator
{
    public class Highlighter : Component
    {
        public Control ContainerControl { get; set; }
        public string LicenseKey { get; set; }

        public void SetHighlightOnFocus(Control control, bool highlight)
        {
            control.Enter -= DoEnter;
            control.Leave -= DoLeave;
            if (highlight)
            {
                control.Enter += DoEnter;
                control.Leave += DoLeave;
            }
        }

        private static void DoEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Info;
        }

        private static void DoLeave(object sender, EventArgs e)
        {
            ((Control)sender).ResetBackColor();
        }
    }
}
