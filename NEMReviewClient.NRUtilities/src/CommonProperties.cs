using System;
using System.Collections.Generic;
using System.IO;
using NEM_Review_Client.NRDataTypes;
using lornelix.Utilities.Options;
using LorneLix.ConfigurationLoader;
using System.Drawing;
using System.Configuration;
using Serilog;
using Serilog.Core;

namespace NEM_Review_Client.NRUtilities
{
    /// <summary>
    /// Defines the common properties applicable to the NEMReview application.
    /// </summary>
    /// <remarks>The class is implemented as a singleton.</remarks>
    public class CommonProperties : IConfigurationProperties
    {
        #region Private Fields

        /// <summary>
        /// Created once in the static constructor, so every caller shares one instance with the
        /// same configuration and options.
        /// </summary>
        private static readonly CommonProperties _instance;
        private const string _applicationdata = "ApplicationData";
        private const string _optionsname = "OptionsName";
        private const string _nemstart = "NEMStart";
        private const string _mindbversion = "MinDBVersion";
        private const string _recommendeddbversion = "RecommendedDBVersion";
        private const string _tabcloseaction = "TabCloseAction";
        private const string _quartersmode = "QuartersMode";
        private const string _startofweek = "StartOfWeek";
        private const string _dsnname = "DSNName";
        private const string _recentfiles = "MostRecentFiles";
        private const string _showtoolbar = "ShowToolBar";
        private const string _onlinehelp = "HelpLocation";
        private const string _firstrun = "FirstRun";
        private const string _nrcrashfilesavelocation = "CrashSaveLocation";
        private const string _nrrecoverymode = "RecoveryMode";
        private const string _databaseprefer = "PreferedDatabase";
        private const string _defaultportdbdirectory = "DefaultPortDBDirectory";
        private const string _defaulportdbname = "DefaultPortDBName";
        private const string _autoupdateportdb = "AutoUpdatePortDB";
        private const string _defaultcolours = "DefaultSeriesColours";
        private const string _accessconnectionstringtemplate = "AccessDatabaseConnectionStringTemplate";
        private const string _nrnetworkdbpath = "NetworkDBPath";
        private const string _nrportabledbpath = "PortableDBPath";
        private const string _nrwebdburl = "WebDBUrl";
        private const string _httpenginesettings = "HttpEngineSettings";
        private const string _seperator = "|";
        /// <summary>
        /// Built lazily from the stored option string and then cached; every change must go through
        /// this mapper and then be written back to Options.
        /// </summary>
        private DBEntityColourMapper _defaultDatabaseEntityColours;
        
        private readonly ILogger _logger = Log.ForContext<CommonProperties>();

        #endregion

        /// <summary>
        /// Initializes static fields of the class.
        /// </summary>
        static CommonProperties()
        {
            // If the constructor throws here, for example because of a bad configuration path, the
            // type cannot be initialised and every later access fails.
            _instance = new CommonProperties();
        }

        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        private CommonProperties()
        {
            // This has to be read before Configuration is assigned, because LoadDefaultOptions
            // below depends on Configuration.
            string path = DefaultConfigurationLocation;
            
            _logger.Information("Loaded the common properties. The config file is at {Path}", path);
            
            Configuration = new ConfigurationLoader(path);
            
            this.LoadDefaultOptions();
        }

        /// <summary>
        /// Retreive an instance of the class.
        /// </summary>
        /// <returns>An instance of the class.</returns>
        public static CommonProperties GetInstance() 
        {
            return _instance;
        }

        /// <summary>
        /// Gets or sets the configuration from which to read the properties.
        /// </summary>
        public IConfigurationProperties Configuration { get; set; }
        
        public string DefaultConfigurationLocation
        {
            get
            {
                try
                {
                    // A relative path in the settings is resolved against the application
                    // directory rather than the working directory.
                    var val = Properties.Settings.Default.ConfigurationLocation;

                    if (!Path.IsPathRooted(val))
                        val = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, val);

                    return val;
                }
                catch
                {
                    // Used when reading the settings fails; the value from app settings is
                    // returned without being rooted, and it may be null.
                    return ConfigurationManager.AppSettings.Get("ConfigurationLocation");
                }
            }
        }

