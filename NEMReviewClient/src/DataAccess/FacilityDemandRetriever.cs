/*
 * Builds and runs the SQL for facility demand and passes the result to the shared resolution and
 * aggregation step. The table and column prefix come from virtual properties, so overriding them
 * sends the same queries to other half-hourly tables. RetrieveData selects one facility's columns
 * or sums them across facilities. With a negated mask it queries every period and date, then
 * removes the rows that fit the caller's mask.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// This data retriever handles facility demand data.
    /// </summary>
	internal class FacilityDemandRetriever : DataRetriever
    {
        /// <summary>
        /// The name of the table from which to retrieve data
        /// </summary>
        protected virtual string TableName
        {
            // Inserted with String.Format into each FROM clause.
            get
            {
                return "Demand";
            }
        }
        /// <summary>
        /// The prefix of the columns to use for retrieving data
        /// </summary>
        protected virtual string ColumnPrefix
        {
            // Joined to the numbers startCol to endCol, so the columns read are Demand1, Demand2
            // and so on, each aliased as PeriodN.
            get
            {
                return "Demand";
            }
        }

        /// <summary>
        /// This is the static constructor for this type of data retriever
        /// </summary>
        static FacilityDemandRetriever()
        {
            // Triggered when the base static constructor constructs this type by reflection. It
            // maps NRDataSet.FacilityDemand to this type for GetRetriever.
            Register(typeof(FacilityDemandRetriever), NRDataSet.FacilityDemand);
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
            if (negateMask==true)
            {
                // we want to have all of the data.
                dm = Days.All;
                // An end hour of 0 means end of day to the column helpers. Together with the 00:30
                // start it selects periods 1 to 48, and the All/All/Leave masks add no date
                // condition.
                et = new DateTime(2000, 01, 02, 0, 0, 0);
                ph = PublicHoliday.Leave;
                mm = Months.All;
                st = new DateTime(2000, 01, 01, 0, 30, 0);
            }

            // SHOULD RETURN SOMETHING LIKE													   
            // SELECT Period1 FROM Demand WHERE Facility_ID=114	
            // OR																	   
            // SELECT SUM(Period1) FROM Demand	
            string SQL = "";
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                SQL = "SELECT [Date], ";
                SQL += GetColumnSelection(ColumnPrefix, st, et);
                SQL += String.Format(" FROM {0} ", TableName);
                // The facility ID is appended as text, and the date range is inclusive at both
                // ends through GetDateRangeCondition.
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
                // Each period becomes SUM(DemandN) AS PeriodN, and the GROUP BY [Date] gives one
                // summed row per date.
                SQL += GetSummedColumnSelection(ColumnPrefix, st, et);
                SQL += String.Format(" FROM {0} ", TableName);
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
                SQL += GetSummedColumnSelection(ColumnPrefix, st, et);
                SQL += String.Format(" FROM {0} ", TableName);
                SQL = SQL + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // ID 0 restricts the sum to facilities 1 to 5 and ID 1 to facility 6. Other IDs
                // fall through with no facility filter.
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
                // The original, unreset times and masks are used here, so the rows they describe
                // are pruned and only data outside the mask remains.
                if (negateMask == true)
                {
                    // trim down the table
                    PruneSettlementDates((TrendingDataTable)publicDropsTable, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }
                // Resolving runs last so it sees only the pruned rows. The fetched table is
                // disposed when the using block ends.
                var resolvedTable = PerformFullResolutionUisngAggregate((TrendingDataTable)publicDropsTable, resolution, aggregate, startDate, endDate);
                return resolvedTable;
            }
        }
    }
}
