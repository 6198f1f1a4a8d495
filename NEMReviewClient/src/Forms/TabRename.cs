/*
 * Asks for a tab's new name: the old name is shown selected so typing replaces it, and OK stays
 * disabled while the trimmed text is empty.
 */
using System;
using System.Windows.Forms;

namespace NEM_Review_Client.Forms
{
    public partial class TabRename : Form
    {
        public TabRename(string oldName)
        {
            InitializeComponent();
            tbTitle.Text = oldName;
            tbTitle.SelectAll();
        }

        public string NewTitle => tbTitle.Text.Trim();

        private void tbTitle_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = NewTitle.Length > 0;
        }
    }
}
