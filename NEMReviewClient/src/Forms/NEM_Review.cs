/*
 * Runs the main window: a tab control whose last page, xtpNew, acts as a button that adds an
 * analysis tab, surrounded by menus and toolbar buttons that open, save, print and close projects.
 * Static Project events drive loading. ProjectLoading strips every tab but xtpNew, each
 * ResearchItemLoaded fills the next tab in order, and ProjectLoaded re-enables the control and
 * adds a blank tab if none exist. Handlers that can be raised off the UI thread rerun themselves
 * through Invoke. A shared flag keeps the View menu checks in step with the selected tab's view
 * without feeding those changes back into the tab. UpdateDetails refreshes the title, the status
 * bar and the recent-files menu from the project, licence and database state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using LorneLix.Licence;
using NEM_Review_Client.Controls;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Properties;
using NEM_Review_Client.Utility;
using NEM_Review_Client.Workbook;
using Serilog;

namespace NEM_Review_Client.Forms
{
    public partial class NEM_Review : Form
    {

        /// <summary>
        /// Logger tagged with this form's type, used for failures that are recorded rather than
        /// shown to the user.
        /// </summary>
        private readonly ILogger _logger = Log.ForContext<NEM_Review>();

        /// <summary>
        /// Set from ProjectLoading (or CloseFile) until ProjectLoaded. While it is set, selection
        /// landing on xtpNew as pages are removed does not add a blank tab.
        /// </summary>
        private bool _inLoadingState;
        /// <summary>
        /// Index of the tab page that the next loaded research item goes into. It is reset to 0
        /// when a load starts and advanced once per item.
        /// </summary>
        private int _tabNumber;
        /// <summary>
        /// Guards the read, the possible add and the increment of _tabNumber in
        /// Project_ResearchItemLoaded_Helper as one step.
        /// </summary>
        private readonly object _tabNumberLock = new object();
        /// <summary>
        /// Action of the main part of the New Tab split button: the tab type last picked from its
        /// drop-down, or newTabWithOptions by default.
        /// </summary>
        private NewTabSwitchButtonFunctionDelegate _newTabSwitchButtonFunction;
        /// <summary>
        /// The dropped-out dialog last shown, kept so that another failure while it is visible does
        /// not open a second one.
        /// </summary>
        private DatabaseDroppedOut _databaseDroppedOutForm;

        private delegate void NewTabSwitchButtonFunctionDelegate();

        public NEM_Review()
        {
            InitializeComponent();

            // Builds tabs for a project that is already active when the form is created; later
            // projects arrive through the events subscribed below.
            if (Project.ProjectActive)
            {
                DisplayResearchItems();
            }

            // These handlers expect ProjectLoading to come before the ResearchItemLoaded calls,
            // since it resets _tabNumber and clears the pages that they fill.
            Project.ProjectLoading += Project_ProjectLoading;
            Project.ResearchItemLoaded += Project_ResearchItemLoaded;
            Project.ProjectLoaded += new ProjectLoadedDelegate(Project_ProjectLoaded);
            Project.ResearchCopied += Project_ResearchCopied;
            Project.ResearchAddedOutsideMainForm += Project_ResearchAddedOutsideMainForm;

            // Default action of the split button: a plain new tab.
            _newTabSwitchButtonFunction = null;
            _newTabSwitchButtonFunction += newTabWithOptions;

            DatabaseController.DatabaseConnectionFailed += DatabaseController_DatabaseConnectionFailed;

            // Enables or disables each tab-type item against what AnalysisTab reports it can
            // create.
            SetMenuItemStateForModel();
        }

        /// <summary>
        /// Gives a copied research item its own new tab. A null copy is logged instead of opening
        /// an empty tab.
        /// </summary>
        private void Project_ResearchCopied(object sender, ResearchCopiedEventArgs e)
        {
            if (e.NewResearchItem != null)
            {
                var tab = addTab();
                tab.SetResearchItem(e.NewResearchItem);
            }
            else
            {
                _logger.Error("Cannot create a tab for a null research item.");
            }
        }

        /// <summary>
        /// Opens a new tab for research added from another window and moves it to the view that
        /// window asks for.
        /// </summary>
        private void Project_ResearchAddedOutsideMainForm(object sender, ResearchAddedOutsideMainFormEventArgs e)
        {
            var tab = addTab();
            tab.SetResearchItem(e.NewResearchItem, e.ViewToGoTo);
        }

        private void Project_ProjectLoading(object sender, EventArgs e)
        {
            // The event can be raised off the UI thread. Invoke reruns this handler on the UI
            // thread and waits until it finishes.
            if (InvokeRequired)
            {
                var project_ProjectLoading = new EventHandler(Project_ProjectLoading);
                Invoke(project_ProjectLoading, new object[] { sender, e });
            }
            else
            {
                // added this as it looks like the project has loaded without a call to ProjectLoaded
                // being called. This gives me more control over the system consistently.
                Cursor = Cursors.WaitCursor;

                // Starting at 0 makes the first loaded item go into the first tab page.
                _tabNumber = 0;
                _inLoadingState = true;

                Project.CloseProject();
                xtcMainTabs.Visible = false;
                xtcMainTabs.Enabled = false;

                // Removes every page except the last one, xtpNew, walking backwards so the indices
                // not yet visited stay valid. Each tab's Window menu entry is removed first, so no
                // entry is left for a removed tab.
                for (int i = xtcMainTabs.TabPages.Count - 2; i >= 0; i--)
                {
                    smiWindow.DropDownItems.Remove((xtcMainTabs.TabPages[i] as AnalysisTab).MenuItem);
                    xtcMainTabs.TabPages.RemoveAt(i);
                }

                SetTabShortcuts();

                // Save, close, print and new-tab commands stay disabled until ProjectLoaded turns
                // them back on.
                FileCloseMenuItemsEnabledToggle(false);
            }
        }

        private void Project_ResearchItemLoaded(object sender, ResearchItemLoadedEventArgs e)
        {
            Project_ResearchItemLoaded_Helper(e);
        }

        /// <summary>
        /// Reuses the page at _tabNumber if it is an AnalysisTab, otherwise adds one. After
        /// ProjectLoading only xtpNew is left, so with two items, index 0 holds xtpNew, which is
        /// not an AnalysisTab, and a tab is added before it; then index 1 again holds xtpNew and
        /// the second tab is added.
        /// </summary>
        private void Project_ResearchItemLoaded_Helper(ResearchItemLoadedEventArgs researchItemLoadedEventArgs)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => {
                    Project_ResearchItemLoaded_Helper(researchItemLoadedEventArgs);
                }));
            }
            else
            {
                // Shown again because ProjectLoading hid it. It stays disabled until
                // ProjectLoaded.
                xtcMainTabs.Visible = true;

                AnalysisTab workingTab = null;

                lock (_tabNumberLock) {
                    if (_tabNumber < xtcMainTabs.TabPages.Count)
                    {
                        workingTab = xtcMainTabs.TabPages[_tabNumber] as AnalysisTab;
                    }

                    if (workingTab == null)
                    {
                        workingTab = addTab();
                    }

                    workingTab.EnterLoadingMode();

                    _tabNumber++;
                }

                xtcMainTabs.SelectedTabPage = workingTab;

                workingTab.SetResearchItem(researchItemLoadedEventArgs.ResearchItem);
            }
        }

        private void Project_ProjectLoaded(object sender, EventArgs e)
        {
            // Same UI-thread rerun as ProjectLoading.
            if (InvokeRequired)
            {
                var projectLoadedDelegate = new ProjectLoadedDelegate(Project_ProjectLoaded);
                Invoke(projectLoadedDelegate, new object[] { sender, e });
            }
            else
            {
                resetTabNumber();

                xtcMainTabs.Visible = true;
                xtcMainTabs.Enabled = true;

                // Cleared here, so selecting xtpNew adds tabs again from now on.
                _inLoadingState = false;
                // A count of 1 means only xtpNew remains, as when the project had no research
                // items, so a blank tab is added and the window does not show xtpNew alone.
                if (xtcMainTabs.TabPages.Count == 1)
                {
                    addTab();
                }

                UpdateDetails();
                FileCloseMenuItemsEnabledToggle(true);

                Cursor = Cursors.Default;

                UpdateDetails();
            }
        }

        private void xtcMainTabs_CloseButtonClick(object sender, EventArgs e)
        {
            // The close event carries ClosePageButtonEventArgs, and closing is left to the page,
            // which is expected to be a ClosableTab. xtpNew has ShowCloseButton set to false.
            var oep = (ClosePageButtonEventArgs)e;
            (oep.Page as ClosableTab).Close();
        }

        private void xtcMainTabs_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Makes xtpNew act as an add button: landing on it adds a tab, and addTab selects that
            // tab, which runs this handler again for it. SetTabMenus ignores xtpNew, so the menus
            // keep the state set by that nested call.
            if (e.Page == xtpNew && !_inLoadingState)
            {
                addTab();
            }

            SetTabMenus(e.Page);
        }

        private void NEM_Review_Load(object sender, EventArgs e)
        {


        }

        private void newTab_TabUnhidden(object sender, EventArgs e)
        {
            // Puts a hidden tab back before xtpNew so that xtpNew stays last.
            xtcMainTabs.TabPages.Insert(xtcMainTabs.TabPages.Count - 1, (XtraTabPage)sender);
        }

        private void sfdSavePath_FileOk(object sender, CancelEventArgs e)
        {
            // Does the actual save when the user confirms the Save dialog, so SaveAsAction
            // returning true means SaveAs has already run with the chosen path.
            Project.CurrentProject.SaveAs(sfdSavePath.FileName);
        }

        private void newTab_WantsFocus(object sender, EventArgs e)
        {
            xtcMainTabs.SelectedTabPage = (XtraTabPage)sender;
        }

        private void newTab_MenuItemRemoved(object sender, MenuItemEventArgs e)
        {
            // Each tab owns an entry in the Window menu, and these two handlers keep the menu in
            // step as tabs create and remove their entries.
            smiWindow.DropDownItems.Remove(e.MenuItem);

            SetTabShortcuts();
        }

        private void newTab_MenuItemCreated(object sender, MenuItemEventArgs e)
        {
            smiWindow.DropDownItems.Add(e.MenuItem);
            SetTabShortcuts();

            SetTabMenus(xtcMainTabs.SelectedTabPage);
        }

        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            Options optionsForm = new Options();
            optionsForm.ShowDialog(this);
            // Refreshes the title and status bar after the modal dialog closes, so they reflect
            // whatever was changed there.
            UpdateDetails();
        }

        private void NEM_Review_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { NEM_Review_FormClosing(sender, e); });
            }
            else
            {
                // CheckSaved returns false on Cancel or on a Save As the user abandons, and that
                // keeps the window open.
                e.Cancel = !CheckSaved();
            }
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            About aboutForm = new About();
            aboutForm.ShowDialog(this);
        }

        private void tsbNew_Click(object sender, EventArgs e)
        {
            Project.NewProject();
        }

        private async void tsbLoad_Click(object sender, EventArgs e)
        {
            await doLoadingActions();
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            // SaveAction falls back to Save As when SaveProject throws InvalidOperationException.
            // The refresh then shows the saved path in the status bar.
            SaveAction();
            UpdateDetails();
        }

        private void tsmiTabWithOptions_Click(object sender, EventArgs e)
        {
            newTabWithOptions();
        }

        private void tssbNewTab_ButtonClick(object sender, EventArgs e)
        {
            // Repeats whichever tab type was last chosen from the drop-down.
            if (_newTabSwitchButtonFunction != null)
                _newTabSwitchButtonFunction();
        }

        private void tsmiTrendingTab_Click(object sender, EventArgs e)
        {
            // Picking a type from the drop-down also makes it the button's default: the icon, the
            // text and the repeat action switch to it, and then one tab of that type is created.
            tssbNewTab.Image = tsmiTrendingTab.Image;
            tssbNewTab.Text = "New Trending Tab";
            // Clearing before += leaves exactly one target, so one button click creates one tab.
            _newTabSwitchButtonFunction = null;
            _newTabSwitchButtonFunction += CreateNewTrendingTab;

            CreateNewTrendingTab();
        }

        private void tsmiSubSeriesGraph_Click(object sender, EventArgs e)
        {
            // Same pattern as the trending item, for the chronological sub-series type.
            tssbNewTab.Image = tsmiSubSeriesGraph.Image;
            tssbNewTab.Text = "New Chronological Sub-Series Tab";
            _newTabSwitchButtonFunction = null;
            _newTabSwitchButtonFunction += CreateNewComparisonTab;

            CreateNewComparisonTab();
        }

        private void tsmiScatterTab_Click(object sender, EventArgs e)
        {
            // Same pattern again, for the scatter type.
            tssbNewTab.Image = tsmiScatterTab.Image;
            tssbNewTab.Text = "New Scatter Tab";
            _newTabSwitchButtonFunction = null;
            _newTabSwitchButtonFunction += CreateNewScatterTab;

            CreateNewScatterTab();
        }

        private void tsmiDistributionsTab_Click(object sender, EventArgs e)
        {
            // Same pattern again, for the distributions type.
            tssbNewTab.Image = tsmiDistributionsTab.Image;
            tssbNewTab.Text = "New Distributions Tab";
            _newTabSwitchButtonFunction = null;
            _newTabSwitchButtonFunction += CreateNewDistributionTab;

            CreateNewDistributionTab();
        }

        /// <summary>
        /// Returns true when the project was saved. An InvalidOperationException from SaveProject
        /// opens the Save As dialog instead, and the result is then whether the user confirmed it.
        /// Other exceptions reach the caller.
        /// </summary>
        private bool SaveAction()
        {
            try
            {
                Project.CurrentProject.SaveProject();
                return true;
            }
            catch (InvalidOperationException)
            {
                return SaveAsAction();
            }
        }

        private bool SaveAsAction()
        {
            // True only when the user confirms, and by then sfdSavePath_FileOk has written the
            // file, since FileOk fires before ShowDialog returns.
            return sfdSavePath.ShowDialog(this) == DialogResult.OK;
        }

        #region Menus

        /// <summary>
        /// This should be called before data gets loaded into the AnalysisTab and after
        /// everything is closed or created.
        /// </summary>
        private void SetMenuItemStateForModel()
        {
            // The toolbar drop-down and the File > New Tab submenu each have one item per tab
            // type, and both copies get the same state.
            tsmiSubSeriesGraph.Enabled = CanCreateNewComparisonTab();
            chronologicalSubSeriesTabToolStripMenuItem.Enabled = CanCreateNewComparisonTab();

            tsmiScatterTab.Enabled = CanCreateNewScatterTab();
            scatterTabToolStripMenuItem.Enabled = CanCreateNewScatterTab();

            tsmiTrendingTab.Enabled = CanCreateNewTrendingTab();
            trendingTabToolStripMenuItem.Enabled = CanCreateNewTrendingTab();

            tsmiDistributionsTab.Enabled = CanCreateNewDistributionTab();
            distributionsGraphToolStripMenuItem.Enabled = CanCreateNewDistributionTab();
        }

        #endregion

        /// <summary>
        /// Creates an empty AnalysisTab, wires every tab event this form handles, then inserts it
        /// before xtpNew as the selected page.
        /// </summary>
        private AnalysisTab addTab()
        {
            AnalysisTab newTab = new AnalysisTab();

            newTab.MenuItemCreated += newTab_MenuItemCreated;
            newTab.MenuItemRemoved += newTab_MenuItemRemoved;
            newTab.TabUnhidden += newTab_TabUnhidden;
            newTab.WantsFocus += newTab_WantsFocus;
            newTab.WantsToPrint += newTab_WantsToPrint;
            newTab.ViewChanged += newTab_ViewChanged;

            AddTabPage(newTab);

            return newTab;
        }

        private delegate void addTabDelegate(AnalysisTab tab);

        private void AddTabPage(AnalysisTab tab)
        {
            if (InvokeRequired)
            {
                var addTab = new addTabDelegate(AddTabPage);
                Invoke(addTab, new object[] { tab });
            }
            else
            {
                // Count - 1 is the slot just before xtpNew, so xtpNew stays last. With only xtpNew
                // present the new tab goes to index 0, and the guard keeps the index at 0 if the
                // control has no pages at all.
                int newTabSpot = xtcMainTabs.TabPages.Count - 1;

                if (newTabSpot < 0)
                {
                    newTabSpot = 0;
                }

                xtcMainTabs.TabPages.Insert(newTabSpot, tab);
                xtcMainTabs.SelectedTabPage = tab;
            }
        }

        private void resetTabNumber()
        { 
            // Resets the counter shared by all AnalysisTab instances. This form's own _tabNumber
            // is reset when the next load starts.
            AnalysisTab.tabNumber = 0;
        }

        /// <summary>
        /// Old tabs are collected first and closed only after the new ones exist, so at least one
        /// AnalysisTab is present throughout the swap. A project with no research items still gets
        /// one blank tab.
        /// </summary>
        private void DisplayResearchItems()
        {
            xtcMainTabs.Visible = true;

            List<AnalysisTab> oldTabs = new List<AnalysisTab>();
            foreach (XtraTabPage oldPage in xtcMainTabs.TabPages)
            {
                if (oldPage is AnalysisTab)
                    oldTabs.Add(oldPage as AnalysisTab);
            }

            if (Project.CurrentProject.ResearchItems.Length > 0)
                foreach (ResearchItem workingItem in Project.CurrentProject.ResearchItems)
                {
                    AnalysisTab workingTab = addTab();
                    workingTab.SetResearchItem(workingItem);
                }
            else
                addTab();

            foreach (AnalysisTab oldTab in oldTabs)
            {
                oldTab.Close();
            }


            xtcMainTabs.SelectedTabPageIndex = 0;
        }

        private void UpdateDetails()
        {
            // Uses Project.DefaultName when no project is active.
            string str = (!Project.ProjectActive ? Project.DefaultName : Project.CurrentProject.ProjectName);

            // The title has the form "name  -  program version (model Trial Model)  -  Expires
            // ...", with " Trial" only for trial licences. An expiry more than 14 days away shows
            // as day, full month and year. Closer than that, it shows the remaining time: at 3
            // days 6 hours it reads "in 3 days 6 hours".
            Text = string.Format("{0}  -  {1} {2} ({3}{4} Model)  -  Expires {5}"
                                        , str
                                        , Program.Licence.ProgramName
                                        , Program.Licence.ProgramVersion
                                        , Program.Model
                                        , Program.IsTrial ? " Trial" : ""
                                        , GRLicence.ExpiryDate - DateTime.Now > new TimeSpan(14, 0, 0, 0) ? GRLicence.ExpiryDate.ToString("d MMMM yyyy") : string.Format("in {0} days {1} hours", (GRLicence.ExpiryDate - DateTime.Now).Days, (GRLicence.ExpiryDate - DateTime.Now).Hours));

            // An inactive project shows a not-saved message instead of a path.
            sslFileLocation.Text = !Project.ProjectActive ? "This project has not been saved." : Project.CurrentProject.FilePath;
            sslModel.Text = string.Format("{0}{1} Model", Program.Model, Program.IsTrial ? " Trial" : "");
            sslExpieryDate.Text = string.Format("Expires: {0:d MMMM yyyy hh:mm tt}", GRLicence.ExpiryDate);

            // Database calls sit inside the try. A failure there leaves "Unknown" and the error
            // message in the status bar and shows the bad-status icon, and the rest of the refresh
            // still runs.
            try
            {
                sslMRD.Text = "Latest Data: " + DatabaseController.MostRecentDate.ToShortDateString();

                // The {0} placeholder is filled in the switch below. A database type other than
                // the two cases leaves sslDatabase unchanged.
                string dbMessage = "Using {0} Database @ " + DatabaseController.DatabasePath;
                var dbInUse = DatabaseController.GetDatabaseInUse();
                switch (dbInUse)
                {
                    case NRDataTypes.DatabaseType.Network:
                        sslDatabase.Text = string.Format(dbMessage, "Local");
                        break;
                    case NRDataTypes.DatabaseType.Web:
                        sslDatabase.Text = "Using Web Database";
                        break;

                }

                DatabaseStatus status = DatabaseStatus.GetDBStatus(dbInUse);

                // && binds tighter than ||, so a web database always counts as good. Otherwise the
                // model must match Program.Model and the version must reach the recommended
                // number. For example, a matching model at version 12 against a recommended 15 is
                // shown as bad.
                if (dbInUse == NRDataTypes.DatabaseType.Web ||
                    status.GetModel() == Program.Model.ToString() &&
                    status.GetVersion() >= CommonProperties.GetInstance().DBRecommendedVersionNumber)
                {
                    sslProgramStatusGood.Visible = true;
                    sslProgramStatusBad.Visible = false;
                }
                else
                {
                    sslProgramStatusGood.Visible = false;
                    sslProgramStatusBad.Visible = true;
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("There is a better database for you.{0}{0}", Environment.NewLine);
                    sb.AppendFormat("Database Model: {0}{1}", status.GetModel(), Environment.NewLine);
                    sb.AppendFormat("Current Version: {0}, Recommended Version: {1}{2}", status.GetVersion(), CommonProperties.GetInstance().DBRecommendedVersionNumber, Environment.NewLine);
                    sb.Append("You may want to download a new database using your updater. Call support on (07) 5550 0199 if you need help.");


                    // The same text also becomes the tray balloon's text below.
                    sslProgramStatusBad.ToolTipText = sb.ToString();

                    // Banner
                    NI.BalloonTipIcon = ToolTipIcon.Warning;
                    NI.BalloonTipTitle = "Database Configuration";
                    NI.BalloonTipText = sslProgramStatusBad.ToolTipText;
                    // The balloon is asked to show for 10000 ms. Clicking it is handled by
                    // BallonTipClicked.
                    NI.ShowBalloonTip(10000);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex,"Error when attempting to refresh the database information displayed on the status bar of the main NEM-Review form.");
                sslMRD.Text = "Latest Data: Unknown";
                sslDatabase.Text = $"Error! {ex.Message}";
                sslProgramStatusBad.Visible = true;
                sslProgramStatusGood.Visible = false;
            }

            // Setting the toolbar check raises tsmiMainToolbar_CheckedChanged only when the value
            // differs, and that handler writes the same value back to the settings.
            loadRecentFiles();
            tsmiMainToolbar.Checked = CommonProperties.GetInstance().ShowToolBar;
        }

        private void BallonTipClicked(object sender, EventArgs e)
        {
            // Opens Options on its database tab, without blocking, when the database warning
            // balloon is clicked.
            var frm = new Options();
            frm.SetTab(OptionsTab.DB);
            frm.Show();
        }

        private void newTabWithOptions()
        {
            // Resets the split button to its default icon, text and repeat action after adding a
            // plain tab.
            tssbNewTab.Image = tsmiTabWithOptions.Image;

            addTab();

            tssbNewTab.Text = "New Tab";
            _newTabSwitchButtonFunction = null;
            _newTabSwitchButtonFunction += newTabWithOptions;
        }

        // Trending
        private bool CanCreateNewTrendingTab()
        {
            return AnalysisTab.CanCreateNewTrendingGraph();
        }

        private void CreateNewTrendingTab()
        {
            // Each Create method checks its CanCreate first, so a type that cannot be created does
            // nothing, even through the split button's repeat action. Otherwise it adds an empty
            // tab and turns it into that graph type.
            if (!CanCreateNewTrendingTab())
                return;

            var tab = addTab();

            tab.NewTrendingGraph();
        }

        // Chronological Subseries
        private bool CanCreateNewComparisonTab()
        {
            return AnalysisTab.CanCreateNewComparisonGraph();
        }

        private void CreateNewComparisonTab()
        {
            if (!CanCreateNewComparisonTab())
                return;

            var tab = addTab();

            tab.NewComparisonGraph();
        }

        private bool CanCreateNewDistributionTab()
        {
            return AnalysisTab.CanCreateNewDistributionGraph();
        }

        private void CreateNewDistributionTab()
        {
            if (!CanCreateNewDistributionTab())
                return;

            var tab = addTab();

            tab.NewDistributionGraph();
        }

        private bool CanCreateNewScatterTab()
        {
            return AnalysisTab.CanCreateNewScatterGraph();
        }

        // Scatter
        private void CreateNewScatterTab()
        {
            if (!CanCreateNewScatterTab())
                return;

            var tab = addTab();

            tab.NewScatterGraph();
        }

        private void newTab_WantsToPrint(object sender, WantsToPrintEventArgs e)
        {
            // Prints a single tab at its own request. The page setup chosen through Page Setup is
            // applied, and the document prints only if the print dialog is confirmed.
            e.PrinterDocument.DefaultPageSettings = psdPageSetup.PageSettings;
            pdPrinterInfo.Document = e.PrinterDocument;
            var result = pdPrinterInfo.ShowDialog(this);

            if (result == DialogResult.OK)
                e.PrinterDocument.Print();
        }

        private void tsmiPrintPreview_Click(object sender, EventArgs e)
        {
            // Previews every tab together, using the combined document from GetPrintDocument.
            ppPrintPreview.Document = GetPrintDocument();
            ppPrintPreview.Document.DefaultPageSettings = psdPageSetup.PageSettings;

            ppPrintPreview.ShowDialog(this);
        }

        /// <summary>
        /// Collects in tab order the print document of every AnalysisTab that has one, skipping
        /// xtpNew, and wraps them in one MultiPrintDocument. With no such tabs the array passed is
        /// empty.
        /// </summary>
        private PrintDocument GetPrintDocument()
        {
            var pdList = new List<PrintDocument>();
            foreach(XtraTabPage itPage in xtcMainTabs.TabPages)
            {
                PrintDocument itPD = (itPage as AnalysisTab)?.PrintDocument;
                if (itPD != null)
                    pdList.Add(itPD);
            }

            MultiPrintDocument item = new MultiPrintDocument(pdList.ToArray());

            return item;
        }

        private void tsmiPageSetup_Click(object sender, EventArgs e)
        {
            // The dialog edits psdPageSetup.PageSettings, which the print and preview paths copy
            // onto their documents.
            psdPageSetup.Document = GetPrintDocument();
            psdPageSetup.ShowDialog(this);
        }

        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            pdPrinterInfo.Document = GetPrintDocument();
            pdPrinterInfo.Document.DefaultPageSettings = psdPageSetup.PageSettings;

            var result = pdPrinterInfo.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                // Printer choices made in the dialog are copied onto the document before printing.
                pdPrinterInfo.Document.PrinterSettings = pdPrinterInfo.PrinterSettings;
                pdPrinterInfo.Document.Print();
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns true when the project can be dropped: none is active, no research item needs
        /// saving, the user answers No, or the save succeeds. Cancel returns false, and so does a
        /// Save As that the user abandons.
        /// </summary>
        internal bool CheckSaved()
        {
            if (Project.ProjectActive)
            {
                bool research = false;
                foreach (ResearchItem ri in Project.CurrentProject.ResearchItems)
                {
                    if (ri.RequiresSave)
                    {
                        research = true;
                        break;
                    }
                }

                if (research)
                {
                    DialogResult result = MessageBox.Show(Project.CurrentProject.ProjectName + " has not been saved. " +
                        "Do you want to save this now?",
                        "Save Project?",
                        MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        return SaveAction();
                    }
                }
            }

            return true;
        }

        internal bool CloseFile()
        {
            // Acts only after CheckSaved agrees. _inLoadingState stays set until the next
            // ProjectLoaded, so selecting xtpNew does not add tabs while no project is open.
            if (CheckSaved())
            {
                Project.CloseProject();
                _inLoadingState = true;

                // Same backwards removal as in ProjectLoading: every page but xtpNew, together
                // with its Window menu entry.
                for (int i = xtcMainTabs.TabPages.Count - 2; i >= 0; i--)
                {
                    smiWindow.DropDownItems.Remove((xtcMainTabs.TabPages[i] as AnalysisTab).MenuItem);
                    xtcMainTabs.TabPages.RemoveAt(i);
                }

                xtcMainTabs.Visible = false;

                FileCloseMenuItemsEnabledToggle(false);

                UpdateDetails();
                
                return true;
            }

            return false;
        }

        private void FileCloseMenuItemsEnabledToggle(bool enable)
        {
            // These commands only apply to an open project. The close button at the right end of
            // the menu bar is hidden rather than disabled.
            tsmiNewTab.Enabled = enable;
            tsmiCloseFile.Enabled = enable;
            tsmiCloseTab.Enabled = enable;
            tsmiSave.Enabled = enable;
            tsmiSaveAs.Enabled = enable;
            tsmiPrint.Enabled = enable;
            tsmiPrintPreview.Enabled = enable;
            tsbSave.Enabled = enable;
            tssbNewTab.Enabled = enable;
            tsmiClose.Visible = enable;
        }

        private void tsmiNewFile_Click(object sender, EventArgs e)
        {
            Project.NewProject();
        }

        private void showTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show Types opens a plain tab, the same as the split button's default.
            addTab();
        }

        private void trendingTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewTrendingTab();
        }

        private void chronologicalSubSeriesTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewComparisonTab();
        }

        private void scatterTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewScatterTab();
        }

        private void distributionsGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewDistributionTab();
        }

        private async void tsmiOpen_Click(object sender, EventArgs e)
        {
            await doLoadingActions();
        }

        private void tsmiCloseFile_Click(object sender, EventArgs e)
        {
            CloseFile();
        }

        private void tsmiCloseTab_Click(object sender, EventArgs e)
        {
            var tab = xtcMainTabs.SelectedTabPage as ClosableTab;

            tab.Close();
        }

        private void tsmiSave_Click(object sender, EventArgs e)
        {
            SaveAction();
            UpdateDetails();
        }

        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            // The result is not needed here, because UpdateDetails runs either way to show the
            // current path.
            SaveAsAction();
            UpdateDetails();
        }

        /// <summary>
        /// Rebuilds the recent files menu from the file history, most recent first.
        /// </summary>
        private void loadRecentFiles()
        {
            // Items show only the file name; the full path is kept in Tag for recentFile_Click.
            tsmiRecentFileList.DropDownItems.Clear();
            if (CommonProperties.GetInstance().MostRecentFiles.Count > 0)
            {
                List<string> mostRecentFiles = CommonProperties.GetInstance().MostRecentFiles;
                // Reverse flips the list returned by MostRecentFiles in place before the items are
                // built.
                mostRecentFiles.Reverse();
                foreach(string filePath in mostRecentFiles)
                {
                    ToolStripMenuItem fileItem = new ToolStripMenuItem();
                    fileItem.Text = (new FileInfo(filePath)).Name;
                    fileItem.Tag = filePath;
                    fileItem.Click += new EventHandler(recentFile_Click);
                    tsmiRecentFileList.DropDownItems.Add(fileItem);
                }
            }
            else
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = "(empty)";
                item.Enabled = false;
                tsmiRecentFileList.DropDownItems.Add(item);
            }
        }

        private async void recentFile_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return;

            string file = (string)item.Tag;
            // A path that no longer exists is not opened. The user may drop it from the list, and
            // the menu is then rebuilt.
            if (!File.Exists(file))
            {
                if (MessageBox.Show(this, $"{file} does not exist.  Do you want to remove it from the recent files list?", "File does not exist", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CommonProperties.GetInstance().RemoveMrf(file);
                    loadRecentFiles();
                }
                return;
            }

            await Project.LoadProject(file);
        }

        private void tsmiMainToolbar_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the toolbar and saves the choice, which UpdateDetails reads back on
            // each refresh.
            tsMainTools.Visible = tsmiMainToolbar.Checked;
            CommonProperties.GetInstance().ShowToolBar = tsmiMainToolbar.Checked;
        }


        private Keys GetNumberKey(int num)
        {
            // Maps a digit to its key by name: 3 becomes "D3", which is Keys.D3. Only 0 to 9 have
            // such names, and any other number makes Enum.Parse throw.
            return (Keys)Enum.Parse(typeof(Keys), "D" + num.ToString());
        }

        private void SetTabShortcuts()
        {
        }

        #region Tools

        /// <summary>
        /// These handlers forward Edit and View choices to the selected page, which is expected to
        /// be an AnalysisTab. SetTabMenus disables them for tabs without a research item.
        /// </summary>
        private void tsmiTChartEditor_Click(object sender, EventArgs e)
        {
            (xtcMainTabs.SelectedTabPage as AnalysisTab).ShowTChartEditor();
        }

        private void tsmiShowLegend_Click(object sender, EventArgs e)
        {
            (xtcMainTabs.SelectedTabPage as AnalysisTab).LegendVisisble = tsmiShowLegend.Checked;
        }

        private void tsmiShowDescription_Click(object sender, EventArgs e)
        {
            (xtcMainTabs.SelectedTabPage as AnalysisTab).DescriptionVisible = tsmiShowDescription.Checked;
        }

        private void tsmiShowDecimals_Click(object sender, EventArgs e)
        {
            (xtcMainTabs.SelectedTabPage as AnalysisTab).DecimalsVisible = tsmiShowDecimals.Checked;
        }

        private void tsmiShowSettlementDates_Click(object sender, EventArgs e)
        {
            (xtcMainTabs.SelectedTabPage as AnalysisTab).UnitFormattingVisible = tsmiShowFormatting.Checked;
        }
        #endregion

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Hands the help location from the settings to the shell, which opens it with the
            // default handler.
            System.Diagnostics.Process.Start(CommonProperties.GetInstance().OnlineHelpLocation);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Hands the command built by FeedbackManager to the shell.
            System.Diagnostics.Process.Start(FeedbackManager.GenerateSupportEmailCommand(null, false));
        }

        private void suggestAnImprovementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(FeedbackManager.GenerateSuggestionEmailCommand());
        }

        private void SetTabMenus(XtraTabPage tab)
        {
            // Only AnalysisTab pages change the menus; for xtpNew they keep their last state. A
            // tab with research gets the items enabled and checked to match it.
            // viewChangeInitiatedByTab is set meanwhile, so the view handlers do not call
            // AskViewChange back into the tab. A tab without research gets every item disabled and
            // unchecked.
            if (tab is AnalysisTab)
            {
                AnalysisTab at = tab as AnalysisTab;
                if (at.ResearchItemSet)
                {
                    tsmiTChartEditor.Enabled = true;

                    tsmiDesignView.Enabled = at.CanDesign();
                    tsmiGraphView.Enabled = true;
                    tsmiTableView.Enabled = true;

                    viewChangeInitiatedByTab = true;
                    tsmiTableView.Checked = at.CurrentView == GraphView.Table;
                    tsmiGraphView.Checked = at.CurrentView == GraphView.Chart;
                    tsmiDesignView.Checked = at.CurrentView == GraphView.Design;
                    viewChangeInitiatedByTab = false;

                    tsmiShowDecimals.Enabled = true;
                    tsmiShowDecimals.Checked = at.DecimalsVisible;

                    tsmiShowDescription.Enabled = true;
                    tsmiShowDescription.Checked = at.DescriptionVisible;

                    tsmiShowLegend.Enabled = true;
                    tsmiShowLegend.Checked = at.LegendVisisble;

                    tsmiShowFormatting.Enabled = true;
                    tsmiShowFormatting.Checked = at.UnitFormattingVisible;
                }
                else
                {
                    tsmiTChartEditor.Enabled = false;

                    tsmiDesignView.Enabled = false;
                    tsmiGraphView.Enabled = false;
                    tsmiTableView.Enabled = false;

                    tsmiTableView.Checked = false;
                    tsmiGraphView.Checked = false;
                    tsmiDesignView.Checked = false;

                    tsmiShowDecimals.Enabled = false;
                    tsmiShowDecimals.Checked = false;

                    tsmiShowDescription.Enabled = false;
                    tsmiShowDescription.Checked = false;

                    tsmiShowLegend.Enabled = false;
                    tsmiShowLegend.Checked = false;

                    tsmiShowFormatting.Enabled = false;
                    tsmiShowFormatting.Checked = false;
                }
            }
        }

        private void tsmiDesignView_CheckedChanged(object sender, EventArgs e)
        {
            // The three view items act as a radio group. Checking one unchecks the other two, and
            // their handlers then do nothing because they are unchecked.
            if (tsmiDesignView.Checked)
            {
                tsmiGraphView.Checked = false;
                tsmiTableView.Checked = false;

                if (!viewChangeInitiatedByTab)
                {
                    (xtcMainTabs.SelectedTabPage as AnalysisTab).AskViewChange(GraphView.Design);
                }
            }
        }

        private void tsmiGraphView_CheckedChanged(object sender, EventArgs e)
        {
            if (tsmiGraphView.Checked)
            {
                tsmiTableView.Checked = false;
                tsmiDesignView.Checked = false;

                if (!viewChangeInitiatedByTab)
                {
                    // If the tab refuses the change, the item for its current view is checked
                    // again, and that item's handler unchecks Graph View. For example, if the tab
                    // is in Table view, Table View is rechecked and its handler asks the tab for
                    // the view it already shows.
                    bool success = (xtcMainTabs.SelectedTabPage as AnalysisTab).AskViewChange(GraphView.Chart);
                    if (!success)
                    {
                        GraphView currentView = (xtcMainTabs.SelectedTabPage as AnalysisTab).CurrentView;
                        switch (currentView)
                        {
                            case GraphView.Table:
                                tsmiTableView.Checked = true;
                                break;
                            case GraphView.Design:
                                tsmiDesignView.Checked = true;
                                break;
                        }
                    }
                }
            }
        }

        private void tsmiTableView_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as Graph View, with Table as the requested view.
            if (tsmiTableView.Checked)
            {
                tsmiGraphView.Checked = false;
                tsmiDesignView.Checked = false;

                if (!viewChangeInitiatedByTab)
                {
                    bool success = (xtcMainTabs.SelectedTabPage as AnalysisTab).AskViewChange(GraphView.Table);
                    if (!success)
                    {
                        switch ((xtcMainTabs.SelectedTabPage as AnalysisTab).CurrentView)
                        {
                            case GraphView.Chart:
                                tsmiGraphView.Checked = true;
                                break;
                            case GraphView.Design:
                                tsmiDesignView.Checked = true;
                                break;
                        }
                    }
                }
            }
        }

        private void tsmiGenerators_Click(object sender, EventArgs e)
        {
            // Opens the unit catalogue modally, without an owner window.
            UnitCatalog curtCat = new UnitCatalog();

            curtCat.ShowDialog();
        }

        private void DatabaseController_DatabaseConnectionFailed(object sender, EventArgs e)
        {
            ShowDatabaseDroppedOutForm();
        }

        private void ShowDatabaseDroppedOutForm()
        {
            // Invoke waits for the rerun, so the raising thread is held until the dialog closes.
            if (InvokeRequired)
            {
                var del = new showDatabaseDroppedOutDelegate(ShowDatabaseDroppedOutForm);
                Invoke(del);
            }
            else if (_databaseDroppedOutForm == null || !_databaseDroppedOutForm.Visible)
            {
                // One dialog at a time: its own retries, and other failing queries, report here again.
                // The dialog is modal and has no owner. Any error while it is shown is logged, not
                // passed on.
                _databaseDroppedOutForm = new DatabaseDroppedOut();
                try
                {
                    _databaseDroppedOutForm.ShowDialog();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error while attempting to show database dropped out form.");
                }
            }
        }

        private delegate void showDatabaseDroppedOutDelegate();

        private void tsbCloseFile_Click(object sender, EventArgs e)
        {
            CloseFile();
        }

        private async void NEM_Review_Shown(object sender, EventArgs e)
        {
            // Runs once the window is first shown. It opens the file named by Program.FileToLoad,
            // or else adds a blank tab if only xtpNew exists.
            if (!string.IsNullOrEmpty(Program.FileToLoad))
            {
                await Project.LoadProject(Program.FileToLoad);
            }
            else
            {
                if (xtcMainTabs.TabPages.Count == 1)
                {
                    addTab();
                }
            }

            // When an export target is set, its extension chooses what is written after the load.
            if (!string.IsNullOrEmpty(Program.FileToExportTo))
            {
                string ext = Path.GetExtension(Program.FileToExportTo);
                switch (ext)
                {
                    case ".csv":
                        // Writes the data table of the first research item's result, so the loaded
                        // project must have at least one item.
                        DataExporter.ExportDataTable(Project.CurrentProject.ResearchItems[0].Result.DataTable, ExportMode.CSV, Program.FileToExportTo);
                        break;
                    case ".indicator":
                        // Just emit the file
                        using (File.Create(Program.FileToExportTo))
                        {
                        }
                        break;
                    default:
                        // Unknown extensions are only logged, and no file is written.
                        this._logger.Warning("Unsupport extension for file to export to. Extension was: [{0}].", ext);
                        break;
                }
            }

            // The refresh comes last, so the title and status bar describe the loaded project.
            UpdateDetails();
        }

        private async Task doLoadingActions()
        {
            // Loads only when the dialog is confirmed. The tabs are rebuilt by the Project event
            // handlers, not here.
            DialogResult result = ofdLoadPath.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                await NEM_Review_Client.Workbook.Project.LoadProject(ofdLoadPath.FileName);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The close button at the right end of the menu bar closes the file.
            CloseFile();
        }

        private void newTab_ViewChanged(object sender, ViewChangedEventArgs e)
        {
            // Mirrors a view change made inside the selected tab onto the View menu. The flag
            // stops the CheckedChanged handlers from calling AskViewChange back into that tab.
            // Changes in tabs that are not selected are picked up by SetTabMenus when they become
            // selected.
            if (sender == xtcMainTabs.SelectedTabPage)
            {
                viewChangeInitiatedByTab = true;
                switch (e.NewView)
                {
                    case GraphView.Chart:
                        tsmiGraphView.Checked = true;
                        break;
                    case GraphView.Design:
                        tsmiDesignView.Checked = true;
                        break;
                    case GraphView.Table:
                        tsmiTableView.Checked = true;
                        break;
                }
                viewChangeInitiatedByTab = false;
            }
        }



        /// <summary>
        /// True while the form itself sets the view checks to mirror a tab. The CheckedChanged
        /// handlers then update only the other checks.
        /// </summary>
        private bool viewChangeInitiatedByTab = false;

        private void xtcMainTabs_MouseDown(object sender, MouseEventArgs e)
        {
            // On a right-click, points the tab control's context menu at the clicked AnalysisTab's
            // own menu. A click away from every header clears it, and a click on xtpNew leaves the
            // previous menu in place.
            if (e.Button == MouseButtons.Right)
            {
                var clickedTab = xtcMainTabs.CalcHitInfo(e.Location).Page;

                if (clickedTab != null)
                {
                    if (clickedTab is AnalysisTab)
                    {
                        xtcMainTabs.ContextMenuStrip = (clickedTab as AnalysisTab).ContextMenuStrip;
                    }
                }
                else
                {
                    xtcMainTabs.ContextMenuStrip = null;
                }
            }
        }


        private void toolStripMenuItem_Logs_Click(object sender, EventArgs e)
        {
            // Opens the log folder from LorneLix.Desktop.Logging through the shell.
            Process.Start(LorneLix.Desktop.Logging.GetLogsDirectory());
        }
    }
}
