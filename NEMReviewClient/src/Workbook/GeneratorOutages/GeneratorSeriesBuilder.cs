/*
 * Builds one Gantt-style series of generator outages from GENSTATUS data for the entities added
 * through AddDatabaseEntity. The getters here fix the date window, times, masks, resolution and
 * aggregation: the year up to the database's most recent date, all days and months, and
 * trading-period raw data. CreateSeries gets each entity's status records and walks them in
 * settlement-date order. It turns each run of positive values into one row, then wraps the table
 * in a GeneratorSeries and copies this builder's settings onto it.
 */
using System;
using System.Collections.Generic;
using System.Data;

using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.Workbook.GeneratorOutages
{
    class GeneratorSeriesBuilder : SeriesBuilder
    {
        /// <summary>
        /// Filled by AddDatabaseEntity. CreateSeries reads it in insertion order, and that order
        /// decides each entity's row index.
        /// </summary>
        private readonly List<DatabaseEntity> databaseEntities = new List<DatabaseEntity>();

        public GeneratorSeriesBuilder(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override DateTime StartDateTime
        {
            get
            {
                // Computed on each read, so the window always ends at the database's most recent
                // date and starts one year earlier.
                return DatabaseController.MostRecentDate.AddYears(-1);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override DateTime EndDateTime
        {
            get
            {
                return DatabaseController.MostRecentDate;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override DateRangeType DateRangeType
        {
            get
            {
                return DateRangeType.Static;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override int RelativeUnits
        {
            get
            {
                return 0;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override DateTime StartTime
        {
            get
            {
                // With EndTime, gives time-of-day bounds from 00:30 to the next midnight, which go
                // to the retriever along with the date window.
                return new DateTime(2000, 1, 1, 0, 30, 0);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override DateTime EndTime
        {
            get
            {
                return new DateTime(2000, 1, 2, 0, 0, 0);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override Resolution Resolution
        {
            get
            {
                return Resolution.TradingPeriod;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override Aggregation Aggregation
        {
            get
            {
                return Aggregation.RawData;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override object Clone()
        {
            throw new NotImplementedException();
        }

        public override Days DaysMask
        {
            get
            {
                return Days.All;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override Months MonthsMask
        {
            get
            {
                return Months.All;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override PublicHoliday PublicHolidaysTreatment
        {
            get
            {
                return PublicHoliday.Leave;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        protected override Series GetSeries(Graph graph, DataTable data)
        {
            return new GeneratorSeries(graph, data);
        }

        public void AddDatabaseEntity(DatabaseEntity entity)
        {
            databaseEntities.Add(entity);
        }

        public override Series CreateSeries(Graph graph)
        {
            // One table collects rows for all entities; cnt is the index given to every row of the
            // current entity.
            GanttDataTable ganntTable = new GanttDataTable();
            int cnt = 0;
            foreach (DatabaseEntity entity in databaseEntities)
            {
                // The data set is always GENSTATUS, whatever DataSet this builder holds. The
                // retriever gets the fixed window, masks, resolution and aggregation from the
                // getters above.
                var ret = DataRetriever.GetRetriever(NRDataSet.GENSTATUS);
                DataTable dataTable = ret.RetrieveData(entity, StartDateTime, EndDateTime, StartTime, EndTime, DaysMask, MonthsMask, PublicHolidaysTreatment, Resolution, Aggregation, NegateMasks);

                // Entities with no records add no rows and do not advance cnt, so indices run
                // without gaps over the entities that have data.
                if (dataTable.Rows.Count != 0)
                {
                    GanttRow ganttRow = null;
                    TrendingRow previousRecord = null;
                    // Sorting by SettlementDate ascending is needed because each record is
                    // compared only with the one before it.
                    foreach (TrendingRow record in dataTable.Select("", "SettlementDate asc"))
                    {
                        if(previousRecord == null)
                        {
                            //No records yet.  Create a new outage if value > 0.
                            //Outage == 0 is NULL, Outage > 0 is mothballed/decomissioned
                            if (record.Value > 0)
                            {
                                ganttRow = ganntTable.AddGanttRow(cnt, record.SettlementDate, record.SettlementDate, entity.ToString(), -1);
                            }
                        }
                        else if(record.Value == 0 && previousRecord.Value > 0)
                        {
                            // A drop to zero closes the open row at the last positive record, not
                            // at the zero record. Example: values 0, 3, 3, 0 at t1 to t4 give a
                            // row from t2 to t3.
                            ganttRow.End = previousRecord.SettlementDate;
                        }
                        else if(record.Value > 0 && previousRecord.Value == 0)
                        {
                            //Create a new outage!
                            ganttRow = ganntTable.AddGanttRow(cnt, record.SettlementDate, record.SettlementDate, entity.ToString(), -1);
                        }
                        previousRecord = record;
                    }
                    // A run still positive at the final record is closed there. Example: values 0,
                    // 3, 3, 0, 2 at t1 to t5 give rows t2 to t3 and t5 to t5.
                    if(ganttRow != null && previousRecord.Value > 0)
                        ganttRow.End = previousRecord.SettlementDate;                    
                    cnt++;
                }
            }   

            // The settings copied below come from the fixed getters, so the series reports the
            // same window, raw data and resolution used to get its data.
            var series = GetSeries(graph, ganntTable);
            series.Name = Name;
            series.Color = Color;
            series.DataSet = DataSet;
            series.DefiningObjects = DefiningObjects;
            series.Stack = Stack;
            series.Type = Type;
            series.Aggregation = Aggregation;
            series.DaysMask = DaysMask;
            series.EndDateTime = EndDateTime;
            series.EndTime = EndTime;
            series.MonthsMask = MonthsMask;
            series.PublicHolidaysTreatment = PublicHolidaysTreatment;
            series.Resolution = Resolution;
            series.DateRangeType = DateRangeType;
            series.RelativeUnits = RelativeUnits;
            series.StartDateTime = StartDateTime;
            series.StartTime = StartTime;
            series.NegateMasks = NegateMasks;
            // Units are looked up for this builder's DataSet.
            series.Units = AttributeHandler.GetUnits(DataSet);

            return series;
        }
    }
}
