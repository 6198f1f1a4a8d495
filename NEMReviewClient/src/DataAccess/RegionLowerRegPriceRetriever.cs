/*
 * Loads LowerReg prices as a trending table for one region, for a facility's region, or averaged
 * over regions by date. RetrieveData chooses a region clause from identifier.PrimaryDBType,
 * appends the base class's date-range and optional date-mask clauses, and queries through
 * NEMDataConnector. Rows are pruned against the caller's mask when negateMask is set, then passed
 * to the base class for resolution and aggregation. Registration with DataRetriever happens in the
 * static constructor.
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
    internal class RegionLowerRegPriceRetriever:DataRetriever
    {
        private const string TABLENAME = "LowerReg";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Maps this type to NRDataSet.RegionLowerRegPrice. It runs once, when the class is first
        /// used, so the mapping exists only after that.
        /// </summary>
        static RegionLowerRegPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionLowerRegPriceRetriever), NRDataSet.RegionLowerRegPrice);
        }

        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, NEM_Review_Client.NRDataTypes.PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime newStartTime = startTime;
            DateTime newEndTime = endTime;
            Days newDays = daysMask;
            Months newMonths = monthsMask;
            PublicHoliday newHighTreatment = holTreatment;
            // Under negateMask the SQL is built with every day and month, holiday treatment 0 and
            // a fixed 00:30 to midnight window. The caller's real filters are applied afterwards
            // from the unchanged parameters.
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
                sql += GetColumnSelection(RegionLowerRegPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM LowerReg ";
                //Date range check added for speed
                sql = sql + " WHERE Region_ID = " + identifier.PrimaryDBID.ToString() + " AND " + GetDateRangeCondition(startDate, endDate);
                // The day, month and holiday clause is appended only when the helper reports one
                // is needed. Otherwise the WHERE ends with the date range.
                if (DoesDateConditionExist(newDays, newMonths, newHighTreatment))
                {
                    sql = sql + " AND " + GetDatesCondition(newDays, newMonths, newHighTreatment);
                }
                sql += ";";
            }
            else if(identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                sql = "SELECT [Date], ";
                sql += GetColumnSelection(RegionLowerRegPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM LowerReg ";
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
                // Averaged selection with GROUP BY [Date] merges all regions' rows at each Date
                // into one row.
                sql = "SELECT [Date], ";
                sql += GetAveragedColumnSelection(RegionLowerRegPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM LowerReg ";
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
                sql += GetAveragedColumnSelection(RegionLowerRegPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM LowerReg ";
                sql = sql + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // ID 0 averages only the regions of facilities 1 to 5, ID 1 only the remaining
                // regions, and any other ID averages all regions.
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
            // rawData must really be a TrendingDataTable for the cast below to succeed. It is
            // disposed when the using block exits on return.
            using (DataTable rawData = new NEMDataConnector().GetData(sql))
            {
                if (negateMask)
                {
                    // The original startTime, endTime, daysMask, monthsMask and holTreatment drive
                    // this prune, not the widened values used in the query.
                    PruneSettlementDates((TrendingDataTable)rawData, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable table = PerformFullResolutionUisngAggregate(rawData, resolution, aggregate, startDate, endDate);

                return (TrendingDataTable)table;
            }
        }
    }
}
