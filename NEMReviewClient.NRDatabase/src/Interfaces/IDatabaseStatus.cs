using System;

namespace NEM_Review_Client.NRDatabase.Interfaces
{
    /// <summary>
    /// Status of one database: most recent data date, model, trial flag and version. CanConnect
    /// returns an error message along with the flag, so callers can show why a connection failed.
    /// </summary>
    public interface IDatabaseStatus
    {
        /// <summary>
        /// Gets the Most Recent Date in the DB
        /// </summary>
        /// <returns></returns>
        DateTime GetMRD();

        /// <summary>
        /// Returns the Model (i.e. Unsecure, Secure, Universal, Desktop) of this Database
        /// </summary>
        /// <returns></returns>
        string GetModel();

        /// <summary>
        /// Returns if this is a trial or fully licensed DB
        /// </summary>
        /// <returns></returns>
        bool GetTrialStatus();

        /// <summary>
        /// Returns the version (i.e. X.Y) of the database.
        /// </summary>
        /// <returns></returns>
        Version GetVersion();

        /// <summary>
        /// Returns whether this IDatabaseStatus can successful connect to the DB it references. Second value is set to the error message if cannot connect.
        /// </summary>
        /// <returns></returns>
        (bool CanConnect, string FailReason) CanConnect();
    }
}
