// The gallery program's visualisation types that Module1 points at.

namespace nVisualisation
{
    public struct cRenderList { }
    public struct cVisualisation { }
}
