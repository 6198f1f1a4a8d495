/*
 * Lets the user pick a resolution and a default aggregation for a trending graph, hosts a series
 * editor, and reports changes as events. Call SetGraphBuilder first: it fills the resolution list,
 * selects the builder's resolution, rebuilds the aggregation list for that resolution, and hands
 * series and the color manager to the editor. A resolution change informs the editor, rebuilds the
 * aggregation list and raises ResolutionChanged. Any selection change in the aggregation list
 * raises AggregationChanged with the previous and new values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NEM_Review_Client.Workbook.TrendingGraph;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Controls.TrendingProject
{
    public partial class TrendingGraphAdvancedOptions : UserControl
    {
        /// <summary>
        /// Stays false until SetGraphBuilder finishes, so selection changes made while the lists
        /// are first filled do not raise ResolutionChanged.
        /// </summary>
        private bool fireResolutions; 
        public TrendingGraphAdvancedOptions()
        {
            InitializeComponent();
        }

    
        public event RemoveSeriesEventDelegate SeriesRemoved
        {
            // Handlers are attached to the inner series editor's event and are not stored in this
            // control.
            add { this.seSeriesEditor.SeriesRemoved += value; }
            remove { this.seSeriesEditor.SeriesRemoved -= value; }
        }

        public Resolution Resolution
        {
            // The list holds display names, so the selected string is mapped back to its enum
            // value.
            get { return (Resolution)AttributeHandler.GetEnumFromDisplayName((string)this.ddlResolution.SelectedItem, typeof(Resolution)); }

        }
        public Aggregation Aggregation
        {
            get { return (Aggregation)AttributeHandler.GetEnumFromDisplayName((string)this.ddlAggregation.SelectedItem, typeof(Aggregation));;  }

        }

        public void SetGraphBuilder(TrendingGraphBuilder graphBuilder)
        {
            Resolution aggToSet = graphBuilder.Resolution;
            Aggregation resToSet = graphBuilder.Aggregation;

            // Selecting an item here and on the next line can raise
            // ddlResolution_SelectedIndexChanged, which already rebuilds the aggregations. The
            // explicit call still rebuilds them when the selection does not change, so the list
            // matches before the builder's aggregation is selected.
            this.FillResolutions();
            this.ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(graphBuilder.Resolution);
            this.FillAggregations(this.Resolution);
            this.ddlAggregation.SelectedItem = AttributeHandler.GetDisplayName(resToSet);
            this.seSeriesEditor.SetSeriesBuilders(graphBuilder.SeriesBuilders);
            this.seSeriesEditor.SetColorManager(graphBuilder.ColorManager);
            this.fireResolutions = true;
        }

        #region Handling of ddlResolution
        // handle the ddlResolution etc
        private void FillResolutions()
        {

            this.ddlResolution.BeginUpdate();
            // Clearing drops the selection, and the handler ignores the resulting change with a
            // null item.
            this.ddlResolution.Items.Clear();
            foreach (Resolution res in Enum.GetValues(typeof(Resolution)))
            {
                this.ddlResolution.Items.Add(AttributeHandler.GetDisplayName(res));
            }
            // TradingPeriod is the default until a caller selects another resolution.
            this.ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.TradingPeriod);

            this.ddlResolution.EndUpdate();
        }

        private void FillAggregations(Resolution resolution)
        {
            // Remembered so the user's aggregation survives a resolution change whenever the new
            // resolution still allows it.
            object selected = this.ddlAggregation.SelectedItem;

            this.ddlAggregation.BeginUpdate();
            this.ddlAggregation.Items.Clear();
            Aggregation[] validAggs = AttributeHandler.GetValidAggregationsForResolution(resolution);

            // This is the fallback choice, so GetValidAggregationsForResolution must return at
            // least one value.
            Aggregation selectedItem = validAggs[0];
            bool isEnabled = true;
            // At trading-period resolution the list is filled but disabled, so the user cannot
            // change the aggregation.
            if (resolution == Resolution.TradingPeriod)
            {
                isEnabled = false;
            }
            else
            {
                isEnabled = true;
            }

         
            foreach (Aggregation agg in validAggs)
            {
                this.ddlAggregation.Items.Add(AttributeHandler.GetDisplayName(agg));
            }
            // Example: if the previous display name is not in the rebuilt list, the first valid
            // aggregation is selected instead.
            if (selected == null  || !this.ddlAggregation.Items.Contains(selected))
            {
                selected = AttributeHandler.GetDisplayName(selectedItem);
            }
            // Changing the selection raises ddlAggregation_SelectedIndexChanged and so
            // AggregationChanged.
            this.ddlAggregation.SelectedItem = selected;
            this.ddlAggregation.Enabled = isEnabled;

            this.ddlAggregation.EndUpdate();
        }

        #endregion

        public void RefreshAllSeries()
        {
            this.seSeriesEditor.RefreshAllSeries();
        }

        public void RefreshSeries(SeriesBuilder series)
        {
            this.seSeriesEditor.RefreshSeries(series);
        }

        public void AddSeries(SeriesBuilder series)
        {
            this.seSeriesEditor.AddSeries(series);
        }

        #region Event relating to changed resolution

        public event ResolutionChangedDelegate ResolutionChanged;

        private void doResolutionChanged()
        {
            // Nothing is raised until SetGraphBuilder has completed once.
            if (fireResolutions == false)
                return;
            if (ResolutionChanged != null)
            {
                ResolutionChanged(this, new EventArgs());
            }
        }
#endregion

        #region Event Handlers

        private void ddlResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is null while the list is being cleared and refilled.
            if (this.ddlResolution.SelectedItem == null)
                return;

            // The order matters: the editor gets the resolution's adjective first, then the
            // aggregation list is rebuilt, which may raise AggregationChanged. ResolutionChanged
            // is raised last, so its handlers see a valid aggregation.
            this.seSeriesEditor.SetResolutionTest(AttributeHandler.GetAdjective(this.Resolution));
            this.setAggregationForResolutionChange();
            this.doResolutionChanged();
        }


        #region Aggregation Changed

        public event EventHandler<AggregationChangedEventArgs> AggregationChanged;

        private void doAggregationChanged()
        {
            if (this.AggregationChanged != null)
            {
                // Before the first change, oldAggregation holds the enum's default value.
                this.AggregationChanged(this, new AggregationChangedEventArgs(oldAggregation, this.Aggregation));
            }
            // The value is recorded even with no subscribers, so the next event reports it as the
            // old value.
            oldAggregation = this.Aggregation;
        }
        #endregion

        private void ddlAggregation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ddlAggregation.SelectedItem == null)
                return;
            // relay the event
            this.doAggregationChanged();
        }

        private void setAggregationForResolutionChange()
        {
            this.FillAggregations(this.Resolution);
            // the list only offers aggregations valid for the resolution - can't have daily aggregation on 30 minute data! 
        }
        #endregion

        private Aggregation oldAggregation;
    }

    /// <summary>
    /// Carries the aggregation before and after a selection change. Both values are set only by the
    /// constructor.
    /// </summary>
    public class AggregationChangedEventArgs : EventArgs
    {
        private Aggregation oldAggregation;
        
        public Aggregation OldAggregation
        {
            get { return oldAggregation; }
        }

        private Aggregation newAggregation;

        public Aggregation NewAggregation
        {
            get { return newAggregation; }
        }

        public AggregationChangedEventArgs(Aggregation oldAggregation, Aggregation newAggregation)
        {
            this.oldAggregation = oldAggregation;
            this.newAggregation = newAggregation;
        }
    }
}
