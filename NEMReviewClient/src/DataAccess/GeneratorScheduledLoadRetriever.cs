/*
 * Reads the Gen columns of the UnitGen table for a single unit or scheduled load and returns them
 * as a TrendingDataTable after the shared resolution and aggregation step. It has no station or
 * grouping branch, so only identifiers of those two primary types build a query. When negateMask
 * is set, the SQL is widened to all dates and to the 00:30-to-midnight window, and dates that fit
 * the caller's mask are pruned afterwards.
 */
namespace NEM_Review_Client.DataAccess
{
    using System;
    using System.Data;
    using NEM_Review_Client.NRDatabase;
    using NEM_Review_Client.NRDataTypes;
    using NEM_Review_Client.NRDataTypes.InternalTables;

    class GeneratorScheduledLoadRetriever : GeneratorDataRetriever
    {
        /// <summary>
        /// Seven and twelve set bits, so the casts select every Days and every Months flag.
        /// </summary>
        private const int AllDays = 127;
        private const int AllMonths = 4095;

        static GeneratorScheduledLoadRetriever()
        {
            // Registers this type for the GeneratorScheduledLoad data set when the type is first
            // used.
            Register(typeof(GeneratorScheduledLoadRetriever), NRDataSet.GeneratorScheduledLoad);
        }

        /// <summary>
        /// Gets the scheduled load data based on params and returns it as a TrendingDataTable
        /// </summary>
        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, System.DateTime startDate, System.DateTime endDate, System.DateTime startTime, System.DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {

            DateTime realStartTime = startTime;
            DateTime realEndTime = endTime;

            Days realDaysMask = daysMask;
            Months realMonthsMask = monthsMask;
            PublicHoliday realPublicHol = holTreatment;

            // Widening keeps the SQL unfiltered so that pruning can apply the negated mask after
            // the fetch.
            if (negateMask)
            {
                realDaysMask = (Days)AllDays;
                realEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                realPublicHol = PublicHoliday.Leave;
                realMonthsMask = (Months)AllMonths;
                realStartTime = new DateTime(2000, 1, 1, 0, 30, 0); //30 mins slop factor for readings on 00:00
            }

            string sqlCommand = "";
            //unit data
            if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit ||
                identifier.PrimaryDBType == DatabaseObjectTypes.ScheduledLoad)
            {
                sqlCommand = "SELECT [Date], ";
                // Uses the same table and column prefix as GeneratorOutputRetriever's defaults,
                // filtered to one Unit_ID.
                sqlCommand += GetColumnSelection("Gen", realStartTime, realEndTime);

                sqlCommand += String.Format(" FROM UnitGen ");

                sqlCommand += " WHERE Unit_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);

                // A date condition is added only when DoesDateConditionExist finds that the masks
                // restrict anything.
                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += ";";
            }
            using (DataTable result = new NEMDataConnector().GetData(sqlCommand))
            {
                // Pruning uses the caller's original arguments, not the widened copies.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)result, GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                //get the result
                DataTable returnTable = PerformFullResolutionUisngAggregate(result, resolution, aggregate, startDate, endDate);

                // The cast throws if the aggregated table is not a TrendingDataTable; the fetched
                // table is disposed when the using block ends.
                return (TrendingDataTable)returnTable;
            }
        }
    }
}
