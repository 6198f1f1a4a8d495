using System;
using System.Collections.Generic;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Controls
{
    public class SeriesSelectors : System.Windows.Forms.UserControl
    {

        #region Fields
        private ColorManager _colorManager;
        private List<SeriesSelector> selectorCollection = new List<SeriesSelector>();
        private Workbook.GraphBuilder _graphBuilder;
        delegate void unselectSeriesDelegate(DatabaseEntity definingData, NRDataSet dataType);
        unselectSeriesDelegate unselectSeries = null;

        DatabaseEntity selectedEntity = null;
        NRDataSet selectedDataset = NRDataSet.None;
        SeriesChangedGraphTypeEventDelegate seriesGraphTypeChanged;
        SeriesChangeColorEventDelegate seriesColorChanged;
        NewSeriesEventDelegate seriesAdded;
        RemoveSeriesEventDelegate seriesRemoved;
        SeriesOptionSelectedDelegate seriesSelected;
        SeriesOptionUnselectedDelegate seriesUnselected;
        SeriesColorChangeRequestedDelegate colourChangeRequested;
        SeriesTypeChangeRequestedDelegate seriesTypeChangeRequested;
        SeriesSwitchRequestedDelegate seriesSwitchRequested;
        bool _useOldOperatingMode = true;


        #endregion
		
		#region public interface
        public SeriesSelectors()
        {
            InitializeComponent();
        }

        private ColorManager ColorManager
        {
            get
            {
                if (_colorManager == null)
                {
                    _colorManager = new ColorManager();
                }
                return _colorManager;
            }
        }
        public void SetColorManager(ColorManager newManager)
        {
            _colorManager = newManager;
            foreach (SeriesSelector selector in selectorCollection)
            {
                selector.SetColorManager(newManager);
            }
        }

        public bool UseOldOperatingMode
        {
            get
            {
                return _useOldOperatingMode;
            }
            set
            {
                _useOldOperatingMode = value;
                foreach (SeriesSelector selector in selectorCollection)
                {
                    selector.UseOldOperationMode = value;
                }
            }
        }

        public Workbook.GraphBuilder GraphBuilder
        {
            get
            {
                return _graphBuilder;
            }
        }
        /// <summary>
        /// Sets the supplied GraphBuilder and sets the SeriesSelectors to match the specificiations.
        /// </summary>
        /// <param name="graphBuilder"></param>
        public void SetGraphBuilder(Workbook.GraphBuilder graphBuilder)
        {
            if (graphBuilder != null)
            {
                _graphBuilder = graphBuilder;
                loadSelectors();
                foreach (Workbook.SeriesBuilder selectedSeries in _graphBuilder.SeriesBuilders)
                {
                    if (selectedSeries.DefiningObjects != null)
                    {
                        SelectSeries(selectedSeries.DefiningObjects, selectedSeries.DataSet, selectedSeries.Color, selectedSeries.Type);
                    }
                }

                if (_graphBuilder.GetSeriesOptions()[0].SingleSelectionOnly)
                {
                    if (selectedEntity != null && selectedDataset != NRDataSet.None)
                    {
                        this.Text = "Selected Series: " + selectedEntity.GetUniqueName() + " " + AttributeHandler.GetDisplayName(selectedDataset);
                    }
                    this.lblSelectedSeries.Visible = true;
                }
            }
            this.lblLoadingLabel.Visible = false;
        }

        private void loadSelectors()
        {
            xtcSeriesSelectors.TabPages.Clear();
            this.selectorCollection.Clear();
            unselectSeries = null;
            this.selectedEntity = null;
            this.selectedDataset = NRDataSet.None;
            this.ForeColor = System.Drawing.Color.Red;
            this.Text = "No Series Selected";
            foreach (Workbook.SeriesOptions options in this._graphBuilder.GetSeriesOptions())
            {
                createTab(options);
            }
        }

        private void createTab(Workbook.SeriesOptions option)
        {
            DevExpress.XtraTab.XtraTabPage newTab = new DevExpress.XtraTab.XtraTabPage();
            newTab.Text = option.Title;
            SeriesSelector newSelector = new SeriesSelector();
            newSelector.SetColorManager(this.ColorManager);
            newSelector.SetSeriesOptions(option);
            newSelector.UseOldOperationMode = UseOldOperatingMode;
            if (UseOldOperatingMode)
            {
                newSelector.SeriesCollection = this._graphBuilder.SeriesBuilders;
                newSelector.NewSeriesAdded += new NewSeriesEventDelegate(selector_NewSeriesAdded);
                newSelector.SeriesRemoved += new RemoveSeriesEventDelegate(selector_SeriesRemoved);
                newSelector.SeriesColorChanged += new SeriesChangeColorEventDelegate(selector_SeriesColorChanged);
                newSelector.SeriesGraphTypeChanged += new SeriesChangedGraphTypeEventDelegate(selector_SeriesGraphTypeChanged);
                unselectSeries += new unselectSeriesDelegate(newSelector.UnselectSeries);
            }
            else
            {
                newSelector.SeriesSelected += new SeriesOptionSelectedDelegate(selector_SeriesSelected);
                newSelector.SeriesUnselected += new SeriesOptionUnselectedDelegate(selector_SeriesUnselected);
                newSelector.SeriesTypeChangeRequested += new SeriesTypeChangeRequestedDelegate(selector_SeriesTypeChangeRequested);
                newSelector.ColorChangeRequested += new SeriesColorChangeRequestedDelegate(selector_ColorChangeRequested);
            }

            newSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            newTab.Controls.Add(newSelector);
            selectorCollection.Add(newSelector);
            this.xtcSeriesSelectors.TabPages.Add(newTab);
        }

        #region wiring the events
        void selector_ColorChangeRequested(object sender, SeriesOptionColourChangeEventAgrs e)
        {
            doColorChangeRequested(e.DatabaseEntity, e.Color);
        }
        void selector_SeriesTypeChangeRequested(object sender, SeriesTypeChangeRequestedEventArgs e)
        {
            doSeriesTypeChangeRequested(e.DataSet, e.GraphType);
        }

        void selector_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            doSeriesUnselected(e.DatabaseEntity, e.DataSet);
            if (((SeriesSelector)sender).SeriesOptions.SingleSelectionOnly)
            {
                this.selectedDataset = NRDataSet.None;
                this.selectedEntity = null;
                this.ForeColor = System.Drawing.Color.Red;
                this.Text = "No Series Selected";
            }
        }

        void selector_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            if (((SeriesSelector)sender).SeriesOptions.SingleSelectionOnly)
            {
                if (this.selectedEntity != null)
                {
                    foreach (SeriesSelector tmpSelector in this.selectorCollection)
                    {
                        tmpSelector.UnselectSeries(this.selectedEntity, this.selectedDataset);
                    }
                    doSeriesSwitchRequested(e.DatabaseEntity, e.DataSet);
                }
                else
                {
                    doSeriesSelected(e.DatabaseEntity, e.DataSet, e.Color, e.GraphType);
                }
                this.selectedDataset = e.DataSet;
                this.selectedEntity = e.DatabaseEntity;
                this.Text = "Selected Series: " + e.DatabaseEntity.GetUniqueName() + " " + AttributeHandler.GetDisplayName(e.DataSet);
            }
            else
            {
                doSeriesSelected(e.DatabaseEntity, e.DataSet, e.Color, e.GraphType);
            }
            this.ForeColor = System.Drawing.Color.Black;
        }

        void selector_SeriesGraphTypeChanged(object sender, SeriesChangedGraphTypeEventArgs e)
        {
            if (seriesGraphTypeChanged != null)
            {
                seriesGraphTypeChanged(this, e);
            }
        }

        void selector_SeriesColorChanged(object sender, SeriesChangeColorEventArgs e)
        {
            if (seriesColorChanged != null)
            {
                seriesColorChanged(this, e);
            }
        }

        void selector_SeriesRemoved(object sender, RemoveSeriesEventArgs e)
        {
            unselectSeries(e.Builder.DefiningObjects, e.Builder.DataSet);
            if (seriesRemoved != null)
            {
                seriesRemoved(this, e);
            }
        }

        void selector_NewSeriesAdded(object sender, NewSeriesEventArgs e)
        {
            if (seriesAdded != null)
            {
                seriesAdded(this, e);
            }
        }
        #endregion

        public event SeriesChangedGraphTypeEventDelegate SeriedGraphTypeChanged
        {
            add
            {
                seriesGraphTypeChanged += value;
            }
            remove
            {
                seriesGraphTypeChanged -= value;
            }
        }

        public event SeriesChangeColorEventDelegate SeriesColorChanged
        {
            add
            {
                seriesColorChanged += value;
            }
            remove
            {
                seriesColorChanged -= value;
            }
        }

        public event NewSeriesEventDelegate SeriesAdded
        {
            add
            {
                seriesAdded += value;
            }
            remove
            {
                seriesAdded -= value;
            }
        }

        public event RemoveSeriesEventDelegate SeriesRemoved
        {
            add
            {
                seriesRemoved += value;
            }
            remove
            {
                seriesRemoved -= value;
            }
        }

        public event SeriesOptionSelectedDelegate SeriesSelected
        {
            add
            {
                seriesSelected += value;
            }
            remove
            {
                seriesSelected -= value;
            }
        }

        public void doSeriesSelected(DatabaseEntity seriesEntity, NRDataSet seriesDataSet, System.Drawing.Color color, NRDataTypes.GraphTypes graphType)
        {
            if (seriesSelected != null)
            {
                seriesSelected(this, new SeriesOptionEventArgs(seriesEntity, seriesDataSet, color, graphType));
            }
        }

        public event SeriesOptionUnselectedDelegate SeriesUnselected
        {
            add
            {
                seriesUnselected += value;
            }
            remove
            {
                seriesUnselected -= value;
            }
        }

        private void doSeriesUnselected(DatabaseEntity seriesEntity, NRDataSet seriesDataSet)
        {
            if (seriesUnselected != null)
            {
                seriesUnselected(this, new SeriesOptionEventArgs(seriesEntity, seriesDataSet));
            }
        }

        public event SeriesColorChangeRequestedDelegate ColorChangeRequested
        {
            add
            {
                colourChangeRequested += value;
            }
            remove
            {
                colourChangeRequested -= value;
            }
        }

        private void doColorChangeRequested(DatabaseEntity seriesEntity, System.Drawing.Color newColor)
        {
            if (colourChangeRequested != null)
            {
                colourChangeRequested(this, new SeriesOptionColourChangeEventAgrs(seriesEntity, newColor));
            }
        }
        public event SeriesTypeChangeRequestedDelegate SeriesTypeChangeRequested
        {
            add
            {
                seriesTypeChangeRequested += value;
            }
            remove
            {
                seriesTypeChangeRequested -= value;
            }
        }

        private void doSeriesTypeChangeRequested(NRDataSet seriesDataSet, NRDataTypes.GraphTypes graphType)
        {
            if (seriesTypeChangeRequested != null)
            {
                seriesTypeChangeRequested(this, new SeriesTypeChangeRequestedEventArgs(seriesDataSet, graphType));
            }
        }

        public event SeriesSwitchRequestedDelegate SeriesSwitchRequested
        {
            add
            {
                seriesSwitchRequested += value;
            }
            remove
            {
                seriesSwitchRequested -= value;
            }
        }

        private void doSeriesSwitchRequested(DatabaseEntity seriesEntity, NRDataSet seriesDataSet)
        {
            if (seriesSwitchRequested != null)
            {
                seriesSwitchRequested(this, new SeriesOptionEventArgs(seriesEntity, seriesDataSet));
            }
        }


        public void UnselectSeries(DatabaseEntity identifier, NRDataSet dataSet)
        {
            foreach (SeriesSelector selector in selectorCollection)
            {
                selector.UnselectSeries(identifier, dataSet);
            }
        }
        public void SelectSeries(DatabaseEntity identifier, NRDataSet dataSet)
        {
            if (selectorCollection[0].SeriesOptions.SingleSelectionOnly)
            {
                if (selectedEntity != null)
                {
                    foreach (SeriesSelector tmpSelector in this.selectorCollection)
                    {
                        tmpSelector.UnselectSeries(selectedEntity, selectedDataset);
                    }
                }
                this.selectedDataset = dataSet;
                this.selectedEntity = identifier;
            }
            foreach (SeriesSelector selector in selectorCollection)
            {
                selector.SelectSeries(identifier, dataSet);
            }
            this.Text = "Selected Series: " + identifier.GetUniqueName() + " " + AttributeHandler.GetDisplayName(dataSet);
            this.ForeColor = System.Drawing.Color.Black;
        }
        public void SelectSeries(DatabaseEntity identifier, NRDataSet dataSet, System.Drawing.Color seriesColor, GraphTypes seriesType)
        {
            if (selectorCollection[0].SeriesOptions.SingleSelectionOnly)
            {
                if (selectedEntity != null)
                {
                    foreach (SeriesSelector tmpSelector in this.selectorCollection)
                    {
                        tmpSelector.UnselectSeries(selectedEntity, selectedDataset);
                    }
                }
                this.selectedDataset = dataSet;
                this.selectedEntity = identifier;
            }
            foreach (SeriesSelector selector in selectorCollection)
            {
                selector.SelectSeries(identifier, dataSet, seriesColor, seriesType);
            }
            ColorManager.UseColor(seriesColor);
            this.Text = "Selected Series: " + identifier.GetUniqueName() + " " + AttributeHandler.GetDisplayName(dataSet);
            this.ForeColor = System.Drawing.Color.Black;

        }

        public override string Text
        {
            get
            {
                return this.lblSelectedSeries.Text;
            }
            set
            {
                this.lblSelectedSeries.Text = value;
                doTextChanged();
            }
        }
        public bool IsSeriesSelected
        {
            get
            {
                return this.selectedEntity != null;
            }
        }

        public event EventHandler TextChanged;
        private void doTextChanged()
        {
            if (TextChanged != null)
            {
                TextChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtcSeriesSelectors = new DevExpress.XtraTab.XtraTabControl();
            this.lblSelectedSeries = new System.Windows.Forms.Label();
            this.lblLoadingLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.xtcSeriesSelectors)).BeginInit();
            this.SuspendLayout();
            // 
            // xtcSeriesSelectors
            // 
            this.xtcSeriesSelectors.Appearance.ForeColor = System.Drawing.Color.White;
            this.xtcSeriesSelectors.Appearance.Options.UseForeColor = true;
            this.xtcSeriesSelectors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtcSeriesSelectors.Location = new System.Drawing.Point(0, 0);
            this.xtcSeriesSelectors.LookAndFeel.SkinName = "The Asphalt World";
            this.xtcSeriesSelectors.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtcSeriesSelectors.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtcSeriesSelectors.Name = "xtcSeriesSelectors";
            this.xtcSeriesSelectors.Size = new System.Drawing.Size(765, 396);
            this.xtcSeriesSelectors.TabIndex = 0;
            // 
            // lblSelectedSeries
            // 
            this.lblSelectedSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectedSeries.AutoSize = true;
            this.lblSelectedSeries.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedSeries.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedSeries.Location = new System.Drawing.Point(493, 6);
            this.lblSelectedSeries.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSelectedSeries.Name = "lblSelectedSeries";
            this.lblSelectedSeries.Size = new System.Drawing.Size(139, 17);
            this.lblSelectedSeries.TabIndex = 1;
            this.lblSelectedSeries.Text = "No Series Selected";
            this.lblSelectedSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectedSeries.Visible = false;
            // 
            // lblLoadingLabel
            // 
            this.lblLoadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoadingLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.lblLoadingLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadingLabel.ForeColor = System.Drawing.Color.DimGray;
            this.lblLoadingLabel.Location = new System.Drawing.Point(256, 126);
            this.lblLoadingLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLoadingLabel.MinimumSize = new System.Drawing.Size(133, 28);
            this.lblLoadingLabel.Name = "lblLoadingLabel";
            this.lblLoadingLabel.Size = new System.Drawing.Size(252, 28);
            this.lblLoadingLabel.TabIndex = 0;
            this.lblLoadingLabel.Text = "Loading...";
            this.lblLoadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SeriesSelectors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLoadingLabel);
            this.Controls.Add(this.lblSelectedSeries);
            this.Controls.Add(this.xtcSeriesSelectors);
            this.ForeColor = System.Drawing.Color.Red;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "SeriesSelectors";
            this.Size = new System.Drawing.Size(765, 396);
            ((System.ComponentModel.ISupportInitialize)(this.xtcSeriesSelectors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Fields


        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl xtcSeriesSelectors;
        private System.Windows.Forms.Label lblSelectedSeries;
        private System.Windows.Forms.Label lblLoadingLabel;
  
	
		
		#endregion

        #endregion


	}
}
