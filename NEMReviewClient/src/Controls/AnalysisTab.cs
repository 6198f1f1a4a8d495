using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NEM_Review_Client.Controls;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ComparisonGraph;
using NEM_Review_Client.Workbook.DistributionGraph;
using NEM_Review_Client.Workbook.GeneratorOutages;
using NEM_Review_Client.Workbook.Helpers;
using NEM_Review_Client.Workbook.ScatterGraph;
using NEM_Review_Client.Workbook.TrendingGraph;
using Serilog;
using Serilog.Core;

namespace NEM_Review_Client.Controls
{
    /// <summary>
    /// Workbook tab hosting one research item. It shows a query type selector until an item is set,
    /// then switches between design, chart and table views over the same item. Graph builds run
    /// through AsyncGraphCreator, and its callbacks are marshalled back to the UI thread before
    /// they touch controls.
    /// </summary>
    public class AnalysisTab : ClosableTab, ICancellable
    {
        private readonly ILogger _logger = Log.ForContext<AnalysisTab>();
        private const String HIDE_FORMATTING = "Hide Formatting";
        private const String SHOW_FORMATTING = "Show Formatting";
        public static int tabNumber;

        private AsyncGraphCreator asyncGraphCreator;
        private GraphView _CurrentView;
        private ResearchItem _ResearchItem;
        private AnalysisTabMenuItem menuItem;
        private GraphBuilderControl graphBuilderControl;
        private GraphControl graphControl;
        private bool flashed;
        private int flashNum;
        private bool viewChanging;

        private delegate void setResearchItemDelegate(ResearchItem item, GraphView viewToGoTo);

        public CancellationTokenSource CancellationTokenSource { get; } = new CancellationTokenSource();

        public AnalysisTab()
        {
            this.InitializeComponent();
            // The counter is static and never reset, so untitled numbers keep rising across every
            // tab made in the process.
            this.Text = "Untitled Chart (" + ++tabNumber + ")";
            this.ContextMenuStrip.Enabled = false;
            cbtnUnitFormatting.Text = AnalysisTab.HIDE_FORMATTING;
            this.cscViewContainer.Panel1Collapsed = true;
            tmrFlashExpandButton.Enabled = true;
        }

        #region Properties
        
        public GraphView CurrentView { get { return this._CurrentView; } }
        public Boolean ResearchItemSet { get { return this._ResearchItem != null; } }
        public AnalysisTabMenuItem MenuItem { get { return this.menuItem; } }
        /// <summary>
        /// Empty names are ignored, so the tab and its menu entry always keep a title. The menu
        /// text follows every accepted change.
        /// </summary>
        public override string Text
        {
            set
            {
                if (value != String.Empty)
                {
                    base.Text = value;
                    if (this.MenuItem != null)
                    {
                        this.MenuItem.Text = value;
                    }
                }
            }
            get { return base.Text; }
        }

        public bool DecimalsVisible
        {
            get { return this.graphControl.DecimalsVisible; }
            set { this.graphControl.ToggleDecimals(value); }
        }

        public bool LegendVisisble
        {
            get { return this.graphControl.LegendVisible; }
            set
            {
                this.graphControl.ToggleLegend(value);
                this.cbShowLegend.Checked = value;
            }
        }

        public bool DescriptionVisible
        {
            get { return this.graphControl.DescriptionVisible; }
            set { this.graphControl.ToggleDescription(value); }
        }

        public bool UnitFormattingVisible
        {
            get { return this.dtvTableView.DisplayFormatting; }
            set
            {
                this.dtvTableView.SetDisplayFormatting(value);
                // The button reads "Hide Formatting", so checked means formatting is hidden.
                this.cbtnUnitFormatting.Checked = !value;
            }
        }

        /// <summary>
        /// Null until a result exists, so print listeners must handle a null document.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (_ResearchItem == null || _ResearchItem.Result == null)
                    return null;
                return graphControl.PrinterDocument;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Cancels any running graph build when the tab's resources are cleaned up.
        /// </summary>
        protected override void CleanUpResources()
        {
            this.asyncGraphCreator?.Cancel();
        }

        private void btnAdvancedEditor_Click(object sender, EventArgs e)
        {
            this.ShowTChartEditor();
        }

        /// <summary>
        /// Collapsing the options panel starts the flashing again to point at the way back in.
        /// </summary>
        private void btnChangeExpandState_Click(object sender, EventArgs e)
        {

            this.cscViewContainer.Panel1Collapsed = !this.cscViewContainer.Panel1Collapsed;
            if (this.cscViewContainer.Panel1Collapsed)
            {
                tmrFlashExpandButton.Enabled = true;
            }
        }

        /// <summary>
        /// If the result is stale or missing, the export waits on GraphFinishedCreation and runs
        /// after the rebuild. Otherwise it writes right away. The same handler serves all three
        /// export buttons.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            DialogResult result = this.sfdExportLocation.ShowDialog();
            if (result == DialogResult.OK)
            {
                if(this.graphBuilderControl != null)
                {
                    // This reads _ResearchItem without a null check, so export expects an item to
                    // have been set.
                    if (graphBuilderControl.UncommitedChangesMade || this._ResearchItem.Result == null)
                    {
                        GraphFinishedCreation += ExportCSV;
                        this.CommitChangesToGraphBuilder();
                        this.UpdateGraphObject();
                        return;
                    }     
                } 
                ExportCSV(null, null);
            }
        }

        /// <summary>
        /// The handler unsubscribes itself first, so a queued export runs once per button press
        /// even if more builds follow.
        /// </summary>
        private void ExportCSV(object sender, EventArgs e)
        {
            GraphFinishedCreation -= ExportCSV;

            try
            {
                if (this._ResearchItem.Result != null)
                {
                    //Redirect waiting control to this graph
                    wWorking.SetPublisher(this);
                    wWorking.ToggleProgressBar(false);
                    this.doActionUpdateReported(new ActionUpdateReportedEventArgs("Exporting", "Writing File", ActionUpdateReportedEventArgs.UnknownProgress));

                    // FilterIndex is 1-based and follows the dialog's filter order: 1 is plain
                    // CSV, 2 is block format CSV. Any other index writes nothing but still reports
                    // completion.
                    switch (sfdExportLocation.FilterIndex)
                    {
                        case 1:
                            Utility.DataExporter.ExportDataTable(_ResearchItem.Result.DataTable,
                                Utility.ExportMode.CSV, sfdExportLocation.FileName);
                            break;
                        case 2:
                            Utility.DataExporter.ExportBlockFormatDataTable(_ResearchItem.Result.DataTable,
                                Utility.ExportMode.CSV, sfdExportLocation.FileName);
                            break;
                    }
                    
                    this.doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
                    wWorking.ToggleProgressBar(true);
                }
                else
                {
                    _logger.Warning("Cannot export nothing to CSV, _ResearchItem.Result currently null.");
                }
            }
            catch (System.IO.IOException ex)
            {
                _logger.Error(ex, "Error");
                this.doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
                wWorking.ToggleProgressBar(true);
                MessageBox.Show("The data could not be exported: " + ex.Message);
            }
        }

