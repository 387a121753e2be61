/*
 * Declares delegate types that fix callback signatures: some pass a batch of list view items, some
 * pass two bitmap lists, some pass one string and some pass nothing.
 */
namespace BrabeDor
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal delegate void AddArtworkCallback(List<ListViewItem> items);

    /// <summary>
    /// The signature alone ties neither the length nor the order of the two lists to each other.
    /// </summary>
    internal delegate void AddArtworkImageCallback(List<Bitmap> bitmaps, List<Bitmap> smallBitmaps);

    internal delegate void AddSurfacesCallback(List<ListViewItem> items);

    internal delegate void AddSurfacesImageCallback(List<Bitmap> bitmaps, List<Bitmap> smallBitmaps);

    internal delegate void ClearArtworkCallback();

    internal delegate void ClearSurfacesCallback();

    /// <summary>
    /// Takes another delegate, of the type nested in ProcessForm, as its only argument.
    /// </summary>
    internal delegate void OpenDialogDelegateDelegate(ProcessForm.OpenDialogDelegate openDialog);

    internal delegate void SetupPropertiesInterfaceDelegate();

    internal delegate void SetupUndoInterfaceDelegate();

    internal delegate void StatusTextDelegate(string text);

    internal delegate void TitleDelegate(string title);

    internal delegate void UpdateAllRibbonBarControlsDelegate();
}
