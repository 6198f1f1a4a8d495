/*
 * Builds one SQL query against the Raise60SecDemand table for a single facility, for all
 * facilities summed, or for a fixed mainland group, runs it, and hands the rows to the base class
 * for resolution and aggregation. The static constructor registers the type with DataRetriever
 * under NRDataSet.FacilityRaise60SecReq. When negateMask is set, the query is widened to every
 * day, month and holiday over a whole-day time span, and the caller's own filters are applied
 * afterwards through PruneSettlementDates. Without it, the day, month and holiday masks go
 * straight into the WHERE clause.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    class FacilityRaise60SecDemandRetriever : DataRetriever
    {
        #region Construction and registeration
        /// <summary>
        /// C# runs a static constructor once, before the first instance is created or a static
        /// member is used, so this registration happens only after something touches the type.
        /// </summary>
        static FacilityRaise60SecDemandRetriever()
        {
            DataRetriever.Register(typeof(FacilityRaise60SecDemandRetriever), NRDataSet.FacilityRaise60SecReq);
        }
        #endregion

        #region IDataRetriever Members

        /// <summary>
        /// Retrieves data
        /// </summary>
        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            // Working copies of the time and mask filters; the originals are kept unchanged
            // because the negated path still needs them after the query.
            DateTime retrieveStartTime = startTime;
            DateTime retrieveEndTime = endTime;

            Days retrieveDaysMask = daysMask;
            Months retrieveMonthsMask = monthsMask;
            PublicHoliday retrieveHolTreatment = holTreatment;

            // With a negated mask, SQL is asked for everything in the date range: all days, all
            // twelve months, holidays left in, and the span from 00:30 on one day to midnight
            // after it.
            if (negateMask)
            {
                retrieveDaysMask = Days.All;
                retrieveEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                retrieveHolTreatment = PublicHoliday.Leave;
                retrieveMonthsMask = Months.January | Months.February | Months.March | Months.April | Months.May | Months.June | Months.July | Months.August | Months.September | Months.October | Months.November | Months.December;
                retrieveStartTime = new DateTime(2000, 1, 1, 0, 30, 0);
            }

            // Stays empty when PrimaryDBType matches none of the three branches below.
            string queryStr = "";

            if (identifier.PrimaryDBType == NRDataTypes.DatabaseObjectTypes.Facility)
            {
                // Single facility: its own Demand columns, unsummed, so no GROUP BY is added.
                queryStr = "SELECT [Date], ";
                queryStr += GetColumnSelection("Demand", retrieveStartTime, retrieveEndTime);
                queryStr += " FROM Raise60SecDemand ";
                queryStr = queryStr + " WHERE Facility_ID = " + identifier.PrimaryDBID.ToString() + " AND " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment))
                {
                    queryStr = queryStr + " AND " + GetDatesCondition(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment);
                }
                queryStr += ";";
            }
            else if (identifier.PrimaryDBType == NRDataTypes.DatabaseObjectTypes.FacilityAll)
            {
                // All facilities: Demand columns are summed and grouped by [Date], giving one
                // total row per date across every facility in the table.
                queryStr = "SELECT [Date], ";
                queryStr += GetSummedColumnSelection("Demand", retrieveStartTime, retrieveEndTime);
                queryStr += " FROM Raise60SecDemand ";
                queryStr = queryStr + " WHERE " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment))
                {
                    queryStr = queryStr + " AND " + GetDatesCondition(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment);
                }
                queryStr += " GROUP BY [Date] ;";

            }
            else if (identifier.PrimaryDBType == NRDataTypes.DatabaseObjectTypes.FacilityMainLand)
            {
                queryStr = "SELECT [Date], ";
                queryStr += GetSummedColumnSelection("Demand", retrieveStartTime, retrieveEndTime);
                queryStr += " FROM Raise60SecDemand ";
                queryStr = queryStr + " WHERE " + GetDateRangeCondition(startDate, endDate);

                // The Facility_ID filter depends on PrimaryDBID; an ID that is neither Club nor
                // LoadShedding adds no filter, so the sum covers every facility, as in the branch
                // above.
                if (identifier.PrimaryDBID == (long)ComplexEntityEnums.DUID.Club)
                {
                    queryStr += " AND Facility_ID IN (1, 2, 3, 4, 5) ";
                }
                else if (identifier.PrimaryDBID == (long)ComplexEntityEnums.DUID.LoadShedding)
                {
                    queryStr += " AND Facility_ID = 6 ";
                }

                if (DoesDateConditionExist(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment))
                {
                    queryStr = queryStr + " AND " + GetDatesCondition(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment);
                }
                queryStr += " GROUP BY [Date] ;";
            }

            // The casts to TrendingDataTable below need GetData to return that type; a plain
            // DataTable would throw InvalidCastException.
            using (DataTable queryResult = new NEMDataConnector().GetData(queryStr))
            {
                if (negateMask)
                {
                    // Pruning is given the caller's original times and masks, not the widened
                    // retrieve copies, so the negated selection is decided here instead of in SQL.
                    PruneSettlementDates((TrendingDataTable)queryResult, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                // Resolution and aggregation run after any pruning, over whatever rows remain.
                DataTable workingTable = PerformFullResolutionUisngAggregate(queryResult, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)workingTable;
            }
        }

        #endregion
    }
}
