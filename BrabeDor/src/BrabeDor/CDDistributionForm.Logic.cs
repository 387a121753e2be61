using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrabeDor
{
  public partial class CDDistributionForm
  {
    /// <summary>Asks for the folder to write the CD's files to, then builds them in the background.</summary>
    private void m_OKButton_Click(object sender, EventArgs e)
    {
      using (var dialog = new FolderBrowserDialog())
      {
        if (dialog.ShowDialog(this) != DialogResult.OK)
          return;
        m_Progress = 0;
        m_OKButton.Enabled = false;
        m_BackgroundTask.RunWorkerAsync(dialog.SelectedPath);
        m_ProgressTimer.Start();
      }
    }

    private void m_CancelButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void m_BackgroundTask_DoWork(object sender, DoWorkEventArgs e)
    {
      e.Result = Module1.CreateDistribution((string)e.Argument);
    }
  }
}
