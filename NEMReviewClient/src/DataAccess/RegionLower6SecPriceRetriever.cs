/*
 * Reads Lower6Sec prices into a trending table for a region, a facility's region, or an average
 * over regions per date. One SQL string is assembled per identifier type from the base class's
 * column and date helpers and run through NEMDataConnector. When negateMask is set, the result is
 * pruned against the caller's own day, month, holiday and time mask. The rows then go to the base
 * class for resolution and aggregation. The static constructor registers the class.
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
    internal class RegionLower6SecPriceRetriever:DataRetriever
    {
        private const string TABLENAME = "Lower6Sec";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Registers this type against NRDataSet.RegionLower6SecPrice. The static constructor runs
        /// once, on first use of the class, so registration waits until then.
        /// </summary>
        static RegionLower6SecPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionLower6SecPriceRetriever), NRDataSet.RegionLower6SecPrice);
        }

        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, NEM_Review_Client.NRDataTypes.PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime newStartTime = startTime;
            DateTime newEndTime = endTime;
            Days newDays = daysMask;
            Months newMonths = monthsMask;
            PublicHoliday newHighTreatment = holTreatment;
            // Negation swaps the caller's filters for all days and months, holiday 0 and a fixed
            // window from 00:30 to midnight the next day. This keeps the SQL from applying them;
            // the originals survive for the prune step.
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
                sql += GetColumnSelection(RegionLower6SecPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM Lower6Sec ";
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
                sql += GetColumnSelection(RegionLower6SecPriceRetriever.COLUMNNAME, newStartTime,newEndTime);
                sql += " FROM Lower6Sec ";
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
                // Rows from all regions are averaged per Date by the averaged column selection and
                // GROUP BY [Date]; for example, five region rows at one Date become one row.
                sql = "SELECT [Date], ";
                sql += GetAveragedColumnSelection(RegionLower6SecPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM Lower6Sec ";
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
                sql += GetAveragedColumnSelection(RegionLower6SecPriceRetriever.COLUMNNAME, newStartTime, newEndTime);
                sql += " FROM Lower6Sec ";
                sql = sql + " WHERE " + GetDateRangeCondition(startDate, endDate);
                // With ID 0 only the regions of facilities 1 to 5 are averaged, and with ID 1 only
                // the rest. With any other ID every region is averaged.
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
            // The cast below requires GetData to hand back a TrendingDataTable. The using block
            // disposes rawData as the method returns.
            using (DataTable rawData = new NEMDataConnector().GetData(sql))
            {
                if (negateMask)
                {
                    // The settlement-date set is computed from the caller's original parameters,
                    // not the widened ones the SQL used.
                    PruneSettlementDates((TrendingDataTable)rawData, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable table = PerformFullResolutionUisngAggregate(rawData, resolution, aggregate, startDate, endDate);

                return (TrendingDataTable)table;
            }
        }
    }
}
