using System;
using System.Drawing;
using System.Windows.Forms;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Controls
{
    // The progress box shown over a busy view. It listens to one ICancellable at a time, shows
    // itself while that publisher reports work, follows its progress, and hides again when the
    // work completes, fails or is aborted. Cancel asks the publisher to stop.
    public partial class Waiting : UserControl
    {
        private ICancellable _publisher;

        // Raised whenever the box closes; Exited follows when the work did not complete.
        public event EventHandler Closing;
        public event EventHandler Exited;

        public Waiting()
        {
            InitializeComponent();
        }

        public void SetPublisher(ICancellable publisher)
        {
            if (_publisher == publisher)
            {
                return;
            }
            if (_publisher != null)
            {
                _publisher.ActionUpdateReported -= publisher_ActionUpdateReported;
            }
            _publisher = publisher;
            if (_publisher != null)
            {
                _publisher.ActionUpdateReported += publisher_ActionUpdateReported;
            }
        }

        public void ToggleProgressBar(bool show)
        {
            pbProgress.Visible = show;
        }

        // Updates can come from worker threads, so they are queued onto the UI thread in order.
        private void publisher_ActionUpdateReported(object sender, ActionUpdateReportedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ActionUpdateReportedDelegate(publisher_ActionUpdateReported), sender, e);
                return;
            }
            if (IsDisposed)
            {
                return;
            }

            switch (e.State)
            {
                case ActionUpdateReportedEventArgs.ActionState.Completed:
                    Finish(false);
                    break;
                case ActionUpdateReportedEventArgs.ActionState.Aborted:
                case ActionUpdateReportedEventArgs.ActionState.Failed:
                    Finish(true);
                    break;
                default:
                    ShowProgress(e);
                    break;
            }
        }

        private void ShowProgress(ActionUpdateReportedEventArgs e)
        {
            bool opening = !Visible;
            if (opening || e.MainFunction != string.Empty)
            {
                lblMainFunction.Text = e.MainFunction;
            }
            if (opening || e.CurrentAction != string.Empty)
            {
                lblCurrentAction.Text = e.CurrentAction;
            }

            if (e.Progress == ActionUpdateReportedEventArgs.UnknownProgress)
            {
                pbProgress.Style = ProgressBarStyle.Marquee;
            }
            else if (e.Progress != ActionUpdateReportedEventArgs.UnchangedProgress)
            {
                pbProgress.Style = ProgressBarStyle.Continuous;
                pbProgress.Value = Math.Max(pbProgress.Minimum, Math.Min(pbProgress.Maximum, e.Progress));
            }
            btnCancel.Enabled = _publisher != null && _publisher.CanBeCancelled;

            if (opening)
            {
                if (Parent != null)
                {
                    Location = new Point(Math.Max(0, (Parent.ClientSize.Width - Width) / 2),
                        Math.Max(0, (Parent.ClientSize.Height - Height) / 2));
                }
                Visible = true;
                BringToFront();
            }
            // The publisher may be holding the UI thread, so paint now rather than when idle.
            Refresh();
        }

        private void Finish(bool exited)
        {
            if (!Visible)
            {
                return;
            }
            Visible = false;
            Closing?.Invoke(this, EventArgs.Empty);
            if (exited)
            {
                Exited?.Invoke(this, EventArgs.Empty);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            if (_publisher != null && _publisher.CanBeCancelled)
            {
                _publisher.Cancel();
            }
            Finish(true);
        }
    }
}