        /// <summary>
        /// The option collection currently being used
        /// </summary>
        public OptionsCollection Options { get; set; }

        /// <summary>
        /// Loads the default options presented in the configuration file, lading NEMReview.
        /// </summary>
        private void LoadDefaultOptions()
        {
            string sdir = this.Configuration[_applicationdata];
            // The placeholder is replaced with the machine-wide CommonApplicationData folder, not
            // the per-user one.
            sdir = sdir.Replace("[Application Data]", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
            this.Options = OptionsCollection.LoadOptionsCollection(sdir, this.Configuration[_optionsname]);
        }

        /// <summary>
        /// Gets the application data directory
        /// </summary>
        public string ApplicationData
        {
            get 
            {
                string sdir = this[_applicationdata];
                sdir = sdir.Replace("[Application Data]", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
                return sdir;
            }
        }

        /// <summary>
        /// The NEM start time.
        /// </summary>
        public DateTime NemStart
        {
            // The configured value has to be written exactly as dd/MM/yyyy, with slashes in any
            // culture, or ParseExact throws a FormatException.
            get { return DateTime.ParseExact(this[_nemstart], "dd/MM/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo); }
        }

        /// <summary>
        /// The path of the network database.
        /// </summary>
        public string NrNetworkDBPath
        {
            get
            {
                String defaultPath = (String)this.GetProperty(_nrnetworkdbpath, typeof(String), "");
                // A value stored in user Options overrides the configured value, which is used
                // only as the fallback.
                String path = (String)this.Options.GetOption(_nrnetworkdbpath, defaultPath);
                return path;
            }
            set { this.Options[_nrnetworkdbpath] = value; }
        }

        public string AccessConnectionStringTemplate
        {
            get
            {
                // A value put in Options through the setter overrides the configured value.
                return (String)this.Options.GetOption(_accessconnectionstringtemplate, this.GetProperty<string>(_accessconnectionstringtemplate, string.Empty));

            }
            set { this.Options[_accessconnectionstringtemplate] = value; }
        }
        /// <summary>
        /// The path of the portable database.
        /// </summary>
        public string NrPortableDBPath
        {
            get
            {
                String defaultPath = (String)this.GetProperty(_nrportabledbpath, typeof(String), string.Empty);
                String path = (String)this.Options.GetOption(_nrportabledbpath, defaultPath);
                return path;
            }
            set { this.Options[_nrportabledbpath] = value; }
        }

        /// <summary>
        /// The URL of the web database.
        /// </summary>
        public string NrWebDBUrl
        {
            get
            {
                String defaultPath = (String)this.GetProperty(_nrwebdburl, typeof(String), string.Empty);
                String path = (String)this.Options.GetOption(_nrwebdburl, defaultPath);
                return path;
            }
            set { this.Options[_nrwebdburl] = value; }
        }

        /// <summary>
        /// Minimum version of the database.
        /// </summary>
        public System.Version DBMinVersionNumber
        {
            // "7.2" is used when the property is missing or cannot be read; new Version throws if
            // the configured text is not a valid version.
            get { return new Version((String)this.GetProperty(_mindbversion, typeof(String), "7.2")); }
        }

        /// <summary>
        /// Recommended version of the database.
        /// </summary>
        public Version DBRecommendedVersionNumber
        {
            get { return new Version((String)this.GetProperty(_recommendeddbversion, typeof(String), "7.2")); }
        }

        /// <summary>
        /// The start of the week.
        /// </summary>
        public DayOfWeek StartOfWeek
        {
            get { return (DayOfWeek)this.Options.GetOption(_startofweek, DayOfWeek.Sunday); }
            set { this.Options.SetOption(_startofweek, value); }
        }

        /// <summary>
        /// The quarters mode setting.
        /// </summary>
        public QuartersMode QuartersMode
        {
            get { return (QuartersMode)this.Options.GetOption(_quartersmode, QuartersMode.Seasons); }
            set {  this.Options.SetOption(_quartersmode, value); }
        }

        /// <summary>
        /// The required database version.
        /// </summary>
        public double RequiredDBVersion
        {
            get { return 6; }
        }

        /// <summary>
        /// The action undertaken when the source tab is closed (SaveAs... reports)
        /// </summary>
        public CloseTabBehavior TabCloseAction
        {
            get { return (CloseTabBehavior)this.Options.GetOption(_tabcloseaction, CloseTabBehavior.HideSavedRemoveNew); }
            set { this.Options.SetOption(_tabcloseaction, value); }
        }

        /// <summary>
        /// The DSN name used for database access.
        /// </summary>
        public String DsnName
        {
            get { return this[_dsnname]; }
        }

        /// <summary>
        /// List of most recently accessed files
        /// </summary>
        public List<String> MostRecentFiles
        {
            get
            {
                // Recent files are stored as one option string joined with '|', so a path
                // containing '|' would be split apart when read back.
                List<String> retval = new List<string>(10);
                String val = (String)this.Options.GetOption(_recentfiles, String.Empty);
                if (String.IsNullOrEmpty(val)) return retval;
                foreach (String s in val.Split(new Char[] { '|' }))
                {
                    // Empty segments, such as those from a leading, trailing or doubled separator,
                    // are dropped.
                    if (String.IsNullOrEmpty(s)) continue;
                    retval.Add(s);
                }
                return retval;
            }
            // The only writer is AddMrf or RemoveMrf, and writing replaces the whole stored list.
            private set { this.Options[_recentfiles] = String.Join("|", value.ToArray()); }
        }

        /// <summary>
        /// Adds a file to the MRF.
        /// </summary>
        /// <param name="fileLocation"></param>
        public void AddMrf(String fileLocation)
        {
            List<String> mrfs = this.MostRecentFiles;
            // Removing the path before adding it means a reopened file moves to the end instead of
            // appearing twice.
            if (mrfs.Contains(fileLocation))
                mrfs.Remove(fileLocation);
            while (mrfs.Count > 10) mrfs.RemoveAt(0);
            // The newest file goes at the end of the list.
            mrfs.Add(fileLocation);
            this.MostRecentFiles = mrfs;
        }

        /// <summary>
        /// Removes an item from the MRF.
        /// </summary>
        /// <param name="fileLocation"></param>
        public void RemoveMrf(String fileLocation)
        {
            List<String> mrfs = this.MostRecentFiles;
            if (mrfs.Contains(fileLocation))
            {
                mrfs.Remove(fileLocation);
                this.MostRecentFiles = mrfs;
            }
        }

        /// <summary>
        /// Whether to display the menu and toolbar
        /// </summary>
        public bool ShowToolBar
        {
            get { return (Boolean)this.Options.GetOption(_showtoolbar, false); }
            set { this.Options[_showtoolbar] = value; }
        }

        /// <summary>
        /// The on-line help location.
        /// </summary>
        public String OnlineHelpLocation
        {
            get { return this[_onlinehelp]; }
        }

        /// <summary>
        /// Returns whether this is the initial run of the application after install
        /// </summary>
        public bool FirstRun
        {
            get { return (Boolean)this.Options.GetOption(_firstrun, true); }
            set { this.Options[_firstrun] = value; }
        }

        /// <summary>
        /// The value indicating whether the application has recovered from a termination.
        /// </summary>
        public bool RecoveryModeActive
        {
            get { return (Boolean)this.Options.GetOption(_nrrecoverymode, false); }
            set { this.Options[_nrrecoverymode] = value; }
        }

        /// <summary>
        /// The location to save the files should the application crash
        /// </summary>
        public String RecoveredFileSavePath
        {
            get { return this[_nrcrashfilesavelocation].Replace("[NRApplicationData]", this.ApplicationData); }
        }

        /// <summary>
        /// The preferred database type.
        /// </summary>
        public DatabaseType PreferedDatabase
        {
            get { return (DatabaseType)this.Options.GetOption(_databaseprefer, DatabaseType.Network); }
            set { this.Options[_databaseprefer] = value; }
        }

        /// <summary>
        /// The path for the directory containing the default port database.
        /// </summary>
        public String DefaultPortDBDirectory
        {
            get { return this[_defaultportdbdirectory].Replace("[NRApplicationData]", this.ApplicationData); }
        }

        /// <summary>
        /// The default name of the port database.
        /// </summary>
        public String DefaultPortDBName
        {
            get { return this[_defaulportdbname]; }
        }

        /// <summary>
        /// The value indicating whether to auto update the port database.
        /// </summary>
        public Boolean AutoUpdatePortDB
        {
            // Options override the configured value, and true is used only when both are missing.
            get { return (Boolean)this.Options.GetOption(_autoupdateportdb, this.GetProperty(_autoupdateportdb, typeof(Boolean), true)); }
            set { this.Options[_autoupdateportdb] = value; } 
        }

        public string HttpEngineSettings
        {
            get
            {
                String defaultPath = (String)this.GetProperty(_httpenginesettings, typeof(String), string.Empty);
                String path = (String)this.Options.GetOption(_httpenginesettings, defaultPath);
                return path;
            }
            set { this.Options[_httpenginesettings] = value; }
        }

        /// <summary>
        /// Default colours when adding a data series to the report.
        /// </summary>
        private DBEntityColourMapper DefaultDatabaseEntityColours
        {
            get
            {
                // The first access parses the stored option; a later external change to that
                // option is not picked up again.
                if (_defaultDatabaseEntityColours == null)
                {
                    string optionValue = (String)this.Options.GetOption(_defaultcolours, String.Empty);
                    _defaultDatabaseEntityColours = new DBEntityColourMapper(optionValue);
                }
                return _defaultDatabaseEntityColours;
            }
        }

        /// <summary>
        /// Gets the default colour for a database entity. If the entity
        /// has no default colour, it returns an empty colour.
        /// </summary>
        /// <param name="entity">The entity for which to get the colour.</param>
        /// <returns>A colour for the specified entity type.</returns>
        public Color GetDefaultDatabaseEntityColor(DatabaseEntity entity)
        {
            if (this.DefaultDatabaseEntityColours.Exists(entity))
                return this.DefaultDatabaseEntityColours[entity];
            else return Color.Empty;
        }

        /// <summary>
        /// Sets a default database entity colour.
        /// </summary>
        /// <param name="entity">The entity to map the colour to.</param>
        /// <param name="color">The colour mapped.</param>
        public void SetDefaultDatabaseEntityColor(DatabaseEntity entity, Color color)
        {
            this.DefaultDatabaseEntityColours[entity] = color;
            // The event fires before the new value is saved to Options, so handlers see the mapper
            // updated but the option not yet written.
            this.OnDefaultDatabaseEntityColorsChanged(new DefaultDatabaseEntityColorsChangedEventArgs(new List<DatabaseEntity>(){ entity} ));
            // The backing field is used directly here; it is already set because of the property
            // access above.
            this.Options.SetOption(_defaultcolours, _defaultDatabaseEntityColours.ToString());
        }

        /// <summary>
        /// Clears the default colour of a database entity.
        /// </summary>
        /// <param name="dbEntity"></param>
        public void ClearDefaultDatabaseEntityColour(DatabaseEntity dbEntity)
        {
            this.DefaultDatabaseEntityColours.RemoveMapping(dbEntity);
            this.OnDefaultDatabaseEntityColorsChanged(new DefaultDatabaseEntityColorsChangedEventArgs(new List<DatabaseEntity>() { dbEntity }));
            this.Options.SetOption(_defaultcolours, _defaultDatabaseEntityColours.ToString());
        }

        /// <summary>
        /// Clears all default database entity colours
        /// </summary>
        public void ClearDefaultDatabaseEntityColors()
        {
            // Clear returns the entities that lost a colour, so only those are reported in the
            // event.
            var changedEntities = this.DefaultDatabaseEntityColours.Clear();
            this.OnDefaultDatabaseEntityColorsChanged(new DefaultDatabaseEntityColorsChangedEventArgs(changedEntities));
            this.Options.SetOption(_defaultcolours, this._defaultDatabaseEntityColours.ToString());
        }

        #region Event handler

        /// <summary>
        /// The event that is raised when the default database entity colours has changed.
        /// </summary>
        public event DefaultDatabaseEntityColorsChangedEventHandler DefaultDatabaseEntityColorsChanged;

        /// <summary>
        /// Raises the default database entity colours changed event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected void OnDefaultDatabaseEntityColorsChanged(DefaultDatabaseEntityColorsChangedEventArgs e)
        {
            // The sender is always the singleton instance.
            if (this.DefaultDatabaseEntityColorsChanged != null)
                this.DefaultDatabaseEntityColorsChanged(CommonProperties.GetInstance(), e);
        }

        #endregion

        /// <summary>
        /// Gets the value of the specified property.
        /// </summary>
        /// <param name="name">The name of the property to retrieve.</param>
        /// <param name="type">The type of the property to retrieve.</param>
        /// <param name="defaultValue">The value to return if the property is not set.</param>
        /// <returns>The value of the property if it is set; otherwise, the <paramref name="defaultValue"/>.</returns>
        public object GetProperty(String name, Type type, object defaultValue)
        {
            try
            {
                // Any failure, such as a missing key or a failed conversion, is swallowed and the
                // default is returned.
                return this.GetProperty(name, type);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Gets the value of the specified property.
        /// </summary>
        /// <typeparam name="T">The type of the value to return.</typeparam>
        /// <param name="name">The name of the property to retrieve.</param>
        /// <param name="defaultValue">The value to return if the property is not set.</param>
        /// <returns>The value of the property if it is set; otherwise, the <paramref name="defaultValue"/>.</returns>
        public T GetProperty<T>(String name, T defaultValue)
        {
            try
            {
                // Any failure, including a bad cast to T, makes the method return the default.
                return this.GetProperty<T>(name);
            }
            catch { return defaultValue; }
        }

        #region IConfigurationProperties

        /// <summary>
        /// Gets the value of a configuration property.
        /// </summary>
        /// <param name="name">The name of the property for which to get the value.</param>
        /// <param name="type">The type of value for which to return.</param>
        /// <returns>The value of the specified property.</returns>
        public object GetProperty(String name, Type type)
        {
            return this.Configuration.GetProperty(name, type);
        }

        /// <summary>
        /// Gets the value of the specified property.
        /// </summary>
        /// <typeparam name="T">The type of the value to return.</typeparam>
        /// <param name="name">The name of the property to retrieve.</param>
        /// <returns>The value of the specified property.</returns>
        public T GetProperty<T>(String name)
        {
            // Casting the result to T throws if the configuration returns a different type, or if
            // it returns null for a value type.
            return (T)this.Configuration.GetProperty(name, typeof(T));
        }

        /// <summary>
        /// Gets the value of a configuration property.
        /// </summary>
        /// <param name="property">The name of the property for which to get the value.</param>
        /// <returns>The value of the specified property.</returns>
        public String GetProperty(String property)
        {
            return (String)this.GetProperty(property, typeof(String));
        }

        /// <summary>
        /// Gets the value of a configuration property.
        /// </summary>
        /// <param name="property">The name of the property for which to get the value.</param>
        /// <returns>The value of the specified property.</returns>
        public String this[String property]
        {
            // Unlike the overloads that take a default, this indexer lets a missing property's
            // exception propagate to the caller.
            get { return this.GetProperty(property); }
        }

        #endregion
    }

    /// <summary>
    /// Defines event arguments for the DefaultDatabaseEntityColorsChanged event.
    /// </summary>
    public class DefaultDatabaseEntityColorsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the DefaultDatabaseEntityColorsChanged class.
        /// </summary>
        public DefaultDatabaseEntityColorsChangedEventArgs()
        {
            this.ChangedEntities = new List<DatabaseEntity>();
        }

        /// <summary>
        /// Initializes a new instance of the DefaultDatabaseEntityColorsChangedEventArgs.
        /// </summary>
        /// <param name="entitiesChanged">A list of database entities collection's colors that have 
        /// changed.</param>
        public DefaultDatabaseEntityColorsChangedEventArgs(List<DatabaseEntity> entitiesChanged)
        {
            this.ChangedEntities = entitiesChanged;
        }

        /// <summary>
        /// Gets a list of database entities collection whose colors have changed.
        /// </summary>
        public List<DatabaseEntity> ChangedEntities { get; private set; }
    }
}
