namespace NEM_Review_Client.DataAccess
{
    using System;
    using System.Data;
    using NEM_Review_Client.NRDatabase;
    using NEM_Review_Client.NRDataTypes;
    using NEM_Review_Client.NRDataTypes.InternalTables;
    using System.Collections.Generic;

    /// <summary>
    /// Measures outage length: every half-hour slot with no availability is worth 0.5, and units
    /// are summed.
    /// </summary>
    class GeneratorOutageLengthRetriever : GeneratorDataRetriever
    {
        private const int AllDays = 127;
        private const int AllMonths = 4095;

        static GeneratorOutageLengthRetriever()
        {
            Register(typeof(GeneratorOutageLengthRetriever), NRDataSet.GeneratorOutageLength);
            Register(typeof(GeneratorOutageLengthRetriever), NRDataSet.GENSTATUS);
        }


        #region Overrides

        /// <summary>
        /// All data comes from the availability retriever, so the real* values computed below are
        /// not used later.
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
            // 3. rewrite the availability data as 0.5 0 pairs. 
            // 4. convert all to 0.5 0 pairs and collect into list.

            List<TrendingDataTable> aggregatedAvail = new List<TrendingDataTable>();
            NEMDataConnector ndc = new NEMDataConnector();

            foreach (int unitId in ndc.GetUnitsInDBEntity(identifier))
            {
                DatabaseObject key = new DatabaseObject(unitId, "", DatabaseObjectTypes.GeneratorUnit);
                List<DatabaseObject> list = new List<DatabaseObject>();
                list.Add(key);

                DatabaseEntity unitEntity = new DatabaseEntity(list, DatabaseObjectTypes.GeneratorUnit);
                GeneratorAvailRetriever gendRetriever = new GeneratorAvailRetriever();
                
                // The data is always fetched at half-hour resolution and averaged, so each row is
                // one slot before the caller's aggregation is applied.
                TrendingDataTable unitDT = gendRetriever.RetrieveData(unitEntity, startDate,
                    endDate, startTime, endTime, daysMask, monthsMask, holTreatment, Resolution.TradingPeriod, 
                    Aggregation.Mean, negateMask);

                //Now make the table 0.5s and 0s
                foreach (TrendingRow dr in unitDT.Rows)
                {
                    // A zero or negative availability counts as 0.5 hours of outage; any positive
                    // value counts as none. For example, three unavailable slots give 1.5.
                    dr.Value = (dr.Value > 0) ? 0.0f : 0.5f;

                }


                // At this stage we have a trendingds filled with 0.5s and 0s 
                // add it to a list of other unit's avail (potentially)
                aggregatedAvail.Add(unitDT);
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

                // Dates are pruned against the caller's original masks.
                if (negateMask)
                {
                    // need to find each settlement date that is excluded and 
                    // remove it from the result.
                    PruneSettlementDates((TrendingDataTable)summedTable,
                        GetSettlementDatesThatFitMask(startDate, endDate,
                        startTime, endTime, daysMask, monthsMask, holTreatment));
                }

                
                DataTable returnTable = PerformFullResolutionUisngAggregate(summedTable, resolution, aggregate, startDate, endDate);
                return (TrendingDataTable)returnTable;
            }
        }
        #endregion
    }
}
