/*
 * Configures and persists the settings for a distribution graph, a graph whose series are value
 * bands. It adds the actual-data events around graph creation, keeps series aggregation in step
 * with the chosen resolution, and saves or loads the band settings as XML attributes. On older
 * save files it works the band settings out from the ranges of the loaded series builders. Clone,
 * WriteTo and the two equality methods each go over the same set of fields, so any new setting has
 * to be added to all four.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.DistributionGraph
{
    /// <summary>
    /// Graph builder for the Distribution model, holding the banding settings on top of the shared
    /// date, mask and resolution settings inherited from GraphBuilder.
    /// </summary>
    [Models(Models.Distribution)]
    public class DistributionGraphBuilder: GraphBuilder
    {
        /// <summary>
        /// Built on first request and then reused; each option object keeps a reference to the
        /// builder that created it.
        /// </summary>
        List<SeriesOptions> seriesOptions;
        public override List<SeriesOptions> GetSeriesOptions()
        {
            // The list is built only once, so later calls return the same five option objects in
            // the same order.
            if (seriesOptions == null)
            {
                seriesOptions = new List<SeriesOptions>();
                seriesOptions.Add(new DistributionSeriesOptions_Facility(this));
                seriesOptions.Add(new DistributionSeriesOptions_Gen(this));
                seriesOptions.Add(new DistributionSeriesOptions_NLinks(this));
                seriesOptions.Add(new DistributionSeriesOptions_Loads(this));
                seriesOptions.Add(new DistributionSeriesOptions_FCAS(this));
            }
            return seriesOptions;
        }

        /// <summary>
        /// On by default, so a new builder includes the actual-data series unless it is switched
        /// off.
        /// </summary>
        bool includeActualData = true;
        public DistributionGraphBuilder()
        {
            // Defaults for a new graph: one day relative to now, at trading-period resolution.
            RelativeUnits = 1;
            DateRangeType = DateRangeType.Days;
            // This goes through the overriding setter below, so any series builders already
            // present get the trading-period aggregation rule.
            Resolution = Resolution.TradingPeriod;

            // The pre-creation actions add the actual-data series, and the post-creation action
            // removes it again after the graph is built.
            PreGraphCreationEvents.Add(new PreGraphCreationActions.CreateActualDataSeries());
            PreGraphCreationEvents.Add(new PreGraphCreationActions.CreateCorrectPreBuildEvent());

            PostGraphCreationEvents.Add(new PostGraphCreationActions.CleanUpActualDataSeries());
        }
        protected override Graph GetGraph()
        {
            return new DistributionGraph(this);
        }

        public override Resolution Resolution
        {
            get
            {
                return base.Resolution;
            }

            set
            {
                // The base value is stored before the series aggregations are adjusted.
                base.Resolution = value;
                if(value == Resolution.TradingPeriod)
                {
                    // Only raw data makes sense at trading-period resolution, so every series
                    // builder is forced to RawData.
                    foreach(SeriesBuilder builder in SeriesBuilders)
                    {
                        builder.Aggregation = Aggregation.RawData;
                    }
                }
                else
                {
                    // There is a bug where switching from raw data to another resolution
                    // causes NO agg types to be selecteed
                    foreach(SeriesBuilder builder in SeriesBuilders)
                    {
                        // Only builders left on RawData are moved to Mean; any other aggregation a
                        // builder already has is kept.
                        if(builder.Aggregation == Aggregation.RawData)
                        {
                            builder.Aggregation = Aggregation.Mean;
                        }
                    }
                }
            }
        }

        public bool IncludeActualDataSeries 
        {
            get
            {
                return includeActualData;
            }
            set
            {
                includeActualData = value;
            }
        }

        public DistributionBandsMode DistributionBandsMode { get; set; }
        /// <summary>
        /// Either a band count or a band width, depending on DistributionBandsMode; the legacy
        /// branch of Load stores a count when the modes is EqualSize.
        /// </summary>
        public double NumberOfBandsOrBandSize { get; set; }

        public override System.Xml.XmlElement Save(System.Xml.XmlDocument saveDoc)
        {
            System.Xml.XmlElement element = base.Save(saveDoc);

            // bool.ToString writes "True" or "False", which bool.Parse in Load reads back.
            element.SetAttribute("IncludeActualData", IncludeActualDataSeries.ToString());
            // The mode is stored as its integer value, so reordering the enum would change how
            // saved files load.
            element.SetAttribute("DistributionBandsMode", ((int)DistributionBandsMode).ToString());
            // The invariant culture always writes a decimal point, whatever the user's locale.
            element.SetAttribute("BandSize", NumberOfBandsOrBandSize.ToString(CultureInfo.InvariantCulture));

            return element;
        }

        public override bool Load(System.Xml.XmlElement savedSettings, Version saveFileVerion)
        {
            // If the base settings fail to load, the band settings are left untouched and false is
            // returned.
            if(!base.Load(savedSettings, saveFileVerion))
            {
                return false;
            }

            // bool.Parse throws a FormatException if the attribute text is not a boolean.
            IncludeActualDataSeries = bool.Parse(savedSettings.GetAttribute("IncludeActualData"));
            // Files from version 3.0 onwards store the band settings directly; older files have
            // them worked out from the series builders loaded by base.Load.
            if(saveFileVerion >= Project.SaveFileVersion3_0)
            {
                DistributionBandsMode = (DistributionBandsMode)int.Parse(savedSettings.GetAttribute("DistributionBandsMode"));
                // The band size is saved with a decimal point; a comma in an older file is read as
                // one.
                NumberOfBandsOrBandSize = double.Parse(savedSettings.GetAttribute("BandSize").Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            else
            {
                // Assumes equal widths until two bands whose rounded widths differ are found.
                bool fixed_band_size = true;
                double fixedSize = double.NaN;
                int numBands = 0;

                // Only distribution series builders count as bands. Example: ranges 0–10, 10–20
                // and 20–30 all round to width 10, so the mode stays EqualRange; ranges 0–10 and
                // 10–25 differ, so the mode becomes EqualSize with 2 bands.
                foreach(var seriesBuilder in SeriesBuilders)
                {
                    if(seriesBuilder is DistributionSeriesBuilder)
                    {
                        numBands++;
                        double bandSize = ((DistributionSeriesBuilder)seriesBuilder).RangeMax - ((DistributionSeriesBuilder)seriesBuilder).RangeMin;
                        
                        if(fixed_band_size)
                        {
                            // The first band sets the reference width that later bands are
                            // compared with.
                            if(double.IsNaN(fixedSize))
                            {
                                fixedSize = bandSize;
                                fixed_band_size = true;
                            }
                            else if(Math.Round(fixedSize) != Math.Round(bandSize))
                            {
                                fixed_band_size = false;
                            }
                        }
                    }
                }

                // With no distribution series builders at all, fixedSize stays NaN and only the
                // mode is set; NumberOfBandsOrBandSize keeps its current value.
                if(fixed_band_size)
                {
                    DistributionBandsMode = DistributionBandsMode.EqualRange;
                    if(!double.IsNaN(fixedSize))
                    {
                        NumberOfBandsOrBandSize = 100;
                    }
                }
                else
                {
                    DistributionBandsMode = DistributionBandsMode.EqualSize;
                    // The stored value is the number of bands found, not a width.
                    NumberOfBandsOrBandSize = numBands;
                }
            }
            

            return true;
        }

        /// <summary>
        /// Tells whether bands of this width split 0–100 into whole bands with no partial band left
        /// over.
        /// </summary>
        public static bool IsBandSizeCoverageComplete(int bandSize)
        {
            // Values outside 1–100 throw rather than return false.
            if(bandSize < 1 || bandSize > 100)
                throw new ArgumentException("Value must be between 1-100", "bandSize");

            // Example: 25 gives 100/25 = 4, which equals its rounded value, so true; 30 gives
            // 3.333…, which rounds to 3, so false.
            return Math.Round(100.0 / bandSize) == 100.0 / bandSize;
        }

        public override object Clone()
        {
            // A fresh builder already carries the constructor's pre- and post-creation events, so
            // they are not copied.
            DistributionGraphBuilder dgb = new DistributionGraphBuilder();
            dgb._chartTitle = _chartTitle;
            dgb.author = author;
            dgb.colourManager = colourManager;
            dgb.dateCreated = dateCreated;
            dgb.daysMask = daysMask;
            dgb.description = description;
            dgb.endDateTime = endDateTime;
            dgb.endTime = endTime;
            dgb.includeActualData = includeActualData;
            dgb.monthsMask = monthsMask;
            dgb.name = name;
            dgb.pubHolidaysTreatment = pubHolidaysTreatment;
            // The resolution field is set directly, bypassing the property setter, so the cloned
            // series keep their aggregations instead of being reset.
            dgb.resolution = resolution;
            dgb.DateRangeType = DateRangeType;
            dgb.RelativeUnits = RelativeUnits;
            dgb.startDateTime = startDateTime;
            dgb.startTime = startTime;
            dgb.NumberOfBandsOrBandSize = NumberOfBandsOrBandSize;
            dgb.DistributionBandsMode = DistributionBandsMode;
             
            dgb.negateMasks = negateMasks;
            // The clone shares the same series options list, and those options were created for
            // the original builder.
            dgb.seriesOptions = seriesOptions;

            // Series builders are cloned one by one, so editing a clone's series does not change
            // the original.
            foreach(var builder in SeriesBuilders)
                dgb.SeriesBuilders.Add(builder.Clone() as SeriesBuilder);

            return dgb;
        }

        public override void WriteTo(GraphBuilder graph)
        {
            if(graph is DistributionGraphBuilder)
            {
                // The same fields as in Clone are copied into an existing builder, but its series
                // options list is left as it was.
                DistributionGraphBuilder dgb = graph as DistributionGraphBuilder;
                dgb._chartTitle = _chartTitle;
                dgb.author = author;
                dgb.colourManager = colourManager;
                dgb.dateCreated = dateCreated;
                dgb.daysMask = daysMask;
                dgb.description = description;
                dgb.endDateTime = endDateTime;
                dgb.endTime = endTime;
                dgb.includeActualData = includeActualData;
                dgb.monthsMask = monthsMask;
                dgb.name = name;
                dgb.pubHolidaysTreatment = pubHolidaysTreatment;
                dgb.resolution = resolution;
                dgb.DateRangeType = DateRangeType;
                dgb.RelativeUnits = RelativeUnits;
                dgb.startDateTime = startDateTime;
                dgb.startTime = startTime;
                dgb.NumberOfBandsOrBandSize = NumberOfBandsOrBandSize;
                dgb.DistributionBandsMode = DistributionBandsMode;


                dgb.negateMasks = negateMasks;

                // The target's series are replaced rather than merged.
                dgb.SeriesBuilders.Clear();

                foreach(var builder in SeriesBuilders)
                    dgb.SeriesBuilders.Add(builder.Clone() as SeriesBuilder);
            }
            else
                throw new ArgumentException("Can only write to DistributionGraphBuilders");
        }

        /// <summary>
        /// Compares the same settings as Equals, but not the series builders.
        /// </summary>
        public override bool AreEqualForGraphCreationPurposes(GraphBuilder graph)
        {
            if(graph is DistributionGraphBuilder)
            {
                DistributionGraphBuilder dgb = graph as DistributionGraphBuilder;
                bool returnBool =
                    dgb._chartTitle == _chartTitle &&
                    dgb.author == author &&
                    dgb.colourManager == colourManager &&
                    dgb.dateCreated == dateCreated &&
                    dgb.daysMask == daysMask &&
                    dgb.description == description &&
                    dgb.endDateTime == endDateTime &&
                    dgb.endTime == endTime &&
                    dgb.includeActualData == includeActualData &&
                    dgb.monthsMask == monthsMask &&
                    dgb.name == name &&
                    dgb.pubHolidaysTreatment == pubHolidaysTreatment &&
                    dgb.resolution == resolution &&
                    dgb.DateRangeType == DateRangeType &&
                    dgb.RelativeUnits == RelativeUnits &&
                    dgb.startDateTime == startDateTime && 
                    dgb.startTime == startTime &&
                    dgb.DistributionBandsMode == DistributionBandsMode &&
                    dgb.NumberOfBandsOrBandSize == NumberOfBandsOrBandSize &&
                    dgb.negateMasks == negateMasks;

                return returnBool;
            }
            else
                return false;
        }

        /// <summary>
        /// Equal only when every setting matches and the series builders are equal pairwise in the
        /// same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is DistributionGraphBuilder)
            {
                DistributionGraphBuilder dgb = obj as DistributionGraphBuilder;
                bool returnBool =
                    dgb._chartTitle == _chartTitle &&
                    dgb.author == author &&
                    dgb.colourManager == colourManager &&
                    dgb.dateCreated == dateCreated &&
                    dgb.daysMask == daysMask &&
                    dgb.description == description &&
                    dgb.endDateTime == endDateTime &&
                    dgb.endTime == endTime &&
                    dgb.includeActualData == includeActualData &&
                    dgb.monthsMask == monthsMask &&
                    dgb.name == name &&
                    dgb.pubHolidaysTreatment == pubHolidaysTreatment &&
                    dgb.resolution == resolution &&
                    dgb.DateRangeType == DateRangeType &&
                    dgb.RelativeUnits == RelativeUnits &&
                    dgb.startDateTime == startDateTime &&
                    dgb.startTime == startTime &&
                    dgb.SeriesBuilders.Count == SeriesBuilders.Count &&
                    dgb.DistributionBandsMode == DistributionBandsMode &&
                    dgb.NumberOfBandsOrBandSize == NumberOfBandsOrBandSize &&
                    dgb.negateMasks == negateMasks;

                // The pairwise loop runs only after the count check has passed, so indexing into
                // dgb.SeriesBuilders stays within range.
                if(returnBool)
                {
                    for(int i = 0; i < SeriesBuilders.Count; i++)
                    {
                        // The loop stops at the first series builder that differs.
                        returnBool &= SeriesBuilders[i].Equals(dgb.SeriesBuilders[i]);
                        if(!returnBool)
                            break;
                    }
                }

                return returnBool;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash code comes from the base class, not from the fields compared in Equals.
            return base.GetHashCode();
        }
    }
}
