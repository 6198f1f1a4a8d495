/*
 * Computes a facility's demand as a percentage of its availability. It fetches demand and
 * availability tables from two other retrievers and combines them with the shared percentage
 * operation. For the mean aggregate, both inputs are fetched at the requested resolution. For
 * other aggregates, the percentage is taken per trading period first and then rolled up.
 */
using System;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    internal class FacilityPercentRetriever : DataRetriever
    {
        #region Static
        
        static FacilityPercentRetriever()
        {
            // Runs once, before the type is first used, and maps the FacilityPercentDemand data
            // set to this retriever in the base class.
            DataRetriever.Register(typeof(FacilityPercentRetriever), NRDataSet.FacilityPercentDemand);
        }


        #endregion

        #region Methods

        #region Public


        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, 
            DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, 
            Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, 
            bool negateMask)
        {
            // Average is passed straight to both retrievers, so each side is averaged before the
            // percentage is taken.
            if (aggregate == Aggregation.Mean)
            {
                TrendingDataTable demand = new FacilityDemandRetriever().RetrieveData(identifier, 
                    startDate, endDate, startTime, endTime, daysMask, monthsMask, 
                    holTreatment, resolution, aggregate, negateMask);

                TrendingDataTable avail = new FacilityAvailRetriever().RetrieveData(identifier, 
                    startDate, endDate, startTime, endTime, daysMask, monthsMask, 
                    holTreatment, resolution, aggregate, negateMask);

                return DataRetriever.PerformOperationOnTables(Operation.Percentage, demand, avail);
            }
            else
            {
                // Other aggregates, such as a maximum, fetch both sides as trading-period means so
                // the percentage is computed per period. The maximum of demand divided by the
                // maximum of availability is generally not the maximum percentage.
                TrendingDataTable demand = new FacilityDemandRetriever().RetrieveData(identifier,
                    startDate, endDate, startTime, endTime, daysMask, monthsMask,
                    holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);

                TrendingDataTable avail = new FacilityAvailRetriever().RetrieveData(identifier,
                    startDate, endDate, startTime, endTime, daysMask, monthsMask,
                    holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);

                TrendingDataTable op = DataRetriever.PerformOperationOnTables(Operation.Percentage, demand, avail);
                // The per-period percentages are then aggregated with the caller's resolution and
                // aggregate over the requested date range.
                return DataRetriever.PerformFullResolutionUisngAggregate(op, resolution, aggregate, startDate, endDate);
            }
        }

        #endregion

        #endregion
    }
}
