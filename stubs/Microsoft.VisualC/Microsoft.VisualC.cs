// Stand-in for the Microsoft.VisualC namespace (the C++ compiler's support types). The Builder names it
// only in a using line and uses none of its types, so the namespace is declared empty.
namespace Microsoft.VisualC
{
}
