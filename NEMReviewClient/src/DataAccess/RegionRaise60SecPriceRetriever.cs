/*
 * Queries the Raise60Sec table's Price values for one region, a facility's region or an average
 * over regions, and returns them as an aggregated TrendingDataTable. RetrieveData chooses the SQL
 * shape from PrimaryDBType and builds it with the base class helpers for columns, date range and
 * date masks. The query runs on a new NEMDataConnector. Under negateMask, unwanted settlement
 * dates are removed in memory before PerformFullResolutionUisngAggregate applies the resolution
 * and aggregation.
 */
using System;
using System.Data;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// Retrieves Raise60Sec data for the given DatabaseEntity
    /// </summary>
    class RegionRaise60SecPriceRetriever : DataRetriever
    {
        private const string TABLENAME = "Raise60Sec";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Executes once, when the type is first touched, and registers this retriever with
        /// DataRetriever for NRDataSet.RegionRaise60SecPrice.
        /// </summary>
        static RegionRaise60SecPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionRaise60SecPriceRetriever), NRDataSet.RegionRaise60SecPrice);
        }

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public RegionRaise60SecPriceRetriever()
        {
        }

        /// <summary>
        /// Derived class overrides the base "RetrieveData" method
        /// </summary>
        public override TrendingDataTable RetrieveData(DatabaseEntity identifier,
            DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime,
            Days daysMask, Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime sTime = startTime;
            DateTime eTime = endTime;
            Days dMask = daysMask;
            Months mMask = monthsMask;
            PublicHoliday pHoliday = holTreatment;
            // A negated mask widens the SQL to an unfiltered day: the window runs from 00:30 to
            // 00:00 of the following day, with every day and month and with holidays included. The
            // caller's own mask is enforced afterwards, by PruneSettlementDates.
            if (negateMask)
            {
                dMask = Days.All;
                eTime = new DateTime(2000, 1, 2, 0, 0, 0);
                pHoliday = PublicHoliday.Include;
                mMask = Months.All;
                sTime = new DateTime(2000, 1, 1, 0, 30, 0);
            }


            string query = "";
            // Region: selects raw Price columns where Region_ID equals PrimaryDBID. There is no
            // GROUP BY, so rows keep their stored Date granularity.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Region)
            {
                query = "SELECT [Date], ";
                query += GetColumnSelection(RegionRaise60SecPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise60Sec ";        
                query += " WHERE Region_ID = " + identifier.PrimaryDBID + " AND " + GetDateRangeCondition(startDate,endDate);

                if (DoesDateConditionExist(dMask,mMask,  pHoliday)) 
                {
                   query += " AND " + GetDatesCondition(dMask, mMask, pHoliday);
                }

                query += ";";
            }

            else if (identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                query = "SELECT [Date], ";
                query += GetColumnSelection(RegionRaise60SecPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise60Sec ";

                query += " WHERE Region_ID IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facilities.Facility_ID = " + identifier.PrimaryDBID + " ) ";
                query += " AND " + GetDateRangeCondition(startDate, endDate);

                if (DoesDateConditionExist(dMask, mMask, pHoliday))
                {
                    query += " AND " + GetDatesCondition(dMask, mMask, pHoliday);
                }

                query += ";";
            }

            else if(identifier.PrimaryDBType == DatabaseObjectTypes.FacilityAll)
            {
                query = "SELECT [Date], ";
                query += GetAveragedColumnSelection(RegionRaise60SecPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise60Sec ";        
                query += " WHERE " + GetDateRangeCondition(startDate,endDate);

                if (DoesDateConditionExist(dMask,mMask,  pHoliday)) 
                {
                   query += " AND " + GetDatesCondition(dMask, mMask, pHoliday);
                }

                query += " GROUP BY [Date] ;";
            }
            
            //
            //  Perform for the given aggregate state 
            //
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityMainLand) 
            {
                query = "SELECT [Date], ";
                query += GetAveragedColumnSelection(COLUMNNAME, sTime, eTime);
                query += " FROM Raise60Sec ";        
                query += " WHERE " + GetDateRangeCondition(startDate,endDate);

                // AGGREGATE MODIFICATION
                if (identifier.PrimaryDBID == (long)DatabaseEntity.FacilityAggregateState.Thermal)
                {
                    // Thermal restricts to regions linked to the listed Facility_IDs, and
                    // Renewable uses NOT IN on the identical subquery, so the two sets never
                    // overlap.
                    query += " AND Region_ID IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facility_ID IN (1, 2, 3, 4, 5))";
                }
                else if (identifier.PrimaryDBID == (long)DatabaseEntity.FacilityAggregateState.Renewable)
                {
                    query += " AND Region_ID NOT IN (SELECT Region_ID FROM Nodes INNER JOIN Facilities ON Nodes.Node_ID = Facilities.Node_ID WHERE Facility_ID IN (1, 2, 3, 4, 5)) ";
                }

                if (DoesDateConditionExist(dMask,mMask,  pHoliday)) 
                {
                   query += " AND " + GetDatesCondition(dMask, mMask, pHoliday);
                }

                query += " GROUP BY [Date] ;";
            }



            NEMDataConnector conn = new NEMDataConnector();
            using (DataTable dt = conn.GetData(query))
            {
                // The caller's unmodified times and masks are passed here, not the widened copies.
                // The cast throws if GetData returned a DataTable that is not a TrendingDataTable.
                if (negateMask)
                {
                    // If the negated mask is being used, prune unwanted dates from table
                    PruneSettlementDates((TrendingDataTable)dt, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                // perform the aggregation
                DataTable agg = PerformFullResolutionUisngAggregate(dt, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)agg;
            }
        }
    }
}
