/*
 * Computes a generator utilisation ratio by dividing the table from GeneratorOutputRetriever by
 * the table from GeneratorAvailRetriever. Whether the division happens before or after aggregation
 * depends on the requested aggregate.
 */
using System;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    // Generator [sent out] utilisation level (Util)
    internal class GeneratorUtilRetriever : GeneratorDataRetriever
    {
        static GeneratorUtilRetriever()
        {
            Register(typeof (GeneratorUtilRetriever), NRDataSet.GeneratorUtilization);
        }

        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            // For Mean or RawData, both inputs are fetched already at the requested resolution and
            // aggregate and are divided directly, with no further aggregation step.
            if (aggregate == Aggregation.Mean || aggregate == Aggregation.RawData)
            {
                var output = new GeneratorOutputRetriever().RetrieveData(identifier, startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment,
                    resolution, aggregate, negateMask);
                var avail = new GeneratorAvailRetriever().RetrieveData(identifier, startDate, endDate, startTime,
                    endTime, daysMask, monthsMask, holTreatment, resolution, aggregate, negateMask);

                var retVal = PerformOperationOnTables(Operation.Division, output, avail);
                return retVal;
            }
            else
            {
                // For any other aggregate, the ratio is taken per trading period first and
                // aggregated afterwards. Aggregating each input separately would change the
                // result. For example, outputs of 50 and 90 over availabilities of 100 and 200
                // give ratios of 0.5 and 0.45, so the maximum is 0.5. The maximum output over the
                // maximum availability would instead be 90/200 = 0.45.
                var output = new GeneratorOutputRetriever().RetrieveData(identifier, startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment,
                      Resolution.TradingPeriod, Aggregation.Mean, negateMask);
                var avail = new GeneratorAvailRetriever().RetrieveData(identifier, startDate, endDate, startTime,
                    endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);

                var longterm = PerformOperationOnTables(Operation.Division, output, avail);
                return PerformFullResolutionUisngAggregate(longterm, resolution, aggregate, startDate, endDate);
            }
        }
    }
}
