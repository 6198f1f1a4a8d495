/*
 * Reads the cumulative price series from the CumulPrice table, shaping the query by entity type.
 * The four shapes are: one region, the regions linked to one facility, an average across all
 * regions, or an average across a subset of regions chosen by PrimaryDBID. Every branch filters by
 * date range and adds a day, month and holiday condition when DoesDateConditionExist calls for
 * one. The negateMask handling widens the query and then prunes afterwards. The resulting table
 * then goes through PerformFullResolutionUisngAggregate.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    // Cumulative (%) price threshold
    internal class RegionCumulPriceRetriever : DataRetriever
    {
        /// <summary>
        /// The table, value column and region key names are constants so that every branch builds
        /// identical names. The value column name is passed to the column-selection helpers.
        /// </summary>
        private const string TABLENAME = "CumulPrice";
        private const string COLUMNNAME = "Cumul";
        private const string IDCOLNAME = "Region_ID";

        static RegionCumulPriceRetriever()
        {
            Register(typeof (RegionCumulPriceRetriever), NRDataSet.RegionCumulPrice);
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

            // A negated mask makes the query take all days, months and holidays between fixed
            // times. PruneSettlementDates later reapplies the caller's real filters.
            if (negateMask)
            {
                myDaysMask = Days.All;
                myEndTime = new DateTime(2000, 01, 02, 0, 0, 0);
                myHolTreatment = PublicHoliday.Leave;
                myMonthsMask = Months.All;
                myStartTime = new DateTime(2000, 01, 01, 0, 30, 0);
            }

            string strCommand = "";
            // For a region, rows are selected directly by Region_ID with no grouping, giving one
            // row per date.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Region)
            {
                strCommand = "SELECT [Date], ";
                strCommand += GetColumnSelection(COLUMNNAME, myStartTime, myEndTime);
                strCommand += " FROM " + TABLENAME + " ";

                strCommand += " WHERE " + IDCOLNAME + " = " + identifier.PrimaryDBID + " AND " +
                              GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }
                strCommand += ";";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                // For a facility, the subquery follows Facilities.Node_ID to Nodes and takes the
                // Region_ID found there. Rows are not grouped, so if the subquery yields several
                // regions, each contributes its own rows for a date.
                strCommand = "SELECT [Date], ";
                strCommand += GetColumnSelection(COLUMNNAME, myStartTime, myEndTime);
                strCommand += " FROM " + TABLENAME + " ";
                strCommand += " WHERE " + IDCOLNAME + " IN " + "(SELECT " + IDCOLNAME +
                              " FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID " +
                              "WHERE Facilities.Facility_ID = " + identifier.PrimaryDBID + " ) " + " AND " +
                              GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }
                strCommand += ";";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityAll)
            {
                // FacilityAll applies no region filter. GetAveragedColumnSelection together with
                // GROUP BY [Date] averages every region's row for a date into a single row.
                strCommand = "SELECT [Date], ";
                strCommand += GetAveragedColumnSelection(COLUMNNAME, myStartTime, myEndTime);
                strCommand += " FROM " + TABLENAME + " ";

                strCommand += " WHERE " + GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }

                strCommand += " GROUP BY [Date] ;";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityMainLand)
            {
                strCommand = "SELECT [Date], ";
                strCommand += GetAveragedColumnSelection(COLUMNNAME, myStartTime, myEndTime);
                strCommand += " FROM " + TABLENAME + " ";

                strCommand += " WHERE " + GetDateRangeCondition(startDate, endDate);

                // A PrimaryDBID of 0 keeps only regions reached through the listed facility IDs,
                // and 1 keeps the regions outside them. Any other value adds no region filter, so
                // the result averages all regions exactly as FacilityAll does.
                if (identifier.PrimaryDBID == 0)
                {
                    strCommand +=
                        " AND Region_ID IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facility_ID IN (1, 2, 3, 4, 5))";
                }
                else if (identifier.PrimaryDBID == 1)
                {
                    strCommand +=
                        " AND Region_ID NOT IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facility_ID IN (1, 2, 3, 4, 5)) ";
                }

                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }

                // The GROUP BY is required because the averaged column selection produces one
                // value per date from many region rows.
                strCommand += " GROUP BY [Date] ;";
            }

            // When the entity type matches none of the four branches, strCommand stays empty when
            // it is passed to GetData.
            using (var table = new NEMDataConnector().GetData(strCommand))
            {
                // Pruning receives the caller's unmodified filters, so only dates fitting the
                // original mask remain before aggregation.
                if (negateMask)
                    PruneSettlementDates((TrendingDataTable)table,
                        GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask,
                            holTreatment));

                // The per-date rows are converted into the requested resolution and aggregate over
                // the period from startDate to endDate.
                var retVal = PerformFullResolutionUisngAggregate(table, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)retVal;
            }
        }
    }
}
