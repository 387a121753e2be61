/*
 * Audio clip dialog: a SoundPlayer plays the file passed to the constructor while a timer cycles a
 * progress bar, and OK, Cancel and a confirmed Delete all go through StopPlaying before closing.
 */
using System;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace BrabeDor
{
	public partial class PlayAudioForm
	{
		/// <summary>
		/// Null when there is no clip; StopPlaying touches it only when m_Playing is set, and
		/// m_Playing is set only together with creating it.
		/// </summary>
		private SoundPlayer m_Player;

		/// <summary>
		/// Shows the clip and plays it at once, with the spinner running; Delete is offered only
		/// when there is a clip.
		/// </summary>
		public PlayAudioForm(string audioFileName)
		{
			InitializeComponent();
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
			m_ToolTip.SetToolTip(m_Delete, m_RemoveAudioToolTip);
			m_AudioFileName = audioFileName;
			m_Delete.Enabled = audioFileName != null;
			if (audioFileName != null) {
				m_AudioInfo.Text = Path.GetFileName(audioFileName);
				m_Player = new SoundPlayer(audioFileName);
				m_Player.Play();
				m_Playing = true;
				m_ProgressTimer.Start();
			}
		}

		private void StopPlaying()
		{
			m_ProgressTimer.Stop();
			// Guarded so a second call, or a call on a form without a clip, only stops the timer.
			if (m_Playing) {
				m_Player.Stop();
				m_Playing = false;
			}
		}

		/// <summary>Keeps the clip.</summary>
		private void m_OKButton_Click(object sender, EventArgs e)
		{
			StopPlaying();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_CancelButton_Click(object sender, EventArgs e)
		{
			StopPlaying();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>Removes the clip once the user agrees: AudioFileName() is then null.</summary>
		private void m_Delete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, m_RemoveAudioQuestion, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				StopPlaying();
				m_AudioFileName = null;
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void m_ProgressTimer_Tick(object sender, EventArgs e)
		{
			// The counter runs 0 to Maximum+4 and the bar is clamped at Maximum; with Maximum 100,
			// counts 100 to 104 all show a full bar, then 105 wraps to 0.
			m_Progress = (m_Progress + 1) % (m_ProgressBar.Maximum + 5);
			m_ProgressBar.Value = m_ProgressBar.Maximum < m_Progress ? m_ProgressBar.Maximum : m_Progress;
		}
	}
}
