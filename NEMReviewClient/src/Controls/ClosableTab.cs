using System.Windows.Forms;
using DevExpress.XtraTab;

namespace NEM_Review_Client.Controls
{
    // A workbook tab page that can take itself out of its tab control. Close() removes it for
    // good (resources cleaned up, page disposed); Close(false) only takes it off the strip, so a
    // hidden tab can be put back later.
    public class ClosableTab : XtraTabPage
    {
        public virtual bool Close()
        {
            return Close(true);
        }

        protected bool Close(bool dispose)
        {
            XtraTabControl owner = FindOwner();
            if (owner != null)
            {
                for (int i = owner.TabPages.Count - 1; i >= 0; i--)
                {
                    if (owner.TabPages[i] == this)
                    {
                        owner.TabPages.RemoveAt(i);
                    }
                }
            }

            if (dispose)
            {
                CleanUpResources();
                Dispose();
            }
            return true;
        }

        protected virtual void CleanUpResources()
        {
        }

        private XtraTabControl FindOwner()
        {
            for (Control parent = Parent; parent != null; parent = parent.Parent)
            {
                if (parent is XtraTabControl tabControl)
                {
                    return tabControl;
                }
            }
            return null;
        }
    }
}
