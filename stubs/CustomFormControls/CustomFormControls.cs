// Stand-in for the CustomFormControls library. The Builder names it only in using lines and uses none of
// its types, so the namespace is declared empty.
namespace CustomFormControls
{
}
