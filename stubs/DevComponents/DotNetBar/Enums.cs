// Stand-in for the DevComponents DotNetBar enumerations: the members the Builder names. eStyle keeps its
// numbering because the Builder stores the chosen style as an int in its preferences.
namespace DevComponents.DotNetBar
{
    public enum eStyle
    {
        Office2007Blue = 0,
        Office2007Silver,
        Office2007Black,
        Office2007VistaGlass,
        Office2010Silver,
        Office2010Blue,
        Office2010Black,
        Windows7Blue,
        VisualStudio2010Blue
    }

    public enum eShortcut { None, CtrlA, CtrlO, CtrlS, CtrlX, CtrlY, CtrlZ, F2 }

    public enum eButtonStyle { Default, ImageAndText }

    public enum eImagePosition { Left, Top }

    public enum eDotNetBarStyle { Office2007, Office2010, StyleManagerControlled }

    public enum eColorSchemePart
    {
        None,
        BarBackground,
        BarBackground2,
        BarDockedBorder,
        ItemBorder,
        ItemText,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    public enum eBorderType { None, SingleLine }

    public enum eCornerType { Square }

    public enum eBarType { Toolbar, StatusBar }

    public enum eItemAlignment { Near, Center, Far }

    public enum eCircularProgressType { Colors, Donut, Spoke, Wait, Wedge }

    public enum eSliderLabelPosition { Left, Top, Bottom, Right }

    public enum eOrientation { Horizontal, Vertical }

    public enum eVerticalItemsAlignment { Top }

    public enum eButtonColor { OrangeWithBackground }
}
