// Stand-in for the FlickerFreeFormControls library: FlickerFreePanel, a Panel painted through a back buffer
// that takes the keyboard focus when clicked (the Builder's viewing window reads its keys).
using System.Windows.Forms;

namespace FlickerFreeFormControls
{
    public class FlickerFreePanel : Panel
    {
        public FlickerFreePanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            UpdateStyles();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }
    }
}
