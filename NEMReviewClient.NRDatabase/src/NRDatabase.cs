/*
 * Chooses and serves the data source the client reads from. DatabaseController probes the Network
 * and Web sources, preferred first, and accepts one that connects, meets the minimum version and
 * has data no more than two days old. DBInterface subclasses run commands: the Access ones through
 * OleDb against a file, and the web one by sending the command text and parameters to a web
 * service. DatabaseStatus keeps one shared instance per type, which reads a source's most recent
 * date and its model, version and trial flag, caching the latter for ten minutes.
 * BlockFormatTransformer unpivots half-hour columns into time-stamped rows.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDatabase.Interfaces;
using NEM_Review_Client.NRDatabase.WebDatabaseService;
using NEM_Review_Client.NRUtilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

using LorneLix.Licence;

using LorneLix.Net.Http;

using Serilog;

using NEM_Review_Client.NRDataTypes.InternalTables;

using NEM_Review_Client.NRDatabase;

using SerilogTimings;
using SerilogTimings.Extensions;
namespace NEM_Review_Client.NRDatabase
{

    /// <summary>
    /// All state here is static, so every caller in the process shares the chosen source and the
    /// cached most recent date.
    /// </summary>
    public static class DatabaseController
    {
        /// <summary>
        /// Raised with a new object as sender and empty EventArgs, so handlers learn nothing about
        /// which source failed.
        /// </summary>
        public static event EventHandler DatabaseConnectionFailed;

        /// <summary>
        /// None means no source has been chosen yet; GetDatabaseInUse then probes the options
        /// instead of returning this.
        /// </summary>
        private static DatabaseType _databaseTypeInUse = DatabaseType.None;

        /// <summary>
        /// Filled by the null-coalescing assignment in MostRecentDate; if GetMRD throws, it stays
        /// null and the next read queries again.
        /// </summary>
        private static DateTime? _cachedMostRecentDate;

        /// <summary>
        /// Cached after the first read for the database in use; choosing a database through
        /// UseDatabase clears it, so the next read comes from that source.
        /// </summary>
        public static DateTime MostRecentDate => (DateTime)(_cachedMostRecentDate ?? (_cachedMostRecentDate = DatabaseStatus.GetDBStatus(_databaseTypeInUse).GetMRD()));

        /// <summary>
        /// Any type other than Web, None included, answers from that type's status settings. Web
        /// has no file path and its settings throw on GetDBPath, so it gets a fixed text instead.
        /// </summary>
        public static string DatabasePath
        {
            get
            {
                if (_databaseTypeInUse != DatabaseType.Web)
                    return DatabaseStatus.GetDBStatus(_databaseTypeInUse).Settings.DBPath;
                if (_databaseTypeInUse == DatabaseType.Web)
                    return "Using web database";
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// A source qualifies only if it connects, its version is at least DBMinVersionNumber, and
        /// its most recent date is no earlier than midnight two days before today. For example, on
        /// the 10th a date of the 8th at 00:00 passes, while the 7th at 23:30 fails. Any exception
        /// counts as unusable.
        /// </summary>
        private static bool TryDatabase(DatabaseType databaseType)
        {
            try
            {
                DatabaseStatus dbStatus = DatabaseStatus.GetDBStatus(databaseType);
                // CanConnect fetches metadata on success, so the GetVersion just below reads the
                // fresh cache and does not query a second time.
                if (!dbStatus.CanConnect().CanConnect)
                    return false;
                if (dbStatus.GetVersion() < CommonProperties.GetInstance().DBMinVersionNumber)
                    return false;
                if (dbStatus.GetMRD() < DateTime.Today.AddDays(-2.0))
                    return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Once a source is set, GetDatabaseInUse returns it without probing, so this re-applies
        /// it: the version check runs again and the cached date is cleared. It throws when nothing
        /// is set and no source qualifies.
        /// </summary>
        public static void ConnectToDatabase()
        {
            DatabaseType databaseInUse = GetDatabaseInUse();
            UseDatabase(databaseInUse);
        }
        /// <summary>
        /// A set source is returned without being re-checked. When none is set, it probes but does
        /// not store the winner, so each call before UseDatabase probes again.
        /// </summary>
        public static DatabaseType GetDatabaseInUse()
        {
            if (_databaseTypeInUse != DatabaseType.None)
                return _databaseTypeInUse;
            DatabaseType preferedDatabase = CommonProperties.GetInstance().PreferedDatabase;
            // Descending on a bool key puts true first, so the preferred type leads. OrderBy is
            // stable, so the rest keep the GetDatabaseOptions order. For example, preferring Web
            // gives [Web, Network], and any preference outside the list leaves [Network, Web].
            IOrderedEnumerable<DatabaseType> orderedEnumerable = GetDatabaseOptions().OrderByDescending(i => i == preferedDatabase);
            foreach (DatabaseType databaseType in orderedEnumerable)
            {
                if (TryDatabase(databaseType))
                    return databaseType;
            }
            // Reached when every option fails TryDatabase.
            throw new InvalidOperationException("No database is available.");
        }
        /// <summary>
        /// The order here is the fallback order used when the preferred type does not qualify.
        /// </summary>
        public static DatabaseType[] GetDatabaseOptions()
        {
            return new[] { DatabaseType.Network, DatabaseType.Web };
        }
        /// <summary>
        /// Only the version is checked here, not connectivity or data age. For a non-Web source,
        /// reading the version may query the source and throw if it cannot be read. Web skips the
        /// check, and its status reports the largest possible version anyway.
        /// </summary>
        public static void UseDatabase(DatabaseType databaseType)
        {
            DatabaseStatus dbStatus = DatabaseStatus.GetDBStatus(databaseType);
            Version version = dbStatus.GetVersion();
            Version dbMinVersionNumber = CommonProperties.GetInstance().DBMinVersionNumber;
            if (databaseType != DatabaseType.Web && version < dbMinVersionNumber)
                throw new InvalidOperationException("The database version is below the minimum required version.");
            _databaseTypeInUse = databaseType;
            // Forces MostRecentDate to read from the newly chosen source.
            _cachedMostRecentDate = null;
        }

        /// <summary>
        /// Always copies the Network file, whichever source is in use, and replaces any file
        /// already at the target.
        /// </summary>
        public static void CopyPortableDatabase(string pathToCopyTo)
        {
            File.Copy(DatabaseStatus.GetDBStatus(DatabaseType.Network).Settings.DBPath, pathToCopyTo, overwrite: true);
        }
        /// <summary>
        /// Failures from a source other than the one in use are ignored, so probing an unchosen
        /// source during GetDatabaseInUse raises nothing.
        /// </summary>
        public static void InformAboutDBConnectionFailure(DatabaseType databaseWithError)
        {
            if (databaseWithError == _databaseTypeInUse)
                DatabaseConnectionFailed?.Invoke(new object(), new EventArgs());
        }

        /// <summary>
        /// Raises the event whatever source is in use and reports whether any handler was attached.
        /// The local copy keeps the null check and the call on the same delegate even if handlers
        /// change in between.
        /// </summary>
        public static bool InformAboutDBConnectionFailure()
        {
            EventHandler eventHandler = DatabaseConnectionFailed;
            if (eventHandler != null)
            {
                eventHandler(new object(), new EventArgs());
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Each call opens its own OleDb connection from DatabaseConnectionString and disposes it
    /// before returning.
    /// </summary>
    internal abstract class AccessInterface : DBInterface
    {
        private readonly ILogger _logger = Log.ForContext<AccessInterface>();

        protected abstract string DatabaseConnectionString { get; }

        protected abstract override DatabaseType InterfaceType { get; }
        /// <summary>
        /// Throws ArgumentException for any non-OleDb command. The filled DataTable is
        /// disconnected, so it stays usable after the connection is disposed.
        /// </summary>
        public override DataTable ExecuteQuery(IDbCommand dataQuery)
        {
            if (!(dataQuery is OleDbCommand))
                throw new ArgumentException("The command to execute is not a OleDbCommand");
            OleDbCommand oleDbCommand = dataQuery as OleDbCommand;
            string dbPath = Settings.DBPath;
            // Locks on the string object returned by Settings.DBPath, so two calls are serialized
            // only when they receive the same string instance; a null path makes the lock throw.
            lock (dbPath)
            {
                using (OleDbConnection connection = new OleDbConnection(DatabaseConnectionString))
                {
                    try
                    {
                        connection.Open();
                        oleDbCommand.Connection = connection;
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Could not open connection");
                        // Only this exact message becomes MissingAccessDriverException; any other
                        // InvalidOperationException is rethrown as it is.
                        if (ex is InvalidOperationException && ex.Message == "The 'Microsoft.ACE.OLEDB.12.0' provider is not registered on the local machine.")
                            throw new MissingAccessDriverException(ex);
                        // Reported before the rethrow, so DatabaseConnectionFailed fires when this
                        // source is in use, and the caller still receives the exception.
                        if (ex is OleDbException)
                            DatabaseController.InformAboutDBConnectionFailure(InterfaceType);
                        throw;
                    }
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(oleDbCommand))
                    {
                        DataTable dataTable = new DataTable();
                        adapter.Fill(dataTable);
                        return dataTable;
                    }
                }
            }
        }
        /// <summary>
        /// Streams rows to doRead while the connection is open. The reader and connection are
        /// disposed once doRead returns, so doRead must not keep the reader. ExecuteReader&lt;T&gt;
        /// is not overridden, so that form still buffers through ExecuteQuery.
        /// </summary>
        public override void ExecuteReader(IDbCommand dataQuery, Action<IDataReader> doRead)
        {
            OleDbCommand oleDbCommand = dataQuery as OleDbCommand;
            if (oleDbCommand == null)
                throw new ArgumentException("The command to execute is not a OleDbCommand");
            string dbPath = Settings.DBPath;
            lock (dbPath)
            {
                using (OleDbConnection connection = new OleDbConnection(DatabaseConnectionString))
                {
                    try
                    {
                        connection.Open();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Could not open connection");
                        if (ex is InvalidOperationException && ex.Message == "The 'Microsoft.ACE.OLEDB.12.0' provider is not registered on the local machine.")
                            throw new MissingAccessDriverException(ex);
                        if (ex is OleDbException)
                            DatabaseController.InformAboutDBConnectionFailure(InterfaceType);
                    }
                    oleDbCommand.Connection = connection;
                    using (OleDbDataReader dataReader = oleDbCommand.ExecuteReader())
                    {
                        doRead(dataReader);
                    }
                }
            }
        }
        /// <summary>
        /// A non-null, non-empty connection string counts as a target. Otherwise a missing file at
        /// Settings.DBPath gives (false, "File does not exist."), and an existing one gives (false,
        /// null).
        /// </summary>
        public override (bool HasTarget, string Information) HasConnectionTarget
        {
            get
            {
                string connectionString = DatabaseConnectionString;
                bool flag = connectionString != null && connectionString != string.Empty;
                if (!flag && !File.Exists(Settings.DBPath))
                    return (false, "File does not exist.");
                return (flag, null);
            }
        }
    }
    /// <summary>
    /// GetDBInterface returns one of two shared instances, chosen through GetDatabaseInUse. That
    /// call probes sources when none is set and throws when none qualifies.
    /// </summary>
    public abstract class DBInterface
    {
        private static readonly NetworkDBInterface _network = new NetworkDBInterface();
        private static readonly WebDBInterface _web = new WebDBInterface();
        public static DBInterface GetDBInterface()
        {
            switch (DatabaseController.GetDatabaseInUse())
            {
                case DatabaseType.Network:
                    return _network;
                case DatabaseType.Web:
                    return _web;
                default:
                    // Reached only if UseDatabase has set a type other than Network or Web.
                    throw new ArgumentException("Cannot create an interface for a database of that type");
            }
        }
        public abstract DataTable ExecuteQuery(IDbCommand dataQuery);
        /// <summary>
        /// Adapts the action form to the generic one by returning null, so a subclass that
        /// implements only ExecuteQuery gets both reader forms.
        /// </summary>
        public virtual void ExecuteReader(IDbCommand dataQuery, Action<IDataReader> doRead)
        {
            ExecuteReader<object>(dataQuery, delegate (IDataReader reader)
            {
                doRead(reader);
                return null;
            });
        }
        /// <summary>
        /// The whole result is buffered by ExecuteQuery first. The DataTableReader handed to doRead
        /// is disposed when doRead returns.
        /// </summary>
        public virtual T ExecuteReader<T>(IDbCommand dataQuery, Func<IDataReader, T> doRead)
        {
            DataTable results = ExecuteQuery(dataQuery);
            using (DataTableReader reader = results.CreateDataReader())
            {
                return doRead(reader);
            }
        }
        protected abstract DatabaseType InterfaceType { get; }

        public abstract (bool HasTarget, string Information) HasConnectionTarget { get; }

        public abstract DBSettings Settings { get; }
    }
    internal class NetworkDBInterface : AccessInterface
    {
        protected override string DatabaseConnectionString => Settings.DBConnectionString;

        protected override DatabaseType InterfaceType => DatabaseType.Network;
        /// <summary>
        /// A separate Network settings object from the one held by the Network status's own
        /// interface.
        /// </summary>
        public override DBSettings Settings { get; } = new DBSettings(DatabaseType.Network);
    }
    /// <summary>
    /// Takes its path from a given TestNetworkDatabaseSettings, yet reports itself as Network, so
    /// its open failures raise DatabaseConnectionFailed whenever Network is the source in use.
    /// </summary>
    internal class TestNetworkDBInterface : AccessInterface
    {
        public TestNetworkDBInterface(TestNetworkDatabaseSettings settings)
        {
            Settings = new DBSettings(settings);
        }
        public override DBSettings Settings { get; }
        protected override string DatabaseConnectionString => Settings.DBConnectionString;
        protected override DatabaseType InterfaceType => DatabaseType.Network;
    }

    internal class WebDBInterface : DBInterface
    {
        private readonly Serilog.ILogger _logger = Log.ForContext<WebDBInterface>();
        protected string DatabaseConnectionString => Settings.DBConnectionString;

        protected override DatabaseType InterfaceType => DatabaseType.Web;

        public override DBSettings Settings { get; } = new DBSettings(DatabaseType.Web);
        /// <summary>
        /// Sends the licence's registered name and id, a fixed product name, the original command
        /// text and parallel arrays of parameter names and values to the ReadData_BZip2 operation.
        /// The reply is cast to DataTable, which throws InvalidCastException for any other non-null
        /// type. GRLicence.SetLicence must have run first.
        /// </summary>
        public override DataTable ExecuteQuery(IDbCommand dataQuery)
        {
            string licenceName = "NEMReview";
            string operationName = "ReadData_BZip2";

            WebDatabaseService.WebDatabaseService webDatabaseService = new WebDatabaseService.WebDatabaseService(DatabaseConnectionString);
            // Five minutes expressed as 300000 milliseconds, in the int form the proxy's Timeout
            // takes.
            webDatabaseService.Timeout = (int)TimeSpan.FromMinutes(5.0).TotalMilliseconds;

            var commandText = dataQuery.CommandText;
            // Only this logged copy is cleaned; the service receives commandText unchanged.
            var cleanedCommandText = commandText.Replace(@"\r", string.Empty).Replace(@"\n", string.Empty);

            int count = dataQuery.Parameters.Count;
            var parameterNames = new string[count];
            var parameterValues = new object[count];
            StringBuilder parameterString = new StringBuilder();
            if(dataQuery.Parameters != null)
            {
                int parameterIndex = 0;

                // Builds the logged form of the parameters. For example, @a=1 and @b=x give "{{@a,
                // 1}, {@b, x}}": the trailing ", " is removed only when at least one pair was
                // written, and no parameters give "{}".
                parameterString.Append("{");
                foreach (IDataParameter dataParameter in dataQuery.Parameters)
                {
                    parameterNames[parameterIndex] = dataParameter.ParameterName;
                    parameterValues[parameterIndex] = dataParameter.Value;
                    parameterIndex++;
                    parameterString.Append("{" + $"{dataParameter.ParameterName}, {dataParameter.Value}" + "}, ");
                }
                if (parameterString.Length > 2)
                {
                    parameterString.Remove(parameterString.Length - 2, 2);
                }
                parameterString.Append("}");
            }


            DataTable result = null;

            // The timed block covers only the service call, and logs the URL, the cleaned query
            // and the parameter text with it.
            using (_logger.TimeOperation("ExecuteQuery on WebDatabase at {Url}. Query was: {Query}. Parameters were: {Parameters}", webDatabaseService.Url, cleanedCommandText, parameterString.ToString()))
            {
                try
                {
                    result = (DataTable)HttpEngine.CallWebService(webDatabaseService, operationName, new object[] { GRLicence.RegisteredTo, GRLicence.Id, licenceName, commandText, parameterNames, parameterValues }, false);
                }
                catch (System.Net.WebException)
                {
                    // The service cannot be reached: told as a dropped-out database, as AccessInterface does.
                    DatabaseController.InformAboutDBConnectionFailure(InterfaceType);
                    // Exception types other than WebException reach the caller without raising the
                    // event.
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Any non-empty URL counts as a target. Nothing is contacted here, and no information text
        /// is ever returned.
        /// </summary>
        public override (bool HasTarget, string Information) HasConnectionTarget
        {
            get
            {
                bool targetIsAssigned = (DatabaseConnectionString != null && DatabaseConnectionString != string.Empty);
                return (targetIsAssigned, null);
            }
        }

    }
    /// <summary>
    /// Reads and writes the Network path kept in CommonProperties. The connection string is that
    /// path formatted into AccessConnectionStringTemplate, or null when the path is blank or no
    /// file exists there.
    /// </summary>
    internal class NetworkDatabaseSettings : IDatabaseSettings
    {
        public event EventHandler DBPathChanged;
        public string GetDBConnectionString()
        {
            CommonProperties instance = CommonProperties.GetInstance();
            if (string.IsNullOrWhiteSpace(instance.NrNetworkDBPath) || !File.Exists(instance.NrNetworkDBPath))
                return null;
            return string.Format(instance.AccessConnectionStringTemplate, instance.NrNetworkDBPath);
        }
        public string GetDBPath()
        {
            return CommonProperties.GetInstance().NrNetworkDBPath;
        }
        /// <summary>
        /// Raises DBPathChanged only when the path actually changes; setting the same value again
        /// does nothing.
        /// </summary>
        public void SetDBPath(string dbpath)
        {
            if (CommonProperties.GetInstance().NrNetworkDBPath != dbpath)
            {
                CommonProperties.GetInstance().NrNetworkDBPath = dbpath;
                DBPathChanged?.Invoke(this, new EventArgs());
            }
        }
    }
    /// <summary>
    /// Returns empty strings and ignores SetDBPath, so DBPathChanged is never raised.
    /// </summary>
    internal class NoneDatabaseSettings : IDatabaseSettings
    {
        public event EventHandler DBPathChanged;
        public string GetDBConnectionString()
        {
            return string.Empty;
        }
        public string GetDBPath()
        {
            return string.Empty;
        }
        public void SetDBPath(string dbpath)
        {
        }
    }
    /// <summary>
    /// Same rules as the Network settings, applied to the portable path in CommonProperties.
    /// </summary>
    internal class PortableDatabaseSettings : IDatabaseSettings
    {
        public event EventHandler DBPathChanged;
        public string GetDBConnectionString()
        {
            CommonProperties instance = CommonProperties.GetInstance();
            if (string.IsNullOrWhiteSpace(instance.NrPortableDBPath) || !File.Exists(instance.NrPortableDBPath))
                return null;
            return string.Format(instance.AccessConnectionStringTemplate, instance.NrPortableDBPath);
        }
        public string GetDBPath()
        {
            return CommonProperties.GetInstance().NrPortableDBPath;
        }
        public void SetDBPath(string dbpath)
        {
            if (CommonProperties.GetInstance().NrPortableDBPath != dbpath)
            {
                CommonProperties.GetInstance().NrPortableDBPath = dbpath;
                DBPathChanged?.Invoke(this, new EventArgs());
            }
        }
    }
    /// <summary>
    /// Keeps its path in this instance rather than in CommonProperties, but still takes the
    /// connection template from CommonProperties.
    /// </summary>
    public class TestNetworkDatabaseSettings : IDatabaseSettings
    {
        private string _dbPath;
        public TestNetworkDatabaseSettings(string dbPath)
        {
            _dbPath = dbPath;
        }
        public event EventHandler DBPathChanged;
        public string GetDBConnectionString()
        {
            if (string.IsNullOrWhiteSpace(_dbPath) || !File.Exists(_dbPath))
                return null;
            CommonProperties instance = CommonProperties.GetInstance();
            return string.Format(instance.AccessConnectionStringTemplate, _dbPath);
        }
        public string GetDBPath()
        {
            return _dbPath;
        }
        public void SetDBPath(string dbpath)
        {
            if (_dbPath != dbpath)
            {
                _dbPath = dbpath;
                DBPathChanged?.Invoke(this, new EventArgs());
            }
        }
    }
    /// <summary>
    /// The connection string is the web service URL; there is no file path, so both path members
    /// throw.
    /// </summary>
    internal class WebDatabaseSettings : IDatabaseSettings
    {
        public event EventHandler DBPathChanged;
        public string GetDBConnectionString()
        {
            return CommonProperties.GetInstance().NrWebDBUrl;
        }
        public string GetDBPath()
        {
            throw new InvalidOperationException();
        }
        public void SetDBPath(string dbpath)
        {
            throw new InvalidOperationException();
        }
    }
    /// <summary>
    /// Reads a source's most recent date and metadata through its interface and query builder.
    /// GetDBStatus hands out one shared instance per type, so the metadata cache is shared by all
    /// callers of that type.
    /// </summary>
    public abstract class DatabaseStatus : IDatabaseStatus
    {
        private readonly ILogger _logger = Log.ForContext<DatabaseStatus>();
        private const string FORMAT_DATABASE_TYPE = "{0}";
        protected QueryBuilder _DBQueryBuilder;
        private string _model;
        private Version _version;
        private bool _isTrial;
        /// <summary>
        /// Stays at DateTime.MinValue until the first fetch; a null version alone already marks the
        /// cache invalid.
        /// </summary>
        private DateTime _lastMetaDataRefresh;
        private static readonly NetworkDatabaseStatus _networkDatabaseStatus = new NetworkDatabaseStatus();
        private static readonly WebDatabaseStatus _webDatabaseStatus = new WebDatabaseStatus();
        private static readonly NoneDatabaseStatus _noneDatabaseStatus = new NoneDatabaseStatus();

        /// <summary>
        /// Derived auto-property initializers run before this body, so the Network and Web statuses
        /// already have an interface here. TestNetworkDatabaseStatus assigns its interface later in
        /// its own constructor, so Settings is null here and it subscribes itself.
        /// </summary>
        public DatabaseStatus()
        {
            if (Settings != null)
                Settings.DBPathChanged += delegate
                {
                    InvalidateMetaData();
                };
        }

        /// <summary>
        /// Any type other than Network and Web, None included, gets the None status.
        /// </summary>
        public static DatabaseStatus GetDBStatus(DatabaseType dbtype)
        {
            switch (dbtype)
            {
                case DatabaseType.Network:
                    return _networkDatabaseStatus;
                case DatabaseType.Web:
                    return _webDatabaseStatus;
                default:
                    return _noneDatabaseStatus;
            }
        }
        protected abstract DBInterface _DBInterface { get; }

        public DBSettings Settings => _DBInterface?.Settings;

        /// <summary>
        /// Formatting through "{0}" yields just the runtime class name, such as
        /// "WebDatabaseStatus", which prefixes log entries and exception messages.
        /// </summary>
        private string GetDatabaseType()
        {
            return string.Format(FORMAT_DATABASE_TYPE, GetType().Name);
        }
        /// <summary>
        /// Not cached here; DatabaseController caches the result. Every query failure,
        /// MissingAccessDriverException included, is wrapped in a plain Exception.
        /// </summary>
        public virtual DateTime GetMRD()
        {
            _logger.Information("{DatabaseType}: Attempting to get MRD (Most Recent Date) of database.", GetDatabaseType());
            IDbCommand mrdQuery = _DBQueryBuilder.MRDQuery;
            DataTable dataTable = null;
            try
            {
                dataTable = _DBInterface.ExecuteQuery(mrdQuery);
            }
            catch (Exception innerException)
            {
                throw new Exception($"{GetDatabaseType()}: Exception occurred while attempting to get MRD of database.", innerException);
            }
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                try
                {
                    // A DBNull or non-DateTime first cell fails this cast and is rethrown with the
                    // status name added.
                    DateTime mostRecentVersion = (DateTime)dataTable.Rows[0][0];
                    _logger.Information("{DatabaseType}: MRD found for database. Model: {Date}.", GetDatabaseType(), mostRecentVersion);
                    return mostRecentVersion;
                }
                catch (InvalidCastException innerException2)
                {
                    throw new InvalidCastException($"{GetDatabaseType()}: The data returned by the MRD command for the database was not valid.", innerException2);
                }
            }
            throw new Exception($"{GetDatabaseType()}: No rows were returned from the MRD command when executed on the database.");
        }

        /// <summary>
        /// Model, trial status and version come from one metadata row, refetched when the version
        /// is null or the last fetch is over ten minutes old.
        /// </summary>
        public virtual string GetModel()
        {
            EnsureValidMetaData();
            return _model;
        }

        public virtual bool GetTrialStatus()
        {
            EnsureValidMetaData();
            return _isTrial;
        }

        public virtual Version GetVersion()
        {
            EnsureValidMetaData();
            return _version;
        }

        /// <summary>
        /// Clearing the version is enough, because a null version alone makes the next read refetch
        /// all three values.
        /// </summary>
        protected void InvalidateMetaData()
        {
            _version = null;
        }
        /// <summary>
        /// For example, after a fetch at 12:00:00 UTC a read at exactly 12:10:00 still uses the
        /// cache, while one at 12:10:01 refetches.
        /// </summary>
        private bool IsMetadataInValid()
        {
            return _version == null || DateTime.UtcNow - _lastMetaDataRefresh > TimeSpan.FromMinutes(10.0);
        }
        private void EnsureValidMetaData()
        {
            if (IsMetadataInValid())
                FetchMetaData();
        }
        /// <summary>
        /// Always queries, whatever the cache holds. It returns true on success and otherwise
        /// throws, never returning false. MissingAccessDriverException passes through unwrapped, so
        /// its type reaches callers; other query errors are wrapped.
        /// </summary>
        private bool FetchMetaData()
        {
            _logger.Information("{DatabaseType}: Attempting to get database metadata", GetDatabaseType());
            IDbCommand metaDataQuery = _DBQueryBuilder.MetaDataQuery;
            DataTable dataTable = null;
            try
            {
                dataTable = _DBInterface.ExecuteQuery(metaDataQuery);
            }
            catch (MissingAccessDriverException)
            {
                throw;
            }
            catch (Exception innerException)
            {
                throw new Exception($"{GetDatabaseType()}: Exception occurred while attempting to get metadata of database.", innerException);
            }
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                var metadata = dataTable.Rows[0].ItemArray;
                try
                {
                    // The fields are assigned only after parsing succeeds, so a bad row leaves the
                    // earlier values and refresh time in place. The ApplicationException from
                    // ParseMetaData is not caught here and passes through unwrapped.
                    var parsedMetadata = ParseMetaData(metadata, _logger, GetDatabaseType());
                    _model = parsedMetadata.Model;
                    _version = parsedMetadata.Version;
                    _isTrial = parsedMetadata.IsTrial;
                    _lastMetaDataRefresh = DateTime.UtcNow;
                    return true;
                }
                catch (InvalidCastException innerException2)
                {
                    throw new InvalidCastException($"{GetDatabaseType()}: The data returned by the Metadata command for the database was not valid.", innerException2);
                }
            }
            throw new Exception($"{GetDatabaseType()}: No rows were returned from the Metadata command when executed on the database.");
        }

        /// <summary>
        /// Expects the model, version text and trial flag in the first three cells; a non-bool flag
        /// fails the cast. The version is parsed as an invariant-culture decimal and reformatted
        /// with one to five decimal places before becoming a Version. For example, "3" becomes 3.0,
        /// "2.50" becomes 2.5, "1.123456" rounds to 1.12346, and "1.2.3" fails the parse.
        /// </summary>
        public static (string Model, Version Version, bool IsTrial) ParseMetaData(object[] metadata, Serilog.ILogger logger, string databaseType)
        {
            string model = metadata[0].ToString();
            string text = metadata[1].ToString();
            bool isTrial = (bool)metadata[2];
            if (!decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var version))
            {
                logger.Warning("{DatabaseType}: Unable to parse version for database. Version: {Version}.", databaseType, text);
                throw new ApplicationException($"{databaseType}: The data returned by the Version command for the database was not valid.");
            }
            logger.Information("{DatabaseType}: Version found for database. Version: {Version}.", databaseType, text);
            text = version.ToString("0.0####", CultureInfo.InvariantCulture);
            Version item2 = new Version(text);
            return (model, item2, isTrial);
        }

        /// <summary>
        /// With no target, it returns false with the interface's information text or null.
        /// Otherwise it fetches metadata, which also refreshes the cache. Any exception, a missing
        /// driver included, becomes false with the exception message.
        /// </summary>
        public (bool CanConnect, string FailReason) CanConnect()
        {
            try
            {
                _logger.Information("{DatabaseType}: Checking for connection string to database.", GetDatabaseType());
                var connectionTarget = _DBInterface.HasConnectionTarget;
                if (!connectionTarget.HasTarget)
                {
                    if (connectionTarget.Information == null)
                    {
                        _logger.Information("{DatabaseType}: No connection string specified for database.", GetDatabaseType());
                        return (CanConnect: false, FailReason: null);
                    }
                    _logger.Information("{DatabaseType}: No connection string specified for database. {Information}", GetDatabaseType(), connectionTarget.Information);
                    return (CanConnect: false, connectionTarget.Information);
                }
                _logger.Information("{DatabaseType}: Attempting connection to database.", GetDatabaseType());
                return (FetchMetaData(), null);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "{DatabaseType}: Error while attempting to open connection to database.", GetDatabaseType());
                return (false, ex.Message);
            }
        }

        /// <summary>
        /// Web always passes, since its status reports the largest possible version.
        /// </summary>
        public bool MeetsMinimumVersionRequirement()
        {
            return GetVersion() >= CommonProperties.GetInstance().DBMinVersionNumber;
        }
    }
    internal class NetworkDatabaseStatus : DatabaseStatus
    {
        /// <summary>
        /// A separate interface instance from the shared one that DBInterface.GetDBInterface
        /// returns for Network.
        /// </summary>
        protected override DBInterface _DBInterface { get; } = new NetworkDBInterface();


        public NetworkDatabaseStatus()
        {
            _DBQueryBuilder = new AccessQueryBuilder();
        }
    }
    /// <summary>
    /// Builds a new Network interface on every access to _DBInterface.
    /// </summary>
    internal class NoneDatabaseStatus : DatabaseStatus
    {
        protected override DBInterface _DBInterface
        {
            get
            {
                return new NetworkDBInterface();
            }
        }
        /// <summary>
        /// Returns a fixed date instead of querying, so MostRecentDate has a value while no source
        /// is chosen.
        /// </summary>
        public override DateTime GetMRD()
        {
            return new DateTime(1998, 12, 13);
        }
    }

    /// <summary>
    /// A status bound to a file path given per instance rather than the one in CommonProperties.
    /// </summary>
    internal class TestNetworkDatabaseStatus : DatabaseStatus
    {
        private DBInterface _dbInterface;
        private string _dbPath;

        public TestNetworkDatabaseStatus(string dbPath)
        {
            _dbPath = dbPath;
            _DBQueryBuilder = new AccessQueryBuilder();

            _dbInterface = new TestNetworkDBInterface(new TestNetworkDatabaseSettings(_dbPath));

            // Settings is non-null only from this point, after _dbInterface is set, which is why
            // this subscription is made here rather than in the base constructor.
            Settings.DBPathChanged += (s, e) =>
            {
                InvalidateMetaData();
            };
        }

        protected override DBInterface _DBInterface => _dbInterface;

        public string DBPath
        {
            get => _dbPath;
            // Replaces the interface with one for the new path, so later queries go to the new
            // file.
            set
            {
                _dbPath = value;
                _dbInterface = new TestNetworkDBInterface(new TestNetworkDatabaseSettings(_dbPath));
            }
        }
    }

    /// <summary>
    /// Model and trial status are unsupported. The most recent date is still queried through the
    /// web query builder.
    /// </summary>
    internal class WebDatabaseStatus : DatabaseStatus
    {
        protected override DBInterface _DBInterface { get; } = new WebDBInterface();


        public WebDatabaseStatus()
        {
            _DBQueryBuilder = new WebDBQueryBuilder();
        }
        public override string GetModel()
        {
            throw new NotSupportedException("WebDatabases do not have a Model.");
        }
        public override bool GetTrialStatus()
        {
            throw new NotSupportedException("WebDatabases do not have a Trial Status.");
        }
        public override Version GetVersion()
        {
            // The largest possible version, so every minimum-version comparison passes for the web
            // source.
            return new Version(int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue);
        }
    }
    /// <summary>
    /// Turns rows of a block start date followed by numbered period columns into one time-stamped
    /// row per non-null cell.
    /// </summary>
    internal class BlockFormatTransformer : DataTransformer
    {
        private const int DATECOLUMNINDEX = 0;
        /// <summary>
        /// Skips leading non-digits and captures the digits that follow. For example, "Period5"
        /// gives 5, an offset of 5 × 30 = 150 minutes.
        /// </summary>
        private Regex regex = new Regex("\\D*(?<Period>\\d*)", RegexOptions.Compiled);
        private TimeSpan? GetTimeOffsetForColumn(string columnName)
        {
            Match match = regex.Match(columnName);
            if (match.Success)
                return new TimeSpan(0, 30 * int.Parse(match.Groups["Period"].Value), 0);
            return null;
        }
        /// <summary>
        /// The schema table has one row per result column. Row 0, the date column, is skipped, so
        /// the keys are result column ordinals starting at 1.
        /// </summary>
        private Dictionary<int, TimeSpan> GetTimeOffsets(DataTable schema)
        {
            int count = schema.Rows.Count;
            Dictionary<int, TimeSpan> ret = new Dictionary<int, TimeSpan>();
            for (int i = 1; i < count; i++)
            {
                string name = schema.Rows[i]["ColumnName"].ToString();
                var ts = GetTimeOffsetForColumn(name);
                if (ts.HasValue)
                    ret.Add(i, ts.Value);
            }
            return ret;
        }
        /// <summary>
        /// For example, a block starting at midnight with a value of 12.5 in a column numbered 1
        /// gives a row at 00:30 with 12.5, and a column numbered 48 lands at the next midnight.
        /// Null cells are skipped.
        /// </summary>
        public override TrendingDataTable Unpivot(IDataReader dataReader)
        {
            Dictionary<int, TimeSpan> timeOffsets = GetTimeOffsets(dataReader.GetSchemaTable());
            TrendingDataTable table = new TrendingDataTable();
            // BeginLoadData suspends notifications, index maintenance and constraints during the
            // bulk add; EndLoadData restores them.
            table.BeginLoadData();
            while (dataReader.Read())
            {
                DateTime blockStart = dataReader.GetDateTime(0);
                // Walks columns 1 to Count, relying on the offsets being keyed by consecutive
                // ordinals from 1.
                for (int colIndex = 1; colIndex <= timeOffsets.Count; colIndex++)
                {
                    DateTime time = blockStart.Add(timeOffsets[colIndex]);
                    if (!dataReader.IsDBNull(colIndex))
                        table.AddTrendingRow(time, Convert.ToDouble(dataReader.GetValue(colIndex)));
                }
            }
            table.EndLoadData();
            return table;
        }
    }
    /// <summary>
    /// GetDataTransformer always returns a new block-format transformer.
    /// </summary>
    internal abstract class DataTransformer
    {
        public static DataTransformer GetDataTransformer()
        {
            return new BlockFormatTransformer();
        }
        public abstract TrendingDataTable Unpivot(IDataReader dataReader);
    }
}
