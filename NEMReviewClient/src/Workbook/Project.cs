/*
 * Keeps one process-wide workbook project that holds a list of research items, and reads and
 * writes it as an XML file through the nested Save_File class. Static members manage the single
 * instance: CurrentProject creates it on demand and CloseProject drops it. NewProject and
 * LoadProject either reuse this window or start another copy of the application when a project is
 * already open. Loading runs from LoadProject into Save_File.Load, which attaches itself to the
 * current project, parses the file, rebuilds each research item and relays each one through static
 * events so the UI can react. Saving always writes the items of CurrentProject.
 */
using NEM_Review_Client.Controls;
using NEM_Review_Client.NRUtilities;
using Serilog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using LorneLix.Licence;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook
{
    /// <summary>
    /// Most events here are static and raised with a null sender, so subscribers hear about
    /// whichever project is current; only ProjectSaved belongs to an instance.
    /// </summary>
    internal class Project
    {
        /// <summary>
        /// Set by CloseProject and cleared whenever CurrentProject is read; NewProject uses it to
        /// choose between reusing this process and launching a new one. It starts false, so calling
        /// NewProject before any close opens a second application window.
        /// </summary>
        static bool projectClosed = false;

        readonly ILogger _logger = Logger;

        /// <summary>
        /// Kept in insertion order; AddResearchItem does no duplicate check, and RemoveResearchItem
        /// removes only the first matching entry.
        /// </summary>
        List<ResearchItem> researchItems = new List<ResearchItem>();

        //Single Project
        static Project instance;
        /// <summary>
        /// Null until the project is saved or loaded; ProjectName, FilePath, LastSave and
        /// SaveProject all branch on it.
        /// </summary>
        Save_File saveFile;
        const string DEFAULTNAME = "New NEM-Review File";

        static ILogger Logger => Log.ForContext<Project>();

        /// <summary>
        /// Version compares component by component, and a two-part version has an undefined build
        /// number that sorts below any set one, so 6.2 &lt; 6.2.6 &lt; 6.3.150.
        /// </summary>
        internal static readonly Version SaveFileVersion1_2 = new Version(1, 2);
        internal static readonly Version SaveFileVersion1_3 = new Version(1, 3);
        internal static readonly Version SaveFileVersion2_0 = new Version(2, 0);
        internal static readonly Version SaveFileVersion2_1 = new Version(2, 1);
        internal static readonly Version SaveFileVersion2_2 = new Version(2, 2);
        internal static readonly Version SaveFileVersion2_3 = new Version(2, 3);
        internal static readonly Version SaveFileVersion3_0 = new Version(3, 0);
        internal static readonly Version SaveFileVersion3_1 = new Version(3, 1);
        internal static readonly Version SaveFileVersion6_2 = new Version(6, 2);
        internal static readonly Version SaveFileVersion6_2_6 = new Version(6, 2, 6);
        internal static readonly Version SaveFileVersion6_3_150 = new Version(6, 3, 150);

        public static Project CurrentProject
        {
            get
            {
                // Lazily creates the singleton, so reading this property after CloseProject
                // quietly starts a fresh, empty, unsaved project.
                if (instance == null)
                {
                    Logger.Information("Creating a new 'Current Project'");
                    instance = new Project();
                }

                // Every read marks the project as open again, which changes what the next
                // NewProject call does.
                projectClosed = false;
                return instance;
            }
        }

        /// <summary>
        /// Unlike CurrentProject, this check never creates an instance.
        /// </summary>
        public static bool ProjectActive => instance != null;

        public static void NewProject()
        {
            Logger.Information("Creating a New Project");

            // While a project is open in this window, a new blank project gets its own application
            // process rather than replacing the current one.
            if (!projectClosed)
            {
                Process.Start(System.Windows.Forms.Application.ExecutablePath);
            }
            else
            {
                // After CloseProject the process is reused, and ProjectLoaded lets listeners
                // refresh for the empty project.
                instance = new Project();
                doProjectLoaded();
            }
        }

        public static void CloseProject()
        {
            Logger.Information("Closing the current project");
            instance = null;
            projectClosed = true;
        }

        /// <summary>
        /// Loads the project from a previously saved file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static async Task LoadProject(string filePath)
        {
            // A missing file is only logged; no event fires and no project is created.
            if (!File.Exists(filePath))
            {
                Logger.Information("File at {Path} does not exist.", filePath);
                return;
            }
            Logger.Information("Loading the file at {Path}", filePath);

            // Only an empty window loads in place; otherwise the path goes to a new process as a
            // quoted command-line argument, so paths with spaces arrive as one argument.
            if (instance == null)
            {
                //main form will update the title bar
                doProjectLoading();

                //Load the selected file in current window
                var saveFile = new Save_File(filePath);
                // Each item read from the file is forwarded through the static ResearchItemLoaded
                // event as it arrives, before the whole load finishes.
                saveFile.ResearchItemLoaded += projectSaveFile_ResearchItemLoaded;
                // Load itself creates the instance by reading CurrentProject and attaching this
                // Save_File to it.
                bool result = await saveFile.Load();

                // For an unreadable file the half-created project is dropped, yet ProjectLoaded is
                // still raised, so handlers must check ProjectActive.
                if (!result)
                    CloseProject();
                doProjectLoaded();
            }
            else
            {
                //Force a new window to open with this file
                Process.Start(System.Windows.Forms.Application.ExecutablePath, "\"" + filePath + "\"");
            }
        }

        private static void projectSaveFile_ResearchItemLoaded(object sender, ResearchItemLoadedEventArgs e)
        {
            doResearchItemLoaded(e.ResearchItem);
        }

        public static event ProjectLoadedDelegate ProjectLoaded;
        /// <summary>
        /// Raised with a null sender because the method is static; the null check skips the call
        /// when nobody has subscribed.
        /// </summary>
        static void doProjectLoaded()
        {
            if (ProjectLoaded != null)
                ProjectLoaded(null, new EventArgs());
        }

        public static event EventHandler ProjectLoading;
        static void doProjectLoading()
        {
            if (ProjectLoading != null)
                ProjectLoading(null, new EventArgs());
        }

        public static event EventHandler<ResearchItemLoadedEventArgs> ResearchItemLoaded;
        static void doResearchItemLoaded(ResearchItem ri)
        {
            if(ResearchItemLoaded != null)
            {
                ResearchItemLoaded(null, new ResearchItemLoadedEventArgs(ri));
            }
        }

        /// <summary>
        /// Saves the current project
        /// </summary>
        public void SaveProject()
        {
            _logger.Information("Saving the project");
            // A location must first come from SaveAs or LoadProject; without one this throws
            // InvalidOperationException.
            if (saveFile != null)
            {
                saveFile.Save();
                doProjectSaved();
            }
            else
                throw new InvalidOperationException("A save location has not yet been set");
        }

        /// <summary>
        /// Save the current project as a new location
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveAs(string filePath)
        {
            _logger.Information("Saving the project to {Path}", filePath);
            // Replaces the save location before writing, so later SaveProject calls and
            // ProjectName use the new path.
            saveFile = new Save_File(filePath);
            saveFile.Save();

            doProjectSaved();
        }

        /// <summary>
        /// Raised when the project save location has changed
        /// </summary>
        public event ProjectSavedDelegate ProjectSaved;
        void doProjectSaved()
        {
            if (ProjectSaved != null)
                ProjectSaved(this, new EventArgs());
        }

        public void AddResearchItem(ResearchItem item)
        {
            _logger.Information("Research item added to current project");
            researchItems.Add(item);
        }

        /// <summary>
        /// Adds the item, then raises ResearchAddedOutsideMainForm with the view to show, so the
        /// main form can react to items created elsewhere.
        /// </summary>
        public void AddResearchItemOutSideMainForm(ResearchItem item, GraphView toGoTo)
        {
            this.AddResearchItem(item);
            this.doResearchAddedOutsideMainForm(item, toGoTo);
        }

        public static event EventHandler<ResearchAddedOutsideMainFormEventArgs> ResearchAddedOutsideMainForm;
        /// <summary>
        /// This single-argument form leaves ViewToGoTo at its Chart default;
        /// AddResearchItemOutSideMainForm uses the overload below.
        /// </summary>
        void doResearchAddedOutsideMainForm(ResearchItem item)
        {
            if (ResearchAddedOutsideMainForm != null)
                ResearchAddedOutsideMainForm(null, new ResearchAddedOutsideMainFormEventArgs(item));
        }
        void doResearchAddedOutsideMainForm(ResearchItem item, GraphView toGoTo)
        {
            if (ResearchAddedOutsideMainForm != null)
                ResearchAddedOutsideMainForm(null, new ResearchAddedOutsideMainFormEventArgs(item, toGoTo));
        }

        public void RemoveResearchItem(ResearchItem item)
        {
            _logger.Information("Research item removed from current project");
            researchItems.Remove(item);
        }

        /// <summary>
        /// Returns a new array on each call, so callers can loop over it while items are added or
        /// removed.
        /// </summary>
        public ResearchItem[] ResearchItems => researchItems.ToArray();

        public async Task CopyResearch(ResearchItem item)
        {
            _logger.Information("Research item is being copied");

            // Copies by round-tripping through XML: the item is written into a fresh document and
            // read back as if from a current-version file, giving an independent object rather
            // than a shared reference.
            var xml = item.Save(new XmlDocument());

            ResearchItem newResearchItem = await ResearchItem.Load(xml, Save_File.CurrentSaveFileVersion);

            this.AddResearchItem(newResearchItem);

            doResearchCopied(newResearchItem);
        }

        public static event ResearchCopiedDelegate ResearchCopied;
        void doResearchCopied(ResearchItem newResearchItem)
        {
            if (ResearchCopied != null)
                ResearchCopied(this, new ResearchCopiedEventArgs(newResearchItem));
        }

        /// <summary>
        /// The file name includes its extension, so a path ending in Demand.xml gives Demand.xml.
        /// </summary>
        public string ProjectName
        {
            get
            {
                if (saveFile != null)
                {
                    return saveFile.FileName;
                }
                else
                {
                    return DEFAULTNAME;
                }

            }
        }

        public string FilePath
        {
            get
            {
                if (saveFile != null)
                {
                    return saveFile.FilePath;
                }

                // When unsaved this returns a readable message rather than null, so callers cannot
                // detect an unsaved project by checking for null.
                return "This project has not been saved.";
            }
        }

        public static string DefaultName => DEFAULTNAME;

        /// <summary>
        /// False when no project exists; otherwise true as soon as any item reports pending
        /// changes. Reading CurrentProject here also clears projectClosed.
        /// </summary>
        public static bool RequiresSave
        {
            get
            {
                if (instance == null) return false;
                foreach (ResearchItem ri in Project.CurrentProject.ResearchItems)
                {
                    if (ri.RequiresSave)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// DateTime.MinValue marks a project that has never had a save location.
        /// </summary>
        public DateTime LastSave => saveFile != null ? saveFile.LastSave : DateTime.MinValue;


        /// <summary>
        /// The Save File class is used for all saving, loading and naming functions
        /// </summary>
        class Save_File
        {
            #region Save File

            readonly string filePath;

            /// <summary>
            /// The current save file version
            /// </summary>
            internal static readonly Version CurrentSaveFileVersion = SaveFileVersion6_3_150;

            public string FilePath => filePath;

            public Save_File(string filePath)
            {
                this.filePath = filePath;
            }

            /// <summary>
            /// Saves all research items to the specified file
            /// </summary>
            public void Save()
            {
                // The whole file is built in memory from an empty NEMReviewSaveFile root and
                // written only at the end, so an exception before doc.Save leaves the existing
                // file untouched.
                XmlDocument doc;
                XmlElement root;
                doc = new XmlDocument();

                doc.LoadXml("<NEMReviewSaveFile />");

                root = doc.DocumentElement;

                //Add the version attribute
                root.SetAttribute("SaveVersion", CurrentSaveFileVersion.ToString());

                //Add the save as model for loading Purposes
                root.SetAttribute("ProgramModel", Program.Model.ToString());

                root.SetAttribute("ProgramVersion", GRLicence.ProgramVersion);

                // Items whose SaveThis is false are left out of the file entirely and are not
                // restored on the next load.
                foreach (var ri in Project.CurrentProject.ResearchItems)
                {
                    if (ri.SaveThis)
                        root.AppendChild(ri.Save(doc));
                }
                doc.Save(FilePath);
                // Records the path with CommonProperties after every successful write.
                CommonProperties.GetInstance().AddMrf(FilePath);
            }

            void AlertModelIncompatable(Models model)
            {
                // Load may run this from a background continuation, so it re-invokes itself on the
                // UI thread before showing the dialog.
                if (Program.MainForm.InvokeRequired) _ = Program.MainForm.Invoke((Action<Models>)AlertModelIncompatable, model);
                else _ = MessageBox.Show(Program.MainForm, $"File was created with a {model} model of NEM-Review, some features may not be available.", "Loading", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            /// <summary>
            /// Loads all research items from file
            /// </summary>
            /// <exception cref="ArgumentException">Invalid Research Item in file</exception>
            public async Task<bool> Load()
            {
                //Make this file the current save file
                Project.CurrentProject.saveFile = this;

                // By this point this Save_File is already the project's save location, even if the
                // file then fails to parse.
                XmlDocument doc;
                Version saveVersion;
                bool requiresSave;
                doc = new XmlDocument();
                try
                {
                    // Any read or parse error is shown to the user and ends the load with false
                    // instead of throwing.
                    doc.Load(filePath);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Error");
                    MessageBox.Show(Program.MainForm, $"Unable to open file: {ex.Message}", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                requiresSave = false;

                //Get the version
                saveVersion = new Version(doc.DocumentElement.GetAttribute("SaveVersion"));
                // For example, a file stamped 6.2.6 is older than 6.3.150, so the user is told and
                // requiresSave forces a rewrite in the current format once all items are loaded. A
                // missing or malformed SaveVersion attribute makes the Version constructor above
                // throw, outside any try block.
                if (saveVersion < CurrentSaveFileVersion)
                {
                    _ = MessageBox.Show(Program.MainForm, "Saved file was created by an older version of NEM-Review and must be upgraded.",
                        "Upgrade File", MessageBoxButtons.OK);
                    requiresSave = true;
                }

                try
                {
                    // The model name is matched case-insensitively, and a missing or unknown value
                    // is ignored by the empty catch. Only a file from a model ranked higher in the
                    // Models enum than the running one triggers the warning.
                    Models saveModel = (Models)Enum.Parse(typeof(Models), doc.DocumentElement.GetAttribute("ProgramModel"), true);
                    if (saveModel > Program.Model)
                        this.AlertModelIncompatable(saveModel);
                }
                catch
                {
                }

                // Only child elements named ResearchItem are read, in document order;
                // ResearchItem.Load gets the file's own version so it can read older layouts, and
                // a null result is skipped.
                foreach (XmlElement element in doc.DocumentElement.ChildNodes)
                {
                    if (element.Name != "ResearchItem")
                        continue;

                    var researchItem = await ResearchItem.Load(element, saveVersion);
                    if (researchItem != null)
                    {
                        Project.CurrentProject.AddResearchItem(researchItem);
                        doResearchItemLoaded(researchItem);
                    }
                }

                // The upgrade save runs after every item is added, because Save reads the items
                // from CurrentProject.
                if (requiresSave)
                    Save();

                //Key Method to allow Comparison of Mrf's when the MrfComparisonForm loads
                CommonProperties.GetInstance().AddMrf(FilePath);

                return true;
            }

            /// <summary>
            /// Both this and LastSave read the file system on every call.
            /// </summary>
            public string FileName => new FileInfo(filePath).Name;

            public DateTime LastSave => new FileInfo(filePath).LastWriteTime;

            /// <summary>
            /// Raised once per loaded item with this Save_File as sender; LoadProject relays it to
            /// the static Project.ResearchItemLoaded event.
            /// </summary>
            public event EventHandler<ResearchItemLoadedEventArgs> ResearchItemLoaded;
            void doResearchItemLoaded(ResearchItem ri)
            {
                if(ResearchItemLoaded != null)
                {
                    ResearchItemLoaded(this, new ResearchItemLoadedEventArgs(ri));
                }
            }

            #endregion
        }

        private class SaveFileUpgrader3_1__3_2
        {
            public SaveFileUpgrader3_1__3_2()
            { }
        }
    }


    #region Custom Event Args

    /// <summary>
    /// Carries the independent copy made by CopyResearch to ResearchCopied handlers.
    /// </summary>
    public class ResearchCopiedEventArgs : EventArgs
    {
        ResearchItem newResearchItem;

        public ResearchItem NewResearchItem => newResearchItem;

        public ResearchCopiedEventArgs(ResearchItem newResearchItem)
        {
            this.newResearchItem = newResearchItem;
        }
    }

    public class ResearchAddedOutsideMainFormEventArgs : EventArgs
    {
        ResearchItem newResearchItem;
        /// <summary>
        /// Chart is the view used when the single-argument constructor is called.
        /// </summary>
        GraphView _ViewToGoTo = GraphView.Chart;

        public ResearchAddedOutsideMainFormEventArgs(ResearchItem newResearchItem)
        {
            this.newResearchItem = newResearchItem;
        }

        public ResearchAddedOutsideMainFormEventArgs(ResearchItem newResearchItem, GraphView viewToGoTo)
        {
            this.newResearchItem = newResearchItem;
            this._ViewToGoTo = viewToGoTo;
        }

        public ResearchItem NewResearchItem => newResearchItem;

        /// <summary>
        /// Settable, so a handler can change the target view after the event arguments are created.
        /// </summary>
        public GraphView ViewToGoTo { get => _ViewToGoTo; set => _ViewToGoTo = value; }
    }

    public class ResearchItemLoadedEventArgs : EventArgs
    {
        ResearchItem researchItem;

        public ResearchItem ResearchItem => researchItem;

        public ResearchItemLoadedEventArgs(ResearchItem researchItem)
        {
            this.researchItem=researchItem;
        }
    }

    /// <summary>
    /// Carries a number of research items to an event handler.
    /// </summary>
    public class ResearchItemsInSaveFileCountedEventArgs : EventArgs
    {
        int count;

        public int Count => count;

        public ResearchItemsInSaveFileCountedEventArgs(int count)
        {
            this.count = count;
        }
    }

    #endregion
}
