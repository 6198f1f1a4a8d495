/*
 * A DevExpress range track bar that keeps two sets of limits: absolute limits, and a visible
 * window stored in the control's own Minimum and Maximum. The window is clamped to the absolute
 * limits, and tick spacing is recalculated whenever either end of the window changes. If a
 * selected end is set outside the window, the window widens to reach it. Set AbsoluteMinimum and
 * AbsoluteMaximum first, because the window setters clamp against whatever those fields hold at
 * that moment. The two border fractions stay in (0, 1], and the outer one is kept no larger than
 * the inner one.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace NEM_Review_Client.Controls
{
    public class ScalingRangeTrackBar : DevExpress.XtraEditors.RangeTrackBarControl
    {
        /// <summary>
        /// Both absolute limits default to 0, so a window set before they are assigned is clamped
        /// to 0.
        /// </summary>
        private int absoluteMaximum;
        private int absoluteMinimum;
        private int minimumRange;

        private double innerBorderFraction = 0.4;
        private double outerBorderFraction = 0.2;

        public ScalingRangeTrackBar()
        {
            // This creates the container that Dispose releases.
            InitializeComponent();
        }

        #region Public Attributes
        public int AbsoluteMaximum
        {
            get { return absoluteMaximum; }
            set { absoluteMaximum = value; }
        }

        public int AbsoluteMinimum
        {
            get { return absoluteMinimum; }
            set { absoluteMinimum = value; }
        }

        public int ViewMaximum
        {
            get { return this.Properties.Maximum; }
            set
            {
                // A value above the absolute limit is cut down to it rather than rejected.
                if (value <= AbsoluteMaximum)
                {
                    this.Properties.Maximum = value;
                }
                else
                {
                    this.Properties.Maximum = AbsoluteMaximum;
                }
                this.setTicks();
            }
        }

        public int ViewMinimum
        {
            get { return this.Properties.Minimum; }
            set
            {
                if (value >= AbsoluteMinimum)
                {
                    this.Properties.Minimum = value;
                }
                else
                {
                    this.Properties.Minimum = AbsoluteMinimum;
                }
                this.setTicks();
            }
        }

        public int ValueMax
        {
            get { return this.Value.Maximum; }
            set
            {
                // The window is widened first so the new end lies inside it. Because ViewMaximum
                // still clamps to AbsoluteMaximum, the window can end up smaller than the value.
                if (ViewMaximum < value)
                {
                    ViewMaximum = value;
                }
                // The new range pairs the current lower end with the new upper end, so the
                // selection is replaced as a whole rather than one end at a time.
                this.Value = new TrackBarRange(ValueMin, value);
            }
        }

        public int ValueMin
        {
            get { return this.Value.Minimum; }
            set
            {
                if (ViewMinimum > value)
                {
                    ViewMinimum = value;
                }
                this.Value = new TrackBarRange(value, ValueMax);
            }
        }

        public int GroupMax
        {
            get { return this.ValueMax; }
        }

        public int GroupMin
        {
            get { return this.ValueMin; }
        }

        public int MinimumRange
        {
            get { return minimumRange; }
            set { minimumRange = value; }
        }

        public double InnerBorder
        {
            get { return innerBorderFraction; }
            set
            {
                // A value outside (0, 1], including 0 or a negative, becomes 1.0. If the result
                // drops below the outer fraction, the outer fraction is pulled down to match. For
                // example, setting 0.1 while the outer is 0.2 leaves both at 0.1, and the chained
                // setter stops there.
                if (0 < value && value <= 1.0)
                {
                    innerBorderFraction = value;
                }
                else
                {
                    innerBorderFraction = 1.0;
                }
                if (innerBorderFraction < outerBorderFraction) OuterBorder = innerBorderFraction;
            }
        }

        public double OuterBorder
        {
            get { return outerBorderFraction; }
            set
            {
                // A value outside (0, 1] becomes 1.0. For example, setting 1.5 gives an outer
                // fraction of 1.0, which is above the default inner fraction of 0.4, so the inner
                // fraction is raised to 1.0 as well.
                if (0 < value && value <= 1.0)
                {
                    outerBorderFraction = value;
                }
                else
                {
                    outerBorderFraction = 1.0;
                }
                if (outerBorderFraction > innerBorderFraction) InnerBorder = outerBorderFraction;
            }
        }
        #endregion

        private void setTicks()
        {
            // The spacing is picked by the first threshold the window width fits under. For
            // example, a width of 100 is over 91 but within 396, so ticks fall every 30 units.
            int range = this.Properties.Maximum - this.Properties.Minimum;

            if (range <= 31)
            {
                this.Properties.TickFrequency = 1;
                return;
            }
            if (range <= 31 + 60) // a month plus two
            {
                this.Properties.TickFrequency = 7;
                return;
            }
            if (range <= (365 + 31))
            {
                this.Properties.TickFrequency = 30;
                return;
            }
            if (range <= (365 * 3))
            {
                this.Properties.TickFrequency = 90;
                return;
            }
            this.Properties.TickFrequency = 365;
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
