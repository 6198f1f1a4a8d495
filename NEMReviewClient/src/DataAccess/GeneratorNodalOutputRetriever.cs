/*
 * Reads nodal generation from the NodalGeneration1 table and returns it as a TrendingDataTable
 * after resolution and aggregation. The identifier's primary type chooses the query: one unit or
 * scheduled load read directly, a station whose units are summed per date, or a wider grouping
 * built by joining Units, Stations and Nodes. A negated mask widens the query to every day, month
 * and time column, then removes the matching settlement dates from the fetched rows before
 * aggregating.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.DataAccess
{
    class GeneratorNodalOutputRetriever : GeneratorDataRetriever
    {
        /// <summary>
        /// Binary 1111111, one bit for each of the seven Days flags; used only when negateMask
        /// widens the query.
        /// </summary>
        private const int AllDays = 127;
        /// <summary>
        /// Twelve set bits, one for each Months flag.
        /// </summary>
        private const int AllMonths = 4095;

        static GeneratorNodalOutputRetriever()
        {
            // Registers this type for the GeneratorNodalGen data set when the type is first used.
            Register(typeof(GeneratorNodalOutputRetriever), NRDataSet.GeneratorNodalGen);
        }


        #region Overrides
        /// <summary>
        /// Gets the nodal output data based on params and returns it as a TrendingDataTable
        /// </summary>
        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(
            DatabaseEntity identifier, System.DateTime startDate, System.DateTime endDate,
            System.DateTime startTime, System.DateTime endTime, Days daysMask,
            Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {

           // The caller's startTime, endTime and masks stay unchanged for the later call to
           // GetSettlementDatesThatFitMask; only these copies can be widened.
           DateTime realStartTime = startTime;
            DateTime realEndTime = endTime;

            Days realDaysMask = daysMask;
            Months realMonthsMask = monthsMask;
            PublicHoliday realPublicHol = holTreatment;

            // The widened values make the SQL return every date and the 00:30-to-midnight time
            // window, so the negated selection is applied by PruneSettlementDates instead of SQL.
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
                // Unit or scheduled-load case: plain NodalGen columns for one Unit_ID, with no
                // summing and no class filter.
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetColumnSelection("NodalGen", realStartTime, realEndTime);

                sqlCommand += " FROM NodalGeneration1 ";

                sqlCommand += " WHERE Unit_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);

                // The date condition is appended only when DoesDateConditionExist says the masks
                // narrow the dates.
                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += ";"; 

                
            }
            //station data
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorStation)
            {
                // Station case: NodalGen columns are summed over every unit with this Station_ID
                // and grouped by [Date].
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection("NodalGen", realStartTime, realEndTime);

                sqlCommand += " FROM NodalGeneration1 INNER JOIN Units on NodalGeneration1.Unit_ID = Units.Unit_ID ";

                sqlCommand += " WHERE Units.Station_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);


                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                // Unlike the other generator retrievers, this one filters on Class-NEMMCOClass_ID
                // rather than Class-ParticipantType_ID; only units with the value 3 are summed.
                sqlCommand += " AND Units.[Class-NEMMCOClass_ID] = 3";

                sqlCommand += " GROUP BY [Date] ;";
            }
            else
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection("NodalGen", realStartTime, realEndTime);

                sqlCommand += " FROM NodalGeneration1 INNER JOIN ((Units INNER JOIN Stations ON Units.Station_ID = Stations.Station_ID) INNER JOIN Nodes ON Stations.Node_ID = Nodes.Node_ID) ON NodalGeneration1.Unit_ID = Units.Unit_ID ";
                sqlCommand += " WHERE ";
                // The grouping text goes directly between WHERE and the date range, so any
                // non-empty result must carry its own trailing AND.
                sqlCommand += CreateGroupingConditions(identifier.EntityInformation);
                sqlCommand += GetDateRangeCondition(startDate, endDate);
                

                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += " AND Units.[Class-NEMMCOClass_ID] = 3";

                sqlCommand += " GROUP BY [Date] ;";

            }

            using (DataTable result = new NEMDataConnector().GetData(sqlCommand))
            {
                // The original arguments go to GetSettlementDatesThatFitMask, and the dates it
                // returns are pruned from the widened result.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)result, GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                //get the result
                DataTable returnTable = PerformFullResolutionUisngAggregate(result, resolution, aggregate, startDate, endDate);

                // The result table is disposed when the using block ends; the cast fails if the
                // aggregated table is not a TrendingDataTable.
                return (TrendingDataTable)returnTable;
            }
        }

        #endregion
    }
}
