namespace NEM_Review_Client.Forms
{
    partial class NEM_Review
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NEM_Review));
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.showTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.trendingTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chronologicalSubSeriesTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scatterTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.distributionsGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenExample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCloseFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRecentFileList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTChartEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDesignView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGraphView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTableView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiShowLegend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowDecimals = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowFormatting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiToolBars = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMainToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGenerators = new System.Windows.Forms.ToolStripMenuItem();
            this.smiWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.suggestAnImprovementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Logs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMainStatus = new System.Windows.Forms.StatusStrip();
            this.sslProgramStatusGood = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslProgramStatusBad = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslDatabase = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslMRD = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslExpieryDate = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslModel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslFileLocation = new System.Windows.Forms.ToolStripStatusLabel();
            this.xtcMainTabs = new DevExpress.XtraTab.XtraTabControl();
            this.imlTabImages = new System.Windows.Forms.ImageList(this.components);
            this.xtpNew = new DevExpress.XtraTab.XtraTabPage();
            this.newQuerySelector1 = new NEM_Review_Client.Controls.NewQuerySelector();
            this.sfdSavePath = new System.Windows.Forms.SaveFileDialog();
            this.ofdLoadPath = new System.Windows.Forms.OpenFileDialog();
            this.pnlToolbarContainer = new System.Windows.Forms.Panel();
            this.tscToolsContainer = new System.Windows.Forms.ToolStripContainer();
            this.tsMainTools = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tssbNewTab = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiTabWithOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiTrendingTab = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSubSeriesGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScatterTab = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDistributionsTab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tslMessage = new System.Windows.Forms.ToolStripLabel();
            this.pdPrinterInfo = new System.Windows.Forms.PrintDialog();
            this.psdPageSetup = new System.Windows.Forms.PageSetupDialog();
            this.ppPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
            this.ttProgramStatus = new System.Windows.Forms.ToolTip(this.components);
            this.NI = new System.Windows.Forms.NotifyIcon(this.components);
            this.msMainMenu.SuspendLayout();
            this.ssMainStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtcMainTabs)).BeginInit();
            this.xtcMainTabs.SuspendLayout();
            this.pnlToolbarContainer.SuspendLayout();
            this.tscToolsContainer.ContentPanel.SuspendLayout();
            this.tscToolsContainer.TopToolStripPanel.SuspendLayout();
            this.tscToolsContainer.SuspendLayout();
            this.tsMainTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.tsmiEdit,
            this.tsmiView,
            this.tsmiTools,
            this.smiWindow,
            this.helpToolStripMenuItem,
            this.tsmiClose});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(1016, 24);
            this.msMainMenu.TabIndex = 0;
            this.msMainMenu.Text = "msMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewFile,
            this.tsmiNewTab,
            this.toolStripSeparator6,
            this.tsmiOpen,
            this.tsmiOpenExample,
            this.toolStripSeparator7,
            this.tsmiCloseFile,
            this.tsmiCloseTab,
            this.toolStripSeparator8,
            this.tsmiSave,
            this.tsmiSaveAs,
            this.toolStripSeparator9,
            this.tsmiPrintPreview,
            this.tsmiPageSetup,
            this.tsmiPrint,
            this.toolStripSeparator10,
            this.tsmiRecentFileList,
            this.toolStripSeparator11,
            this.tsmiExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // tsmiNewFile
            // 
            this.tsmiNewFile.Name = "tsmiNewFile";
            this.tsmiNewFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tsmiNewFile.Size = new System.Drawing.Size(165, 22);
            this.tsmiNewFile.Text = "&New File";
            this.tsmiNewFile.Click += new System.EventHandler(this.tsmiNewFile_Click);
            // 
            // tsmiNewTab
            // 
            this.tsmiNewTab.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showTypesToolStripMenuItem,
            this.toolStripSeparator12,
            this.trendingTabToolStripMenuItem,
            this.chronologicalSubSeriesTabToolStripMenuItem,
            this.scatterTabToolStripMenuItem,
            this.distributionsGraphToolStripMenuItem});
            this.tsmiNewTab.Name = "tsmiNewTab";
            this.tsmiNewTab.Size = new System.Drawing.Size(165, 22);
            this.tsmiNewTab.Text = "New &Tab";
            // 
            // showTypesToolStripMenuItem
            // 
            this.showTypesToolStripMenuItem.Name = "showTypesToolStripMenuItem";
            this.showTypesToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.showTypesToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.showTypesToolStripMenuItem.Text = "Show Types";
            this.showTypesToolStripMenuItem.Click += new System.EventHandler(this.showTypesToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(239, 6);
            // 
            // trendingTabToolStripMenuItem
            // 
            this.trendingTabToolStripMenuItem.Name = "trendingTabToolStripMenuItem";
            this.trendingTabToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.trendingTabToolStripMenuItem.Text = "Trending Graph";
            this.trendingTabToolStripMenuItem.Click += new System.EventHandler(this.trendingTabToolStripMenuItem_Click);
            // 
            // chronologicalSubSeriesTabToolStripMenuItem
            // 
            this.chronologicalSubSeriesTabToolStripMenuItem.Name = "chronologicalSubSeriesTabToolStripMenuItem";
            this.chronologicalSubSeriesTabToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.chronologicalSubSeriesTabToolStripMenuItem.Text = "Chronological Sub-Series Graph";
            this.chronologicalSubSeriesTabToolStripMenuItem.Click += new System.EventHandler(this.chronologicalSubSeriesTabToolStripMenuItem_Click);
            // 
            // scatterTabToolStripMenuItem
            // 
            this.scatterTabToolStripMenuItem.Name = "scatterTabToolStripMenuItem";
            this.scatterTabToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.scatterTabToolStripMenuItem.Text = "Scatter Graph";
            this.scatterTabToolStripMenuItem.Click += new System.EventHandler(this.scatterTabToolStripMenuItem_Click);
            // 
            // distributionsGraphToolStripMenuItem
            // 
            this.distributionsGraphToolStripMenuItem.Name = "distributionsGraphToolStripMenuItem";
            this.distributionsGraphToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.distributionsGraphToolStripMenuItem.Text = "Distributions Graph";
            this.distributionsGraphToolStripMenuItem.Click += new System.EventHandler(this.distributionsGraphToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmiOpen.Size = new System.Drawing.Size(165, 22);
            this.tsmiOpen.Text = "&Open...";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiOpenExample
            // 
            this.tsmiOpenExample.Enabled = false;
            this.tsmiOpenExample.Name = "tsmiOpenExample";
            this.tsmiOpenExample.Size = new System.Drawing.Size(165, 22);
            this.tsmiOpenExample.Text = "Open Example...";
            this.tsmiOpenExample.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiCloseFile
            // 
            this.tsmiCloseFile.Name = "tsmiCloseFile";
            this.tsmiCloseFile.Size = new System.Drawing.Size(165, 22);
            this.tsmiCloseFile.Text = "Close File";
            this.tsmiCloseFile.Click += new System.EventHandler(this.tsmiCloseFile_Click);
            // 
            // tsmiCloseTab
            // 
            this.tsmiCloseTab.Name = "tsmiCloseTab";
            this.tsmiCloseTab.Size = new System.Drawing.Size(165, 22);
            this.tsmiCloseTab.Text = "Close Tab";
            this.tsmiCloseTab.Click += new System.EventHandler(this.tsmiCloseTab_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmiSave.Size = new System.Drawing.Size(165, 22);
            this.tsmiSave.Text = "&Save";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.tsmiSaveAs.Size = new System.Drawing.Size(165, 22);
            this.tsmiSaveAs.Text = "Save &As...";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiPrintPreview
            // 
            this.tsmiPrintPreview.Name = "tsmiPrintPreview";
            this.tsmiPrintPreview.Size = new System.Drawing.Size(165, 22);
            this.tsmiPrintPreview.Text = "Print Preview...";
            this.tsmiPrintPreview.Click += new System.EventHandler(this.tsmiPrintPreview_Click);
            // 
            // tsmiPageSetup
            // 
            this.tsmiPageSetup.Name = "tsmiPageSetup";
            this.tsmiPageSetup.Size = new System.Drawing.Size(165, 22);
            this.tsmiPageSetup.Text = "Page Setup...";
            this.tsmiPageSetup.Click += new System.EventHandler(this.tsmiPageSetup_Click);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.tsmiPrint.Size = new System.Drawing.Size(165, 22);
            this.tsmiPrint.Text = "&Print...";
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiRecentFileList
            // 
            this.tsmiRecentFileList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.tsmiRecentFileList.Name = "tsmiRecentFileList";
            this.tsmiRecentFileList.Size = new System.Drawing.Size(165, 22);
            this.tsmiRecentFileList.Text = "Recent Files";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Enabled = false;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItem1.Text = "(empty)";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(162, 6);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(165, 22);
            this.tsmiExit.Text = "&Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTChartEditor});
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(39, 20);
            this.tsmiEdit.Text = "&Edit";
            // 
            // tsmiTChartEditor
            // 
            this.tsmiTChartEditor.Name = "tsmiTChartEditor";
            this.tsmiTChartEditor.Size = new System.Drawing.Size(180, 22);
            this.tsmiTChartEditor.Text = "Show T-Chart Editor";
            this.tsmiTChartEditor.Click += new System.EventHandler(this.tsmiTChartEditor_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDesignView,
            this.tsmiGraphView,
            this.tsmiTableView,
            this.toolStripSeparator13,
            this.tsmiShowLegend,
            this.tsmiShowDescription,
            this.tsmiShowDecimals,
            this.tsmiShowFormatting,
            this.toolStripSeparator14,
            this.tsmiToolBars});
            this.tsmiView.Name = "tsmiView";
            this.tsmiView.Size = new System.Drawing.Size(44, 20);
            this.tsmiView.Text = "&View";
            // 
            // tsmiDesignView
            // 
            this.tsmiDesignView.Checked = true;
            this.tsmiDesignView.CheckOnClick = true;
            this.tsmiDesignView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDesignView.Name = "tsmiDesignView";
            this.tsmiDesignView.Size = new System.Drawing.Size(166, 22);
            this.tsmiDesignView.Text = "Design View";
            this.tsmiDesignView.CheckedChanged += new System.EventHandler(this.tsmiDesignView_CheckedChanged);
            // 
            // tsmiGraphView
            // 
            this.tsmiGraphView.CheckOnClick = true;
            this.tsmiGraphView.Name = "tsmiGraphView";
            this.tsmiGraphView.Size = new System.Drawing.Size(166, 22);
            this.tsmiGraphView.Text = "Graph View";
            this.tsmiGraphView.CheckedChanged += new System.EventHandler(this.tsmiGraphView_CheckedChanged);
            // 
            // tsmiTableView
            // 
            this.tsmiTableView.CheckOnClick = true;
            this.tsmiTableView.Name = "tsmiTableView";
            this.tsmiTableView.Size = new System.Drawing.Size(166, 22);
            this.tsmiTableView.Text = "Table View";
            this.tsmiTableView.CheckedChanged += new System.EventHandler(this.tsmiTableView_CheckedChanged);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(163, 6);
            // 
            // tsmiShowLegend
            // 
            this.tsmiShowLegend.Checked = true;
            this.tsmiShowLegend.CheckOnClick = true;
            this.tsmiShowLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiShowLegend.Name = "tsmiShowLegend";
            this.tsmiShowLegend.Size = new System.Drawing.Size(166, 22);
            this.tsmiShowLegend.Text = "Show Legend";
            this.tsmiShowLegend.Click += new System.EventHandler(this.tsmiShowLegend_Click);
            // 
            // tsmiShowDescription
            // 
            this.tsmiShowDescription.CheckOnClick = true;
            this.tsmiShowDescription.Name = "tsmiShowDescription";
            this.tsmiShowDescription.Size = new System.Drawing.Size(166, 22);
            this.tsmiShowDescription.Text = "Show Description";
            this.tsmiShowDescription.Click += new System.EventHandler(this.tsmiShowDescription_Click);
            // 
            // tsmiShowDecimals
            // 
            this.tsmiShowDecimals.Checked = true;
            this.tsmiShowDecimals.CheckOnClick = true;
            this.tsmiShowDecimals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiShowDecimals.Name = "tsmiShowDecimals";
            this.tsmiShowDecimals.Size = new System.Drawing.Size(166, 22);
            this.tsmiShowDecimals.Text = "Show Decimals";
            this.tsmiShowDecimals.Visible = false;
            this.tsmiShowDecimals.Click += new System.EventHandler(this.tsmiShowDecimals_Click);
            // 
            // tsmiShowFormatting
            // 
            this.tsmiShowFormatting.Checked = true;
            this.tsmiShowFormatting.CheckOnClick = true;
            this.tsmiShowFormatting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiShowFormatting.Name = "tsmiShowFormatting";
            this.tsmiShowFormatting.Size = new System.Drawing.Size(166, 22);
            this.tsmiShowFormatting.Text = "Show Formatting";
            this.tsmiShowFormatting.Click += new System.EventHandler(this.tsmiShowSettlementDates_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(163, 6);
            // 
            // tsmiToolBars
            // 
            this.tsmiToolBars.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMainToolbar});
            this.tsmiToolBars.Name = "tsmiToolBars";
            this.tsmiToolBars.Size = new System.Drawing.Size(166, 22);
            this.tsmiToolBars.Text = "Tool Bars";
            // 
            // tsmiMainToolbar
            // 
            this.tsmiMainToolbar.Checked = true;
            this.tsmiMainToolbar.CheckOnClick = true;
            this.tsmiMainToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiMainToolbar.Name = "tsmiMainToolbar";
            this.tsmiMainToolbar.Size = new System.Drawing.Size(143, 22);
            this.tsmiMainToolbar.Text = "Main Toolbar";
            this.tsmiMainToolbar.CheckedChanged += new System.EventHandler(this.tsmiMainToolbar_CheckedChanged);
            // 
            // tsmiTools
            // 
            this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOptions,
            this.toolStripSeparator2,
            this.tsmiGenerators});
            this.tsmiTools.Name = "tsmiTools";
            this.tsmiTools.Size = new System.Drawing.Size(46, 20);
            this.tsmiTools.Text = "&Tools";
            // 
            // tsmiOptions
            // 
            this.tsmiOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOptions.Image")));
            this.tsmiOptions.Name = "tsmiOptions";
            this.tsmiOptions.Size = new System.Drawing.Size(183, 22);
            this.tsmiOptions.Text = "&Options";
            this.tsmiOptions.Click += new System.EventHandler(this.tsmiOptions_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(180, 6);
            // 
            // tsmiGenerators
            // 
            this.tsmiGenerators.Name = "tsmiGenerators";
            this.tsmiGenerators.Size = new System.Drawing.Size(183, 22);
            this.tsmiGenerators.Text = "Generator Catalogue";
            this.tsmiGenerators.Click += new System.EventHandler(this.tsmiGenerators_Click);
            // 
            // smiWindow
            // 
            this.smiWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAllToolStripMenuItem,
            this.hideAllToolStripMenuItem,
            this.toolStripSeparator1});
            this.smiWindow.Name = "smiWindow";
            this.smiWindow.Size = new System.Drawing.Size(63, 20);
            this.smiWindow.Text = "&Window";
            // 
            // showAllToolStripMenuItem
            // 
            this.showAllToolStripMenuItem.Enabled = false;
            this.showAllToolStripMenuItem.Name = "showAllToolStripMenuItem";
            this.showAllToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.showAllToolStripMenuItem.Text = "&Show All";
            // 
            // hideAllToolStripMenuItem
            // 
            this.hideAllToolStripMenuItem.Enabled = false;
            this.hideAllToolStripMenuItem.Name = "hideAllToolStripMenuItem";
            this.hideAllToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.hideAllToolStripMenuItem.Text = "&Hide All";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(117, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.suggestAnImprovementToolStripMenuItem,
            this.toolStripMenuItem_Logs,
            this.toolStripSeparator3,
            this.tsmiAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItem2.Text = "Online Help";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItem3.Text = "Report a Bug or Error";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // suggestAnImprovementToolStripMenuItem
            // 
            this.suggestAnImprovementToolStripMenuItem.Name = "suggestAnImprovementToolStripMenuItem";
            this.suggestAnImprovementToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.suggestAnImprovementToolStripMenuItem.Text = "Suggest an Improvement";
            this.suggestAnImprovementToolStripMenuItem.Click += new System.EventHandler(this.suggestAnImprovementToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_Logs
            // 
            this.toolStripMenuItem_Logs.Name = "toolStripMenuItem_Logs";
            this.toolStripMenuItem_Logs.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItem_Logs.Text = "Logs";
            this.toolStripMenuItem_Logs.Click += new System.EventHandler(this.toolStripMenuItem_Logs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(204, 6);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(207, 22);
            this.tsmiAbout.Text = "&About";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // tsmiClose
            // 
            this.tsmiClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsmiClose.Image = ((System.Drawing.Image)(resources.GetObject("tsmiClose.Image")));
            this.tsmiClose.Name = "tsmiClose";
            this.tsmiClose.Size = new System.Drawing.Size(28, 20);
            this.tsmiClose.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // ssMainStatus
            // 
            this.ssMainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslProgramStatusGood,
            this.sslProgramStatusBad,
            this.sslDatabase,
            this.sslMRD,
            this.sslExpieryDate,
            this.sslModel,
            this.sslFileLocation});
            this.ssMainStatus.Location = new System.Drawing.Point(0, 672);
            this.ssMainStatus.Name = "ssMainStatus";
            this.ssMainStatus.ShowItemToolTips = true;
            this.ssMainStatus.Size = new System.Drawing.Size(1016, 24);
            this.ssMainStatus.TabIndex = 1;
            this.ssMainStatus.Text = "statusStrip1";
            // 
            // sslProgramStatusGood
            // 
            this.sslProgramStatusGood.BackColor = System.Drawing.Color.Transparent;
            this.sslProgramStatusGood.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sslProgramStatusGood.Image = ((System.Drawing.Image)(resources.GetObject("sslProgramStatusGood.Image")));
            this.sslProgramStatusGood.ImageTransparentColor = System.Drawing.Color.White;
            this.sslProgramStatusGood.Name = "sslProgramStatusGood";
            this.sslProgramStatusGood.Size = new System.Drawing.Size(16, 19);
            this.sslProgramStatusGood.ToolTipText = "NEM-Review is correctly set up";
            // 
            // sslProgramStatusBad
            // 
            this.sslProgramStatusBad.BackColor = System.Drawing.Color.Transparent;
            this.sslProgramStatusBad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sslProgramStatusBad.Image = ((System.Drawing.Image)(resources.GetObject("sslProgramStatusBad.Image")));
            this.sslProgramStatusBad.Name = "sslProgramStatusBad";
            this.sslProgramStatusBad.Size = new System.Drawing.Size(16, 19);
            this.sslProgramStatusBad.Text = "toolStripStatusLabel6";
            this.sslProgramStatusBad.ToolTipText = "Something isn\'t right!!";
            this.sslProgramStatusBad.Visible = false;
            // 
            // sslDatabase
            // 
            this.sslDatabase.BackColor = System.Drawing.SystemColors.Control;
            this.sslDatabase.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslDatabase.Name = "sslDatabase";
            this.sslDatabase.Size = new System.Drawing.Size(231, 19);
            this.sslDatabase.Text = "Using Local Database @ database path";
            // 
            // sslMRD
            // 
            this.sslMRD.BackColor = System.Drawing.SystemColors.Control;
            this.sslMRD.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslMRD.Name = "sslMRD";
            this.sslMRD.Size = new System.Drawing.Size(53, 19);
            this.sslMRD.Text = "<MRD>";
            // 
            // sslExpieryDate
            // 
            this.sslExpieryDate.BackColor = System.Drawing.SystemColors.Control;
            this.sslExpieryDate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslExpieryDate.Name = "sslExpieryDate";
            this.sslExpieryDate.Size = new System.Drawing.Size(86, 19);
            this.sslExpieryDate.Text = "<Expiry Date>";
            // 
            // sslModel
            // 
            this.sslModel.BackColor = System.Drawing.SystemColors.Control;
            this.sslModel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslModel.Name = "sslModel";
            this.sslModel.Size = new System.Drawing.Size(61, 19);
            this.sslModel.Text = "<Model>";
            // 
            // sslFileLocation
            // 
            this.sslFileLocation.BackColor = System.Drawing.SystemColors.Control;
            this.sslFileLocation.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslFileLocation.Name = "sslFileLocation";
            this.sslFileLocation.Size = new System.Drawing.Size(80, 19);
            this.sslFileLocation.Text = "<File Name>";
            // 
            // xtcMainTabs
            // 
            this.xtcMainTabs.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            this.xtcMainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtcMainTabs.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default)));
            this.xtcMainTabs.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
            this.xtcMainTabs.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtcMainTabs.Images = this.imlTabImages;
            this.xtcMainTabs.Location = new System.Drawing.Point(0, 0);
            this.xtcMainTabs.LookAndFeel.SkinName = "The Asphalt World";
            this.xtcMainTabs.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtcMainTabs.Name = "xtcMainTabs";
            this.xtcMainTabs.SelectedTabPage = this.xtpNew;
            this.xtcMainTabs.Size = new System.Drawing.Size(1016, 623);
            this.xtcMainTabs.TabIndex = 2;
            this.xtcMainTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpNew});
            this.xtcMainTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtcMainTabs_SelectedPageChanged);
            this.xtcMainTabs.CloseButtonClick += new System.EventHandler(this.xtcMainTabs_CloseButtonClick);
            this.xtcMainTabs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtcMainTabs_MouseDown);
            // 
            // imlTabImages
            // 
            this.imlTabImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTabImages.ImageStream")));
            this.imlTabImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTabImages.Images.SetKeyName(0, "Upload File.ico");
            this.imlTabImages.Images.SetKeyName(1, "Plus.ico");
            this.imlTabImages.Images.SetKeyName(2, "Reports Line Chart.png");
            this.imlTabImages.Images.SetKeyName(3, "Reports Area Chart.png");
            this.imlTabImages.Images.SetKeyName(4, "Reports Scatter Chart.png");
            // 
            // xtpNew
            // 
            this.xtpNew.ImageIndex = 1;
            this.xtpNew.Margin = new System.Windows.Forms.Padding(0);
            this.xtpNew.Name = "xtpNew";
            this.xtpNew.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
            this.xtpNew.Size = new System.Drawing.Size(1010, 592);
            this.xtpNew.Tooltip = "New Tab";
            // 
            // newQuerySelector1
            // 
            this.newQuerySelector1.BackColor = System.Drawing.Color.Transparent;
            this.newQuerySelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newQuerySelector1.Location = new System.Drawing.Point(0, 0);
            this.newQuerySelector1.Name = "newQuerySelector1";
            this.newQuerySelector1.Size = new System.Drawing.Size(1007, 656);
            this.newQuerySelector1.TabIndex = 0;
            // 
            // sfdSavePath
            // 
            this.sfdSavePath.DefaultExt = "nrp";
            this.sfdSavePath.Filter = "NEM Review Workbook|*.nrf";
            this.sfdSavePath.Title = "Save File";
            this.sfdSavePath.FileOk += new System.ComponentModel.CancelEventHandler(this.sfdSavePath_FileOk);
            // 
            // ofdLoadPath
            // 
            this.ofdLoadPath.DefaultExt = "nrp";
            this.ofdLoadPath.Filter = "NEM Review Workbook|*.nrf";
            // 
            // pnlToolbarContainer
            // 
            this.pnlToolbarContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlToolbarContainer.Controls.Add(this.xtcMainTabs);
            this.pnlToolbarContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlToolbarContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlToolbarContainer.Name = "pnlToolbarContainer";
            this.pnlToolbarContainer.Size = new System.Drawing.Size(1016, 623);
            this.pnlToolbarContainer.TabIndex = 3;
            // 
            // tscToolsContainer
            // 
            this.tscToolsContainer.BottomToolStripPanelVisible = false;
            // 
            // tscToolsContainer.ContentPanel
            // 
            this.tscToolsContainer.ContentPanel.Controls.Add(this.pnlToolbarContainer);
            this.tscToolsContainer.ContentPanel.Size = new System.Drawing.Size(1016, 623);
            this.tscToolsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscToolsContainer.LeftToolStripPanelVisible = false;
            this.tscToolsContainer.Location = new System.Drawing.Point(0, 24);
            this.tscToolsContainer.Name = "tscToolsContainer";
            this.tscToolsContainer.RightToolStripPanelVisible = false;
            this.tscToolsContainer.Size = new System.Drawing.Size(1016, 648);
            this.tscToolsContainer.TabIndex = 5;
            this.tscToolsContainer.Text = "toolStripContainer1";
            // 
            // tscToolsContainer.TopToolStripPanel
            // 
            this.tscToolsContainer.TopToolStripPanel.BackColor = System.Drawing.Color.Empty; // the parent's colour: Mono's ToolStripPanel refuses a transparent one
            this.tscToolsContainer.TopToolStripPanel.Controls.Add(this.tsMainTools);
            // 
            // tsMainTools
            // 
            this.tsMainTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMainTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMainTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbSave,
            this.tsbLoad,
            this.toolStripSeparator4,
            this.tssbNewTab,
            this.toolStripSeparator15,
            this.tslMessage});
            this.tsMainTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMainTools.Location = new System.Drawing.Point(0, 0);
            this.tsMainTools.Name = "tsMainTools";
            this.tsMainTools.Size = new System.Drawing.Size(1016, 25);
            this.tsMainTools.Stretch = true;
            this.tsMainTools.TabIndex = 0;
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "New";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbLoad
            // 
            this.tsbLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLoad.Image = ((System.Drawing.Image)(resources.GetObject("tsbLoad.Image")));
            this.tsbLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLoad.Name = "tsbLoad";
            this.tsbLoad.Size = new System.Drawing.Size(23, 22);
            this.tsbLoad.Text = "Open";
            this.tsbLoad.Click += new System.EventHandler(this.tsbLoad_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tssbNewTab
            // 
            this.tssbNewTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tssbNewTab.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTabWithOptions,
            this.toolStripSeparator5,
            this.tsmiTrendingTab,
            this.tsmiSubSeriesGraph,
            this.tsmiScatterTab,
            this.tsmiDistributionsTab});
            this.tssbNewTab.Image = ((System.Drawing.Image)(resources.GetObject("tssbNewTab.Image")));
            this.tssbNewTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tssbNewTab.Name = "tssbNewTab";
            this.tssbNewTab.Size = new System.Drawing.Size(32, 22);
            this.tssbNewTab.Text = "New Tab";
            this.tssbNewTab.ButtonClick += new System.EventHandler(this.tssbNewTab_ButtonClick);
            // 
            // tsmiTabWithOptions
            // 
            this.tsmiTabWithOptions.Image = ((System.Drawing.Image)(resources.GetObject("tsmiTabWithOptions.Image")));
            this.tsmiTabWithOptions.Name = "tsmiTabWithOptions";
            this.tsmiTabWithOptions.Size = new System.Drawing.Size(171, 22);
            this.tsmiTabWithOptions.Text = "Show Options";
            this.tsmiTabWithOptions.Click += new System.EventHandler(this.tsmiTabWithOptions_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(168, 6);
            // 
            // tsmiTrendingTab
            // 
            this.tsmiTrendingTab.Image = ((System.Drawing.Image)(resources.GetObject("tsmiTrendingTab.Image")));
            this.tsmiTrendingTab.Name = "tsmiTrendingTab";
            this.tsmiTrendingTab.Size = new System.Drawing.Size(171, 22);
            this.tsmiTrendingTab.Text = "Trending Graph";
            this.tsmiTrendingTab.Click += new System.EventHandler(this.tsmiTrendingTab_Click);
            // 
            // tsmiSubSeriesGraph
            // 
            this.tsmiSubSeriesGraph.Image = ((System.Drawing.Image)(resources.GetObject("tsmiSubSeriesGraph.Image")));
            this.tsmiSubSeriesGraph.Name = "tsmiSubSeriesGraph";
            this.tsmiSubSeriesGraph.Size = new System.Drawing.Size(171, 22);
            this.tsmiSubSeriesGraph.Text = "Sub-Series Graph";
            this.tsmiSubSeriesGraph.Click += new System.EventHandler(this.tsmiSubSeriesGraph_Click);
            // 
            // tsmiScatterTab
            // 
            this.tsmiScatterTab.Image = ((System.Drawing.Image)(resources.GetObject("tsmiScatterTab.Image")));
            this.tsmiScatterTab.Name = "tsmiScatterTab";
            this.tsmiScatterTab.Size = new System.Drawing.Size(171, 22);
            this.tsmiScatterTab.Text = "Scatter Graph";
            this.tsmiScatterTab.Click += new System.EventHandler(this.tsmiScatterTab_Click);
            // 
            // tsmiDistributionsTab
            // 
            this.tsmiDistributionsTab.Image = ((System.Drawing.Image)(resources.GetObject("tsmiDistributionsTab.Image")));
            this.tsmiDistributionsTab.Name = "tsmiDistributionsTab";
            this.tsmiDistributionsTab.Size = new System.Drawing.Size(171, 22);
            this.tsmiDistributionsTab.Text = "Distribution Graph";
            this.tsmiDistributionsTab.Click += new System.EventHandler(this.tsmiDistributionsTab_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            // 
            // tslMessage
            // 
            this.tslMessage.Name = "tslMessage";
            this.tslMessage.Size = new System.Drawing.Size(0, 22);
            // 
            // pdPrinterInfo
            // 
            this.pdPrinterInfo.AllowSelection = true;
            this.pdPrinterInfo.AllowSomePages = true;
            this.pdPrinterInfo.UseEXDialog = true;
            // 
            // psdPageSetup
            // 
            this.psdPageSetup.EnableMetric = true;
            // 
            // ppPrintPreview
            // 
            this.ppPrintPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ppPrintPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ppPrintPreview.ClientSize = new System.Drawing.Size(400, 300);
            this.ppPrintPreview.Enabled = true;
            this.ppPrintPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("ppPrintPreview.Icon")));
            this.ppPrintPreview.Name = "ppPrintPreview";
            this.ppPrintPreview.Visible = false;
            // 
            // ttProgramStatus
            // 
            this.ttProgramStatus.IsBalloon = true;
            // 
            // NI
            // 
            this.NI.Icon = ((System.Drawing.Icon)(resources.GetObject("NI.Icon")));
            this.NI.BalloonTipClicked += new System.EventHandler(this.BallonTipClicked);
            // 
            // NEM_Review
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1016, 696);
            this.Controls.Add(this.tscToolsContainer);
            this.Controls.Add(this.ssMainStatus);
            this.Controls.Add(this.msMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMainMenu;
            this.Name = "NEM_Review";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NEM_Review_FormClosing);
            this.Load += new System.EventHandler(this.NEM_Review_Load);
            this.Shown += new System.EventHandler(this.NEM_Review_Shown);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.ssMainStatus.ResumeLayout(false);
            this.ssMainStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtcMainTabs)).EndInit();
            this.xtcMainTabs.ResumeLayout(false);
            this.pnlToolbarContainer.ResumeLayout(false);
            this.tscToolsContainer.ContentPanel.ResumeLayout(false);
            this.tscToolsContainer.TopToolStripPanel.ResumeLayout(false);
            this.tscToolsContainer.TopToolStripPanel.PerformLayout();
            this.tscToolsContainer.ResumeLayout(false);
            this.tscToolsContainer.PerformLayout();
            this.tsMainTools.ResumeLayout(false);
            this.tsMainTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip msMainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.StatusStrip ssMainStatus;
        private DevExpress.XtraTab.XtraTabControl xtcMainTabs;
        private DevExpress.XtraTab.XtraTabPage xtpNew;
        private System.Windows.Forms.ToolStripStatusLabel sslFileLocation;
        private System.Windows.Forms.ToolStripStatusLabel sslModel;
        private System.Windows.Forms.ToolStripStatusLabel sslExpieryDate;
        private System.Windows.Forms.ImageList imlTabImages;
        private NEM_Review_Client.Controls.NewQuerySelector newQuerySelector1;
        private System.Windows.Forms.SaveFileDialog sfdSavePath;
        private System.Windows.Forms.OpenFileDialog ofdLoadPath;
        private System.Windows.Forms.ToolStripMenuItem tsmiTools;
        private System.Windows.Forms.ToolStripMenuItem tsmiOptions;
        private System.Windows.Forms.ToolStripMenuItem smiWindow;
        private System.Windows.Forms.ToolStripMenuItem showAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.Panel pnlToolbarContainer;
        private System.Windows.Forms.ToolStripContainer tscToolsContainer;
        private System.Windows.Forms.ToolStrip tsMainTools;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbLoad;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton tssbNewTab;
        private System.Windows.Forms.ToolStripMenuItem tsmiTabWithOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsmiTrendingTab;
        private System.Windows.Forms.ToolStripMenuItem tsmiSubSeriesGraph;
        private System.Windows.Forms.ToolStripMenuItem tsmiScatterTab;
        private System.Windows.Forms.ToolStripMenuItem tsmiDistributionsTab;
        private System.Windows.Forms.ToolStripStatusLabel sslDatabase;
        private System.Windows.Forms.ToolStripStatusLabel sslMRD;
        private System.Windows.Forms.PrintDialog pdPrinterInfo;
        private System.Windows.Forms.PageSetupDialog psdPageSetup;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewTab;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tsmiSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenExample;
        private System.Windows.Forms.ToolStripMenuItem tsmiCloseFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiCloseTab;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem tsmiPageSetup;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecentFileList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.PrintPreviewDialog ppPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem showTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem trendingTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chronologicalSubSeriesTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scatterTabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem distributionsGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiView;
        private System.Windows.Forms.ToolStripMenuItem tsmiDesignView;
        private System.Windows.Forms.ToolStripMenuItem tsmiGraphView;
        private System.Windows.Forms.ToolStripMenuItem tsmiTableView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowLegend;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowDescription;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowDecimals;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowFormatting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem tsmiToolBars;
        private System.Windows.Forms.ToolStripMenuItem tsmiMainToolbar;
        private System.Windows.Forms.ToolStripMenuItem tsmiTChartEditor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem suggestAnImprovementToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripLabel tslMessage;
        private System.Windows.Forms.ToolStripStatusLabel sslProgramStatusGood;
        private System.Windows.Forms.ToolStripStatusLabel sslProgramStatusBad;
        private System.Windows.Forms.ToolTip ttProgramStatus;
        private System.Windows.Forms.ToolStripMenuItem tsmiGenerators;
        private System.Windows.Forms.ToolStripMenuItem tsmiClose;
        private System.Windows.Forms.NotifyIcon NI;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Logs;
    }
}
