/*
 * A SplitContainer that toggles one panel between an expanded and a collapsed size by moving the
 * splitter. ExpandablePannel names the panel to size and is stored inverted in FixedPanel. expand
 * and collapse turn the orientation's height or width and FixedPanel into a SplitterDistance.
 * Every resize re-applies the current state, and each collapse raises Collapsed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls
{
    public class CollapsableSplitContainer : SplitContainer
    {
        private IContainer components;

        public CollapsableSplitContainer()
        {
            InitializeComponent();
            // Re-applying the expanded or collapsed size on every resize makes the sized panel
            // keep its target size as the control grows or shrinks.
            this.Resize += new System.EventHandler(this.CollapsableSplitContainer_Resize);
            // With the library's default FixedPanel of None, this call returns at once in expand.
            this.sizePannel();
        }

        private void CollapsableSplitContainer_Resize(object sender, System.EventArgs e)
        {
            this.sizePannel();
        }

        #region ** Properties **
        // fixes the expandable pannel - the one that is sized
        public FixedPanel ExpandablePannel
        {
            // Reports the panel opposite FixedPanel, and None stays None.
            get
            {
                if (this.FixedPanel == FixedPanel.None)
                {
                    return FixedPanel.None;
                }
                else if (this.FixedPanel == FixedPanel.Panel1)
                {
                    return FixedPanel.Panel2;
                }
                else
                {
                    return FixedPanel.Panel1;
                }
            }
            set
            {
                // Stores the opposite panel in FixedPanel, so setting Panel1 sizes Panel1 while
                // Panel2 is fixed.
                if (value == FixedPanel.None)
                {
                    this.FixedPanel = FixedPanel.None;
                }
                else if (value == FixedPanel.Panel1)
                {
                    this.FixedPanel = FixedPanel.Panel2;
                }
                else
                {
                    this.FixedPanel = FixedPanel.Panel1;
                }
            }
        }
        /// <summary>
        /// Starts true, so the first sizing expands.
        /// </summary>
        private bool expanded = true;

        public bool Expanded
        {
            get { return this.expanded; }
            // The flag is stored only after expand or collapse runs, so a Collapsed handler
            // reading Expanded still sees the previous value. Setting the same value again
            // re-applies the size.
            set
            {
                if (value == true)
                {
                    this.expand();
                }
                else
                {
                    this.collapse();
                }
                this.expanded = value;
            }
        }

        private int expandedSize = 100;

        public int ExpandedSize
        {
            get { return this.expandedSize; }
            // Changing the size does not move the splitter until the next expand, such as on the
            // next resize.
            set { this.expandedSize = value; }
        }

        public int CollapsedSize
        {
            get
            {
                // Uses the minimum size of the panel opposite FixedPanel. With None the getter
                // returns 0 and the setter does nothing.
                if (this.FixedPanel == FixedPanel.None)
                {
                    return 0;
                }
                else if (this.FixedPanel == FixedPanel.Panel1)
                {
                    return this.Panel2MinSize;
                }
                else
                {
                    return this.Panel1MinSize;
                }
            }
            set
            {
                if (this.FixedPanel == FixedPanel.None)
                {
                    return;
                }
                else if (this.FixedPanel == FixedPanel.Panel1)
                {
                    this.Panel2MinSize = value;
                }
                else if (this.FixedPanel == FixedPanel.Panel2)
                {
                    this.Panel1MinSize = value;
                }
            }
        }
        #endregion
        // sets the distance that will satisfy the set parameters
        void expand()
        {
            if (this.FixedPanel == FixedPanel.None)
            {
                return;
            }
            int distance = 0;
            int size = 0;
            if (this.Orientation == Orientation.Horizontal)
            {
                size = this.Height;
            }
            else if (this.Orientation == Orientation.Vertical)
            {
                size = this.Width;
            }
            // Example: vertical, Width 500, expandedSize 100. With FixedPanel Panel1 the distance
            // is 400, giving Panel2 the space past the splitter. With Panel2 the distance is 100,
            // giving Panel1 100.
            if (this.FixedPanel == FixedPanel.Panel1)
            {
                distance = size - this.expandedSize;
            }
            else if (this.FixedPanel == FixedPanel.Panel2)
            {
                distance = this.expandedSize;
            }
            // If the control is no larger than expandedSize, distance is zero or negative and the
            // splitter is left where it is.
            if (distance > 0)
            {
                this.SplitterDistance = distance;
            }
        }

        void collapse()
        {
            if (this.FixedPanel == FixedPanel.None)
            {
                return;
            }
            int distance = 0;
            int size = 0;
            if (this.Orientation == Orientation.Horizontal)
            {
                size = this.Height;
            }
            else if (this.Orientation == Orientation.Vertical)
            {
                size = this.Width;
            }
            if (this.FixedPanel == FixedPanel.Panel1)
            {
                distance = size - this.CollapsedSize;
            }
            else if (this.FixedPanel == FixedPanel.Panel2)
            {
                distance = this.CollapsedSize;
            }
            // Unlike expand, collapse assigns the distance with no positive check. It then raises
            // Collapsed, which also happens on every resize while collapsed.
            this.SplitterDistance = distance;
            this.doCollapsed();
        }

        /// <summary>
        /// Reads the field, not the property, so the stored flag is unchanged.
        /// </summary>
        void sizePannel()
        {
            if (this.expanded)
            {
                this.expand();
            }
            else
            {
                this.collapse();
            }
        }

        /// <summary>
        /// Goes through the Expanded property so the splitter moves and, when collapsing, Collapsed
        /// is raised.
        /// </summary>
        public void ChangeExpandedState()
        {
            if (Expanded == true)
            {
                Expanded = false;
            }
            else
            {
                Expanded = true;
            }
        }
        #region ** Events **

        public event CollapsedDelegate Collapsed;

        void doCollapsed()
        {
            // Skips raising when no handler is attached.
            if (Collapsed != null)
            {
                Collapsed(this, new System.EventArgs());
            }
        }
        #endregion
        # region ** Generated Code **
        /// <summary>
        /// InitializeComponent never creates components, so it stays null unless set elsewhere.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
