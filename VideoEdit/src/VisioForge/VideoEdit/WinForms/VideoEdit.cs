using System;
using System.Windows.Forms;
using VisioForge.Types;

namespace VisioForge.VideoEdit.WinForms
{
    /// <summary>
    /// The control that hosts a VideoEditSlave: the slave draws its preview in this control and its
    /// start, progress, stop and error notifications are raised as this control's events.
    /// </summary>
    public class VideoEdit : UserControl
    {
        private readonly VideoEditSlave slave;

        public VideoEdit()
        {
            this.slave = new VideoEditSlave(this);
            this.slave.OnStart += (sender, e) => this.OnStart?.Invoke(this, e);
            this.slave.OnProgress += (sender, e) => this.OnProgress?.Invoke(this, e);
            this.slave.OnStop += (sender, e) => this.OnStop?.Invoke(this, e);
            this.slave.OnError += (sender, e) => this.OnError?.Invoke(this, e);
        }

        /// <summary>The editor: input list, output settings, effects, Start and Stop.</summary>
        public VideoEditSlave Slave { get { return this.slave; } }

        public event EventHandler<EventArgs> OnStart;
        public event EventHandler<ProgressEventArgs> OnProgress;
        public event EventHandler<EventArgs> OnStop;
        public event EventHandler<ErrorsEventArgs> OnError;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.slave.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
