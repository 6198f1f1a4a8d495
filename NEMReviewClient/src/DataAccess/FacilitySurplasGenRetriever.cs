/*
 * Derives a surplus series for a facility by fetching its demand and its availability through
 * FacilityDemandRetriever and FacilityAvailRetriever, subtracting one table from the other, and
 * only then applying the requested resolution and aggregation. The static constructor registers it
 * under NRDataSet.FacilitySurplasGen.
 */
using System;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    class FacilitySurplasGenRetriever : DataRetriever
    {
        #region Construction and registeration
        static FacilitySurplasGenRetriever()
        {
            DataRetriever.Register(typeof(FacilitySurplasGenRetriever), NRDataSet.FacilitySurplasGen);
        }
        #endregion

        #region IDataRetriever Members

        /// <summary>
        /// Retrieves data
        /// </summary>
        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            FacilityDemandRetriever demandRetriever = new FacilityDemandRetriever();

            // Both inputs are fetched at TradingPeriod resolution as raw data with identical
            // filters and negateMask, so they share one shape before being combined.
            TrendingDataTable demandTable = demandRetriever.RetrieveData(identifier, startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.RawData, negateMask);

            FacilityAvailRetriever dataRetriever = new FacilityAvailRetriever();
            TrendingDataTable availTable = dataRetriever.RetrieveData(identifier, startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.RawData, negateMask);

            // availTable is the first operand and demandTable the second; swapping them reverses
            // the subtraction.
            TrendingDataTable resultTable = PerformOperationOnTables(Operation.Subtraction, availTable, demandTable);

            // Resolution and aggregation are applied once, to the difference, not to each input.
            return PerformFullResolutionUisngAggregate(resultTable, resolution, aggregate, startDate, endDate);
        }

        #endregion
    }
}
