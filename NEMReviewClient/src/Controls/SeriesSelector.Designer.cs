namespace NEM_Review_Client.Controls
{
    partial class SeriesSelector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_boldFont != null)
                {
                    _boldFont.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.scSelector = new System.Windows.Forms.SplitContainer();
            this.tvEntities = new System.Windows.Forms.TreeView();
            this.lvDataSets = new System.Windows.Forms.ListView();
            this.chDataSet = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.lblType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.btnColour = new System.Windows.Forms.Button();
            this.pnlColour = new System.Windows.Forms.Panel();
            this.cmsMassSelection = new NEM_Review_Client.Controls.SeriesSelectorContextMenu(this.components);
            this.cdColour = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.scSelector)).BeginInit();
            this.scSelector.Panel1.SuspendLayout();
            this.scSelector.Panel2.SuspendLayout();
            this.scSelector.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // scSelector
            // 
            this.scSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scSelector.Location = new System.Drawing.Point(0, 0);
            this.scSelector.Name = "scSelector";
            // 
            // scSelector.Panel1
            // 
            this.scSelector.Panel1.Controls.Add(this.tvEntities);
            // 
            // scSelector.Panel2
            // 
            this.scSelector.Panel2.Controls.Add(this.lvDataSets);
            this.scSelector.Panel2.Controls.Add(this.pnlOptions);
            this.scSelector.Size = new System.Drawing.Size(757, 360);
            this.scSelector.SplitterDistance = 360;
            this.scSelector.TabIndex = 0;
            // 
            // tvEntities
            // 
            this.tvEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEntities.HideSelection = false;
            this.tvEntities.Location = new System.Drawing.Point(0, 0);
            this.tvEntities.Name = "tvEntities";
            this.tvEntities.Size = new System.Drawing.Size(360, 360);
            this.tvEntities.TabIndex = 0;
            this.tvEntities.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvEntities_AfterSelect);
            this.tvEntities.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvEntities_NodeMouseClick);
            // 
            // lvDataSets
            // 
            this.lvDataSets.CheckBoxes = true;
            this.lvDataSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDataSet,
            this.chType});
            this.lvDataSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDataSets.FullRowSelect = true;
            this.lvDataSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvDataSets.HideSelection = false;
            this.lvDataSets.Location = new System.Drawing.Point(0, 0);
            this.lvDataSets.MultiSelect = false;
            this.lvDataSets.Name = "lvDataSets";
            this.lvDataSets.Size = new System.Drawing.Size(393, 326);
            this.lvDataSets.TabIndex = 0;
            this.lvDataSets.UseCompatibleStateImageBehavior = false;
            this.lvDataSets.View = System.Windows.Forms.View.Details;
            this.lvDataSets.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvDataSets_ItemCheck);
            this.lvDataSets.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvDataSets_ItemChecked);
            this.lvDataSets.SelectedIndexChanged += new System.EventHandler(this.lvDataSets_SelectedIndexChanged);
            // 
            // chDataSet
            // 
            this.chDataSet.Text = "Data Set";
            this.chDataSet.Width = 280;
            // 
            // chType
            // 
            this.chType.Text = "Chart Type";
            this.chType.Width = 90;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.lblType);
            this.pnlOptions.Controls.Add(this.cbType);
            this.pnlOptions.Controls.Add(this.btnColour);
            this.pnlOptions.Controls.Add(this.pnlColour);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOptions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlOptions.Location = new System.Drawing.Point(0, 326);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(393, 34);
            this.pnlOptions.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(4, 10);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(70, 17);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Chart type:";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(76, 7);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(100, 21);
            this.cbType.TabIndex = 1;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // btnColour
            // 
            this.btnColour.Location = new System.Drawing.Point(190, 6);
            this.btnColour.Name = "btnColour";
            this.btnColour.Size = new System.Drawing.Size(75, 23);
            this.btnColour.TabIndex = 2;
            this.btnColour.Text = "Colour...";
            this.btnColour.UseVisualStyleBackColor = true;
            this.btnColour.Click += new System.EventHandler(this.btnColour_Click);
            // 
            // pnlColour
            // 
            this.pnlColour.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColour.Location = new System.Drawing.Point(271, 8);
            this.pnlColour.Name = "pnlColour";
            this.pnlColour.Size = new System.Drawing.Size(20, 20);
            this.pnlColour.TabIndex = 3;
            // 
            // cmsMassSelection
            // 
            this.cmsMassSelection.Name = "cmsMassSelection";
            this.cmsMassSelection.MassSelectionRequested += new System.EventHandler<NEM_Review_Client.Controls.MassSelectionEventArgs>(this.cmsMassSelection_MassSelectionRequested);
            // 
            // SeriesSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scSelector);
            this.Name = "SeriesSelector";
            this.Size = new System.Drawing.Size(757, 360);
            this.scSelector.Panel1.ResumeLayout(false);
            this.scSelector.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scSelector)).EndInit();
            this.scSelector.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer scSelector;
        private System.Windows.Forms.TreeView tvEntities;
        private System.Windows.Forms.ListView lvDataSets;
        private System.Windows.Forms.ColumnHeader chDataSet;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Button btnColour;
        private System.Windows.Forms.Panel pnlColour;
        private NEM_Review_Client.Controls.SeriesSelectorContextMenu cmsMassSelection;
        private System.Windows.Forms.ColorDialog cdColour;
    }
}
