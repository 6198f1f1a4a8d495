/*
 * Fetches per-unit energy-use readings from the EnergyUse table and returns them as a
 * TrendingDataTable at the requested resolution and aggregation. RetrieveData picks one of three
 * SQL shapes from the identifier's primary type: a single unit or scheduled load read directly, a
 * station summed over its units, or any other grouping summed over units joined through Stations
 * and Nodes. When negateMask is set, the SQL filters are widened, and the unwanted settlement
 * dates are removed after the fetch.
 */
namespace NEM_Review_Client.DataAccess
{
    using System;
    using System.Data;
    using NEM_Review_Client.NRDatabase;
    using NEM_Review_Client.NRDataTypes;
    using NEM_Review_Client.NRDataTypes.InternalTables;

    class GeneratorEnergyUseRetriever : GeneratorDataRetriever
    {
        /// <summary>
        /// 127 is binary 1111111, seven set bits, so the cast to Days turns on every day flag when
        /// negateMask widens the query.
        /// </summary>
        private const int AllDays = 127;
        /// <summary>
        /// 4095 is 2^12 - 1, twelve set bits, so the cast to Months covers every month.
        /// </summary>
        private const int AllMonths = 4095;

        static GeneratorEnergyUseRetriever()
        {
            // Binds this type to the GeneratorEnergyBurn data set; the static constructor runs
            // once, before the type is first used.
            Register(typeof(GeneratorEnergyUseRetriever), NRDataSet.GeneratorEnergyBurn);
        }

        /// <summary>
        /// Gets the energy use data based on params and returns it as a TrendingDataTable
        /// </summary>
        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, System.DateTime startDate, System.DateTime endDate, System.DateTime startTime, System.DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {

            // Only the real* copies feed the SQL, while the caller's original values are kept for
            // the pruning step after the fetch.
            DateTime realStartTime = startTime;
            DateTime realEndTime = endTime;

            Days realDaysMask = daysMask;
            Months realMonthsMask = monthsMask;
            PublicHoliday realPublicHol = holTreatment;

            // For a negated mask the WHERE clause must not filter, so days, months and holidays
            // are opened up and the time window runs from 00:30 to the next midnight; the mask is
            // applied later by dropping dates.
            if (negateMask)
            {
                realDaysMask = (Days)AllDays;
                realEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                realPublicHol = PublicHoliday.Leave;
                realMonthsMask = (Months)AllMonths;
                realStartTime = new DateTime(2000, 1, 1, 0, 30, 0); //30 mins slop factor for readings on 00:00
            }

            string sqlCommand;
            //unit data
            if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit ||
                identifier.PrimaryDBType == DatabaseObjectTypes.ScheduledLoad)
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetColumnSelection("Energy", realStartTime, realEndTime);

                sqlCommand += " FROM EnergyUse ";

                sqlCommand += " WHERE Unit_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);

              

                // The date condition is added only when DoesDateConditionExist finds that the
                // possibly widened masks restrict something.
                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += ";";



            }
            //station data
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorStation)
            {
                // For a station, each column is summed over the station's units, and GROUP BY
                // gives one row per [Date].
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection("Energy", realStartTime, realEndTime);

                sqlCommand += " FROM EnergyUse INNER JOIN Units on EnergyUse.Unit_ID = Units.Unit_ID ";

                sqlCommand += " WHERE Units.Station_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);


                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                // Station and group totals include only units with Class-ParticipantType_ID 3; the
                // single-unit query has no such filter.
                sqlCommand += " AND Units.[Class-ParticipantType_ID] = 3";

                sqlCommand += " GROUP BY [Date] ;";
            }
            else
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection("Energy", realStartTime, realEndTime);

                sqlCommand += " FROM EnergyUse INNER JOIN ((Units INNER JOIN Stations ON Units.Station_ID = Stations.Station_ID) INNER JOIN Nodes ON Stations.Node_ID = Nodes.Node_ID) ON EnergyUse.Unit_ID = Units.Unit_ID ";
                sqlCommand += " WHERE ";
                // This text is joined straight to WHERE and to the date range with no AND in
                // between, so when it is not empty it must end with its own connector.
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
                // Pruning uses the caller's original times and masks, not the widened ones, to
                // choose which settlement dates to drop from the fetched rows.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)result, GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                //get the result
                DataTable returnTable = PerformFullResolutionUisngAggregate(result, resolution, aggregate, startDate, endDate);

                // The cast throws InvalidCastException if the aggregation step returns a table
                // that is not a TrendingDataTable.
                return (TrendingDataTable)returnTable;
            }
        }
    }
}
