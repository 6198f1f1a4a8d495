using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.DistributionGraph;

namespace NEM_Review_Client.Controls.DistributionProject
{
    // The band settings of a distribution chart: the resolution the data is taken at, how the
    // bands are laid out (equal counts, equal widths or a set width), the band count or width,
    // and whether the actual data is drawn as well.
    public partial class DistributionGraphSettingsPicker : UserControl
    {
        private readonly List<Resolution> _resolutions = new List<Resolution>();

        public DistributionGraphSettingsPicker()
        {
            InitializeComponent();
            foreach (FieldInfo field in typeof(Resolution).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                Resolution resolution = (Resolution)field.GetValue(null);
                if (!_resolutions.Contains(resolution))
                {
                    DisplayNameAttribute name = (DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute));
                    _resolutions.Add(resolution);
                    cbResolution.Items.Add(name != null ? name.DisplayName : field.Name);
                }
            }
            cbResolution.SelectedIndex = 0;
            ShowValueKind();
        }

        public Resolution Resolution
        {
            get { return _resolutions[Math.Max(0, cbResolution.SelectedIndex)]; }
        }

        // Bands that each hold the same number of values.
        public bool IsDynamic
        {
            get { return rbEqualSize.Checked; }
        }

        // Bands that split the range of values into equal widths.
        public bool IsFractions
        {
            get { return rbEqualRange.Checked; }
        }

        // The number of bands, or the band width when neither of the above is chosen.
        public double Value
        {
            get { return (double)nudValue.Value; }
        }

        public bool IncludeActualData
        {
            get { return cbIncludeActualData.Checked; }
        }

        public void SetGraphBuilder(DistributionGraphBuilder graphBuilder)
        {
            int index = _resolutions.IndexOf(graphBuilder.Resolution);
            if (index >= 0)
            {
                cbResolution.SelectedIndex = index;
            }
            rbEqualSize.Checked = graphBuilder.DistributionBandsMode == DistributionBandsMode.EqualSize;
            rbEqualRange.Checked = graphBuilder.DistributionBandsMode == DistributionBandsMode.EqualRange;
            rbSpecificRange.Checked = graphBuilder.DistributionBandsMode == DistributionBandsMode.SpecificRange;
            ShowValueKind();
            // A new chart has no count yet and keeps the default. Only whole numbers are offered.
            if (graphBuilder.NumberOfBandsOrBandSize > 0)
            {
                double value = Math.Round(graphBuilder.NumberOfBandsOrBandSize);
                nudValue.Value = (decimal)Math.Max((double)nudValue.Minimum, Math.Min((double)nudValue.Maximum, value));
            }
            cbIncludeActualData.Checked = graphBuilder.IncludeActualDataSeries;
            if (graphBuilder.SeriesBuilders.Count > 0)
            {
                SetUnits(AttributeHandler.GetUnits(graphBuilder.SeriesBuilders[0].DataSet));
            }
        }

        public void SetUnits(Unit units)
        {
            lblUnits.Text = AttributeHandler.GetDisplayName(units);
        }

        private void ShowValueKind()
        {
            bool bandWidth = rbSpecificRange.Checked;
            lblValue.Text = bandWidth ? "Band width:" : "Number of bands:";
            lblUnits.Visible = bandWidth;
        }

        private void rbBandMode_CheckedChanged(object sender, EventArgs e)
        {
            ShowValueKind();
        }
    }
}
