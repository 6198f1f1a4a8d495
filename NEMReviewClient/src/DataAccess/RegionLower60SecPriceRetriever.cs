/*
 * Retrieves Lower60Sec prices as a trending table, keyed by region, by a facility's region, or
 * averaged across regions per date. RetrieveData picks a WHERE clause by identifier.PrimaryDBType
 * and adds the base class's date-range and day/month/holiday clauses. It runs the query through
 * NEMDataConnector, prunes against the caller's mask when negateMask is set, and resamples through
 * the base class's resolution step. Its static constructor registers the class with DataRetriever.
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
    internal class RegionLower60SecPriceRetriever:DataRetriever
    {
        private const string TABLENAME = "Lower60Sec";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Ties this type to NRDataSet.RegionLower60SecPrice. The constructor runs once, the first
        /// time the class is used or created, so no registration exists before that.
        /// </summary>
        static RegionLower60SecPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionLower60SecPriceRetriever), NRDataSet.RegionLower60SecPrice);
        }

        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, NEM_Review_Client.NRDataTypes.PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime newStartTime = startTime;
            DateTime newEndTime = endTime;
            Days newDays = daysMask;
            Months newMonths = monthsMask;
            PublicHoliday newHighTreatment = holTreatment;
            // When negating, the query drops the caller's day, month, holiday and time filters in
            // favour of all days and months, holiday value 0 and a fixed 00:30 to midnight window.
            // The originals are kept for the later prune.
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
                sql += GetColumnSelection(RegionLower60SecPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM Lower60Sec ";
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
                sql += GetColumnSelection(RegionLower60SecPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM Lower60Sec ";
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
                // Without a region filter, GROUP BY [Date] collapses every region's row at a Date
                // into one averaged row.
                sql = "SELECT [Date], ";
                sql += GetAveragedColumnSelection(RegionLower60SecPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM Lower60Sec ";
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
                sql += GetAveragedColumnSelection(RegionLower60SecPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM Lower60Sec ";
                sql = sql + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // ID 0 restricts the average to the regions of facilities 1 to 5, and ID 1 to all
                // other regions. Other IDs leave every region in the group.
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
            // The using block disposes rawData on return. Casting it to TrendingDataTable fails
            // with an exception if GetData returns another DataTable type.
            using (DataTable rawData = new NEMDataConnector().GetData(sql))
            {
                if (negateMask)
                {
                    // The original, unwidened mask values feed the settlement-date set, so rows
                    // outside the caller's days, months, holidays and times are checked here
                    // rather than in SQL.
                    PruneSettlementDates((TrendingDataTable)rawData, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable table = PerformFullResolutionUisngAggregate(rawData, resolution, aggregate, startDate, endDate);

                return (TrendingDataTable)table;
            }
        }
    }
}
