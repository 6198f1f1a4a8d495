/*
 * Produces an aggregated TrendingDataTable of Raise6Sec Price data for a region, for a facility's
 * region, or averaged over regions. RetrieveData picks the query form by PrimaryDBType and
 * composes it from base class helpers that supply columns, date range and date conditions. The
 * query runs on a new NEMDataConnector. If negateMask is true, rows outside the caller's mask are
 * pruned in memory, and PerformFullResolutionUisngAggregate then applies resolution and
 * aggregation.
 */
using System;
using System.Data;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// Retrieves Raise6Sec data for the given DatabaseEntity
    /// </summary>
    class RegionRaise6SecPriceRetriever : DataRetriever
    {
        private const string TABLENAME = "Raise6Sec";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Registers the class with DataRetriever as the handler for
        /// NRDataSet.RegionRaise6SecPrice; a static constructor does this once, on first use of the
        /// type.
        /// </summary>
        static RegionRaise6SecPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionRaise6SecPriceRetriever), NRDataSet.RegionRaise6SecPrice);
        }

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public RegionRaise6SecPriceRetriever()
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
            // For a negated mask the SQL is left broad: times span 00:30 to the next day's 00:00,
            // all days and months are allowed and holidays are included. Narrowing to the caller's
            // mask happens in PruneSettlementDates after the query.
            if (negateMask)
            {
                dMask = Days.All;
                eTime = new DateTime(2000, 1, 2, 0, 0, 0);
                pHoliday = PublicHoliday.Include;
                mMask = Months.All;
                sTime = new DateTime(2000, 1, 1, 0, 30, 0);
            }


            string query = "";
            // Region: Price columns for the one Region_ID equal to PrimaryDBID. There is no
            // grouping, so each stored Date row is returned unchanged.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Region)
            {
                query = "SELECT [Date], ";
                query += GetColumnSelection(RegionRaise6SecPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise6Sec ";        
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
                query += GetColumnSelection(RegionRaise6SecPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise6Sec ";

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
                query += GetAveragedColumnSelection(RegionRaise6SecPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise6Sec ";        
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
                query += " FROM Raise6Sec ";        
                query += " WHERE " + GetDateRangeCondition(startDate,endDate);

                // AGGREGATE MODIFICATION
                if (identifier.PrimaryDBID == (long)DatabaseEntity.FacilityAggregateState.Thermal)
                {
                    // Thermal takes the regions of the listed Facility_IDs via Nodes, and
                    // Renewable takes every region not in that set, so together they cover all
                    // regions.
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
                // Only here are the caller's original startTime, endTime and masks used. The cast
                // assumes GetData produced a TrendingDataTable and throws InvalidCastException if
                // it did not.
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
