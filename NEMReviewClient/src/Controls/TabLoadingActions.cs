using System;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls
{
    // Shown while a tab sets up its views: a count of steps and the step being done. The tab
    // does this work on the UI thread, so every change is painted at once.
    public partial class TabLoadingActions : UserControl
    {
        public TabLoadingActions()
        {
            InitializeComponent();
        }

        public void SetTotalItems(int total)
        {
            pbItems.Maximum = Math.Max(1, total);
            SetCurrentItem(0);
        }

        public void SetCurrentItem(int item)
        {
            pbItems.Value = Math.Max(0, Math.Min(pbItems.Maximum, item));
            lblStep.Text = string.Format("Step {0} of {1}", Math.Min(pbItems.Value + 1, pbItems.Maximum), pbItems.Maximum);
            Refresh();
        }

        public void SetCurrentAction(string action)
        {
            lblAction.Text = action;
            Refresh();
        }
    }
}
