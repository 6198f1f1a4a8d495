/*
 * Reads the Lower5MinDemand table and turns its rows into a TrendingDataTable at the requested
 * resolution and aggregate. The branch chosen by identifier.PrimaryDBType decides between one
 * facility's rows, a per-date sum over all facilities, or a per-date sum over a fixed facility
 * group. Date-range and mask conditions come from the DataRetriever helpers, and NEMDataConnector
 * executes the SQL. Negated masks are handled by pruning after the fetch, then
 * PerformFullResolutionUisngAggregate shapes the output. The static constructor registers the
 * class for NRDataSet.FacilityLower5MinReq.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    internal class FacilityLower5MinDemandRetriever : DataRetriever
    {
        #region Static

        /// <summary>
        /// This runs once per application domain, when the class is first instantiated or a static
        /// member is touched; until then the DataRetriever registry holds no entry for this data
        /// set.
        /// </summary>
        static FacilityLower5MinDemandRetriever()
        {
            DataRetriever.Register(typeof(FacilityLower5MinDemandRetriever), NRDataSet.FacilityLower5MinReq);
        }


        #endregion

        #region Methods

        #region Public


        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            #region If the mask is negated store the original masks and set them to full (well include everything) times

            DateTime originalStart = startTime;
            DateTime originalEnd = endTime;
            Days originalDaysMask = daysMask;
            Months originalMonthsMask = monthsMask;
            PublicHoliday originalHolTreatment = holTreatment;

            // With negateMask the copies used to build SQL are widened to every day, month,
            // holiday and a fixed time span, so the query returns the unmasked superset. The
            // unchanged parameters carry the real mask to PruneSettlementDates.
            if (negateMask)
            {
                originalDaysMask = Days.All;
                originalEnd = new DateTime(2000, 1, 2, 0, 0, 0);
                originalHolTreatment = PublicHoliday.Include;
                originalMonthsMask = Months.All;
                originalStart = new DateTime(2000, 1, 1, 0, 30, 0);
            }

            #endregion

            
            string query = "";
            // The facility ID is appended as a number, and no GROUP BY is used, so rows are
            // returned per stored record.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.Facility)
            {
                query = "SELECT [Date], ";
                query += GetColumnSelection("Demand", originalStart, originalEnd);
                query += " FROM Lower5MinDemand ";
                query += " WHERE Facility_ID = " + identifier.PrimaryDBID.ToString()
                                   + " AND " + GetDateRangeCondition(startDate, endDate);

                // The date condition is appended only when DoesDateConditionExist returns true;
                // otherwise the WHERE clause holds just the facility and date range.
                if (DoesDateConditionExist(originalDaysMask, originalMonthsMask, originalHolTreatment))
                {
                    query += " AND " + GetDatesCondition(originalDaysMask, originalMonthsMask, originalHolTreatment);
                }

                query += ";";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityAll)
            {
                query = "SELECT [Date], ";
                query += GetSummedColumnSelection("Demand", originalStart, originalEnd);
                query += " FROM Lower5MinDemand ";
                query += " WHERE " + GetDateRangeCondition(startDate, endDate);

                if (DoesDateConditionExist(originalDaysMask, originalMonthsMask, originalHolTreatment))
                {
                    query += " AND " + GetDatesCondition(originalDaysMask, originalMonthsMask, originalHolTreatment);
                }

                query += " GROUP BY [Date] ;";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.FacilityMainLand)
            {
                query = "SELECT [Date], ";
                query += GetSummedColumnSelection("Demand", originalStart, originalEnd);
                query += " FROM Lower5MinDemand ";
                query += " WHERE " + GetDateRangeCondition(startDate, endDate);
                
                // ID 0 sums facilities 1 through 5, and ID 1 sums facility 6 alone. Other IDs
                // leave the facility unfiltered, so every facility is summed.
                if (identifier.PrimaryDBID == 0)
                {
                    query += " AND Facility_ID IN (1, 2, 3, 4, 5) ";
                }
                else if (identifier.PrimaryDBID == 1)
                {
                    query += " AND Facility_ID = 6 ";
                }

                if (DoesDateConditionExist(originalDaysMask, originalMonthsMask, originalHolTreatment))
                {
                    query += " AND " + GetDatesCondition(originalDaysMask, originalMonthsMask, originalHolTreatment);
                }                
                    
                query += " GROUP BY [Date] ;";
            }

            NEMDataConnector nem = new NEMDataConnector();
            using (DataTable intGen = nem.GetData(query))
            {
                if (negateMask)
                {
                    // Masking happens here instead of in SQL when negated, using the caller's real
                    // startTime, endTime, daysMask, monthsMask and holTreatment.
                    PruneSettlementDates((TrendingDataTable)intGen, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));
                } 
                
                // Aggregation runs after pruning, so dates removed above never reach the
                // aggregate.
                DataTable retVal = PerformFullResolutionUisngAggregate(intGen, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)retVal;
            }
        }

        #endregion

        #endregion
    }
}
