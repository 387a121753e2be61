/*
 * The OK handler stores URL, user name, password, URL type, port and upload flag in the WebGL
 * preference fields, asks for a folder and gives the background worker a copy of the values;
 * DoWork builds, writes the WebGL scene and then may upload.
 */
namespace BrabeDor
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;

   public partial class WebGLDistributionForm
   {
      /// <summary>
      /// Keeps the connection settings in the preferences' WebGL fields, asks for the folder to
      /// write the distribution to, and builds it in the background (and uploads it, from edition 2).
      /// </summary>
      private unsafe void m_OKButton_Click(object sender, EventArgs e)
      {
         CaGalleryPreferences* prefs = Module1.TheGalleryPreferences();
         Module1.SetNameText((libcore.BitmapName*)prefs->WebGLURL, m_URL.Text);
         Module1.SetNameText((libcore.BitmapName*)prefs->WebGLUserName, m_UserName.Text);
         Module1.SetNameText((libcore.BitmapName*)prefs->WebGLPassword, m_Password.Text);
         prefs->WebGLURLType = m_Type.SelectedIndex;
         prefs->WebGLPort = m_Port.Value;
         prefs->WebGLUploadCheck = m_UploadCheck.Checked ? 1 : 0;
         using (var dialog = new FolderBrowserDialog())
         {
            // The preferences are already stored, so cancelling here only skips the build.
            if (dialog.ShowDialog(this) != DialogResult.OK)
               return;
            var parameters = new WebGLDistributionParams();
            parameters.m_FileName = dialog.SelectedPath;
            parameters.m_URL = m_URL.Text;
            parameters.m_Type = m_Type.SelectedIndex;
            parameters.m_Port = m_Port.Value;
            parameters.m_UserName = m_UserName.Text;
            parameters.m_Password = m_Password.Text;
            parameters.m_UploadCheck = m_UploadCheck.Checked;
            m_Progress = 0;
            // Kept disabled so a second click cannot start the busy worker again, which would
            // throw InvalidOperationException.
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
         var p = (WebGLDistributionParams)e.Argument;
         // Each step runs only if the previous one returned true: a failed CreateDistribution
         // skips WriteWebGLScene and the upload; the upload runs only when ticked and the edition
         // is 2 or more.
         e.Result = Module1.CreateDistribution(p.m_FileName) && Module1.WriteWebGLScene(p.m_FileName) &&
            (!p.m_UploadCheck || Module1.GetEditionLevel() < 2 || Module1.UploadDistribution(p.m_FileName, p.m_URL, p.m_UserName, p.m_Password, p.m_Port, p.m_Type));
      }
   }
}
