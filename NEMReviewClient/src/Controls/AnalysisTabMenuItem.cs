/*
 * Keeps the Show Tab sub-item's check mark in step with the item's own Checked state, and passes
 * each sub-item click on as an event whose sender is this item, not the sub-item. Listeners
 * therefore tell which tab was acted on from the sender.
 */
using System;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls
{
    // The Window menu entry of one analysis tab. Its check mark shows whether the tab is on the
    // strip; the sub-items show or hide, rename, copy and remove the tab.
    public class AnalysisTabMenuItem : ToolStripMenuItem
    {
        private ToolStripMenuItem tsmiVisible;
        private ToolStripMenuItem tsmiRename;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiRemove;

        public event ViewChangeClickedDelegate ViewChangeClicked;
        public event RemoveClickedDelegate RemoveClicked;
        public event CopyClickedDelegate CopyClicked;
        public event RenameClickedDelegate RenameClicked;

        public AnalysisTabMenuItem()
        {
            InitializeComponent();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // The sub-item is only built by InitializeComponent, so the null check covers a check
            // change that arrives before it exists.
            if (tsmiVisible != null)
            {
                tsmiVisible.Checked = Checked;
            }
        }

        // The item's own check state is flipped first, so listeners read the new visibility.
        private void tsmiVisible_Click(object sender, EventArgs e)
        {
            Checked = !Checked;
            ViewChangeClicked?.Invoke(this, EventArgs.Empty);
        }

        private void tsmiRename_Click(object sender, EventArgs e)
        {
            RenameClicked?.Invoke(this, EventArgs.Empty);
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            CopyClicked?.Invoke(this, EventArgs.Empty);
        }

        private void tsmiRemove_Click(object sender, EventArgs e)
        {
            RemoveClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Adds the sub-items in the menu order Show, Rename, Copy, Remove. Show Tab is not checked
        /// here; it takes the item's state from the first check change.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsmiVisible = new ToolStripMenuItem();
            this.tsmiRename = new ToolStripMenuItem();
            this.tsmiCopy = new ToolStripMenuItem();
            this.tsmiRemove = new ToolStripMenuItem();
            // 
            // tsmiVisible
            // 
            this.tsmiVisible.Name = "tsmiVisible";
            this.tsmiVisible.Text = "Show Tab";
            this.tsmiVisible.Click += new EventHandler(this.tsmiVisible_Click);
            // 
            // tsmiRename
            // 
            this.tsmiRename.Name = "tsmiRename";
            this.tsmiRename.Text = "Rename Tab";
            this.tsmiRename.Click += new EventHandler(this.tsmiRename_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Text = "Copy Tab";
            this.tsmiCopy.Click += new EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiRemove
            // 
            this.tsmiRemove.Name = "tsmiRemove";
            this.tsmiRemove.Text = "Remove Tab";
            this.tsmiRemove.Click += new EventHandler(this.tsmiRemove_Click);
            // 
            // AnalysisTabMenuItem
            // 
            this.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiVisible,
            this.tsmiRename,
            this.tsmiCopy,
            this.tsmiRemove});
        }
    }
}
