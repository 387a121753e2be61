/*
 * OK saves the connection fields into the preferences by byte offset, then copies them into a
 * parameters object for the background worker, which builds, optionally uploads and leaves the
 * outcome in e.Result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrabeDor
{
    public partial class InternetDistributionForm
    {
        /// <summary>
        /// Keeps the connection settings in the preferences where the constructor read them, asks
        /// for the folder to write the distribution to, and builds it in the background (and uploads it, from edition 2).
        /// </summary>
        private unsafe void m_OKButton_Click(object sender, EventArgs e)
        {
            // The four name slots sit 1024 bytes apart (11264, 12288, 13312, 14336), the upload
            // flag is an int at 15360, and type and port are ints 4 bytes apart at 31116 and
            // 31120.
            byte* prefs = (byte*)Module1.TheGalleryPreferences();
            Module1.SetNameText((libcore.BitmapName*)(prefs + 11264), m_URL.Text);
            Module1.SetNameText((libcore.BitmapName*)(prefs + 12288), m_httpDownload.Text);
            Module1.SetNameText((libcore.BitmapName*)(prefs + 13312), m_UserName.Text);
            Module1.SetNameText((libcore.BitmapName*)(prefs + 14336), m_Password.Text);
            *(int*)(prefs + 15360) = m_UploadCheck.Checked ? 1 : 0;
            *(int*)(prefs + 31116) = m_Type.SelectedIndex;
            *(int*)(prefs + 31120) = m_Port.Value;
            using (var dialog = new FolderBrowserDialog())
            {
                // The preferences are already written at this point, so cancelling the folder
                // dialog skips only the build.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // Copying the values keeps DoWork away from the controls, which must not be
                // touched from the worker thread.
                var parameters = new InternetDistributionParams();
                parameters.m_FileName = dialog.SelectedPath;
                parameters.m_URL = m_URL.Text;
                parameters.m_httpDownload = m_httpDownload.Text;
                parameters.m_Type = m_Type.SelectedIndex;
                parameters.m_Port = m_Port.Value;
                parameters.m_UserName = m_UserName.Text;
                parameters.m_Password = m_Password.Text;
                parameters.m_UploadCheck = m_UploadCheck.Checked;
                m_Progress = 0;
                // Disabled so a second click cannot call RunWorkerAsync while the worker is busy,
                // which would throw InvalidOperationException.
                m_OKButton.Enabled = false;
                m_BackgroundTask.RunWorkerAsync(parameters);
                m_ProgressTimer.Start();
            }
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_BackgroundTask_DoWork(object sender, DoWorkEventArgs e)
        {
            var p = (InternetDistributionParams)e.Argument;
            // Short-circuits: a failed build skips the upload; with upload unticked or an edition
            // below 2 the result is the build's alone, so edition 1 with upload ticked still gives
            // true after a good build.
            e.Result = Module1.CreateDistribution(p.m_FileName) &&
                (!p.m_UploadCheck || Module1.GetEditionLevel() < 2 || Module1.UploadDistribution(p.m_FileName, p.m_URL, p.m_UserName, p.m_Password, p.m_Port, p.m_Type));
        }
    }
}
