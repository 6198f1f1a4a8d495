/*
 * Builds SQL over the Revenue table for a unit, a station or a grouping of units, runs it, and
 * returns the rows aggregated to the requested resolution as a TrendingDataTable. The identifier's
 * primary type chooses among a direct per-unit read, a per-date sum over a station's units, and a
 * per-date sum over units selected through joined Stations and Nodes. With negateMask, the day,
 * month, holiday and time filters are widened in SQL, and excluded settlement dates are removed
 * from the fetched table afterwards.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    class GeneratorRevenueRetriever : GeneratorDataRetriever
    {
        /// <summary>
        /// All seven Days bits (binary 1111111) and all twelve Months bits (2^12 - 1), used to open
        /// up the query when negating.
        /// </summary>
        private const int AllDays = 127;
        private const int AllMonths = 4095;

        static GeneratorRevenueRetriever()
        {
            // Registers this type for the GeneratorRevenue data set when the type is first used.
            Register(typeof(GeneratorRevenueRetriever), NRDataSet.GeneratorRevenue);
        }


        #region Overrides
        /// <summary>
        /// Gets the revenue data based on params and returns it as a TrendingDataTable
        /// </summary>
        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(
            DatabaseEntity identifier, System.DateTime startDate, System.DateTime endDate,
            System.DateTime startTime, System.DateTime endTime, Days daysMask,
            Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {

           // The caller's arguments are copied so that negation can widen these copies, while the
           // originals still describe the mask for pruning.
           DateTime realStartTime = startTime;
            DateTime realEndTime = endTime;

            Days realDaysMask = daysMask;
            Months realMonthsMask = monthsMask;
            PublicHoliday realPublicHol = holTreatment;

            // A negated mask cannot be written as a WHERE filter here, so the query covers every
            // day and month and the 00:30-to-midnight window, and pruning applies the mask.
            if (negateMask)
            {
                realDaysMask = (Days) AllDays;
                realEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                realPublicHol = PublicHoliday.Leave;
                realMonthsMask = (Months) AllMonths;
                realStartTime = new DateTime(2000, 1, 1, 0, 30, 0); //30 mins slop factor for readings on 00:00

            }
            
            string sqlCommand;
            //unit data
            if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit ||
                identifier.PrimaryDBType == DatabaseObjectTypes.ScheduledLoad)
            {
                // One unit or scheduled load: its Revenue columns per date, with no summing.
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetColumnSelection("Revenue", realStartTime, realEndTime);

                sqlCommand += " FROM Revenue ";

                sqlCommand += " WHERE Unit_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);

                // DoesDateConditionExist decides whether the masks narrow anything; if they do
                // not, no date condition is added.
                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += ";";
            }
            //station data
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorStation)
            {
                // Station: Revenue columns are summed over all of the station's units for each
                // [Date].
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection("Revenue", realStartTime, realEndTime);

                sqlCommand += " FROM Revenue INNER JOIN Units on Revenue.Unit_ID = Units.Unit_ID ";

                sqlCommand += " WHERE Units.Station_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);


                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }
                // Only units with Class-ParticipantType_ID 3 count toward station and group sums.
                sqlCommand += " AND Units.[Class-ParticipantType_ID] = 3";
                sqlCommand += " GROUP BY [Date] ;";
            }
            else
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection("Revenue", realStartTime, realEndTime);

                sqlCommand += " FROM Revenue INNER JOIN ((Units INNER JOIN Stations ON Units.Station_ID = Stations.Station_ID) INNER JOIN Nodes ON Stations.Node_ID = Nodes.Node_ID) ON Revenue.Unit_ID = Units.Unit_ID ";
                sqlCommand += " WHERE ";
                // This text sits directly before the date range with no AND, so it must end in its
                // own connector when it is not empty.
                sqlCommand += CreateGroupingConditions(identifier.EntityInformation);
                sqlCommand += GetDateRangeCondition(startDate, endDate);
                

                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += " AND Units.[Class-ParticipantType_ID] = 3";

                sqlCommand += " GROUP BY [Date] ;";

            }

            using (DataTable result = new NEMDataConnector().GetData(sqlCommand))
            {
                // Settlement dates that fit the caller's original masks and times are pruned from
                // the widened result.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)result, GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                //get the result
                DataTable returnTable = PerformFullResolutionUisngAggregate(result, resolution, aggregate, startDate, endDate);

                // The cast requires the aggregated table to be a TrendingDataTable; the fetched
                // table is disposed on leaving the using block.
                return (TrendingDataTable)returnTable;
            }
        }

        #endregion
    }
}
