/*
 * Shows four graph kinds as icons in a list view and raises NewQueryRequested with the matching
 * graph builder type when the user selects one the project permits. On load every item is marked
 * usable through its Tag, then each item whose builder type AttributeHandler.ProjectPermitted
 * rejects is greyed out, given its unavailable icon and tagged false. The selection handler reads
 * that tag, and clears the selection instead of raising the event for a disabled item. Mouse move
 * and leave swap icons between focused and available images for permitted items only, so disabled
 * items keep their unavailable icon. Item positions 0 to 3 and image positions both come from the
 * order set in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using NEM_Review_Client.Workbook;
using NEM_Review_Client.Utility;
using TrendingGraph = NEM_Review_Client.Workbook.TrendingGraph;
using ComparisonGraph = NEM_Review_Client.Workbook.ComparisonGraph;
using ScatterGraph = NEM_Review_Client.Workbook.ScatterGraph;
using DistributionGraph = NEM_Review_Client.Workbook.DistributionGraph;

namespace NEM_Review_Client.Controls
{
    /// <summary>
    /// Event data naming the builder type of the graph the user chose; the constructor stores the
    /// type as given, without a null check.
    /// </summary>
    public class NewQueryRequestedEventArgs : EventArgs
    {
        private Type projectType;
        public Type ProjectType
        {
            get
            {
                return projectType;
            }
        }

        public NewQueryRequestedEventArgs(Type projectType)
        {
            this.projectType = projectType;
        }
    }

    public class NewQuerySelector : UserControl
    {
        #region Fields
        /// <summary>
        /// Backing delegate for the explicitly implemented NewQueryRequested event.
        /// </summary>
        private NewQueryRequestedEventDelegate newQueryRequested;
        /// <summary>
        /// Overwritten before every raise of the event, so the initial Trending value is never
        /// passed to handlers.
        /// </summary>
        private Type graphBuilderType = typeof(TrendingGraph.TrendingGraphBuilder);
        private IContainer components;
        private ImageList ilTabImaged;
        private ListView lvGraphTypes;
        private Panel pnlBackground;
        private TableLayoutPanel tlpCentre;
        private Label label1;
        #endregion Fields

        public NewQuerySelector()
        {
            InitializeComponent();
            // Passes the protected SetStyle method as a delegate so the helper can apply its
            // styles to this control.
            ControlDrawingFunctions.SetStyleToBuffered(SetStyle);
        }

        #region Events
        public event NewQueryRequestedEventDelegate NewQueryRequested
        {
            add
            {
                newQueryRequested += value;
            }
            remove
            {
                newQueryRequested -= value;
            }
        }

        #region Methods
        private void doNewQueryRequested(NewQueryRequestedEventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // handler unsubscribes in between.
            NewQueryRequestedEventDelegate handler = newQueryRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion Methods

        #region Event Handlers
        private void lvGraphTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is removed, with a count of 0;
            // MultiSelect is false, so 1 is the only other count.
            if (lvGraphTypes.SelectedItems.Count == 1)
            {

                if (!CanLoadGraphType(lvGraphTypes.SelectedItems[0]))
                {
                    // Clearing fires SelectedIndexChanged again with a count of 0, which the check
                    // above ignores, so a disabled item neither stays selected nor raises the
                    // event.
                    lvGraphTypes.SelectedItems.Clear();
                    return;
                }

                // Cases must match the item texts in InitializeComponent exactly; any other text
                // falls to the default and requests a trending graph.
                switch (lvGraphTypes.SelectedItems[0].Text)
                {
                    case "Trending Graph":
                        graphBuilderType = typeof(TrendingGraph.TrendingGraphBuilder);
                        break;

                    case "Chronological Sub-Series Graph":
                        graphBuilderType = typeof(ComparisonGraph.ComparisonGraphBuilder);
                        break;

                    case "Scatter Graph":
                        graphBuilderType = typeof(ScatterGraph.ScatterGraphBuilder);
                        break;

                    case "Distributions Graph":
                        graphBuilderType = typeof(DistributionGraph.DistributionGraphBuilder);
                        break;

                    default:
                        graphBuilderType = typeof(TrendingGraph.TrendingGraphBuilder);
                        break;
                }

                // Raised on each accepted selection, so selecting the same item again after a
                // deselection raises it again.
                doNewQueryRequested(new NewQueryRequestedEventArgs(graphBuilderType));

            }
        }

        private void NewQuerySelector_Load(object sender, EventArgs e)
        {
            // Skips the permission checks inside the designer.
            if (DesignMode)
                return;

            #region Set up Attribute based restrictions
            // Every tag must hold a bool before any selection, because CanLoadGraphType unboxes it
            // and a null Tag would throw.
            foreach (ListViewItem item in lvGraphTypes.Items)
            {
                item.Tag = true;
            }

            // Items[3] is the distributions item and image 3 is DistributionUnavailable.png; the
            // other blocks pair the same way, for example Items[0] with image 7,
            // TrendingUnavailable.png.
            if (!AttributeHandler.ProjectPermitted(typeof(global::NEM_Review_Client.Workbook.DistributionGraph.DistributionGraphBuilder)))
            {
                lvGraphTypes.Items[3].ImageIndex = 3;
                lvGraphTypes.Items[3].ForeColor = Color.LightGray;
                lvGraphTypes.Items[3].Tag = false;
            }

            if (!AttributeHandler.ProjectPermitted(typeof(global::NEM_Review_Client.Workbook.TrendingGraph.TrendingGraphBuilder)))
            {
                lvGraphTypes.Items[0].ImageIndex = 7;
                lvGraphTypes.Items[0].ForeColor = Color.LightGray;
                lvGraphTypes.Items[0].Tag = false;
            }

            if (!AttributeHandler.ProjectPermitted(typeof(global::NEM_Review_Client.Workbook.ComparisonGraph.ComparisonGraphBuilder)))
            {
                lvGraphTypes.Items[1].ImageIndex = 1;
                lvGraphTypes.Items[1].ForeColor = Color.LightGray;
                lvGraphTypes.Items[1].Tag = false;
            }

            if (!AttributeHandler.ProjectPermitted(typeof(global::NEM_Review_Client.Workbook.ScatterGraph.ScatterGraphBuilder)))
            {
                lvGraphTypes.Items[2].ImageIndex = 5;
                lvGraphTypes.Items[2].ForeColor = Color.LightGray;
                lvGraphTypes.Items[2].Tag = false;
            }
            #endregion Set up Attribute based restrictions
        }

        /// <summary>
        /// True only when the load handler left the item permitted; unboxing throws if Tag holds no
        /// bool.
        /// </summary>
        private static bool CanLoadGraphType(ListViewItem item)
        {
            return (bool)item.Tag;
        }

        /// <summary>
        /// Puts each permitted item back on its available icon when the pointer leaves the list;
        /// unpermitted items are left on the unavailable icon set at load.
        /// </summary>
        private void lvGraphTypes_MouseLeave(object sender, EventArgs e)
        {
            if (AttributeHandler.ProjectPermitted(typeof(ComparisonGraph.ComparisonGraphBuilder)))
            { lvGraphTypes.Items[1].ImageKey = "ComparisonAvailable.png"; }

            if (AttributeHandler.ProjectPermitted(typeof(TrendingGraph.TrendingGraphBuilder)))
            { lvGraphTypes.Items[0].ImageKey = "TrendingAvailable.png"; }

            if (AttributeHandler.ProjectPermitted(typeof(DistributionGraph.DistributionGraphBuilder)))
            { lvGraphTypes.Items[3].ImageKey = "DistributionAvailable.png"; }

            if (AttributeHandler.ProjectPermitted(typeof(ScatterGraph.ScatterGraphBuilder)))
            { lvGraphTypes.Items[2].ImageKey = "ScatterAvailable.png"; }
        }

        /// <summary>
        /// Finds the item under the pointer; over empty space GetItemAt returns null and the icons
        /// stay as they are.
        /// </summary>
        private void lvGraphTypes_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = lvGraphTypes.PointToClient(Cursor.Position);
            ListViewItem item = lvGraphTypes.GetItemAt(p.X, p.Y);
            if (item == null)
                return;

            // Each case gives the hovered item its focused icon and the other three their
            // available icon, each only if permitted; a text that matches no case changes nothing.
            switch (item.Text)
            {
                case "Chronological Sub-Series Graph":
                    if (AttributeHandler.ProjectPermitted(typeof(ComparisonGraph.ComparisonGraphBuilder)))
                    { lvGraphTypes.Items[1].ImageKey = "ComparisonFocused.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(TrendingGraph.TrendingGraphBuilder)))
                    { lvGraphTypes.Items[0].ImageKey = "TrendingAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(DistributionGraph.DistributionGraphBuilder)))
                    { lvGraphTypes.Items[3].ImageKey = "DistributionAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(ScatterGraph.ScatterGraphBuilder)))
                    { lvGraphTypes.Items[2].ImageKey = "ScatterAvailable.png"; }
                    break;

                case "Scatter Graph":
                    if (AttributeHandler.ProjectPermitted(typeof(TrendingGraph.TrendingGraphBuilder)))
                    { lvGraphTypes.Items[0].ImageKey = "TrendingAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(ComparisonGraph.ComparisonGraphBuilder)))
                    { lvGraphTypes.Items[1].ImageKey = "ComparisonAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(DistributionGraph.DistributionGraphBuilder)))
                    { lvGraphTypes.Items[3].ImageKey = "DistributionAvailable.png"; }


                    if (AttributeHandler.ProjectPermitted(typeof(ScatterGraph.ScatterGraphBuilder)))
                    { lvGraphTypes.Items[2].ImageKey = "ScatterFocused.png"; }
                    break;

                case "Distributions Graph":
                    if (AttributeHandler.ProjectPermitted(typeof(TrendingGraph.TrendingGraphBuilder)))
                    { lvGraphTypes.Items[0].ImageKey = "TrendingAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(ComparisonGraph.ComparisonGraphBuilder)))
                    { lvGraphTypes.Items[1].ImageKey = "ComparisonAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(DistributionGraph.DistributionGraphBuilder)))
                    { lvGraphTypes.Items[3].ImageKey = "DistributionFocused.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(ScatterGraph.ScatterGraphBuilder)))
                    { lvGraphTypes.Items[2].ImageKey = "ScatterAvailable.png"; }
                    break;
                
                case "Trending Graph":
                    if (AttributeHandler.ProjectPermitted(typeof(TrendingGraph.TrendingGraphBuilder)))
                    { lvGraphTypes.Items[0].ImageKey = "TrendingFocused.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(ComparisonGraph.ComparisonGraphBuilder)))
                    { lvGraphTypes.Items[1].ImageKey = "ComparisonAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(DistributionGraph.DistributionGraphBuilder)))
                    { lvGraphTypes.Items[3].ImageKey = "DistributionAvailable.png"; }

                    if (AttributeHandler.ProjectPermitted(typeof(ScatterGraph.ScatterGraphBuilder)))
                    { lvGraphTypes.Items[2].ImageKey = "ScatterAvailable.png"; }
                    break;
            }
        }
        #endregion Event Handlers
        #endregion Events

        #region Overrides

        /// <summary>
        /// The components container owns the image list, so disposing it releases the icons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Overrides

        #region Windows Designer
        /// <summary>
        /// Item order here fixes the indices 0 to 3 used by the handlers, and each item's starting
        /// image number points into ilTabImaged, for example Trending starts at 6,
        /// TrendingAvailable.png. The list sits in a fixed 463 by 362 centre cell, with the 50
        /// percent rows and columns around it keeping it centred as the control resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NEM_Review_Client.Controls.NewQuerySelector));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Trending Graph", 6);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Chronological Sub-Series Graph", 0);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Scatter Graph", 4);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Distributions Graph", 2);
            this.ilTabImaged = new System.Windows.Forms.ImageList(this.components);
            this.lvGraphTypes = new System.Windows.Forms.ListView();
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.tlpCentre = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            this.tlpCentre.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilTabImaged
            // 
            this.ilTabImaged.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabImaged.ImageStream")));
            this.ilTabImaged.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabImaged.Images.SetKeyName(0, "ComparisonAvailable.png");
            this.ilTabImaged.Images.SetKeyName(1, "ComparisonUnavailable.png");
            this.ilTabImaged.Images.SetKeyName(2, "DistributionAvailable.png");
            this.ilTabImaged.Images.SetKeyName(3, "DistributionUnavailable.png");
            this.ilTabImaged.Images.SetKeyName(4, "ScatterAvailable.png");
            this.ilTabImaged.Images.SetKeyName(5, "ScatterUnavailable.png");
            this.ilTabImaged.Images.SetKeyName(6, "TrendingAvailable.png");
            this.ilTabImaged.Images.SetKeyName(7, "TrendingUnavailable.png");
            this.ilTabImaged.Images.SetKeyName(8, "TrendingFocused.png");
            this.ilTabImaged.Images.SetKeyName(9, "ComparisonFocused.png");
            this.ilTabImaged.Images.SetKeyName(10, "DistributionFocused.png");
            this.ilTabImaged.Images.SetKeyName(11, "ScatterFocused.png");
            // 
            // lvGraphTypes
            // 
            this.lvGraphTypes.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.lvGraphTypes.BackColor = System.Drawing.Color.White;
            this.lvGraphTypes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvGraphTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvGraphTypes.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvGraphTypes.HideSelection = false;
            this.lvGraphTypes.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.lvGraphTypes.LargeImageList = this.ilTabImaged;
            this.lvGraphTypes.Location = new System.Drawing.Point(200, 49);
            this.lvGraphTypes.Margin = new System.Windows.Forms.Padding(0);
            this.lvGraphTypes.MultiSelect = false;
            this.lvGraphTypes.Name = "lvGraphTypes";
            this.lvGraphTypes.ShowGroups = false;
            this.lvGraphTypes.Size = new System.Drawing.Size(463, 362);
            this.lvGraphTypes.TabIndex = 0;
            this.lvGraphTypes.UseCompatibleStateImageBehavior = false;
            this.lvGraphTypes.SelectedIndexChanged += new System.EventHandler(this.lvGraphTypes_SelectedIndexChanged);
            this.lvGraphTypes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvGraphTypes_MouseMove);
            this.lvGraphTypes.MouseLeave += new System.EventHandler(this.lvGraphTypes_MouseLeave);
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.White;
            this.pnlBackground.Controls.Add(this.tlpCentre);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(863, 460);
            this.pnlBackground.TabIndex = 1;
            // 
            // tlpCentre
            // 
            this.tlpCentre.ColumnCount = 3;
            this.tlpCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 463F));
            this.tlpCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCentre.Controls.Add(this.lvGraphTypes, 1, 1);
            this.tlpCentre.Controls.Add(this.label1, 1, 0);
            this.tlpCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCentre.Location = new System.Drawing.Point(0, 0);
            this.tlpCentre.Name = "tlpCentre";
            this.tlpCentre.RowCount = 3;
            this.tlpCentre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCentre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 362F));
            this.tlpCentre.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCentre.Size = new System.Drawing.Size(863, 460);
            this.tlpCentre.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(304, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(254, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select your analysis method...";
            // 
            // NewQuerySelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlBackground);
            this.Name = "NewQuerySelector";
            this.Size = new System.Drawing.Size(863, 460);
            this.Load += new System.EventHandler(this.NewQuerySelector_Load);
            this.pnlBackground.ResumeLayout(false);
            this.tlpCentre.ResumeLayout(false);
            this.tlpCentre.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Designer
    }
}
