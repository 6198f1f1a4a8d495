/*
 * Specialises FacilityDemandRetriever to read the RegionMeteredDemand table with MeteredDemand
 * columns, and registers itself for NRDataSet.RegionMeteredDemand.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.DataAccess
{
    internal class FacilityMeteredDemandRetriever : FacilityDemandRetriever
    {
        protected override string TableName
        {
            get { return "RegionMeteredDemand"; }
        }

        protected override string ColumnPrefix
        {
            get { return "MeteredDemand"; }
        }

        #region Static

        static FacilityMeteredDemandRetriever()
        {
            DataRetriever.Register(typeof(FacilityMeteredDemandRetriever), NRDataSet.RegionMeteredDemand);
        }

        #endregion

    }
}
