/*
 * Builds and runs the SQL for facility availability, where each date row holds half-hourly Avail
 * columns, then passes the result to the shared resolution step. RetrieveData chooses one of three
 * query shapes from the entity type and adds range and mask conditions through base-class helpers.
 * For a negated mask it queries everything and removes the masked settlement dates afterwards.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// This data retriever handles facility availability data.
    /// </summary>
	internal class FacilityAvailRetriever : DataRetriever
    {
        /// <summary>
        /// This is the static constructor. It causes this retriever to register itself.
        /// </summary>
		static FacilityAvailRetriever()
        {
            // Runs before the first instance is built. The base static constructor invokes each
            // concrete retriever's parameterless constructor, which triggers this registration so
            // that GetRetriever can find the type.
            Register(typeof (FacilityAvailRetriever), NRDataSet.FacilityAvail);
        }

        public override TrendingDataTable RetrieveData( DatabaseEntity identifier, 
                                                        DateTime startDate, 
														DateTime endDate,
                                                        DateTime startTime,
                                                        DateTime endTime,
                                                        Days daysMask, 
														Months monthsMask, 
                                                        PublicHoliday holTreatment, 
                                                        Resolution resolution, 
                                                        Aggregation aggregate, 
														bool negateMask)
        {
            // reset the filters if we need to negate the mask
            DateTime st = startTime;
            DateTime et = endTime;
            Days dm = daysMask;
            Months mm = monthsMask;
            PublicHoliday ph = holTreatment;
            if (negateMask == true)
            {
                // we want to have all of the data.
                dm = Days.All;
                // Gives GetColumnSelection the whole day. A 00:30 start gives startCol 30/30 = 1,
                // and an end hour of 0 keeps endCol at 48, so Avail1 to Avail48 are selected.
                et = new DateTime(2000, 01, 02, 0, 0, 0);
                // With Days.All, Months.All and Leave, DoesDateConditionExist returns false, so
                // the query gets no mask condition.
                ph = PublicHoliday.Leave;
                mm = Months.All;
                st = new DateTime(2000, 01, 01, 0, 30, 0);
            }

            // SHOULD RETURN SOMETHING LIKE													   
            // SELECT COLUMN_NAME AS period1 FROM Avail WHERE Facility_ID=114	
            // OR																	   
            // SELECT SUM(COLUMN_NAME) FROM Avail	
            string SQL = "";
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                SQL = "SELECT [Date], ";
                SQL += GetColumnSelection("Avail", st, et);
                SQL += " FROM Avail ";
                SQL = SQL + " WHERE Facility_ID = " + identifier.PrimaryDBID.ToString() + " AND " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(dm, mm, ph) == true)
                {
                    SQL = SQL + " AND " + GetDatesCondition(dm, mm, ph);
                }
                SQL += ";";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityAll)
            {
                SQL = "SELECT [Date], ";
                // Sums each period column across facilities and groups by date, giving one row per
                // date.
                SQL += GetSummedColumnSelection("Avail", st, et);
                SQL += " FROM Avail ";
                SQL = SQL + " WHERE " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(dm, mm, ph) == true)
                {
                    SQL = SQL + " AND " + GetDatesCondition(dm, mm, ph);
                }
                SQL += " GROUP BY [Date] ;";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityMainLand)
            {
                SQL = "SELECT [Date], ";
                SQL += GetSummedColumnSelection("Avail", st, et);
                SQL += " FROM Avail ";
                SQL = SQL + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // PrimaryDBID picks a fixed facility set: 0 gives IDs 1 to 5 and 1 gives ID 6. Any
                // other ID adds no facility filter, so every facility is summed.
                if (identifier.PrimaryDBID == 0)
                {
                    SQL += " AND Facility_ID IN (1, 2, 3, 4, 5) ";
                }
                else if (identifier.PrimaryDBID == 1)
                {
                    SQL += " AND Facility_ID = 6 ";
                }
                if (DoesDateConditionExist(dm, mm, ph) == true)
                {
                    SQL = SQL + " AND " + GetDatesCondition(dm, mm, ph);
                }
                SQL += " GROUP BY [Date] ;";
            }
            using (DataTable publicDropsTable = new NEMDataConnector().GetData(SQL))
            {
                // The query ignored the mask, so rows whose settlement dates fit the original
                // times, days, months and holiday treatment are removed in 30-minute steps. This
                // leaves only data outside the mask.
                if (negateMask == true)
                {
                    // trim down the table
                    PruneSettlementDates((TrendingDataTable)publicDropsTable, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }
                // Resolution and aggregation run after pruning, so pruned periods never enter the
                // aggregates. The queried table is disposed when the using block exits.
                var retTable = PerformFullResolutionUisngAggregate((TrendingDataTable)publicDropsTable, resolution, aggregate, startDate, endDate);
                return retTable;
            }
        }
    }
}
