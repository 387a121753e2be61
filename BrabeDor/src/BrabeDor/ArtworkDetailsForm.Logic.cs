/*
 * Opens with localised OK and Cancel captions and tooltips, reads the selected artwork pointer
 * from Module1 once, and passes that same pointer to ShowDetails during construction and to
 * StoreDetails on OK.
 */
using System;
using System.Windows.Forms;

namespace BrabeDor
{
    public partial class ArtworkDetailsForm
    {
        /// <summary>The artwork whose details the dialog shows: the one selected when it opened.</summary>
        private unsafe GeApplicationEntity* m_pArtwork;

        public unsafe ArtworkDetailsForm()
        {
            InitializeComponent();
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
            m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
            m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
            m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
            m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
            m_pArtwork = Module1.GetSelectedObject("Artwork");
            Module1.ShowDetails(this, m_pArtwork);
        }

        private unsafe void m_OKButton_Click(object sender, EventArgs e)
        {
            // The store runs before DialogResult is set, so the dialog reports OK only after
            // StoreDetails returns; the pointer is the one read in the constructor, not a fresh
            // selection.
            Module1.StoreDetails(this, m_pArtwork);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
