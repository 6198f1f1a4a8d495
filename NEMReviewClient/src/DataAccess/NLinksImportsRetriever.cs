/*
 * Derives import-only interconnector flow from NLinkTransferRetriever. It keeps only negative
 * transfers, flips their sign and then aggregates the result.
 */
using System;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    // NLink import
    internal class NLinksImportsRetriever : DataRetriever
    {
        static NLinksImportsRetriever()
        {
            Register(typeof (NLinksImportsRetriever), NRDataSet.InterconnectorImportsOnly);
        }

        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            // The transfer is fetched per trading period with Mean so that each interval is
            // clamped before coarser aggregation takes place.
            var transfer = new NLinkTransferRetriever().RetrieveData(identifier, startDate, endDate, startTime, endTime,
                daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);

            foreach (TrendingRow row in transfer.Rows)
            {
                // Imports come out as non-negative magnitudes. For example, a transfer of -40
                // becomes 40, while a transfer of 120 is first set to 0 and stays 0 after
                // negation.
                if (row.Value > 0)
                    row.Value = 0;
                row.Value *= -1;
            }

            return PerformFullResolutionUisngAggregate(transfer, resolution, aggregate, startDate, endDate);
        }
    }
}
