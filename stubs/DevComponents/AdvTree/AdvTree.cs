// Stand-in for the DevComponents AdvTree namespace. The Builder only names the namespace in a using line
// and uses none of its types, so it holds the tree control class alone, with no members.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class AdvTree : Control
    {
    }
}
