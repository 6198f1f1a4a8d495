using System;

namespace NEM_Review_Client.NRDatabase.Interfaces
{
    /// <summary>
    /// Connection settings for one kind of database. DBSettings forwards DBPathChanged from any
    /// implementation, so implementations raise it after the path or connection changes.
    /// </summary>
    public interface IDatabaseSettings
    {
        /// <summary>
        /// Returns the connection string that can be used to connect 
        /// to the underlying database. Can be used directly with an OleDbConnection or BackwardsConnection
        /// </summary>
        string GetDBConnectionString();

        /// <summary>
        /// Gets the path to the underlying database. Format of the return value varies depending on the type of db
        /// </summary>
        /// <returns></returns>
        string GetDBPath();

        /// <summary>
        /// Sets the path to the underlying database, format of the input varies depending on hte type of db
        /// </summary>
        /// <param name="dbpath"></param>
        void SetDBPath(string dbpath);

        /// <summary>
        /// Event returned that indiciates whenever path/connection has changed.
        /// </summary>
        event EventHandler DBPathChanged;
    }
}