        private void btnSuggestImprovement_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(FeedbackManager.GenerateSuggestionEmailCommand());
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
        }

        private void cmuActions_Opening(object sender, CancelEventArgs e)
        {
            // Copy is offered only when the request has at least one series builder.
            if (this._ResearchItem != null && this._ResearchItem.Request != null
                && this._ResearchItem.Request.SeriesBuilders != null && this._ResearchItem.Request.SeriesBuilders.Count > 0)
                this.copyToolStripMenuItem.Enabled = true;
            else
                this.copyToolStripMenuItem.Enabled = false;
        }

        private void cntxChartCopy_Click(object sender, EventArgs e)
        {
            graphControl.CopyChartAsImageToClipBoard();
        }

        #region MenuItem Handlers

        private async void menuItem_CopyClicked(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            await this.CopyTab();
            Cursor = Cursors.Default;

        }
        private void menuItem_RenameClicked(object sender, EventArgs e)
        {
            this.RenameTab();
        }
        private void menuItem_Click(object sender, EventArgs e)
        {
            if (this.MenuItem.Checked)
                doWantsFocus();
        }

        private void menuItem_RemoveClicked(object sender, EventArgs e)
        {
            this.removeTab();
        }

        /// <summary>
        /// The menu item's check state tracks visibility. Unchecked hides the tab; checked clears
        /// Hidden and asks the host to show it again.
        /// </summary>
        private void menuItem_ViewChangeClicked(object sender, EventArgs e)
        {
            if (!this.MenuItem.Checked)
            {
                this.hideTab();
            }
            else
            {
                this._ResearchItem.Hidden = false;
                this.doTabUnhidden();
            }
        }
        #endregion

        #region Sequencer Handlers

        private void graphBuilderControl_ProjectNameChanged(object sender, GraphNameChangedEventArgs args)
        {
            this.Text = args.GraphName;
        }

        private void view_Changed(object sender, EventArgs e)
        {
            // A click raises this for the button checked and for the one it unchecks; only the
            // checked one asks for a view, or one click would start two builds of one request.
            if (sender is DevExpress.XtraEditors.CheckButton button && !button.Checked)
                return;
            _logger.Information<String>("The view of Analysis tab {Name} is changing", this.Text);

            bool viewWasChanged = false;

            // viewChanging is true while SetView ticks a view button itself. Skipping the chart
            // and table branches then stops SetView from re-entering UpdateAndChangeView through
            // CheckedChanged.
            if (this.cbGraphView.Checked && !viewChanging)
                viewWasChanged = this.UpdateAndChangeView(GraphView.Chart);
            else if (this.cbTableView.Checked && !viewChanging)
                viewWasChanged = this.UpdateAndChangeView(GraphView.Table);
            else if (this.ckDesignView.Checked)
            {
                viewWasChanged = true;
                if (this._CurrentView != GraphView.Design)
                    this.SetView(GraphView.Design);
            }

            // A refused chart or table request snaps the radio group back to design view. That
            // re-raises this handler, and the design branch then accepts the change.
            if(!viewWasChanged && !viewChanging)
            {
                _logger.Information<String>("The view change of Analysis tab {Name} was denied because the graph was not in a buildable state", Text);
                ckDesignView.Checked = true;
                return;
            }


            if (this.cscViewContainer.Panel1Collapsed)
                this.cscViewContainer.Panel1Collapsed = false;
        }

        #endregion

        private void collapsableSplitContainer1_Panel1_DoubleClick(object sender, EventArgs e)
        {
            this.cscViewContainer.Panel1Collapsed = true;
        }

        private void cbtnUnitFormatting_CheckedChanged(object sender, EventArgs e)
        {
            this.dtvTableView.SetDisplayFormatting(!cbtnUnitFormatting.Checked);
        }

        private void cbShowLegend_CheckedChanged(object sender, EventArgs e)
        {
            graphControl.ToggleLegend(cbShowLegend.Checked);
        }
        private void CurrentProject_ProjectSaved(object sender, EventArgs e)
        {
            this.Text = this._ResearchItem.DisplayName;
        }

        /// <summary>
        /// Only Starting is handled here. It disables the view container, and the waiting control's
        /// Closing event turns it back on.
        /// </summary>
        private void AnalysisTab_ActionUpdateReported(object sender, ActionUpdateReportedEventArgs e)
        {
            switch (e.State)
            {
                case ActionUpdateReportedEventArgs.ActionState.Starting:
                    this.setEnabled(false);
                    break;
                case ActionUpdateReportedEventArgs.ActionState.Completed:
                    break;
                case ActionUpdateReportedEventArgs.ActionState.Running:
                    break;
                case ActionUpdateReportedEventArgs.ActionState.Unknown:
                    break;
                default:
                    break;
            }
        }

        private void wWorking_Closing(object sender, EventArgs e)
        {
            setEnabled(true);
        }

        /// <summary>
        /// When the waiting control exits, design view is forced through the same CheckedChanged
        /// path a user click would take.
        /// </summary>
        private void wWorking_Exited(object sender, EventArgs e)
        {
            ckDesignView.Checked = true;
        }

        /// <summary>
        /// Types that are not permitted, or not listed, are ignored silently and the selector stays
        /// visible.
        /// </summary>
        private void nqsQueryTypeSelector_NewQueryRequested(object sender, NewQueryRequestedEventArgs e)
        {
            if (e.ProjectType == typeof(TrendingGraphBuilder))
            {
                if (CanCreateNewTrendingGraph())
                    this.NewTrendingGraph();
            }
            else if (e.ProjectType == typeof(ComparisonGraphBuilder))
            {
                if (CanCreateNewComparisonGraph())
                    this.NewComparisonGraph();
            }
            else if (e.ProjectType == typeof(DistributionGraphBuilder))
            {
                if (CanCreateNewDistributionGraph())
                    this.NewDistributionGraph();
            }
            else if (e.ProjectType == typeof(ScatterGraphBuilder))
            {
                if (CanCreateNewScatterGraph())
                    this.NewScatterGraph();
            }
        }

        /// <summary>
        /// A timer controling the flashing of the expand / collapse button after the graph view has been collapsed
        /// </summary>
        private void tmrFlashExpandButton_Tick(object sender, EventArgs e)
        {
            this.flashNum++;
            if (this.flashNum < 7)
            {
                if (this.flashed)
                {
                    this.btnChangeExpandState.LookAndFeel.SetSkinStyle("Black");
                }
                else
                {
                    this.btnChangeExpandState.LookAndFeel.SetSkinStyle("The Asphalt World");
                }
                this.flashed = !this.flashed;
            }
            else
            {
                this.flashNum = 0;
                this.flashed = false;
                this.btnChangeExpandState.LookAndFeel.SetSkinStyle("Black");
                this.tmrFlashExpandButton.Enabled = false;
            }
        }

        #region menuStrip Event Handlers

        private void tsmiHide_Click(object sender, EventArgs e)
        {
            this.hideTab();
        }

        private void tsmiRemove_Click(object sender, EventArgs e)
        {
            this.removeTab();
        }

        private async void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            await this.CopyTab();
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RenameTab();
        }
        private void sbPrintGraph_Click(object sender, EventArgs e)
        {
            this.doWantsToPrint();
        }

        private void cbMakeLogarithmic_CheckedChanged(object sender, EventArgs e)
        {
            graphControl.ToggleLogarithmic(cbMakeLogarithmic.Checked);
        }

        private void cbStackSeries_CheckedChanged(object sender, EventArgs e)
        {
            graphControl.Stacked = cbStackSeries.Checked;
        }
        #endregion        
        #endregion

        #region Helper Methods

        /// <summary>
        /// Method to hide this tab from the user
        /// </summary>
        /// <returns>True if the tab has been hidden</returns>
        private Boolean hideTab()
        {
            if (base.Close(false))
            {
                this._ResearchItem.Hidden = true;
                this.MenuItem.Checked = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Method to hide this tab and its components from the user forever.
        /// </summary>
        /// <returns>Returns true if the tab has been removed</returns>
        private Boolean removeTab()
        {
            if(base.Close())
            {
                Project.CurrentProject.RemoveResearchItem(this._ResearchItem);
                this.doMenuItemRemoved();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Commits only while the design view is current, since that is when the builder holds
        /// edits the user has not yet applied.
        /// </summary>
        private void CommitChangesToGraphBuilder()
        {
            _logger.Debug<String>("Checking if commiting changes is required on tab {Name}", this.Text);
            if (this.graphBuilderControl != null && this._CurrentView == GraphView.Design)
            {
                if (this.graphBuilderControl.UncommitedChangesMade)
                {
                    _logger.Information<String>("A commit is required on tab {Name}", this.Text);
                    this.graphBuilderControl.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Starts an async build of the current request. It returns true when the build was
        /// started, not when it finished; completion arrives through GraphCreated, GraphAborted or
        /// GraphError.
        /// </summary>
        private Boolean UpdateGraphObject()
        {
            if (_ResearchItem != null)
            {
                if (this._ResearchItem.Request.CanExecute)
                {
                    _logger.Information<String>("Creating the graph on tab {Name}", this.Text);
                    if(this.asyncGraphCreator != null)
                    {
                        // A previous creator is disposed before it is replaced, so only one
                        // build's callbacks are live per tab.
                        this.asyncGraphCreator.Dispose();
                    }

                    // The waiting control listens to the request during a build, while SetView and
                    // ExportCSV point it back at this tab for their own busy work.
                    this.wWorking.SetPublisher(this._ResearchItem.Request);

                    this.asyncGraphCreator = new AsyncGraphCreator(this._ResearchItem.Request,
                        this.GraphCreated, this.GraphAborted, this.GraphError);
                    this.asyncGraphCreator.CreateGraphAsync();
                    
                    return true;
                }
                else
                {
                    _logger.Debug<String>("Graph creation refused on tab {Name}", this.Text);
                    MessageBox.Show("Please make sure all the graph settings are set");
                    return false;
                }
                
            }
            else
            {
                _logger.Information<String>("There is no research item on {Name}, refusing graph update", this.Text);
                return false;
            }
        }

        /// <summary>
        /// Callback from AsyncGraphCreator, possibly on a worker thread. It re-invokes itself on
        /// the UI thread and then stores the graph carried in AsyncState. Queued
        /// GraphFinishedCreation handlers (view change or CSV export) run before the creator is
        /// disposed.
        /// </summary>
        private void GraphCreated(IAsyncResult creationResult)
        {
            if (this.InvokeRequired)
            {
                _logger.Debug<String>("The graph on tab {Name} has been created and an invoke is occuring", this.Text);
                AsyncCallback del = GraphCreated;
                this.Invoke(del, creationResult);
                return;
            }
            else
            {
                _logger.Debug<String>("The graph on tab {Name} has been created and an invoke has occured", this.Text);
                this._ResearchItem.Result =  (Graph)creationResult.AsyncState;
                this.Text = this._ResearchItem.DisplayName;
                this.doGraphFinishedCreation();
                this.asyncGraphCreator.Dispose();
                
            }
        }
        /// <summary>
        /// The UI-thread re-invoke passes null rather than the original result, which is fine
        /// because this branch never reads it. Pending finish handlers are dropped so an aborted
        /// build cannot later trigger a view change or export.
        /// </summary>
        private void GraphAborted(IAsyncResult abortedInformation)
        {
            if (this.InvokeRequired)
            {
                _logger.Debug<String>("The graph on tab {Name} has been aborted and an invoke is occurring", this.Text);
                AsyncCallback del = GraphAborted;
                this.Invoke(del, new Object[] { null });
            }
            else
            {
                _logger.Information<String>("The graph on tab {Name} has been been aborted and an invoke has occurred.", this.Text);
                this._ResearchItem.Result = null;
                this.clearGraphFinishedCreation();
                this.asyncGraphCreator.Dispose();

                SetView(GraphView.Design);
            }
        }
        /// <summary>
        /// The result is cleared before the thread check, so it may be written from the worker
        /// thread. It is then cleared again on the UI pass.
        /// </summary>
        private void GraphError(IAsyncResult errorInformation)
        {
            this._ResearchItem.Result = null;

            if (this.InvokeRequired)
            {
                _logger.Debug<String>("The graph on tab {Name} had an error and an invoke is occurring", this.Text);

                AsyncCallback del = GraphError;
                this.Invoke(del, errorInformation);
            }
            else
            {
                _logger.Information<String>("The graph on tab {Name} had an error and an invoke has occurred.", this.Text);

                // An error dialog is shown only when AsyncState carries an Exception. Any other
                // payload returns to design view without one.
                Exception exceptionCaught = errorInformation.AsyncState as Exception;
                if (exceptionCaught != null)
                {
                    Forms.NonFatalError errorForm = new Forms.NonFatalError(exceptionCaught);
                    errorForm.ShowDialog();
                }
                this.clearGraphFinishedCreation();
                this.asyncGraphCreator.Dispose();
                
                SetView(GraphView.Design);
            }
        }

        /// <summary>
        /// This method will investigate to see if a graph update is required, make sure the graph builder is commited and the update job is started if it is required.
        /// This method is so the graph does not need to be updated every time the view changes
        /// </summary>
        /// <param name="viewToChangeTo">The view to change to after the update</param>
        private Boolean UpdateAndChangeView(GraphView viewToChangeTo)
        {
            _logger.Information<string, GraphView>("Graph on {Name} is having an update requested and the view is being changed to {View}",
                Text, viewToChangeTo);
            // A rebuild is needed when the builder holds uncommitted edits or no result exists
            // yet. The view switch is queued on GraphFinishedCreation so it runs only after the
            // async build completes, not now.
            if ((this.graphBuilderControl != null && this.graphBuilderControl.UncommitedChangesMade)
                || this._ResearchItem.Result == null)
            {
                if (viewToChangeTo == GraphView.Table)
                    GraphFinishedCreation += SetViewToTable;
                else if (viewToChangeTo == GraphView.Chart)
                    GraphFinishedCreation += SetViewToChart;

                // The handler was subscribed above before this check, so a refused build leaves
                // SetViewTo* attached. It then fires on the next successful build. This method
                // also dereferences graphBuilderControl directly, so a tab with no builder reaches
                // here only when its result is already set.
                if(!graphBuilderControl.IsUncommitedGraphBuilderValid())
                {
                    _logger.Debug<String>("Graph creation refused on tab {Name}", this.Text);
                    MessageBox.Show("Please make sure all the graph settings are set");
                    return false;
                }
                else
                {
                    _logger.Debug<String>("An update to the graph on {Name} is required", this.Text);
                    this.CommitChangesToGraphBuilder();
                    return this.UpdateGraphObject();
                }
                
            }
            else
            {
                _logger.Debug<String>("An update to the graph on {Name} is not required, changing view", this.Text);
                this.SetView(viewToChangeTo);
                // No rebuild was needed, so the change counts as accepted only if there is a
                // result to show. A null result makes view_Changed fall back to design view.
                return this._ResearchItem.Result != null;
            }
        }

        #endregion

        #region Event Handling for Update Finished

        private event EventHandler GraphFinishedCreation;
        private void doGraphFinishedCreation()
        {
            if (this.GraphFinishedCreation != null)
            {
                this.GraphFinishedCreation(this, new EventArgs());
            }
        }
        private void clearGraphFinishedCreation()
        {
            this.GraphFinishedCreation = null;
        }

        private void SetViewToChart(object sender, EventArgs e)
        {
            GraphFinishedCreation -= this.SetViewToChart;
            this.SetView(GraphView.Chart);
        }
        private void SetViewToTable(object sender, EventArgs e)
        {
            GraphFinishedCreation -= this.SetViewToTable;
            this.SetView(GraphView.Table);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A replaced builder is disposed. Its visibility follows the current view so swapping
        /// builders mid-session does not show the wrong control.
        /// </summary>
        public void SetGraphBuilder(GraphBuilderControl graphBuilder)
        {
            if (this.graphBuilderControl != null)
            {
                this.graphBuilderControl.Dispose();
            }
            this.graphBuilderControl = graphBuilder;           
            this.pnlResearchView.Controls.Add(graphBuilder);
            graphBuilder.BackColor = System.Drawing.Color.Transparent;
            graphBuilder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            graphBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
            graphBuilder.Location = new System.Drawing.Point(0, 0);
            graphBuilder.Name = "tpbDesignView";
            graphBuilder.TabIndex = 2;

            this.graphBuilderControl.GraphNameChanged += new GraphNameChangedEventDelegate(this.graphBuilderControl_ProjectNameChanged);

            if (this._CurrentView == GraphView.Design)
            {
                this.graphBuilderControl.Visible = true;
            }
            else
            {
                this.graphBuilderControl.Visible = false;
            }
        }

        /// <summary>
        /// A replaced graph control is disposed. The legend toggle is enabled only when the new
        /// control supports a legend.
        /// </summary>
        public void SetGraph(GraphControl graph)
        {
            if (this.graphControl != null)
            {
                this.graphControl.Dispose();
            }

            this.graphControl = graph;
            this.pnlResearchView.Controls.Add(graph);
            graphControl.ContextMenuStrip = this.cntxChartOptions;
            graph.BackColor = System.Drawing.Color.Transparent;
            graph.Dock = System.Windows.Forms.DockStyle.Fill;
            graph.Location = new System.Drawing.Point(0, 0);
            graph.Size = new System.Drawing.Size(538, 535);
            graph.TabIndex = 1;

            this.cbShowLegend.Enabled = graphControl.LegendAvailable;

            if (this._CurrentView == GraphView.Chart)
            {
                this.graphControl.Visible = true;
            }
            else
            {
                this.graphControl.Visible = false;
            }

            
        }              
            
        private void SetView(GraphView view)
        {
            // viewChanging must stay true until every view button below has been set. Otherwise
            // their CheckedChanged events would start a second view change part-way through this
            // one.
            viewChanging = true;
            _logger.Information<string, GraphView>("The view on {Name} is changing to {View}", Text, view);
            this._CurrentView = view;

            // Each branch shows its own content control and options panel and hides the others.
            // Exactly one of the three views is visible when the switch ends.
            switch (view)
            {
                case GraphView.Chart:
                    this.Cursor = Cursors.WaitCursor;
                    //Redirect waiting control to this graph
                    wWorking.SetPublisher(this);

                    wWorking.ToggleProgressBar(false);
                    this.doActionUpdateReported(new ActionUpdateReportedEventArgs("Creating Graph", "This may take some time...", ActionUpdateReportedEventArgs.UnknownProgress));
                    // The chart branch dereferences graphControl and _ResearchItem before the null
                    // checks further down. Callers therefore need both set before asking for the
                    // chart view.
                    graphControl.SetGraph(this._ResearchItem.Result);
                    // A value of 101 is passed as the "finished" update to the waiting control.
                    // The same value follows every busy section in this class.
                    this.doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
                    wWorking.ToggleProgressBar(true);

                    cbStackSeries.Enabled = graphControl.StackAvailable;
                    cbStackSeries.Checked = graphControl.Stacked;

                    cbMakeLogarithmic.Enabled = graphControl.LogarithmicAvailable;

                    this.Cursor = Cursors.Default;
                    
                    if (this.graphControl != null)
                    {
                        this.graphControl.Visible = true;
                        this.pnlGraphOptions.Visible = true;
                    }

                    if (this.graphBuilderControl != null)
                    {
                        this.graphBuilderControl.Visible = false;
                    }

                    this.btnExport2.Enabled = (this._ResearchItem.Result != null);

                    this.dtvTableView.Visible = false;
                    this.pnlTableOptions.Visible = false;

                    cbShowLegend.Checked = this.graphControl.LegendVisible;

                    this.cbGraphView.Checked = true;
                    this.pnlDisplayButtons.Visible = false;
                    break;
                case GraphView.Table:
                    // The table is rebuilt only when the result differs from the graph it already
                    // shows. Flipping between chart and table on an unchanged result reuses the
                    // existing grid.
                    if (this._ResearchItem.Result != null && this._ResearchItem.Result != this.dtvTableView.Graph)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        //Redirect waiting control to this graph
                        wWorking.SetPublisher(this);

                        wWorking.ToggleProgressBar(false);
                        this.doActionUpdateReported(new ActionUpdateReportedEventArgs("Creating Table", "Displaying your table", ActionUpdateReportedEventArgs.UnknownProgress));
                        this.dtvTableView.SetGraph(this._ResearchItem.Result);
                        this.doActionUpdateReported(new ActionUpdateReportedEventArgs(101));
                        wWorking.ToggleProgressBar(true);

                        this.Cursor = Cursors.Default;
                    }
                    if (this.graphControl != null)
                    {
                        this.graphControl.Visible = false;
                        this.pnlGraphOptions.Visible = false;
                    }

                    if (this.graphBuilderControl != null)
                    {
                        this.graphBuilderControl.Visible = false;
                    }
                    
                    this.btnExport.Enabled = this._ResearchItem.Result != null;
                    
                    this.gcTable.Visible = this.dtvTableView.CanFormat;
                    this.dtvTableView.Visible = true;
                    this.pnlTableOptions.Visible = true;

                    this.cbTableView.Checked = true;
                    this.pnlDisplayButtons.Visible = false;
                    break;
                case GraphView.Design:
                // Design is also the fallback for any unrecognised view value.
                default:
                    this.dtvTableView.Visible = false;
                    this.pnlTableOptions.Visible = false;

                    if (this.graphControl != null)
                    {
                        this.graphControl.Visible = false;
                        this.pnlGraphOptions.Visible = false;
                    }

                    if (this.graphBuilderControl != null)
                    {
                        this.graphBuilderControl.Visible = true;
                    }

                    this.ckDesignView.Checked = true;
                    this.pnlDisplayButtons.Visible = true;
                    
                    break;
            }
            // The flag is cleared before ViewChanged is raised, so listeners that request another
            // view are not suppressed.
            viewChanging = false;
            doViewChanged(view);
        }

        /// <summary>
        /// This method will prompt a view change and ask a graph builder creator if it is ok.
        /// It is one way of flat out changing the tab view
        /// </summary>
        /// <param name="view">The desired view</param>
        /// <returns>True if the change was accepted, false if no change occurred</returns>
        public Boolean AskViewChange(GraphView view)
        {
            if (view == GraphView.Design)
            {
                this.SetView(GraphView.Design);
                return true;
            }
            else
            {
                return this.UpdateAndChangeView(view);
            }
        }

        public void SetResearchItem(ResearchItem item)
        {
            this.SetResearchItem(item, GraphView.Chart);
        }

        /// <summary>
        /// Design needs both permission for the request type and a builder control. Generator tabs
        /// have no builder, so they always return false.
        /// </summary>
        public Boolean CanDesign()
        {
            return AttributeHandler.ProjectPermitted(this._ResearchItem.Request.GetType())
                && this.graphBuilderControl != null;
        }


        /// <summary>
        /// Fills the tab for an item. It marshals to the UI thread first, then builds view controls
        /// matched to the request type, binds the builder, creates the menu item and attaches
        /// events. Progress moves through five steps that match SetTotalItems(5).
        /// </summary>
        public void SetResearchItem(ResearchItem item, GraphView viewToGoTo)
        {
            if (this.InvokeRequired)
            {
                setResearchItemDelegate del = this.SetResearchItem;
                this.Invoke(del, new Object[] { item, viewToGoTo} );
                return;
            }

            //change the cusor to the wait cursor to indicate that stuff is being done behind the scenes
            this.Cursor = Cursors.WaitCursor;

            this._logger.Information<String>("Research item being set on a tab {Name}", this.Text);

            //Hide the selector
            this.nqsQueryTypeSelector.Visible = false;
            this.loadingPannel.Visible = true;

            //set the amount of actions
            this.loadingActions.SetTotalItems(5);
            this.loadingActions.SetCurrentItem(0);
            loadingActions.SetCurrentAction("Creating chart and designer views...");
            Boolean isGenerator = false;

            //Load this tab for either its generator graph or a trending/distribution graph
            if (item.Request is TrendingGraphBuilder)
            {
                SetGraph(new TrendingProject.TrendingGraphControl());
                SetGraphBuilder(new TrendingProject.TrendingProjectBuilderControl());
            }
            else if (item.Request is ComparisonGraphBuilder)
            {
                SetGraph(new ComparisonProject.ComparisonGraphControl());
                SetGraphBuilder(new ComparisonProject.ComparisonProjectBuilderControl());
            }
            else if (item.Request is DistributionGraphBuilder)
            {
                SetGraph(new DistributionProject.DistributionGraphControl());
                SetGraphBuilder(new DistributionProject.DistributionProjectBuilderControl());
            }
            else if (item.Request is ScatterGraphBuilder)
            {
                // The scatter builder is created before its graph control, unlike the other types.
                // Each Set* call disposes any earlier control of its kind.
                SetGraphBuilder(new ScatterProject.ScatterProjectBuilderControl());
                SetGraph(new ScatterProject.ScatterGraphControl());
            }
            else if (item.Request is GeneratorGraphBuilder)
            {
                SetGraph(new GeneratorProject.GeneratorGraphControl());
                // Generator requests get a graph control but no builder. Every builder call below
                // is skipped for them, and CanDesign returns false because graphBuilderControl
                // stays null.
                isGenerator = true;
            }



            loadingActions.SetCurrentItem(1);
            loadingActions.SetCurrentAction("Enabling your controls...");

            if (!isGenerator)
            {
                if(!AttributeHandler.ProjectPermitted(item.Request.GetType()))
                {
                    this.graphBuilderControl.Enabled = false;
                }
                else
                {
                    this.graphBuilderControl.Enabled = true;
                }
            }

            this.pnlQueryDisplay.Visible = true;

            loadingActions.SetCurrentItem(2);
            loadingActions.SetCurrentAction("Naming your tab...");
            // _ResearchItem is set only here, after the controls exist. Code that reads it, such
            // as the Text setter via CanDesign, must not run earlier in this method.
            this._ResearchItem = item;

            // An empty name or a bare "*" keeps the placeholder "Untitled Chart (n)" title.
            if (item.DisplayName != String.Empty && item.DisplayName != "*")
            {
                this.Text = item.DisplayName;
            }

            loadingActions.SetCurrentItem(3);

            loadingActions.SetCurrentAction("Connecting controls to data objects ...");
            if (!isGenerator)
            {
                this.graphBuilderControl.SetGraphBuilder(item.Request);
            }
            this.ckDesignView.Enabled = CanDesign();

            // A view is set only when a result already exists. A fresh item stays in design view,
            // which the designer marks as checked by default.
            if (item.Result != null && item.Result != null)
            {
                this.graphControl.SetGraph(item.Result);
                this.SetView(viewToGoTo);
            }

            loadingActions.SetCurrentItem(4);
            loadingActions.SetCurrentAction("Attaching events...");

            // A new menu item is created on every call, so calling this twice makes a second menu
            // entry and attaches project and request events again.
            this.menuItem = new AnalysisTabMenuItem();
            this.menuItem.Text = this.Text;
            this.menuItem.Checked = true;

            this.menuItem.ViewChangeClicked += new ViewChangeClickedDelegate(menuItem_ViewChangeClicked);
            this.menuItem.RemoveClicked += new RemoveClickedDelegate(menuItem_RemoveClicked);
            this.menuItem.CopyClicked += new CopyClickedDelegate(menuItem_CopyClicked);
            this.menuItem.RenameClicked += new RenameClickedDelegate(menuItem_RenameClicked);
            this.menuItem.Click += new EventHandler(this.menuItem_Click);
            this.ContextMenuStrip.Enabled = true;
            this.doMenuItemCreated();

            //Attach events
            ((ICancellable)item.Request).ActionUpdateReported += new ActionUpdateReportedDelegate(AnalysisTab_ActionUpdateReported);
            Project.CurrentProject.ProjectSaved += CurrentProject_ProjectSaved;

            // Hiding has to come after the menu item exists, because hideTab unchecks it.
            if (this._ResearchItem.Hidden)
                this.hideTab();

            loadingActions.SetCurrentItem(5);
            loadingActions.SetCurrentAction("Showing your tab...");

            //Switch fromn loading pannel to tab
            this.loadingPannel.Visible = false;
            //Return the cursor to normal when the update is done and the view has been changed.
            this.Cursor = Cursors.Default;
        }

        public static Boolean CanCreateNewTrendingGraph()
        {
            return AttributeHandler.ProjectPermitted(typeof(TrendingGraphBuilder));
        }
        /// <summary>
        /// Each New*Graph adds the item to the current project before binding it here. Callers
        /// check the matching CanCreate* first, as the query selector does.
        /// </summary>
        public void NewTrendingGraph()
        {
            ResearchItem item = null;
            item = new ResearchItem(new TrendingGraphBuilder());
            Project.CurrentProject.AddResearchItem(item);
            this.SetResearchItem(item);
        }



        public static Boolean CanCreateNewComparisonGraph()
        {
            return AttributeHandler.ProjectPermitted(typeof(ComparisonGraphBuilder));
        }
        public void NewComparisonGraph()
        {
            ResearchItem item = null;
            item = new ResearchItem(new ComparisonGraphBuilder());
            Project.CurrentProject.AddResearchItem(item);
            this.SetResearchItem(item);
        }

        public static Boolean CanCreateNewDistributionGraph()
        {
            return AttributeHandler.ProjectPermitted(typeof(DistributionGraphBuilder));
        }
        public void NewDistributionGraph()
        {
            ResearchItem item = null;
            item = new ResearchItem(new DistributionGraphBuilder());
            Project.CurrentProject.AddResearchItem(item);
            this.SetResearchItem(item);
        }

        public static Boolean CanCreateNewScatterGraph()
        {
            return AttributeHandler.ProjectPermitted(typeof(ScatterGraphBuilder));
        }
        public void NewScatterGraph()
        {
            ResearchItem item = null;
            item = new ResearchItem(new ScatterGraphBuilder());
            Project.CurrentProject.AddResearchItem(item);
            this.SetResearchItem(item);
        }

        #endregion

        /// <summary>
        /// Action updates can arrive from worker threads, so enabling is marshalled to the UI
        /// thread.
        /// </summary>
        private void setEnabled(Boolean enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(() => this.setEnabled(enabled)));
                return;
            }
            this.cscViewContainer.Enabled = enabled;
        }



        /// <summary>
        /// Pending design edits are committed first so the copy includes them.
        /// </summary>
        public async Task CopyTab()
        {
            if (this._ResearchItem != null)
            {
                this.CommitChangesToGraphBuilder();
                await Project.CurrentProject.CopyResearch(this._ResearchItem);
            }
        }

        /// <summary>
        /// The dialog shows the builder name, or the tab text when that name is empty. A new title
        /// goes to both builder copies so a later commit cannot restore the old name, and to the
        /// built graph, whose name the tab shows again after a save. A tab with no designer has
        /// only the request's copy.
        /// </summary>
        public void RenameTab()
        {
            if (this._ResearchItem != null)
            {
                String oldName = "";
                if(this._ResearchItem.Request.Name == "")
                {
                    oldName = this.Text;
                }
                else
                {
                    oldName = this._ResearchItem.Request.Name;
                }
                
                Forms.TabRename renameForm = new Forms.TabRename(oldName);
                DialogResult result = renameForm.ShowDialog();
                if (result.Equals(DialogResult.OK))
                {
                    if (this.graphBuilderControl != null)
                        this.graphBuilderControl.UncommitedGraphBuilder.Name = renameForm.NewTitle;
                    this._ResearchItem.Request.Name = renameForm.NewTitle;
                    if (this._ResearchItem.Result != null)
                        this._ResearchItem.Result.Name = renameForm.NewTitle;
                    this.Text = renameForm.NewTitle;
                }

                // Exceptions from closing or disposing the dialog are swallowed, so a rename never
                // fails on cleanup.
                try
                {
                    renameForm.Close();
                    renameForm.Dispose();
                }
                catch (Exception)
                { }
            }
        }

        public void ShowTChartEditor()
        {
            if (this.graphControl != null)
            {
                this.graphControl.ShowAdvancedEditor();
            }
        }
        /// <summary>
        /// Tabs without an item close through the base class. Otherwise the user setting decides.
        /// In the default case a previously saved item is only hidden, while an unsaved one is
        /// removed.
        /// </summary>
        public override bool Close()
        {
            if (this._ResearchItem != null)
            {
                switch(CommonProperties.GetInstance().TabCloseAction)
                {
                    case CloseTabBehavior.HideAll:
                        return this.hideTab();
                    case CloseTabBehavior.RemoveAll:
                        return this.removeTab();
                    case CloseTabBehavior.AlwaysAsk:
                        DialogResult res = MessageBox.Show("Do you want to delete the tab forever?", "Close Tab", MessageBoxButtons.YesNoCancel);
                        if (res == DialogResult.Yes)
                        { return this.removeTab(); }
                        else if (res == DialogResult.No)
                        { return this.hideTab(); }
                        // Cancel in the Ask prompt keeps the tab open.
                        return false;
                    case CloseTabBehavior.HideSavedRemoveNew:
                    default:
                        if (this._ResearchItem.SavedPreviously)
                        { return this.hideTab(); }
                        else
                        { return this.removeTab(); }
                        
                }
            }

            return base.Close();
        }

        #region Events

        public event MenuItemCreatedDelegate MenuItemCreated;
        public event MenuItemRemovedDelegate MenuItemRemoved;

        public event TabUnhidden TabUnhidden;

        public event WantsFocusDelegate WantsFocus;


        private void doMenuItemCreated()
        {
            if (this.MenuItemCreated != null)
            {
                this.MenuItemCreated(this, new MenuItemEventArgs(this.MenuItem));
            }
        }
        private void doMenuItemRemoved()
        {
            if (this.MenuItemRemoved != null)
            {
                this.MenuItemRemoved(this, new MenuItemEventArgs(this.MenuItem));
            }
        }

        private void doTabUnhidden()
        {
            if (this.TabUnhidden != null)
            {
                this.TabUnhidden(this, new EventArgs());
            }
        }

        private void doWantsFocus()
        {
            if (this.WantsFocus != null)
            {
                this.WantsFocus(this, new EventArgs());
            }
        }


        public event EventHandler<WantsToPrintEventArgs> WantsToPrint;
        private void doWantsToPrint()
        {
            if (this.WantsToPrint != null)
            {
                this.WantsToPrint(this, new WantsToPrintEventArgs(this.PrintDocument));
            }
        }

        #endregion

        private void sbTableViewBottom_Click(object sender, EventArgs e)
        {
            this.cbTableView.Checked = true;
        }

        private void sbGraphViewBottom_Click(object sender, EventArgs e)
        {
            this.cbGraphView.Checked = true;
        }
        /// <summary>
        /// Shows the loading panel before an item arrives. SetResearchItem later replaces the title
        /// unless the item's name is empty or "*".
        /// </summary>
        public void EnterLoadingMode()
        {
            this.Text = "Loading...";
            this.nqsQueryTypeSelector.Visible = false;
            this.loadingPannel.Visible = true;
        }
        #region Events

        public event EventHandler<ViewChangedEventArgs> ViewChanged;
        private void doViewChanged(GraphView newView)
        {
            if (this.ViewChanged != null)
            {
                this.ViewChanged(this, new ViewChangedEventArgs(newView));
            }
        }

        public event ActionUpdateReportedDelegate ActionUpdateReported;
        private void doActionUpdateReported(ActionUpdateReportedEventArgs e)
        {
            if (ActionUpdateReported != null)
                ActionUpdateReported(this, e);
        }

        #endregion


        #region ICancellable
        /// <summary>
        /// True while the token source is undisposed, because a source-backed token can always be
        /// cancelled.
        /// </summary>
        public bool CanBeCancelled => this.CancellationTokenSource.Token.CanBeCanceled;

        public void Cancel()
        {
            this.CancellationTokenSource.Cancel();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer cscViewContainer;
        private DevExpress.XtraEditors.SimpleButton btnChangeExpandState;
        private DevExpress.XtraEditors.GroupControl gcView;
        private DevExpress.XtraEditors.CheckButton ckDesignView;
        private DevExpress.XtraEditors.CheckButton cbGraphView;
        private DevExpress.XtraEditors.CheckButton cbTableView;
        private DevExpress.XtraEditors.SimpleButton sbGraphViewBottom;
        private DevExpress.XtraEditors.SimpleButton sbTableViewBottom;
        private DevExpress.XtraEditors.SimpleButton sbExportBottom;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DataTableViewer dtvTableView;
        private System.Windows.Forms.Panel pnlTableOptions;
        private System.Windows.Forms.Panel pnlDisplayButtons;
        private DevExpress.XtraEditors.GroupControl gcTable;
        private System.Windows.Forms.Panel pnlResearchView;
        private DevExpress.XtraEditors.GroupControl gcExport;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private System.Windows.Forms.Panel pnlGraphOptions;
        private DevExpress.XtraEditors.GroupControl gcExportGraph;
        private DevExpress.XtraEditors.SimpleButton btnExport2;
        private DevExpress.XtraEditors.GroupControl gcGraphOptions;
        private DevExpress.XtraEditors.SimpleButton btnAdvancedEditor;
        private NewQuerySelector nqsQueryTypeSelector;
        private System.Windows.Forms.Panel pnlQueryDisplay;
        private Waiting wWorking;
        private System.Windows.Forms.Timer tmrFlashExpandButton;
        private System.Windows.Forms.ContextMenuStrip cmuActions;
        private System.Windows.Forms.ToolStripMenuItem tsmiHide;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemove;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog sfdExportLocation;
        private DevExpress.XtraEditors.SimpleButton sbPrintGraph;
        private DevExpress.XtraEditors.GroupControl gcFeedback;
        private DevExpress.XtraEditors.SimpleButton btnSuggestImprovement;
        private TickedCheckButton cbtnUnitFormatting;
        private TickedCheckButton cbShowLegend;
        private TickedCheckButton cbMakeLogarithmic;
        private TickedCheckButton cbStackSeries;
        private TabLoadingActions loadingActions;
        private System.Windows.Forms.Panel loadingPannel;
        private System.Windows.Forms.ContextMenuStrip cntxChartOptions;
        private System.Windows.Forms.ToolStripMenuItem cntxChartCopy;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisTab));
            this.btnChangeExpandState = new DevExpress.XtraEditors.SimpleButton();
            this.pnlQueryDisplay = new System.Windows.Forms.Panel();
            this.wWorking = new Waiting();
            this.cscViewContainer = new System.Windows.Forms.SplitContainer();
            this.gcView = new DevExpress.XtraEditors.GroupControl();
            this.cbTableView = new DevExpress.XtraEditors.CheckButton();
            this.cbGraphView = new DevExpress.XtraEditors.CheckButton();
            this.ckDesignView = new DevExpress.XtraEditors.CheckButton();
            this.pnlGraphOptions = new System.Windows.Forms.Panel();
            this.gcExportGraph = new DevExpress.XtraEditors.GroupControl();
            this.btnExport2 = new DevExpress.XtraEditors.SimpleButton();
            this.gcGraphOptions = new DevExpress.XtraEditors.GroupControl();
            this.cbStackSeries = new TickedCheckButton();
            this.sbPrintGraph = new DevExpress.XtraEditors.SimpleButton();
            this.cbMakeLogarithmic = new TickedCheckButton();
            this.btnAdvancedEditor = new DevExpress.XtraEditors.SimpleButton();
            this.cbShowLegend = new TickedCheckButton();
            this.pnlTableOptions = new System.Windows.Forms.Panel();
            this.gcExport = new DevExpress.XtraEditors.GroupControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.gcTable = new DevExpress.XtraEditors.GroupControl();
            this.cbtnUnitFormatting = new TickedCheckButton();
            this.gcFeedback = new DevExpress.XtraEditors.GroupControl();
            this.btnSuggestImprovement = new DevExpress.XtraEditors.SimpleButton();
            this.pnlResearchView = new System.Windows.Forms.Panel();
            this.dtvTableView = new DataTableViewer();
            this.pnlDisplayButtons = new System.Windows.Forms.Panel();
            this.sbGraphViewBottom = new DevExpress.XtraEditors.SimpleButton();
            this.sbTableViewBottom = new DevExpress.XtraEditors.SimpleButton();
            this.sbExportBottom = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.nqsQueryTypeSelector = new NewQuerySelector();
            this.tmrFlashExpandButton = new System.Windows.Forms.Timer(this.components);
            this.cmuActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiHide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdExportLocation = new System.Windows.Forms.SaveFileDialog();
            this.loadingActions = new TabLoadingActions();
            this.loadingPannel = new System.Windows.Forms.Panel();
            this.cntxChartOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxChartCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlQueryDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cscViewContainer)).BeginInit();
            this.cscViewContainer.Panel1.SuspendLayout();
            this.cscViewContainer.Panel2.SuspendLayout();
            this.cscViewContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcView)).BeginInit();
            this.gcView.SuspendLayout();
            this.pnlGraphOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcExportGraph)).BeginInit();
            this.gcExportGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcGraphOptions)).BeginInit();
            this.gcGraphOptions.SuspendLayout();
            this.pnlTableOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcExport)).BeginInit();
            this.gcExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcTable)).BeginInit();
            this.gcTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcFeedback)).BeginInit();
            this.gcFeedback.SuspendLayout();
            this.pnlResearchView.SuspendLayout();
            this.pnlDisplayButtons.SuspendLayout();
            this.cmuActions.SuspendLayout();
            this.loadingPannel.SuspendLayout();
            this.cntxChartOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChangeExpandState
            // 
            this.btnChangeExpandState.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnChangeExpandState.Location = new System.Drawing.Point(0, 0);
            this.btnChangeExpandState.LookAndFeel.SkinName = "Black";
            this.btnChangeExpandState.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnChangeExpandState.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnChangeExpandState.Name = "btnChangeExpandState";
            this.btnChangeExpandState.Size = new System.Drawing.Size(15, 535);
            this.btnChangeExpandState.TabIndex = 1;
            this.btnChangeExpandState.Click += new System.EventHandler(this.btnChangeExpandState_Click);
            // 
            // pnlQueryDisplay
            // 
            this.pnlQueryDisplay.Controls.Add(this.wWorking);
            this.pnlQueryDisplay.Controls.Add(this.cscViewContainer);
            this.pnlQueryDisplay.Controls.Add(this.btnChangeExpandState);
            this.pnlQueryDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQueryDisplay.Location = new System.Drawing.Point(0, 0);
            this.pnlQueryDisplay.Name = "pnlQueryDisplay";
            this.pnlQueryDisplay.Size = new System.Drawing.Size(702, 535);
            this.pnlQueryDisplay.TabIndex = 4;
            this.pnlQueryDisplay.Visible = false;
            // 
            // wWorking
            // 
            this.wWorking.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wWorking.BackgroundImage")));
            this.wWorking.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wWorking.Location = new System.Drawing.Point(153, 216);
            this.wWorking.Margin = new System.Windows.Forms.Padding(4);
            this.wWorking.Name = "wWorking";
            this.wWorking.Size = new System.Drawing.Size(396, 102);
            this.wWorking.TabIndex = 2;
            this.wWorking.Visible = false;
            this.wWorking.Closing += new System.EventHandler(this.wWorking_Closing);
            this.wWorking.Exited += new System.EventHandler(this.wWorking_Exited);
            // 
            // cscViewContainer
            // 
            this.cscViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cscViewContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.cscViewContainer.IsSplitterFixed = true;
            this.cscViewContainer.Location = new System.Drawing.Point(15, 0);
            this.cscViewContainer.Name = "cscViewContainer";
            // 
            // cscViewContainer.Panel1
            // 
            this.cscViewContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.cscViewContainer.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cscViewContainer.Panel1.BackgroundImage")));
            this.cscViewContainer.Panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cscViewContainer.Panel1.Controls.Add(this.gcView);
            this.cscViewContainer.Panel1.Controls.Add(this.pnlGraphOptions);
            this.cscViewContainer.Panel1.Controls.Add(this.pnlTableOptions);
            this.cscViewContainer.Panel1.Controls.Add(this.gcFeedback);
            this.cscViewContainer.Panel1.DoubleClick += new System.EventHandler(this.collapsableSplitContainer1_Panel1_DoubleClick);
            this.cscViewContainer.Panel1MinSize = 0;
            // 
            // cscViewContainer.Panel2
            // 
            this.cscViewContainer.Panel2.Controls.Add(this.pnlResearchView);
            this.cscViewContainer.Panel2.Controls.Add(this.pnlDisplayButtons);
            this.cscViewContainer.Size = new System.Drawing.Size(687, 535);
            this.cscViewContainer.SplitterDistance = 150;
            this.cscViewContainer.TabIndex = 0;
            // 
            // gcView
            // 
            this.gcView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gcView.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcView.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcView.Appearance.Options.UseBackColor = true;
            this.gcView.Appearance.Options.UseTextOptions = true;
            this.gcView.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcView.Controls.Add(this.cbTableView);
            this.gcView.Controls.Add(this.cbGraphView);
            this.gcView.Controls.Add(this.ckDesignView);
            this.gcView.Location = new System.Drawing.Point(3, 3);
            this.gcView.LookAndFeel.SkinName = "The Asphalt World";
            this.gcView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcView.Name = "gcView";
            this.gcView.Size = new System.Drawing.Size(144, 116);
            this.gcView.TabIndex = 0;
            this.gcView.Text = "View";
            // 
            // cbTableView
            // 
            this.cbTableView.GroupIndex = 3;
            this.cbTableView.Image = ((System.Drawing.Image)(resources.GetObject("cbTableView.Image")));
            this.cbTableView.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cbTableView.Location = new System.Drawing.Point(5, 85);
            this.cbTableView.LookAndFeel.SkinName = "The Asphalt World";
            this.cbTableView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cbTableView.Name = "cbTableView";
            this.cbTableView.Size = new System.Drawing.Size(134, 25);
            this.cbTableView.TabIndex = 1;
            this.cbTableView.TabStop = false;
            this.cbTableView.Text = "Table View";
            this.cbTableView.CheckedChanged += new System.EventHandler(this.view_Changed);
            // 
            // cbGraphView
            // 
            this.cbGraphView.GroupIndex = 3;
            this.cbGraphView.Image = ((System.Drawing.Image)(resources.GetObject("cbGraphView.Image")));
            this.cbGraphView.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cbGraphView.Location = new System.Drawing.Point(5, 54);
            this.cbGraphView.LookAndFeel.SkinName = "The Asphalt World";
            this.cbGraphView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cbGraphView.Name = "cbGraphView";
            this.cbGraphView.Size = new System.Drawing.Size(134, 25);
            this.cbGraphView.TabIndex = 1;
            this.cbGraphView.TabStop = false;
            this.cbGraphView.Text = "Graph View";
            this.cbGraphView.CheckedChanged += new System.EventHandler(this.view_Changed);
            // 
            // ckDesignView
            // 
            this.ckDesignView.Checked = true;
            this.ckDesignView.GroupIndex = 3;
            this.ckDesignView.Image = ((System.Drawing.Image)(resources.GetObject("ckDesignView.Image")));
            this.ckDesignView.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.ckDesignView.Location = new System.Drawing.Point(5, 23);
            this.ckDesignView.LookAndFeel.SkinName = "The Asphalt World";
            this.ckDesignView.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ckDesignView.Name = "ckDesignView";
            this.ckDesignView.Size = new System.Drawing.Size(134, 25);
            this.ckDesignView.TabIndex = 0;
            this.ckDesignView.Text = "Design View";
            this.ckDesignView.CheckedChanged += new System.EventHandler(this.view_Changed);
            // 
            // pnlGraphOptions
            // 
            this.pnlGraphOptions.BackColor = System.Drawing.Color.Transparent;
            this.pnlGraphOptions.Controls.Add(this.gcExportGraph);
            this.pnlGraphOptions.Controls.Add(this.gcGraphOptions);
            this.pnlGraphOptions.Location = new System.Drawing.Point(3, 122);
            this.pnlGraphOptions.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGraphOptions.Name = "pnlGraphOptions";
            this.pnlGraphOptions.Size = new System.Drawing.Size(144, 245);
            this.pnlGraphOptions.TabIndex = 4;
            this.pnlGraphOptions.Visible = false;
            // 
            // gcExportGraph
            // 
            this.gcExportGraph.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcExportGraph.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcExportGraph.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcExportGraph.Appearance.Options.UseBackColor = true;
            this.gcExportGraph.Appearance.Options.UseFont = true;
            this.gcExportGraph.Appearance.Options.UseTextOptions = true;
            this.gcExportGraph.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcExportGraph.Controls.Add(this.btnExport2);
            this.gcExportGraph.Location = new System.Drawing.Point(0, 187);
            this.gcExportGraph.LookAndFeel.SkinName = "The Asphalt World";
            this.gcExportGraph.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcExportGraph.Name = "gcExportGraph";
            this.gcExportGraph.Size = new System.Drawing.Size(144, 53);
            this.gcExportGraph.TabIndex = 2;
            this.gcExportGraph.Text = "Export";
            // 
            // btnExport2
            // 
            this.btnExport2.Location = new System.Drawing.Point(5, 23);
            this.btnExport2.LookAndFeel.SkinName = "The Asphalt World";
            this.btnExport2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnExport2.Name = "btnExport2";
            this.btnExport2.Size = new System.Drawing.Size(134, 25);
            this.btnExport2.TabIndex = 2;
            this.btnExport2.Text = "Export to CSV";
            this.btnExport2.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // gcGraphOptions
            // 
            this.gcGraphOptions.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcGraphOptions.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcGraphOptions.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcGraphOptions.Appearance.Options.UseBackColor = true;
            this.gcGraphOptions.Appearance.Options.UseFont = true;
            this.gcGraphOptions.Appearance.Options.UseTextOptions = true;
            this.gcGraphOptions.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcGraphOptions.Controls.Add(this.cbStackSeries);
            this.gcGraphOptions.Controls.Add(this.sbPrintGraph);
            this.gcGraphOptions.Controls.Add(this.cbMakeLogarithmic);
            this.gcGraphOptions.Controls.Add(this.btnAdvancedEditor);
            this.gcGraphOptions.Controls.Add(this.cbShowLegend);
            this.gcGraphOptions.Location = new System.Drawing.Point(0, 1);
            this.gcGraphOptions.LookAndFeel.SkinName = "The Asphalt World";
            this.gcGraphOptions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcGraphOptions.Name = "gcGraphOptions";
            this.gcGraphOptions.Size = new System.Drawing.Size(144, 181);
            this.gcGraphOptions.TabIndex = 1;
            this.gcGraphOptions.Text = "Graph Options";
            // 
            // cbStackSeries
            // 
            this.cbStackSeries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStackSeries.Enabled = false;
            this.cbStackSeries.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cbStackSeries.Location = new System.Drawing.Point(5, 147);
            this.cbStackSeries.LookAndFeel.SkinName = "The Asphalt World";
            this.cbStackSeries.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cbStackSeries.Name = "cbStackSeries";
            this.cbStackSeries.Size = new System.Drawing.Size(134, 28);
            this.cbStackSeries.TabIndex = 6;
            this.cbStackSeries.Text = "Stack Series";
            this.cbStackSeries.CheckedChanged += new System.EventHandler(this.cbStackSeries_CheckedChanged);
            // 
            // sbPrintGraph
            // 
            this.sbPrintGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbPrintGraph.Location = new System.Drawing.Point(6, 116);
            this.sbPrintGraph.LookAndFeel.SkinName = "The Asphalt World";
            this.sbPrintGraph.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbPrintGraph.Name = "sbPrintGraph";
            this.sbPrintGraph.Size = new System.Drawing.Size(134, 28);
            this.sbPrintGraph.TabIndex = 5;
            this.sbPrintGraph.Text = "Print";
            this.sbPrintGraph.Click += new System.EventHandler(this.sbPrintGraph_Click);
            // 
            // cbMakeLogarithmic
            // 
            this.cbMakeLogarithmic.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMakeLogarithmic.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cbMakeLogarithmic.Location = new System.Drawing.Point(6, 85);
            this.cbMakeLogarithmic.LookAndFeel.SkinName = "The Asphalt World";
            this.cbMakeLogarithmic.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cbMakeLogarithmic.Name = "cbMakeLogarithmic";
            this.cbMakeLogarithmic.Size = new System.Drawing.Size(134, 28);
            this.cbMakeLogarithmic.TabIndex = 5;
            this.cbMakeLogarithmic.Text = "Make Logarithmic";
            this.cbMakeLogarithmic.CheckedChanged += new System.EventHandler(this.cbMakeLogarithmic_CheckedChanged);
            // 
            // btnAdvancedEditor
            // 
            this.btnAdvancedEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdvancedEditor.Location = new System.Drawing.Point(6, 23);
            this.btnAdvancedEditor.LookAndFeel.SkinName = "The Asphalt World";
            this.btnAdvancedEditor.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAdvancedEditor.Name = "btnAdvancedEditor";
            this.btnAdvancedEditor.Size = new System.Drawing.Size(134, 28);
            this.btnAdvancedEditor.TabIndex = 3;
            this.btnAdvancedEditor.Text = "Open Advanced Editor";
            this.btnAdvancedEditor.Click += new System.EventHandler(this.btnAdvancedEditor_Click);
            // 
            // cbShowLegend
            // 
            this.cbShowLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbShowLegend.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cbShowLegend.Location = new System.Drawing.Point(5, 54);
            this.cbShowLegend.LookAndFeel.SkinName = "The Asphalt World";
            this.cbShowLegend.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cbShowLegend.Name = "cbShowLegend";
            this.cbShowLegend.Size = new System.Drawing.Size(134, 28);
            this.cbShowLegend.TabIndex = 2;
            this.cbShowLegend.Text = "Show Legend";
            this.cbShowLegend.CheckedChanged += new System.EventHandler(this.cbShowLegend_CheckedChanged);
            // 
            // pnlTableOptions
            // 
            this.pnlTableOptions.BackColor = System.Drawing.Color.Transparent;
            this.pnlTableOptions.Controls.Add(this.gcExport);
            this.pnlTableOptions.Controls.Add(this.gcTable);
            this.pnlTableOptions.Location = new System.Drawing.Point(3, 122);
            this.pnlTableOptions.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTableOptions.Name = "pnlTableOptions";
            this.pnlTableOptions.Size = new System.Drawing.Size(144, 119);
            this.pnlTableOptions.TabIndex = 3;
            this.pnlTableOptions.Visible = false;
            // 
            // gcExport
            // 
            this.gcExport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcExport.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcExport.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcExport.Appearance.Options.UseBackColor = true;
            this.gcExport.Appearance.Options.UseFont = true;
            this.gcExport.Appearance.Options.UseTextOptions = true;
            this.gcExport.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcExport.Controls.Add(this.btnExport);
            this.gcExport.Location = new System.Drawing.Point(0, 3);
            this.gcExport.LookAndFeel.SkinName = "The Asphalt World";
            this.gcExport.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcExport.Name = "gcExport";
            this.gcExport.Size = new System.Drawing.Size(144, 53);
            this.gcExport.TabIndex = 2;
            this.gcExport.Text = "Export";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(5, 23);
            this.btnExport.LookAndFeel.SkinName = "The Asphalt World";
            this.btnExport.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(134, 25);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "Export to CSV";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // gcTable
            // 
            this.gcTable.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcTable.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcTable.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcTable.Appearance.Options.UseBackColor = true;
            this.gcTable.Appearance.Options.UseFont = true;
            this.gcTable.Appearance.Options.UseTextOptions = true;
            this.gcTable.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcTable.Controls.Add(this.cbtnUnitFormatting);
            this.gcTable.Location = new System.Drawing.Point(0, 61);
            this.gcTable.LookAndFeel.SkinName = "The Asphalt World";
            this.gcTable.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcTable.Name = "gcTable";
            this.gcTable.Size = new System.Drawing.Size(144, 53);
            this.gcTable.TabIndex = 1;
            this.gcTable.Text = "Table Options";
            // 
            // cbtnUnitFormatting
            // 
            this.cbtnUnitFormatting.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.cbtnUnitFormatting.Location = new System.Drawing.Point(5, 23);
            this.cbtnUnitFormatting.LookAndFeel.SkinName = "The Asphalt World";
            this.cbtnUnitFormatting.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cbtnUnitFormatting.Name = "cbtnUnitFormatting";
            this.cbtnUnitFormatting.Size = new System.Drawing.Size(134, 25);
            this.cbtnUnitFormatting.TabIndex = 2;
            this.cbtnUnitFormatting.Text = "Hide Formatting";
            this.cbtnUnitFormatting.CheckedChanged += new System.EventHandler(this.cbtnUnitFormatting_CheckedChanged);
            // 
            // gcFeedback
            // 
            this.gcFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gcFeedback.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcFeedback.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcFeedback.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcFeedback.Appearance.Options.UseBackColor = true;
            this.gcFeedback.Appearance.Options.UseFont = true;
            this.gcFeedback.Appearance.Options.UseTextOptions = true;
            this.gcFeedback.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcFeedback.Controls.Add(this.btnSuggestImprovement);
            this.gcFeedback.Location = new System.Drawing.Point(3, 479);
            this.gcFeedback.LookAndFeel.SkinName = "The Asphalt World";
            this.gcFeedback.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcFeedback.Name = "gcFeedback";
            this.gcFeedback.Size = new System.Drawing.Size(144, 53);
            this.gcFeedback.TabIndex = 5;
            this.gcFeedback.Text = "Feedback";
            // 
            // btnSuggestImprovement
            // 
            this.btnSuggestImprovement.Location = new System.Drawing.Point(5, 23);
            this.btnSuggestImprovement.LookAndFeel.SkinName = "The Asphalt World";
            this.btnSuggestImprovement.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSuggestImprovement.Name = "btnSuggestImprovement";
            this.btnSuggestImprovement.Size = new System.Drawing.Size(134, 25);
            this.btnSuggestImprovement.TabIndex = 2;
            this.btnSuggestImprovement.Text = "Suggest an Improvement";
            this.btnSuggestImprovement.Click += new System.EventHandler(this.btnSuggestImprovement_Click);
            // 
            // pnlResearchView
            // 
            this.pnlResearchView.BackColor = System.Drawing.Color.White;
            this.pnlResearchView.Controls.Add(this.dtvTableView);
            this.pnlResearchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResearchView.Location = new System.Drawing.Point(0, 0);
            this.pnlResearchView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResearchView.Name = "pnlResearchView";
            this.pnlResearchView.Size = new System.Drawing.Size(533, 505);
            this.pnlResearchView.TabIndex = 3;
            // 
            // dtvTableView
            // 
            this.dtvTableView.BackColor = System.Drawing.Color.Transparent;
            this.dtvTableView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtvTableView.Location = new System.Drawing.Point(0, 0);
            this.dtvTableView.Margin = new System.Windows.Forms.Padding(4);
            this.dtvTableView.Name = "dtvTableView";
            this.dtvTableView.Size = new System.Drawing.Size(533, 505);
            this.dtvTableView.TabIndex = 0;
            this.dtvTableView.Visible = false;
            // 
            // pnlDisplayButtons
            // 
            this.pnlDisplayButtons.BackColor = System.Drawing.Color.White;
            this.pnlDisplayButtons.Controls.Add(this.sbGraphViewBottom);
            this.pnlDisplayButtons.Controls.Add(this.sbTableViewBottom);
            this.pnlDisplayButtons.Controls.Add(this.sbExportBottom);
            this.pnlDisplayButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDisplayButtons.Location = new System.Drawing.Point(0, 505);
            this.pnlDisplayButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDisplayButtons.Name = "pnlDisplayButtons";
            this.pnlDisplayButtons.Size = new System.Drawing.Size(533, 30);
            this.pnlDisplayButtons.TabIndex = 3;
            // 
            // sbGraphViewBottom
            // 
            this.sbGraphViewBottom.Image = ((System.Drawing.Image)(resources.GetObject("sbGraphViewBottom.Image")));
            this.sbGraphViewBottom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbGraphViewBottom.Location = new System.Drawing.Point(144, 3);
            this.sbGraphViewBottom.LookAndFeel.SkinName = "The Asphalt World";
            this.sbGraphViewBottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbGraphViewBottom.Name = "sbGraphViewBottom";
            this.sbGraphViewBottom.Size = new System.Drawing.Size(134, 25);
            this.sbGraphViewBottom.TabIndex = 1;
            this.sbGraphViewBottom.Text = "Graph View";
            this.sbGraphViewBottom.Click += new System.EventHandler(this.sbGraphViewBottom_Click);
            // 
            // sbTableViewBottom
            // 
            this.sbTableViewBottom.Image = ((System.Drawing.Image)(resources.GetObject("sbTableViewBottom.Image")));
            this.sbTableViewBottom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbTableViewBottom.Location = new System.Drawing.Point(5, 3);
            this.sbTableViewBottom.LookAndFeel.SkinName = "The Asphalt World";
            this.sbTableViewBottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbTableViewBottom.Name = "sbTableViewBottom";
            this.sbTableViewBottom.Size = new System.Drawing.Size(134, 25);
            this.sbTableViewBottom.TabIndex = 1;
            this.sbTableViewBottom.TabStop = false;
            this.sbTableViewBottom.Text = "Table View";
            this.sbTableViewBottom.Click += new System.EventHandler(this.sbTableViewBottom_Click);
            // 
            // sbExportBottom
            // 
            this.sbExportBottom.Image = ((System.Drawing.Image)(resources.GetObject("sbExportBottom.Image")));
            this.sbExportBottom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.sbExportBottom.Location = new System.Drawing.Point(283, 3);
            this.sbExportBottom.LookAndFeel.SkinName = "The Asphalt World";
            this.sbExportBottom.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbExportBottom.Name = "sbExportBottom";
            this.sbExportBottom.Size = new System.Drawing.Size(134, 25);
            this.sbExportBottom.TabIndex = 1;
            this.sbExportBottom.Text = "Export To CSV";
            this.sbExportBottom.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(5, 23);
            this.btnUpdate.LookAndFeel.SkinName = "The Asphalt World";
            this.btnUpdate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(134, 25);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // nqsQueryTypeSelector
            // 
            this.nqsQueryTypeSelector.BackColor = System.Drawing.SystemColors.Control;
            this.nqsQueryTypeSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nqsQueryTypeSelector.Location = new System.Drawing.Point(0, 0);
            this.nqsQueryTypeSelector.Margin = new System.Windows.Forms.Padding(4);
            this.nqsQueryTypeSelector.Name = "nqsQueryTypeSelector";
            this.nqsQueryTypeSelector.Size = new System.Drawing.Size(702, 535);
            this.nqsQueryTypeSelector.TabIndex = 3;
            this.nqsQueryTypeSelector.NewQueryRequested += new NewQueryRequestedEventDelegate(this.nqsQueryTypeSelector_NewQueryRequested);
            // 
            // tmrFlashExpandButton
            // 
            this.tmrFlashExpandButton.Interval = 150;
            this.tmrFlashExpandButton.Tick += new System.EventHandler(this.tmrFlashExpandButton_Tick);
            // 
            // cmuActions
            // 
            this.cmuActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHide,
            this.tsmiRemove,
            this.copyToolStripMenuItem,
            this.renameToolStripMenuItem});
            this.cmuActions.Name = "cmuActions";
            this.cmuActions.Size = new System.Drawing.Size(139, 92);
            this.cmuActions.Opening += new System.ComponentModel.CancelEventHandler(this.cmuActions_Opening);
            // 
            // tsmiHide
            // 
            this.tsmiHide.Name = "tsmiHide";
            this.tsmiHide.Size = new System.Drawing.Size(138, 22);
            this.tsmiHide.Text = "Hide Tab";
            this.tsmiHide.Click += new System.EventHandler(this.tsmiHide_Click);
            // 
            // tsmiRemove
            // 
            this.tsmiRemove.Name = "tsmiRemove";
            this.tsmiRemove.Size = new System.Drawing.Size(138, 22);
            this.tsmiRemove.Text = "Remove Tab";
            this.tsmiRemove.Click += new System.EventHandler(this.tsmiRemove_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.copyToolStripMenuItem.Text = "Copy Tab";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.renameToolStripMenuItem.Text = "Rename Tab";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // sfdExportLocation
            // 
            this.sfdExportLocation.DefaultExt = "csv";
            this.sfdExportLocation.Filter = "CSV Files|*.csv|Block Format CSV|*.csv";
            // 
            // loadingActions
            // 
            this.loadingActions.BackColor = System.Drawing.Color.White;
            this.loadingActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingActions.Location = new System.Drawing.Point(0, 0);
            this.loadingActions.Margin = new System.Windows.Forms.Padding(4);
            this.loadingActions.Name = "loadingActions";
            this.loadingActions.Size = new System.Drawing.Size(702, 535);
            this.loadingActions.TabIndex = 0;
            // 
            // loadingPannel
            // 
            this.loadingPannel.BackColor = System.Drawing.Color.White;
            this.loadingPannel.Controls.Add(this.loadingActions);
            this.loadingPannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingPannel.Location = new System.Drawing.Point(0, 0);
            this.loadingPannel.Name = "loadingPannel";
            this.loadingPannel.Size = new System.Drawing.Size(702, 535);
            this.loadingPannel.TabIndex = 1;
            this.loadingPannel.Visible = false;
            // 
            // cntxChartOptions
            // 
            this.cntxChartOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxChartCopy});
            this.cntxChartOptions.Name = "cntxGraphOptions";
            this.cntxChartOptions.Size = new System.Drawing.Size(187, 26);
            // 
            // cntxChartCopy
            // 
            this.cntxChartCopy.Name = "cntxChartCopy";
            this.cntxChartCopy.Size = new System.Drawing.Size(186, 22);
            this.cntxChartCopy.Text = "Copy Chart As Image";
            this.cntxChartCopy.Click += new System.EventHandler(this.cntxChartCopy_Click);
            // 
            // AnalysisTab
            // 
            this.ContextMenuStrip = this.cmuActions;
            this.Controls.Add(this.loadingPannel);
            this.Controls.Add(this.pnlQueryDisplay);
            this.Controls.Add(this.nqsQueryTypeSelector);
            this.Size = new System.Drawing.Size(702, 535);
            this.pnlQueryDisplay.ResumeLayout(false);
            this.cscViewContainer.Panel1.ResumeLayout(false);
            this.cscViewContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cscViewContainer)).EndInit();
            this.cscViewContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcView)).EndInit();
            this.gcView.ResumeLayout(false);
            this.pnlGraphOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcExportGraph)).EndInit();
            this.gcExportGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcGraphOptions)).EndInit();
            this.gcGraphOptions.ResumeLayout(false);
            this.pnlTableOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcExport)).EndInit();
            this.gcExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcTable)).EndInit();
            this.gcTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcFeedback)).EndInit();
            this.gcFeedback.ResumeLayout(false);
            this.pnlResearchView.ResumeLayout(false);
            this.pnlDisplayButtons.ResumeLayout(false);
            this.cmuActions.ResumeLayout(false);
            this.loadingPannel.ResumeLayout(false);
            this.cntxChartOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
