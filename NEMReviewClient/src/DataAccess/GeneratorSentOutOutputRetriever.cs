/*
 * Builds and runs a SQL query over SentOutGeneration for a single unit, a whole station or a
 * grouping of units, then reduces the rows to the requested resolution and aggregate. The static
 * constructor registers the class against NRDataSet.GeneratorSentOutGen. RetrieveData first
 * settles the effective time and calendar filters, then picks one of three query shapes from the
 * entity type. It runs the query through NEMDataConnector, optionally prunes dates, and finally
 * calls PerformFullResolutionUisngAggregate.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    // Generator sent out energy (SendOut_Gen)
    internal class GeneratorSentOutOutputRetriever : GeneratorDataRetriever
    {
        /// <summary>
        /// A static constructor runs before the first instance is created or a static member is
        /// used, so the Register call takes effect only from that point.
        /// </summary>
        static GeneratorSentOutOutputRetriever()
        {
            Register(typeof (GeneratorSentOutOutputRetriever), NRDataSet.GeneratorSentOutGen);
        }

        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate,
            DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment,
            Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            //variables to store time since they can be modified by negateMask
            var myStartTime = startTime;
            var myEndTime = endTime;
            var myDaysMask = daysMask;
            var myMonthsMask = monthsMask;
            var myHolTreatment = holTreatment;

            // With negateMask set, the query no longer narrows by the caller's day, month, holiday
            // or time filters: the masks become Days.All, Months.All and PublicHoliday.Leave, and
            // both times are replaced by fixed values. The caller's own filters are applied later,
            // at the PruneSettlementDates call.
            if (negateMask)
            {
                myDaysMask = Days.All;
                myEndTime = new DateTime(2000, 01, 02, 0, 0, 0);
                myHolTreatment = PublicHoliday.Leave;
                myMonthsMask = Months.All;
                myStartTime = new DateTime(2000, 01, 01, 0, 30, 0);
            }

            string strCommand;
            // Units and scheduled loads read their own rows by Unit_ID, giving one row per date
            // with nothing summed.
            if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit ||
                identifier.PrimaryDBType == DatabaseObjectTypes.ScheduledLoad)
            {
                strCommand = "SELECT [Date], ";
                strCommand += GetColumnSelection("SentOut", myStartTime, myEndTime);
                strCommand += " FROM SentOutGeneration ";

                strCommand += " WHERE Unit_ID = " + identifier.PrimaryDBID + " AND " +
                              GetDateRangeCondition(startDate, endDate);
                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }
                strCommand += ";";
            }
            else if (identifier.PrimaryDBType == DatabaseObjectTypes.GeneratorStation)
            {
                // For a station, the columns of all its units are summed per date. Units is joined
                // to find the units with this Station_ID, only participant type 3 is kept, and
                // GROUP BY [Date] collapses the units into one row a day.
                strCommand = "SELECT [Date], ";
                strCommand += GetSummedColumnSelection("SentOut", myStartTime, myEndTime);
                strCommand +=
                    " FROM SentOutGeneration INNER JOIN Units on SentOutGeneration.Unit_ID = Units.Unit_ID ";

                strCommand += " WHERE Units.Station_ID = " + identifier.PrimaryDBID + " AND " +
                              GetDateRangeCondition(startDate, endDate);

                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }

                strCommand += " AND Units.[Class-ParticipantType_ID] = 3";

                strCommand += " GROUP BY [Date] ;";
            }
            else
            {
                // Any other entity type is treated as a grouping. Units, Stations and Nodes are
                // joined so that the conditions from CreateGroupingConditions can test fields from
                // all three. The result is summed per date as in the station case.
                strCommand = "SELECT [Date], ";
                strCommand += GetSummedColumnSelection("SentOut", myStartTime, myEndTime);
                strCommand +=
                    " FROM SentOutGeneration INNER JOIN ((Units INNER JOIN Stations ON Units.Station_ID = Stations.Station_ID) INNER JOIN Nodes ON Stations.Node_ID = Nodes.Node_ID) ON SentOutGeneration.Unit_ID = Units.Unit_ID ";

                strCommand += " WHERE ";
                // The grouping conditions are placed directly after WHERE, with the date range
                // condition appended straight after them.
                strCommand += CreateGroupingConditions(identifier.EntityInformation);
                strCommand += GetDateRangeCondition(startDate, endDate);

                if (DoesDateConditionExist(myDaysMask, myMonthsMask, myHolTreatment))
                {
                    strCommand += " AND " + GetDatesCondition(myDaysMask, myMonthsMask, myHolTreatment);
                }

                strCommand += " AND Units.[Class-ParticipantType_ID] = 3";

                strCommand += " GROUP BY [Date] ;";
            }

            using (var table = new NEMDataConnector().GetData(strCommand))
            {
                // Pruning uses the original parameters, not the my* copies, so this is where rows
                // whose settlement dates fall outside the caller's mask are removed.
                if(negateMask)
                    PruneSettlementDates((TrendingDataTable)table, GetSettlementDatesThatFitMask(startDate, endDate, startTime, endTime, daysMask, monthsMask, holTreatment));

                // Converts the per-date rows into the requested resolution and aggregate over the
                // period from startDate to endDate.
                var retVal = PerformFullResolutionUisngAggregate(table, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)retVal;
            }
        }
    }
}
