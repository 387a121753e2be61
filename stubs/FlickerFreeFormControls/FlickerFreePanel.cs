// Stand-in for the FlickerFreeFormControls library: FlickerFreePanel, a Panel painted through a back buffer.
using System.Windows.Forms;

namespace FlickerFreeFormControls
{
    public class FlickerFreePanel : Panel
    {
        public FlickerFreePanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            UpdateStyles();
        }
    }
}
