/*
 * Builds one series for a comparison graph. It holds the date, time, day, month and holiday
 * filters plus the resolution and aggregation, and fetches data for them through a DataRetriever.
 * It then copies its settings onto the new series and sets the series units. For calendar-year,
 * month and week resolutions it moves the row dates so the series lines up on the date that
 * GetEarliestDate returns from the owning ComparisonGraphBuilder. Resolution and Aggregation
 * depend on each other: TradingPeriod forces raw data, other resolutions refuse raw data, and a
 * requested aggregation is held back until it can apply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.DataAccess;

namespace NEM_Review_Client.Workbook.ComparisonGraph
{
    public class ComparisonSeriesBuilder : SeriesBuilder
    {
        /// <summary>
        /// Both dates start as the day the builder is constructed.
        /// </summary>
        DateTime startDate = DateTime.Today;
        public override DateTime StartDateTime
        {
            get
            {
                return this.startDate;
            }
            set
            {
                this.startDate = value;
            }
        }

        DateTime endDate = DateTime.Today;
        public override DateTime EndDateTime
        {
            get
            {
                return this.endDate;
            }
            set
            {
                this.endDate = value;
            }
        }

        public override DateRangeType DateRangeType
        {
            get;
            set;
        }

        public override Int32 RelativeUnits
        {
            get;
            set;
        }


        private Resolution resolution;
        public override Resolution Resolution
        {
            get
            {
                return this.resolution;
            }
            // Setting a resolution other than TradingPeriod while the aggregation is RawData
            // restores wantedAggregation, or Mean if that is RawData. Every other case passes
            // RawData to the Aggregation setter. Under TradingPeriod that forces raw data; under
            // other resolutions it is ignored and the current aggregation stays. Example: at
            // TradingPeriod with Max requested, switching to Day gives Max.
            set
            {
                this.resolution = value;
                if (this.resolution != Resolution.TradingPeriod && 
                    this.Aggregation == Aggregation.RawData)
                {
                    if (this.wantedAggregation != Aggregation.RawData)
                    {
                        this.Aggregation = this.wantedAggregation;
                    }
                    else
                    {
                        this.Aggregation = Aggregation.Mean;
                    }
                }
                else
                {
                    // Under TradingPeriod this call also stores RawData in wantedAggregation. Any
                    // aggregation requested earlier is therefore dropped, and a later switch to
                    // another resolution falls back to Mean.
                    this.Aggregation = Aggregation.RawData;
                }
            }
        }

        private Aggregation aggregation;
        /// <summary>
        /// Holds the aggregation that was asked for while TradingPeriod forces RawData; it starts
        /// as Mean.
        /// </summary>
        private Aggregation wantedAggregation = Aggregation.Mean;
        public override Aggregation Aggregation
        {
            get
            {
                return this.aggregation;
            }
            // Reads the resolution already set, so the order of calls matters: under
            // TradingPeriod, setting Aggregation only records the value. Under any other
            // resolution, a RawData value is ignored.
            set
            {
                if (this.Resolution != Resolution.TradingPeriod)
                {
                    if (value != Aggregation.RawData)
                    {
                        this.aggregation = value;
                    }
                }
                else
                {
                    this.aggregation = Aggregation.RawData;
                    this.wantedAggregation = value;
                }
            }
        }

        private Days daysMask = Days.All;
        public override Days DaysMask
        {
            get
            {
                return this.daysMask;
            }
            set
            {
                this.daysMask = value;
            }
        }

        private Months monthsMask = NEM_Review_Client.NRDataTypes.Months.All;
        public override Months MonthsMask
        {
            get
            {
                return this.monthsMask;
            }
            set
            {
                this.monthsMask = value;
            }
        }

        private PublicHoliday pubHolsTreat;
        public override PublicHoliday PublicHolidaysTreatment
        {
            get
            {
                return this.pubHolsTreat;
            }
            set
            {
                this.pubHolsTreat = value;
            }
        }
        /// <summary>
        /// The default times run from 00:30 to 00:00 on the following day and go to the retriever
        /// together with the dates.
        /// </summary>
        private DateTime startTime = new DateTime(2000, 1, 1, 0, 30, 0);
        public override DateTime StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value; 
            }
        }

        private DateTime endTime = new DateTime(2000, 1, 2, 0, 0, 0);
        public override DateTime EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }

        public ComparisonSeriesBuilder(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        #region ICloneable Members

        /// <summary>
        /// The copy gets a null graph builder and a cloned defining object. The aggregation field
        /// is copied before the Resolution setter runs, so that setter works out the copy's
        /// aggregation again from it. wantedAggregation is not copied and starts as Mean in the
        /// copy.
        /// </summary>
        public override object Clone()
        {
            ComparisonSeriesBuilder builder = new ComparisonSeriesBuilder(null);
            builder.aggregation = this.aggregation;
            builder.color = this.color;
            builder.dataSet = this.dataSet;
            builder.definingObjects = (DatabaseEntity)this.definingObjects.Clone();
            builder.type = this.type;
            builder.DaysMask = this.DaysMask;
            builder.EndDateTime = this.EndDateTime;
            builder.EndTime = this.EndTime;
            builder.MonthsMask = this.MonthsMask;
            builder.PublicHolidaysTreatment = this.PublicHolidaysTreatment;
            builder.Resolution = this.Resolution;
            builder.StartDateTime = this.StartDateTime;
            builder.StartTime = this.StartTime;
            builder.name = this.name;
            builder.NegateMasks = this.NegateMasks;
            builder.DateRangeType = this.DateRangeType;
            builder.RelativeUnits = this.RelativeUnits;
            return builder;
        }

        #endregion

        #region Equality

        /// <summary>
        /// Checks EqualData from the base type first, then compares the listed settings by value. A
        /// null argument or an object of any other type is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ComparisonSeriesBuilder)
            {
                ComparisonSeriesBuilder compBuilder = obj as ComparisonSeriesBuilder;
                bool result = compBuilder.EqualData(this);

                if (result)
                {
                    result &= compBuilder.aggregation == this.aggregation &&
                              compBuilder.color == this.color &&
                              compBuilder.type == this.type &&
                              compBuilder.DaysMask == this.DaysMask &&
                              compBuilder.EndDateTime == this.EndDateTime &&
                              compBuilder.EndTime == this.EndTime &&
                              compBuilder.MonthsMask == this.MonthsMask &&
                              compBuilder.PublicHolidaysTreatment == this.PublicHolidaysTreatment &&
                              compBuilder.Resolution == this.Resolution &&
                              compBuilder.StartDateTime == this.StartDateTime &&
                              compBuilder.StartTime == this.StartTime &&
                              compBuilder.name == this.name;
                }

                return result;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        /// <summary>
        /// The cast throws InvalidCastException when the graph is not a ComparisonGraph.
        /// </summary>
        protected override Series GetSeries(Graph graph,DataTable data)
        {
            return new ComparisonSeries((ComparisonGraph)graph, data);
        }

        /// <summary>
        /// Fetches data with this builder's filters, wraps it in a series through GetSeries, copies
        /// the settings across and sets the units. For calendar-year, month and week resolutions it
        /// then shifts the row dates in series.SeriesData; other resolutions keep their dates.
        /// </summary>
        public override Series CreateSeries(Graph graph)
        {
            DataRetriever retriever = DataRetriever.GetRetriever(this.DataSet);
            TrendingDataTable table = retriever.RetrieveData(this.DefiningObjects, this.StartDateTime, this.EndDateTime,
                                                                                    this.StartTime, this.EndTime, this.DaysMask, this.MonthsMask,
                                                                                    this.PublicHolidaysTreatment, this.Resolution, this.Aggregation,
                                                                                    this.NegateMasks);

            Series series = GetSeries(graph, table);

            series.Name = this.Name;
            series.Color = this.Color;
            series.DataSet = this.DataSet;
            series.DefiningObjects = this.DefiningObjects;
            series.Stack = this.Stack;
            series.Type = this.Type;

            series.Resolution = this.Resolution;
            series.Aggregation = this.Aggregation;
            series.DaysMask = this.DaysMask;
            series.MonthsMask = this.MonthsMask;
            series.PublicHolidaysTreatment = this.PublicHolidaysTreatment;
            series.DateRangeType = this.DateRangeType;
            series.RelativeUnits = this.RelativeUnits;

            series.Stack = this.Stack;
            series.StartTime = this.StartTime;
            series.EndTime = this.EndTime;

            series.StartDateTime = this.StartDateTime;
            series.EndDateTime = this.EndDateTime;

            // modify units
            if (this.Aggregation == Aggregation.Total)
            {
                // Totals use the data set's total units. When those come back as DollarspMWRes,
                // GetDollarspMWpResUnits picks units for the series resolution instead.
                series.Units = AttributeHandler.GetTotalUnits(this.DataSet);
                if (series.Units == Unit.DollarspMWRes)
                {
                    // set interim price units
                    series.Units = GetDollarspMWpResUnits(series.Resolution);
                }
            }
            else
            {
                // Any aggregation other than Total uses the data set's plain units.
                series.Units = AttributeHandler.GetUnits(this.DataSet);
            }

            // shift this data into the date range if needed                
            if (this.resolution == Resolution.CallendarYear)
            {
                // GraphBuilder must be a ComparisonGraphBuilder; otherwise the as cast gives null
                // and the call throws NullReferenceException.
                DateTime earliest =
                    (this.GraphBuilder as ComparisonGraphBuilder).GetEarliestDate();

                // Example: if the earliest date falls in 2018 and this series starts in 2020, the
                // result is -2, so a row on 2020-06-30 moves to 2018-06-30.
                int yearsToAdd = earliest.Year - this.StartDateTime.Year;

                foreach (TrendingRow row in series.SeriesData.Rows)
                {
                    // AddYears moves 29 February to the 28th in a year that is not a leap year;
                    // other February rows keep their day.
                    row.SettlementDate = row.SettlementDate.AddYears(yearsToAdd);
                }

            }
            else if (this.resolution == Resolution.Month)
            {
                // Shifts by whole calendar months. Example: this series starts
                // 2019-03-01 and the earliest is 2019-01-01, so two months come off and 2019-03-15
                // becomes 2019-01-15.
                DateTime earliest =
                    (this.GraphBuilder as ComparisonGraphBuilder).GetEarliestDate();
                // The count runs across year boundaries: an earliest date of 2019-11-01 and a
                // start of 2020-02-01 give (2019-2020)*12 + 11 - 2 = -3.
                int monthsToAdd = (earliest.Year - this.StartDateTime.Year) * 12 +
                                  earliest.Month - this.StartDateTime.Month;

                foreach (TrendingRow row in series.SeriesData.Rows)
                {
                    // AddMonths keeps the day within the target month, so 2019-03-31 shifted by -1
                    // becomes 2019-02-28.
                    row.SettlementDate = row.SettlementDate.AddMonths(monthsToAdd);
                }
            }
            else if (this.resolution == Resolution.Week)
            {
                DateTime earliest =
                    (this.GraphBuilder as ComparisonGraphBuilder).GetEarliestDate();

                // Maps each weekday onto its date in the first week from earliest. The first row
                // with a given weekday moves there; later rows with that weekday move by the same
                // number of days. The first row also takes earliest's time of day. A
                // moved row keeps its weekday, so a pass for
                // another day never picks it up. Example: earliest Monday 2020-01-06 moves a row
                // on Wednesday 2019-07-17 to Wednesday 2020-01-08.
                for (int i = 0; i < 7; i++)
                {
                    DateTime newStartTime = earliest.AddDays(i);
                    DayOfWeek dayOfWeek = newStartTime.DayOfWeek;
                    // Stays null until this pass meets its first row with the weekday. Each pass
                    // starts again from null, so each weekday gets its own offset.
                    int? daysToAdd = null;

                    foreach (TrendingRow row in series.SeriesData.Rows)
                    {
                        if (row.SettlementDate.DayOfWeek == dayOfWeek)
                        {
                            if (daysToAdd == null)
                            {
                                // Only the date parts are subtracted, so the gap is a whole number
                                // of days and, since both dates share a weekday, a multiple of
                                // seven. In the example above it is 175.
                                daysToAdd = (newStartTime.Date - row.SettlementDate.Date).Days;
                                row.SettlementDate = newStartTime;
                            }
                            else
                            {
                                row.SettlementDate = row.SettlementDate.AddDays(daysToAdd.Value);
                            }
                        }
                    }
                }
            }

            return series;
        }
    }
}
