/*
 * Derives export-only interconnector flow from NLinkTransferRetriever by clamping negative
 * transfers to zero, then aggregates the result as requested.
 */
using System;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    // NLink export
    internal class NLinkExportsRetriever : DataRetriever
    {
        static NLinkExportsRetriever()
        {
            Register(typeof (NLinkExportsRetriever), NRDataSet.InterconnectorExportsOnly);
        }

        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            // The transfer is fetched as trading-period means so that clamping acts on each
            // interval before any coarser aggregation.
            var transfer = new NLinkTransferRetriever().RetrieveData(identifier, startDate, endDate, startTime, endTime,
                daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, Aggregation.Mean, negateMask);

            foreach (TrendingRow row in transfer.Rows)
            {
                // Clamping before aggregating stops opposite flows from cancelling. For example,
                // transfers of 100 and -100 become 100 and 0, which gives a mean export of 50
                // instead of 0.
                if (row.Value < 0)
                    row.Value = 0;
            }

            return PerformFullResolutionUisngAggregate(transfer, resolution, aggregate, startDate, endDate);
        }
    }
}
