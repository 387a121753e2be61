using System;
using System.ComponentModel;

namespace BrabeDor
{
    public partial class FinaliseLightingForm
    {
        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Keeps the chosen quality (0-3) in the preferences and rebuilds the light maps with it.
        /// </summary>
        private unsafe void m_BackgroundTask_DoWork(object sender, DoWorkEventArgs e)
        {
            Module1.SetThumbnailCount(Module1.TheGalleryPreferences(), (int)e.Argument);
            e.Result = Module1.RebuildLightMaps(null);
        }
    }
}
