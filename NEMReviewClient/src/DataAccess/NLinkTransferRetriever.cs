/*
 * Reads interconnector transfer from the NTransfer table for one interconnector and aggregates it
 * to the requested resolution. Its output is also the input to the export-only and import-only
 * retrievers. The static constructor registers the class for NRDataSet.InterconnectorFlow.
 * RetrieveData builds a query keyed by NLink_ID, runs it through NEMDataConnector, prunes when
 * negateMask is set and aggregates.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    // NLink lwr to upr transfer (Ln_l-u)
    internal class NLinkTransferRetriever : DataRetriever
    {
        static NLinkTransferRetriever()
        {
            Register(typeof (NLinkTransferRetriever), NRDataSet.InterconnectorFlow);
        }

        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            //variables to store time since they can be modified by negateMask
            var myStartTime = startTime;
            var myEndTime = endTime;
            var myDaysMask = daysMask;
            var myMonthsMask = monthsMask;
            var myHolTreatment = holTreatment;

            // With negateMask set, the query is widened to all days, months and holidays between
            // fixed times. The caller's actual filters are enforced afterwards through
            // PruneSettlementDates.
            if (negateMask)
            {
                myDaysMask = Days.All;
                myEndTime = new DateTime(2000, 01, 02, 0, 0, 0);
                myHolTreatment = PublicHoliday.Leave;
                myMonthsMask = Months.All;
                myStartTime = new DateTime(2000, 01, 01, 0, 30, 0);
            }

            string strCommand = "";
            // Only interconnector entities produce a query. Any other type passes an empty
            // strCommand to GetData.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Interconnector)
            {
                strCommand = "SELECT [Date], ";
                strCommand += GetColumnSelection("Trn", myStartTime, myEndTime);
                strCommand += " FROM NTransfer ";

                strCommand += " WHERE NLink_ID = " + identifier.PrimaryDBID + " AND " +
                              GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }
                strCommand += ";";
            }

            using (var table = new NEMDataConnector().GetData(strCommand))
            {
                // Because pruning receives the original times and masks rather than the my*
                // copies, the result matches the caller's request.
                if (negateMask)
                    PruneSettlementDates((TrendingDataTable)table, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));

                // The transfer rows are reduced to the requested resolution and aggregate over the
                // period from startDate to endDate.
                var retVal = PerformFullResolutionUisngAggregate(table, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)retVal;
            }
        }
    }
}
