/*
 * Reports the state of the network database at a given path. Each property forwards to a
 * TestNetworkDatabaseStatus built in the constructor. Nothing is cached: every read of MRD, Model,
 * IsTrial, Version or CanConnect calls the underlying method again, so each read reflects the
 * current DBPath.
 */
using System;

namespace NEM_Review_Client.NRDatabase
{
    public class TestDBStatus
    {
        private TestNetworkDatabaseStatus _DatabaseStatus;

        public TestDBStatus(string dbPath)
        {
            _DatabaseStatus = new TestNetworkDatabaseStatus(dbPath);
        }

        #region Properties

        public string DBPath
        {
            get => _DatabaseStatus.DBPath;
            set => _DatabaseStatus.DBPath = value;
        }

        public DateTime MRD => _DatabaseStatus.GetMRD();

        public string Model => _DatabaseStatus.GetModel();

        public bool IsTrial => _DatabaseStatus.GetTrialStatus();

        public Version Version => _DatabaseStatus.GetVersion();

        public (bool CanConnect, string ErrorMsg) CanConnect => _DatabaseStatus.CanConnect();

        #endregion Properties
    }
}
