/*
 * Builds a SQL query over the Raise5Min Price data, runs it, then filters and aggregates the rows
 * into a TrendingDataTable. RetrieveData chooses one of four query shapes from the entity's
 * PrimaryDBType, each assembled from the base class's column, date range and date mask helpers.
 * The query runs through a new NEMDataConnector. With negateMask set, rows are pruned in memory
 * against the caller's mask before PerformFullResolutionUisngAggregate reduces them to the
 * requested resolution and aggregation.
 */
using System;
using System.Data;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// Retrieves Raise5Min data for the given DatabaseEntity
    /// </summary>
    class RegionRaise5MinPriceRetriever : DataRetriever
    {
        private const string TABLENAME = "Raise5Min";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Runs once, the first time the type is used, and registers this class with DataRetriever
        /// under NRDataSet.RegionRaise5MinPrice.
        /// </summary>
        static RegionRaise5MinPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionRaise5MinPriceRetriever), NRDataSet.RegionRaise5MinPrice);
        }

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public RegionRaise5MinPriceRetriever()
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
            // With a negated mask the SQL is not narrowed by time, day, month or holiday: the
            // window becomes 00:30 on one day through 00:00 the next, with all days, all months
            // and holidays included. The caller's real mask is applied after the query, in
            // PruneSettlementDates.
            if (negateMask)
            {
                dMask = Days.All;
                eTime = new DateTime(2000, 1, 2, 0, 0, 0);
                pHoliday = PublicHoliday.Include;
                mMask = Months.All;
                sTime = new DateTime(2000, 1, 1, 0, 30, 0);
            }


            string query = "";
            // Single region: reads the Price columns for the Region_ID equal to PrimaryDBID, with
            // no grouping, so stored rows come back one per Date.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Region)
            {
                query = "SELECT [Date], ";
                query += GetColumnSelection(RegionRaise5MinPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise5Min ";        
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
                query += GetColumnSelection(RegionRaise5MinPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise5Min ";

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
                // All facilities: there is no region filter, and the averaged selection with GROUP
                // BY [Date] folds every region's row for a Date into one row.
                query = "SELECT [Date], ";
                query += GetAveragedColumnSelection(RegionRaise5MinPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM Raise5Min ";        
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
                // Aggregate state: same shape as the all-facilities branch, but PrimaryDBID is
                // matched against FacilityAggregateState. A value other than Thermal or Renewable
                // adds no region filter, so every region is averaged.
                query = "SELECT [Date], ";
                query += GetAveragedColumnSelection(COLUMNNAME, sTime, eTime);
                query += " FROM Raise5Min ";        
                query += " WHERE " + GetDateRangeCondition(startDate,endDate);

                // AGGREGATE MODIFICATION
                if (identifier.PrimaryDBID == (long)DatabaseEntity.FacilityAggregateState.Thermal)
                {
                    // Thermal keeps the regions reached from the listed Facility_IDs through
                    // Nodes; Renewable below keeps exactly the regions outside that same set.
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
                // Pruning is given the original startTime, endTime and masks, not the widened
                // copies. The cast throws InvalidCastException unless GetData returned a
                // TrendingDataTable.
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
