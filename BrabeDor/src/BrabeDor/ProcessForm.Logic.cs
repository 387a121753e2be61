using System;
using System.ComponentModel;

namespace BrabeDor
{
	public partial class ProcessForm
	{
		/// <summary>
		/// Runs the process delegate on the worker thread and keeps its result for ProcessResult.
		/// </summary>
		private void m_BackgroundTask_DoWork(object sender, DoWorkEventArgs e)
		{
			m_ProcessResult = m_ProcessDelegate(this);
		}

		/// <summary>
		/// Marks the process as cancelled; the delegate reads Cancelled() and stops at its next check.
		/// </summary>
		private void m_CancelButton_Click(object sender, EventArgs e)
		{
			m_Cancelled = true;
			m_CancelButton.Enabled = false;
		}
	}
}
