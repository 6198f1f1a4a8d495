/*
 * Wraps one database-settings object, either built for a given database type or supplied by the
 * caller, and exposes its connection string and path as properties. It re-raises the inner
 * object's path-changed event as its own, so listeners can subscribe on this wrapper without
 * holding the inner settings.
 */
using System;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDatabase.Interfaces;

namespace NEM_Review_Client.NRDatabase
{
    public class DBSettings
    {
        #region Instance Variables

        /// <summary>
        /// Set once in either constructor and never replaced, so the event hookup made there stays
        /// valid for the wrapper's lifetime.
        /// </summary>
        protected IDatabaseSettings _DatabaseSettings;

        #endregion Instance Variables

        public DBSettings(DatabaseType dbtype)
        {
            // Only Network and Web have settings classes; any other enum value throws before the
            // event hookup runs.
            switch (dbtype)
            {
                case DatabaseType.Network:
                    _DatabaseSettings = new NetworkDatabaseSettings();
                    break;
                case DatabaseType.Web:
                    _DatabaseSettings = new WebDatabaseSettings();
                    break;
                default:
                    throw new ArgumentException(string.Format("Invalid DatabaseType specified b. Type was: {0}.", dbtype.ToString()), "dbtype");
            }
            //hookup event
            _DatabaseSettings.DBPathChanged += (s, e) => DBPathChanged?.Invoke(s, e);
        }

        public DBSettings(IDatabaseSettings settings)
        {
            // A null argument makes the event hookup on the next line throw a
            // NullReferenceException.
            _DatabaseSettings = settings;
            //hookup event
            _DatabaseSettings.DBPathChanged += (s, e) => DBPathChanged?.Invoke(s, e);
        }

        #region Properties

        public string DBConnectionString
        {
            get => _DatabaseSettings.GetDBConnectionString();
        }

        public string DBPath
        {
            get => _DatabaseSettings.GetDBPath();
            set => _DatabaseSettings.SetDBPath(value);
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// The sender passed on is the inner settings object, not this wrapper.
        /// </summary>
        public event EventHandler DBPathChanged;

        #endregion Events
    }
}
