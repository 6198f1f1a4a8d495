using System;
using System.Data;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using System.Collections.Generic;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// Counts outages by turning each unit's half-hourly availability into 1 and 0.5 markers and
    /// summing the units.
    /// </summary>
    class GeneratorNoOfOutagesRetriever : GeneratorDataRetriever
    {
        private const int AllDays = 127;
        private const int AllMonths = 4095;

        static GeneratorNoOfOutagesRetriever()
        {
            Register(typeof(GeneratorNoOfOutagesRetriever), NRDataSet.GeneratorNoOfFullOutages);
        }


        #region Overrides

        /// <summary>
        /// Builds the result from per-unit availability tables rather than from its own SQL, so the
        /// real* values are not used further on.
        /// </summary>
        public override TrendingDataTable RetrieveData(DatabaseEntity identifier, DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, Days daysMask, Months monthsMask, PublicHoliday holTreatment, Resolution resolution, Aggregation aggregate, bool negateMask)
        {
            DateTime realStartTime = startTime;
            DateTime realEndTime = endTime;

            Days realDaysMask = daysMask;
            Months realMonthsMask = monthsMask;
            PublicHoliday realPublicHol = holTreatment;

            if (negateMask)
            {
                realDaysMask = (Days)AllDays;
                realEndTime = new DateTime(2000, 1, 2, 0, 0, 0);
                realPublicHol = PublicHoliday.Exclude;
                realMonthsMask = (Months)AllMonths;
                realStartTime = new DateTime(2000, 1, 1, 0, 30, 0); //30 mins slop factor for readings on 00:00
            }

            // 1. For each individual unit from the set of requested entities,
            // 2. source its availability data.
            // 3. rewrite the availability data as 1 0.5 pairs.
            // 4. convert all to 1 0.5 pairs and collect into list.

            List<TrendingDataTable> aggregatedAvail = new List<TrendingDataTable>();
            NEMDataConnector ndc = new NEMDataConnector();

            // Each unit is fetched separately so that the marker rewrite sees one unit's own
            // sequence of availability values.
            foreach (int unitId in ndc.GetUnitsInDBEntity(identifier))
            {
                DatabaseObject key = new DatabaseObject(unitId, "", DatabaseObjectTypes.GeneratorUnit);
                List<DatabaseObject> list = new List<DatabaseObject>();
                list.Add(key);

                DatabaseEntity unitEntity = new DatabaseEntity(list, DatabaseObjectTypes.GeneratorUnit);
                GeneratorAvailRetriever gendRetriever = new GeneratorAvailRetriever();

                // Availability is always fetched at half-hour resolution with Average aggregation,
                // so the rewrite works on raw slots, and the caller's resolution is applied only
                // at the end.
                TrendingDataTable unitUsageHours = gendRetriever.RetrieveData(unitEntity, startDate, 
                    endDate, startTime, endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, 
                    Aggregation.Mean, negateMask);

                //Now make the table ones and 0.5s
                for (int j = 0; j < unitUsageHours.Rows.Count - 1; j++)
                {
                    TrendingRow currentRow = (TrendingRow)unitUsageHours.Rows[j];
                    TrendingRow nextRow = (TrendingRow)unitUsageHours.Rows[j+1];
                    bool setToOne = false;
                    if (currentRow.Value == 0)
                    {
                        // A zero followed by a nonzero value marks the next row 0.5.
                        if (nextRow.Value != 0.0f)
                        {
                            nextRow.Value = 0.5f;
                        }
                        else
                        {
                            // This is then the 0.5 0 0.5 case
                            // we want them to always be 1, with a zero in the middle
                            setToOne = true;
                        }
                    }
                    else
                    {
                        //check the next row is not 0 also
                        if(nextRow.Value == 0)
                        {
                            // A nonzero value followed by a zero becomes 0.5.
                            currentRow.Value = 0.5f;
                        }
                        else
                        {
                            // Two consecutive nonzero values are both set to zero.
                            currentRow.Value = 0.0f;
                            nextRow.Value = 0.0f;
                        }
                    }
                    if (setToOne)
                    {
                        nextRow.Value = 0.0f;
                    }
                }


                // At this stage we have a trendingds filled with ones and 0.5s 
                // add it to a list of other unit's avail (potentially)
                aggregatedAvail.Add(unitUsageHours);
            }

            // 5. Sum list of seperate trendingds into one trendingds
            // we need to do this in a way that treats the individual rows as instances of 
            // another data class (holds 4 variables, a start time stamp, a value, a number of values, and a settlement date)
            // this will then return a list of seperate data classes that can be accumulated, summed and then reconverted into 
            // rows (based on the particular aggregation & resolution requested)
            using(TrendingDataTable summedTable = NEM_Review_Client.DataAccess.DataRetriever.SumTables(aggregatedAvail))
            {
                foreach (TrendingDataTable tab in aggregatedAvail)
                {
                    tab.Dispose();
                }



                // Pruning uses the caller's masks, which were also passed to the availability
                // retriever together with negateMask.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)summedTable, GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                DataTable returnTable = PerformFullResolutionUisngAggregate(summedTable, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)returnTable;
            }

        }
        #endregion
    }
}
