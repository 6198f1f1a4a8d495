/*
 * Queries half-hourly generation columns for a unit, a station or a grouping of units, then runs
 * the rows through the shared resolution and aggregation step to return a TrendingDataTable. The
 * table and column names come from the virtual TableName and ColumnPrefix properties, which
 * String.Format inserts into the FROM clause. A subclass can point the same logic at another table
 * by overriding both properties. A negated mask widens the SQL to all dates and times and then
 * prunes the dates that fit the caller's mask.
 */
namespace NEM_Review_Client.DataAccess
{
    using System;
    using System.Data;
    using NEM_Review_Client.NRDatabase;
    using NEM_Review_Client.NRDataTypes;
    using NEM_Review_Client.NRDataTypes.InternalTables;

    class GeneratorOutputRetriever : GeneratorDataRetriever
    {
        /// <summary>
        /// 127 has seven set bits and 4095 has twelve, so after casting they select every Days and
        /// every Months flag for the widened query.
        /// </summary>
        private const int AllDays = 127;
        private const int AllMonths = 4095;

        /// <summary>
        /// Table placed in every FROM clause and used as the join qualifier; overriding it
        /// redirects all three query shapes.
        /// </summary>
        protected virtual string TableName
		{
            get
            {
                return "UnitGen";
            }
		}

        /// <summary>
        /// Base name handed to GetColumnSelection and GetSummedColumnSelection for building the
        /// time-column list.
        /// </summary>
        protected virtual string ColumnPrefix
        {
            get
            {
                return "Gen";
            }
        }

        static GeneratorOutputRetriever()
        {
            // Registers this type for GeneratorOutput; a subclass's own static constructor
            // registers the subclass separately.
            Register(typeof(GeneratorOutputRetriever), NRDataSet.GeneratorOutput);
        }

        /// <summary>
        /// Gets the generation data based on params and returns it as a TrendingDataTable
        /// </summary>
        public override NEM_Review_Client.NRDataTypes.InternalTables.TrendingDataTable RetrieveData(DatabaseEntity identifier, System.DateTime startDate, System.DateTime endDate, System.DateTime startTime, System.DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {

            // The widened real* values drive the SQL, while the untouched parameters drive the
            // later pruning.
            DateTime realStartTime = startTime;
            DateTime realEndTime = endTime;

            Days realDaysMask = daysMask;
            Months realMonthsMask = monthsMask;
            PublicHoliday realPublicHol = holTreatment;

            // Negation is done in two stages: fetch everything across a 00:30-to-midnight window
            // with no day, month or holiday filter, then remove the dates that fit the caller's
            // mask.
            if (negateMask)
            {
                realDaysMask = (Days)AllDays;
                realEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                realPublicHol = PublicHoliday.Leave;
                realMonthsMask = (Months)AllMonths;
                realStartTime = new DateTime(2000, 1, 1, 0, 30, 0); //30 mins slop factor for readings on 00:00
            }

            // Assigned again by whichever branch runs.
            string sqlCommand = "";
            //unit data
            if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit ||
                identifier.PrimaryDBType == DatabaseObjectTypes.ScheduledLoad)
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetColumnSelection(ColumnPrefix, realStartTime, realEndTime);

                // Single unit or scheduled load: one row per date for that Unit_ID, with no join
                // or grouping.
                sqlCommand += String.Format(" FROM {0} ", TableName);

                sqlCommand += " WHERE Unit_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);

                // The day, month and holiday condition is added only when DoesDateConditionExist
                // finds that the masks restrict anything.
                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                sqlCommand += ";"; 

                
            }
            //station data
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorStation)
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection(ColumnPrefix, realStartTime, realEndTime);

                // {0} appears twice, so the table name also qualifies Unit_ID in the join to
                // Units.
                sqlCommand += String.Format(" FROM {0} INNER JOIN Units ON {0}.Unit_ID = Units.Unit_ID ", TableName);

                sqlCommand += " WHERE Units.Station_ID = " + identifier.PrimaryDBID +
                    " AND " + GetDateRangeCondition(startDate, endDate);


                if (DoesDateConditionExist(realDaysMask, realMonthsMask, realPublicHol))
                {
                    sqlCommand += " AND " + GetDatesCondition(realDaysMask, realMonthsMask, realPublicHol);
                }

                // Station and group totals include only units whose Class-ParticipantType_ID is 3.
                sqlCommand += " AND Units.[Class-ParticipantType_ID] = 3";

                sqlCommand += " GROUP BY [Date] ;";
            }
            else
            {
                sqlCommand = "SELECT [Date], ";
                sqlCommand += GetSummedColumnSelection(ColumnPrefix, realStartTime, realEndTime);

                sqlCommand += String.Format(" FROM {0} INNER JOIN ((Units INNER JOIN Stations ON Units.Station_ID = Stations.Station_ID) INNER JOIN Nodes ON Stations.Node_ID = Nodes.Node_ID) ON {0}.Unit_ID = Units.Unit_ID ", TableName);
                sqlCommand += " WHERE ";
                // Concatenated between WHERE and the date range with no AND, so non-empty grouping
                // text must end with its own connector.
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
                // Prunes using the caller's original masks and times so that only the negated
                // selection is left.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)result, GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                //get the result
                DataTable returnTable = PerformFullResolutionUisngAggregate(result, resolution, aggregate, startDate, endDate);

                // Cast to TrendingDataTable, which throws if the aggregated table is some other
                // DataTable; the source table is disposed when the using block exits.
                return (TrendingDataTable)returnTable;
            }
        }
    }
}
