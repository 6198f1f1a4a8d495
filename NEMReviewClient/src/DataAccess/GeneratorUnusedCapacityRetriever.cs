/*
 * Computes unused generator capacity as a per-interval difference between the results of two other
 * retrievers, then aggregates that difference. Both inputs are fetched at trading-period
 * resolution with Mean, so the subtraction pairs matching intervals before any coarser
 * aggregation.
 */
using System;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    // Generator unused capacity (Unused)
    internal class GeneratorUnusedCapacityRetriever : GeneratorDataRetriever
    {
        static GeneratorUnusedCapacityRetriever()
        {
            Register(typeof (GeneratorUnusedCapacityRetriever), NRDataSet.GeneratorUnusedCapacity);
        }

        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, 
                                                       DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, 
                                                       Days daysMask, Months monthsMask, PublicHoliday holTreatment, 
                                                       Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            // Despite the variable names, capAvail comes from GeneratorOutputRetriever and sendOut
            // from GeneratorAvailRetriever. The Subtraction call receives the availability table
            // first and the output table second.
            var capAvail = new GeneratorOutputRetriever().RetrieveData(identifier, startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);
            var sendOut = new GeneratorAvailRetriever().RetrieveData(identifier, startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);

            var unused = PerformOperationOnTables(Operation.Subtraction, sendOut, capAvail);
            // Aggregating after subtracting means a requested maximum, for example, is taken over
            // the per-interval differences rather than over either input.
            return PerformFullResolutionUisngAggregate(unused, resolution, aggregate, startDate, endDate);
        }
    }
}
