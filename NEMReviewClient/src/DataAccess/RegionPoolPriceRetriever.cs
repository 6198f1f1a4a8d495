/*
 * Builds a trending table of PoolPrice values for a region, a facility's region, or an average
 * across regions per date. A SQL string is composed per identifier type from the base class's
 * column, date-range and date-mask helpers and executed through NEMDataConnector. If negateMask is
 * set, the rows are pruned against the caller's original mask before the base class resamples them
 * to the requested resolution and aggregation. The class registers itself in its static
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
    internal class RegionPoolPriceRetriever:DataRetriever
    {
        private const string TABLENAME = "PoolPrice";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Associates this type with NRDataSet.RegionPoolPrice. As a static constructor it runs
        /// once, on the class's first use, so no association exists before then.
        /// </summary>
        static RegionPoolPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionPoolPriceRetriever), NRDataSet.RegionPoolPrice);
        }

        

        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, NEM_Review_Client.NRDataTypes.PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime newStartTime = startTime;
            DateTime newEndTime = endTime;
            Days newDays = daysMask;
            Months newMonths = monthsMask;
            PublicHoliday newHighTreatment = holTreatment;
            // Negation widens the query to all days and months, holiday 0 and a fixed window from
            // 00:30 to the next midnight. The caller's mask is reapplied later from the unchanged
            // inputs.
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
                sql += GetColumnSelection(RegionPoolPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM PoolPrice ";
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
                sql += GetColumnSelection(RegionPoolPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM PoolPrice ";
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
                // All regions are included, and GROUP BY [Date] reduces them to one averaged row
                // per Date.
                sql = "SELECT [Date], ";
                sql += GetAveragedColumnSelection(RegionPoolPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM PoolPrice ";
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
                sql += GetAveragedColumnSelection(RegionPoolPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM PoolPrice ";
                sql = sql + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // ID 0 limits the average to regions of facilities 1 to 5, and ID 1 to the others.
                // Other IDs average every region.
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
            // The result must be a TrendingDataTable for the casts that follow. The using block
            // disposes rawData when the method returns.
            using (DataTable rawData = new NEMDataConnector().GetData(sql))
            {
                if (negateMask)
                {
                    // The caller's original mask values, not the widened ones, decide which
                    // settlement dates remain.
                    PruneSettlementDates((TrendingDataTable)rawData, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable table = PerformFullResolutionUisngAggregate(rawData, resolution, aggregate, startDate, endDate);

                return (TrendingDataTable)table;
            }
        }
    }
}
