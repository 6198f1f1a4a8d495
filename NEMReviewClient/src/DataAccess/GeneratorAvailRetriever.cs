/*
 * Reads generator availability from UnitAvail for one unit, for a whole station, or for a group of
 * units described by the identifier's entity information, then passes the rows to the base class
 * for resolution and aggregation. Station and group results sum the Avail columns per [Date] and
 * keep only units whose Class-ParticipantType_ID is 3. Group filters come from
 * CreateGroupingConditions in GeneratorDataRetriever. With negateMask set, the SQL fetches every
 * day, month and holiday over a whole-day span, and the caller's masks are applied afterwards by
 * PruneSettlementDates.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    class GeneratorAvailRetriever : GeneratorDataRetriever
    {
        #region Construction and registeration
        /// <summary>
        /// C# runs this static constructor once, before the type is first used, so registration
        /// only happens once something references the type.
        /// </summary>
        static GeneratorAvailRetriever()
        {
            DataRetriever.Register(typeof(GeneratorAvailRetriever), NRDataSet.GeneratorAvailability);
        }
        #endregion

        #region IDataRetriever Members

        /// <summary>
        /// Retrieves data
        /// </summary>
        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            // Copies that may be widened; the caller's values are still needed for pruning after
            // the query.
            DateTime retrieveStartTime = startTime;
            DateTime retrieveEndTime = endTime;

            Days retrieveDaysMask = daysMask;
            Months retrieveMonthsMask = monthsMask;
            PublicHoliday retrieveHolTreatment = holTreatment;

            // Negated mask: SQL covers all days, months and holidays from 00:30 through the next
            // midnight, leaving the real filtering to later code.
            if (negateMask)
            {
                retrieveDaysMask = Days.All;
                retrieveEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                retrieveHolTreatment = PublicHoliday.Leave;
                retrieveMonthsMask = Months.January | Months.February | Months.March | Months.April | Months.May | Months.June | Months.July | Months.August | Months.September | Months.October | Months.November | Months.December;
                retrieveStartTime = new DateTime(2000, 1, 1, 0, 30, 0);
            }

            string queryStr = "";

            // One unit: filtered by Unit_ID alone, with no participant-type filter and no summing.
            if (identifier.PrimaryDBType == NRDataTypes.DatabaseObjectTypes.GeneratorUnit)
            {
                queryStr = "SELECT [Date], ";
                queryStr += GetColumnSelection("Avail", retrieveStartTime, retrieveEndTime);
                queryStr += " FROM UnitAvail ";
                queryStr = queryStr + " WHERE Unit_ID = " + identifier.PrimaryDBID.ToString() + " AND " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment))
                {
                    queryStr = queryStr + " AND " + GetDatesCondition(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment);
                }
                queryStr += ";";
            }
            else if (identifier.PrimaryDBType == NRDataTypes.DatabaseObjectTypes.GeneratorStation)
            {
                // Whole station: Units is joined so rows can be matched on Station_ID; Avail
                // values are summed per date.
                queryStr = "SELECT [Date], ";
                queryStr += GetSummedColumnSelection("Avail", retrieveStartTime, retrieveEndTime);
                queryStr += " FROM UnitAvail INNER JOIN Units ON UnitAvail.Unit_ID = Units.Unit_ID ";
                queryStr = queryStr + " WHERE Units.Station_ID = " + identifier.PrimaryDBID.ToString() + " AND " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment))
                {
                    queryStr = queryStr + " AND " + GetDatesCondition(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment);
                }
                // This filter and the GROUP BY follow every WHERE condition; the GROUP BY must
                // stay last.
                queryStr += " AND Units.[Class-ParticipantType_ID] = 3";
                queryStr += " GROUP BY [Date] ;";

            }
            else
            {
                // Every other type, including ScheduledLoad, lands here; Units, Stations and Nodes
                // are joined because grouping conditions may test columns of any of them.
                queryStr = "SELECT [Date], ";
                queryStr += GetSummedColumnSelection("Avail", retrieveStartTime, retrieveEndTime);
                queryStr += " FROM UnitAvail INNER JOIN ((Units INNER JOIN Stations ON Units.Station_ID = Stations.Station_ID) INNER JOIN Nodes ON Stations.Node_ID = Nodes.Node_ID) ON UnitAvail.Unit_ID = Units.Unit_ID ";
                queryStr += " WHERE ";
                // Each grouping condition ends in " AND ", so the date range appended next closes
                // the last one; with no conditions, WHERE leads straight into the date range.
                queryStr += CreateGroupingConditions(identifier.EntityInformation);
                queryStr += GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment))
                {
                    queryStr = queryStr + " AND " + GetDatesCondition(retrieveDaysMask, retrieveMonthsMask, retrieveHolTreatment);
                }
                queryStr += " AND Units.[Class-ParticipantType_ID] = 3";
                queryStr += " GROUP BY [Date] ;";
            }

            // The TrendingDataTable casts need GetData to return that type, or
            // InvalidCastException is thrown.
            using (DataTable queryResult = new NEMDataConnector().GetData(queryStr))
            {
                if (negateMask)
                {
                    // Pruning gets the caller's original times and masks, not the widened copies.
                    PruneSettlementDates((TrendingDataTable)queryResult, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable workingTable = PerformFullResolutionUisngAggregate(queryResult, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)workingTable;
            }
        }

        #endregion
    }
}
