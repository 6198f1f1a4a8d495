/*
 * Fetches Lower5Min prices as a trending table for one region, for a facility's region, or for
 * several regions grouped by date. RetrieveData builds one SQL string from the base class's
 * column, date-range and date-mask helpers, runs it through NEMDataConnector, and optionally
 * prunes the rows against the caller's mask. It then hands the rows to the base class's resolution
 * and aggregation step. Callers reach the class through the registration in its static
 * constructor.
 */
using System;
using System.Data;
using NEM_Review_Client;
using NEM_Review_Client.NRDataTypes;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;


namespace NEM_Review_Client.DataAccess
{
    internal class RegionLower5MinPriceRetriever:DataRetriever
    {
        private const string TABLENAME = "Lower5Min";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Links this type to NRDataSet.RegionLower5MinPrice. A static constructor runs once,
        /// before the type is first used, so the registration happens only after something touches
        /// the class.
        /// </summary>
        static RegionLower5MinPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionLower5MinPriceRetriever), NRDataSet.RegionLower5MinPrice);
        }

        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, NEM_Review_Client.NRDataTypes.PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime newStartTime = startTime;
            DateTime newEndTime = endTime;
            Days newDays = daysMask;
            Months newMonths = monthsMask;
            PublicHoliday newHighTreatment = holTreatment;
            // With negateMask set, the SQL uses every day and month, holiday treatment 0 and a
            // fixed window from 00:30 to the next midnight. The caller's own filters are applied
            // later by the prune step, which uses the untouched originals.
            if (negateMask==true)
            {
                newDays = Days.All;
                newEndTime = new DateTime(2000,1,2,0,0,0);
                newHighTreatment = 0;
                newMonths = Months.All;
                newStartTime = new DateTime(2000,1,1,0,30,0); 
            }

            string sql = "";

            if(identifier.PrimaryDBType == DatabaseObjectTypes.Region)
            {
                sql = "SELECT [Date], ";
                sql += GetColumnSelection(RegionLower5MinPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM Lower5Min ";
                //Date range check added for speed
                sql = sql + " WHERE Region_ID = " + identifier.PrimaryDBID.ToString() + " AND " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(newDays, newMonths, newHighTreatment))
                {
                    sql = sql + " AND " + GetDatesCondition(newDays, newMonths, newHighTreatment);
                }
                sql += ";";
            }
            else if(identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                sql = "SELECT [Date], ";
                sql += GetColumnSelection(RegionLower5MinPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM Lower5Min ";
                //Date range check added for speed
                sql = sql + " WHERE Region_ID IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facilities.Facility_ID = " + identifier.PrimaryDBID.ToString() + " ) " + " AND " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(newDays, newMonths, newHighTreatment))
                {
                    sql = sql + " AND " + GetDatesCondition(newDays, newMonths, newHighTreatment);
                }
                sql += ";";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityAll)
            {
                // No region filter is applied here. The averaged selection plus GROUP BY [Date]
                // turns the rows of all regions sharing a Date into one row; for example, five
                // regions with a row at one Date give a single row.
                sql = "SELECT [Date], ";
                sql += GetAveragedColumnSelection(RegionLower5MinPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM Lower5Min ";
                sql = sql + " WHERE " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(newDays, newMonths, newHighTreatment))
                {
                    sql = sql + " AND " + GetDatesCondition(newDays, newMonths, newHighTreatment);
                }
                sql += " GROUP BY [Date] ;";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityMainLand)
            {
                sql = "SELECT [Date], ";
                sql += GetAveragedColumnSelection(RegionLower5MinPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM Lower5Min ";
                sql = sql + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // PrimaryDBID 0 keeps the regions reached from facilities 1 to 5, and 1 keeps
                // every other region. Any other ID adds no region filter.
                if (identifier.PrimaryDBID == 0)
                    sql += " AND Region_ID IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facility_ID IN (1, 2, 3, 4, 5))";
                else if (identifier.PrimaryDBID == 1)
                    sql += " AND Region_ID NOT IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facility_ID IN (1, 2, 3, 4, 5)) ";

                if (DoesDateConditionExist(newDays, newMonths, newHighTreatment))
                {
                    sql = sql + " AND " + GetDatesCondition(newDays, newMonths, newHighTreatment);
                }
                sql += " GROUP BY [Date] ;";
            }
            // The result is cast to TrendingDataTable below, so at run time it must be one or the
            // cast throws. The using block disposes rawData when the method returns.
            using (DataTable rawData = new NEMDataConnector().GetData(sql))
            {
                if (negateMask)
                {
                    // The mask dates come from the original startTime, endTime, daysMask,
                    // monthsMask and holTreatment, not the widened values used in the SQL.
                    PruneSettlementDates((TrendingDataTable)rawData, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable table = PerformFullResolutionUisngAggregate(rawData, resolution, aggregate, startDate, endDate);

                return (TrendingDataTable)table;
            }
        }
    }
}
