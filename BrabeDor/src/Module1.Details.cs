// The details of the gallery and of its artworks that the details dialogs and the Properties tab
// show: title, author, introduction, e-mail and URL, each with a flag that displays it. The gallery
// keeps them in its properties record as ResetPropertiesV3 lays it out (title and author in 50 bytes
// at 0 and 56, the introduction in 1000 at 112, e-mail and URL in 260 at 1116 and 1380, 8-bit
// texts), each followed by its display flag (an int); an artwork keeps them as named values of its
// scene object ("title", "title display", ...).
using System.Windows.Forms;
using BrabeDor;

internal unsafe partial class Module1
{
    /// <summary>The details in the record's order: the names of the dialogs' boxes (m_Title, m_TitleLabel, m_TitleCheck, ...).</summary>
    internal static readonly string[] DetailNames = { "Title", "Author", "Introduction", "Email", "URL" };
    private static readonly string[] detailCaptions = { "IAB-571", "IAB-572", "IAB-573", "IAB-574", "IAB-311" };
    private static readonly int[] galleryDetailOffsets = { 0, 56, 112, 1116, 1380 };
    private static readonly uint[] galleryDetailSizes = { 50, 50, 1000, 260, 260 };

    private static sbyte* GalleryDetail(int field) => (sbyte*)GetGalleryProperties(TheGalleria()) + galleryDetailOffsets[field];

    private static int* GalleryDetailShown(int field) => (int*)(GalleryDetail(field) + (galleryDetailSizes[field] + 3 & ~3u));

    private static string ArtworkValue(GeApplicationEntity* artwork, string key)
    {
        string value;
        return FindSceneObject(artwork).Values.TryGetValue(key, out value) ? value : "";
    }

    /// <summary>A detail's text: the artwork's, or the gallery's when artwork is null.</summary>
    internal static string GetDetail(GeApplicationEntity* artwork, int field)
    {
        return artwork == null ? new string(ConvertToWideString(GalleryDetail(field), true)) : ArtworkValue(artwork, DetailNames[field].ToLowerInvariant());
    }

    internal static bool IsDetailShown(GeApplicationEntity* artwork, int field)
    {
        return artwork == null ? *GalleryDetailShown(field) != 0 : ArtworkValue(artwork, DetailNames[field].ToLowerInvariant() + " display") == "1";
    }

    /// <summary>Stores a detail (an empty text too; the gallery's are cut to their room) and marks the gallery changed when it differs.</summary>
    internal static void SetDetail(GeApplicationEntity* artwork, int field, string text, bool shown)
    {
        if (text == GetDetail(artwork, field) && shown == IsDetailShown(artwork, field)) {
            return;
        }
        if (artwork == null) {
            fixed (char* chars = text) {
                strncpy_s(GalleryDetail(field), galleryDetailSizes[field], WideToAnsi(chars, true), galleryDetailSizes[field] - 1);
            }
            *GalleryDetailShown(field) = shown ? 1 : 0;
        } else {
            string key = DetailNames[field].ToLowerInvariant();
            FindSceneObject(artwork).Values[key] = text;
            FindSceneObject(artwork).Values[key + " display"] = shown ? "1" : "0";
        }
        MarkGalleryChanged();
    }

    private static Control DetailControl(Form form, int field, string suffix) => form.Controls.Find("m_" + DetailNames[field] + suffix, true)[0];

    /// <summary>Fills a details dialog (GalleryDetailsForm, ArtworkDetailsForm): each box's caption, text and display check.</summary>
    internal static void ShowDetails(Form form, GeApplicationEntity* artwork)
    {
        for (int i = 0; i < DetailNames.Length; i++) {
            DetailControl(form, i, "Label").Text = GetLocalizedText(detailCaptions[i]);
            DetailControl(form, i, "").Text = GetDetail(artwork, i);
            ((CheckBox)DetailControl(form, i, "Check")).Checked = IsDetailShown(artwork, i);
        }
    }

    /// <summary>Stores what a details dialog holds.</summary>
    internal static void StoreDetails(Form form, GeApplicationEntity* artwork)
    {
        for (int i = 0; i < DetailNames.Length; i++) {
            SetDetail(artwork, i, DetailControl(form, i, "").Text, ((CheckBox)DetailControl(form, i, "Check")).Checked);
        }
    }
}
