/*
 * Retrieves RaiseReg Price data for a region, for the region of a facility, or as an average
 * across regions, and returns it aggregated as a TrendingDataTable. RetrieveData builds one of
 * four SQL forms, chosen by PrimaryDBType, from the base class column, date range and date mask
 * helpers. A new NEMDataConnector runs the query. With negateMask, rows are pruned against the
 * caller's mask before PerformFullResolutionUisngAggregate sets the resolution and aggregate.
 */
using System;
using System.Data;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// Retrieves RaiseReg data for the given DatabaseEntity
    /// </summary>
    class RegionRaiseRegPriceRetriever : DataRetriever
    {
        private const string TABLENAME = "RaiseReg";
        private const string COLUMNNAME = "Price";
        private const string IDCOLNAME = "Region_ID";

        /// <summary>
        /// Called once, on first use of the type, to register this class with DataRetriever for
        /// NRDataSet.RegionRaiseRegPrice.
        /// </summary>
        static RegionRaiseRegPriceRetriever()
        {
            DataRetriever.Register(typeof(RegionRaiseRegPriceRetriever), NRDataSet.RegionRaiseRegPrice);
        }

        /// <summary>
        /// Empty Constructor
        /// </summary>
        public RegionRaiseRegPriceRetriever()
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
            // When the mask is negated, the SQL is built without restriction: a window from 00:30
            // to 00:00 the next day, all days, all months and holidays included. The caller's
            // intended mask is applied later, in PruneSettlementDates.
            if (negateMask)
            {
                dMask = Days.All;
                eTime = new DateTime(2000, 1, 2, 0, 0, 0);
                pHoliday = PublicHoliday.Include;
                mMask = Months.All;
                sTime = new DateTime(2000, 1, 1, 0, 30, 0);
            }


            string query = "";
            // Region: raw Price columns filtered by Region_ID = PrimaryDBID. Without GROUP BY,
            // rows return at their stored Date level.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Region)
            {
                query = "SELECT [Date], ";
                query += GetColumnSelection(RegionRaiseRegPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM RaiseReg ";        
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
                query += GetColumnSelection(RegionRaiseRegPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM RaiseReg ";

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
                query += GetAveragedColumnSelection(RegionRaiseRegPriceRetriever.COLUMNNAME, sTime, eTime);
                query += " FROM RaiseReg ";        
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
                query += " FROM RaiseReg ";        
                query += " WHERE " + GetDateRangeCondition(startDate,endDate);

                // AGGREGATE MODIFICATION
                if (identifier.PrimaryDBID == (long)DatabaseEntity.FacilityAggregateState.Thermal)
                {
                    // Thermal limits the rows to regions linked to the listed Facility_IDs via
                    // Nodes; Renewable, below, limits them to the remaining regions.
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
                // Pruning uses the caller's original times and masks rather than the widened ones.
                // The cast throws unless GetData returned a TrendingDataTable.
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
