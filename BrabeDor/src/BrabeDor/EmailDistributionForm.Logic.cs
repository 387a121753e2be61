using System;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace BrabeDor
{
    public partial class EmailDistributionForm
    {
        /// <summary>
        /// Builds the distribution in a fresh temporary folder and mails it, from the worker, to the
        /// recipients with the subject and text given.
        /// </summary>
        private void m_OKButton_Click(object sender, EventArgs e)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            m_Progress = 0;
            m_OKButton.Enabled = false;
            m_BackgroundTask.RunWorkerAsync(new EmailProperties(folder, m_Recipients.Text, m_Subject.Text, m_BodyText.Text));
            m_ProgressTimer.Start();
        }

        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sends through the SMTP server of the configuration's mail settings, or the one on this
        /// machine; every file of the distribution goes as an attachment.
        /// </summary>
        private void m_BackgroundTask_DoWork(object sender, DoWorkEventArgs e)
        {
            var properties = (EmailProperties)e.Argument;
            if (!Module1.CreateDistribution(properties.m_FileName))
            {
                e.Result = false;
                return;
            }
            using (var client = new SmtpClient())
            using (var message = new MailMessage())
            {
                if (string.IsNullOrEmpty(client.Host))
                    client.Host = "localhost";
                message.From = new MailAddress(Environment.UserName + "@" + Environment.MachineName);
                message.To.Add(properties.m_Recipients.Replace(';', ','));
                message.Subject = properties.m_Subject;
                message.Body = properties.m_BodyText;
                foreach (string file in Directory.GetFiles(properties.m_FileName, "*", SearchOption.AllDirectories))
                    message.Attachments.Add(new Attachment(file));
                client.Send(message);
            }
            e.Result = true;
        }
    }
}
