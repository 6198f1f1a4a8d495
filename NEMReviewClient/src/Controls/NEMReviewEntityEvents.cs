using System;
using System.Drawing;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls
{
    /// <summary>
    /// EventArgs for a switch of the graph view
    /// </summary>
    public class GraphViewSwitchedEventArgs : EventArgs
    {
        /// <summary>
        /// The fields are set only in the constructor and have no setters, so a handler cannot swap
        /// the values for later handlers. The referenced objects themselves can still be changed
        /// through these references.
        /// </summary>
        private GraphView newView;

        /// <summary>
        /// Gets the new graph view
        /// </summary>
        public GraphView NewView
        {
            get
            {
                return this.newView;
            }
        }

        /// <summary>
        /// The field is named project, but it is only exposed through the Graph property. Rename
        /// the two together if either changes.
        /// </summary>
        private Workbook.Graph project;

        /// <summary>
        /// Gets the graph affected by the change
        /// </summary>
        public Workbook.Graph Graph
        {
            get
            {
                return this.project;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="project">The graph affected by the change</param>
        /// <param name="newView">The new graph view</param>
        public GraphViewSwitchedEventArgs(Workbook.Graph project, GraphView newView)
            : base()
        {
            // None of these constructors check for null. Handlers get exactly what the raiser
            // passed, so a null graph or view type reaches them unchanged.
            this.project = project;
            this.newView = newView;
        }
    }

    /// <summary>
    /// EventArgs for the selection of a SeriesBuilder
    /// </summary>
    public class SeriesBuilderSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// The SeriesBuilder class that was selected
        /// </summary>
        private Workbook.SeriesBuilder seriesbuilder;

        /// <summary>
        /// Gets the SeriesBuilder class that was selected
        /// </summary>
        public Workbook.SeriesBuilder SeriesBuilder
        {
            get
            {
                return this.seriesbuilder;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedSeries">The SeriesBuilder that was selected</param>
        public SeriesBuilderSelectedEventArgs(Workbook.SeriesBuilder selectedSeries)
        {
            this.seriesbuilder = selectedSeries;
        }
    }

    /// <summary>
    /// EventArgs for the AddSeriesRequest and SeriesApplyColour event
    /// </summary>
    public class SeriesOptionEventArgs : EventArgs
    {

        /// <summary>
        /// The data entity associated with the request
        /// </summary>
        private NRDataTypes.DatabaseEntity seriesEntity;

        /// <summary>
        /// Gets the entity specified in the event request
        /// </summary>
        public NRDataTypes.DatabaseEntity DatabaseEntity
        {
            get
            {
                return this.seriesEntity;
            }
        }

        /// <summary>
        /// The data Set to which this series request applies
        /// </summary>
        private NRDataTypes.NRDataSet dataSet;

        /// <summary>
        /// Gets the Data Set to which this request applies
        /// </summary>
        public NRDataTypes.NRDataSet DataSet
        {
            get
            {
                return this.dataSet;
            }
        }

        /// <summary>
        /// The color to apply to the series
        /// </summary>
        private Color color;

        /// <summary>
        /// Gets the color to apply to the series
        /// </summary>
        public Color Color
        {
            get
            {
                return this.color;
            }
        }

        /// <summary>
        /// The Graph type to display the series as
        /// </summary>
        private NRDataTypes.GraphTypes graphType;

        /// <summary>
        /// Gets the GraphType to display the series as
        /// </summary>
        public NRDataTypes.GraphTypes GraphType
        {
            get
            {
                return this.graphType;
            }
        }

        /// <summary>
        /// Constructor used for AddSeriesRequest event
        /// </summary>
        /// <param name="seriesEntity">The entity specified in the request</param>
        /// <param name="dataSet">The data set to which the request applies</param>
        public SeriesOptionEventArgs(NRDataTypes.DatabaseEntity seriesEntity, NRDataTypes.NRDataSet dataSet)
        {
            // Only the entity and data set are set here. Color stays at its default, which is
            // Color.Empty, and GraphType stays at its enum's zero value. AddSeriesRequest handlers
            // should therefore not read Color or GraphType from args built this way.
            this.seriesEntity = seriesEntity;
            this.dataSet = dataSet;
        }

        /// <summary>
        /// Constructor used for SeriesApplyColour event
        /// </summary>
        /// <param name="seriesEntity">The entity specified in the request</param>
        /// <param name="dataSet">The data set to which the request applies</param>
        /// <param name="color">The color to apply to the series</param>
        /// <param name="graphType">The graph type to display the series as</param>
        public SeriesOptionEventArgs(NRDataTypes.DatabaseEntity seriesEntity, NRDataTypes.NRDataSet dataSet, Color color, NRDataTypes.GraphTypes graphType)
        {
            // All four values come from the caller. Nothing checks that the entity belongs to the
            // data set or that the color is not empty.
            this.seriesEntity = seriesEntity;
            this.dataSet = dataSet;
            this.color = color;
            this.graphType = graphType;
        }

    }

    /// <summary>
    /// EventArgs for the SeriesOptionColourChange Event
    /// </summary>
    public class SeriesOptionColourChangeEventAgrs : EventArgs
    {

        /// <summary>
        /// The database entity the color refers to
        /// </summary>
        private NRDataTypes.DatabaseEntity seriesEntity;

        /// <summary>
        /// Gets the databse entity the color referes to
        /// </summary>
        public NRDataTypes.DatabaseEntity DatabaseEntity
        {
            get
            {
                return this.seriesEntity;
            }
        }

        /// <summary>
        /// The new color
        /// </summary>
        private Color newColor;

        /// <summary>
        /// Gets the new color
        /// </summary>
        public Color Color
        {
            get
            {
                return this.newColor;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="seriesEntity">The database entity the color refers to</param>
        /// <param name="newColor">The new color</param>
        public SeriesOptionColourChangeEventAgrs(NRDataTypes.DatabaseEntity seriesEntity, Color newColor)
        {
            this.seriesEntity = seriesEntity;
            this.newColor = newColor;
        }
    }

    /// <summary>
    /// EventArgs for SeriesTypeChangeRequested Event
    /// </summary>
    public class SeriesTypeChangeRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// The dataset the sender wants to change the graph type for
        /// </summary>
        private NRDataTypes.NRDataSet seriesDataset;

        /// <summary>
        /// Gets the dataset the sender wants to change the graph type for
        /// </summary>
        public NRDataTypes.NRDataSet DataSet
        {
            get
            {
                return this.seriesDataset;
            }
        }

        /// <summary>
        /// The new graph type to use for the seriesDataset
        /// </summary>
        private NRDataTypes.GraphTypes graphType;
        /// <summary>
        /// Gets the new graph type to use for the seriesDataset
        /// </summary>
        public NRDataTypes.GraphTypes GraphType
        {
            get
            {
                return this.graphType;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="seriesDataSet">The dataset to change the graph type for</param>
        /// <param name="graphType">The new graph type</param>
        public SeriesTypeChangeRequestedEventArgs(NRDataTypes.NRDataSet seriesDataSet, NRDataTypes.GraphTypes graphType)
        {
            this.seriesDataset = seriesDataSet;
            this.graphType = graphType;
        }

    }

    /// <summary>
    /// EventArgs for the DayMaskChanged event
    /// </summary>
    public class DaysMaskChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DaysMaskChangedEventArgs()
            : base()
        {
        }
    }

    /// <summary>
    /// EventArgs for the MonthMaskChanged event
    /// </summary>
    public class MonthsMaskChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MonthsMaskChangedEventArgs()
            : base()
        {
        }
    }

    /// <summary>
    /// EventArgs for the PublicHolidayTreatmentChanged Event
    /// </summary>
    public class PublicHolidaysTreatmentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PublicHolidaysTreatmentChangedEventArgs()
            : base()
        {
        }
    }

    /// <summary>
    /// EventArgs for the SelectedTimesChanged Event
    /// </summary>
    public class SelectedTimesChangedEventArgs : EventArgs
    {
        
        /// <summary>
        /// There is no payload. The selected times are read from the source after the change.
        /// </summary>
        public SelectedTimesChangedEventArgs()
        {
        }
    }

    /// <summary>
    /// This has the same shape as RemoveSeriesEventArgs. Keeping them as separate types lets a
    /// handler tell an add from a remove by the args type alone.
    /// </summary>
    public class NewSeriesEventArgs : EventArgs
    {

        private Workbook.SeriesBuilder builder;
        public NewSeriesEventArgs(Workbook.SeriesBuilder builder)
        {
            this.builder = builder;
        }

        public Workbook.SeriesBuilder Builder
        {
            get { return builder; }
        }
    }

    /// <summary>
    /// Raised with the builder being removed. The builder object is still reachable through Builder
    /// while the handlers run.
    /// </summary>
    public class RemoveSeriesEventArgs : EventArgs
    {
        private Workbook.SeriesBuilder builder;
        public RemoveSeriesEventArgs(Workbook.SeriesBuilder builder)
        {
            this.builder = builder;
        }

        public Workbook.SeriesBuilder Builder
        {
            get { return builder; }
        }
    }

    /// <summary>
    /// Both colors are passed, so a handler can undo or compare the change without keeping its own
    /// copy. Nothing stops oldColor from being equal to newColor.
    /// </summary>
    public class SeriesChangeColorEventArgs : EventArgs
    {
        private Workbook.SeriesBuilder builder;
        private Color oldColor;
        private Color newColor;

        /// <summary>
        /// The argument order is old first, then new. Swapping them at a call site compiles,
        /// because both are Color.
        /// </summary>
        public SeriesChangeColorEventArgs(Workbook.SeriesBuilder builder, Color oldColor, Color newColor)
        {
            this.builder = builder;
            this.oldColor = oldColor;
            this.newColor = newColor;
        }

        public Workbook.SeriesBuilder Builder
        {
            get { return builder; }
        }

        public Color OldColor
        {
            get { return oldColor; }
        }

        public Color NewColor
        {
            get { return newColor; }
        }
    }

    /// <summary>
    /// This mirrors SeriesChangeColorEventArgs for the graph type, with the old value kept for
    /// comparison or undo.
    /// </summary>
    public class SeriesChangedGraphTypeEventArgs : EventArgs
    {
        private Workbook.SeriesBuilder builder;
        private NRDataTypes.GraphTypes oldType;
        private NRDataTypes.GraphTypes newType;

        /// <summary>
        /// oldType and newType share one type, so a call site with them reversed still compiles.
        /// </summary>
        public SeriesChangedGraphTypeEventArgs(Workbook.SeriesBuilder builder, NRDataTypes.GraphTypes oldType, NRDataTypes.GraphTypes newType)
        {
            this.builder = builder;
            this.oldType = oldType;
            this.newType = newType;
        }

        public Workbook.SeriesBuilder Builder
        {
            get { return builder; }
        }

        public NRDataTypes.GraphTypes OldType
        {
            get { return oldType; }
        }

        public NRDataTypes.GraphTypes NewType
        {
            get { return newType; }
        }
    }

    /// <summary>
    /// Holds the graph that was just created. Handlers get the same reference the raiser holds.
    /// </summary>
    public class GraphCreatedEventArgs : EventArgs
    {
        private Workbook.Graph graph;
        public GraphCreatedEventArgs(Workbook.Graph graph)
        {
            this.graph = graph;
        }

        public Workbook.Graph Graph
        {
            get { return graph; }
        }
    }

    /// <summary>
    /// Exposes the live ToolStripMenuItem, so a handler can read its Text, Tag or Checked state.
    /// Any change it makes shows in the menu.
    /// </summary>
    public class MenuItemEventArgs : EventArgs
    {
        private ToolStripMenuItem menuItem;
        public MenuItemEventArgs(ToolStripMenuItem menuItem)
        {
            this.menuItem = menuItem;
        }

        public ToolStripMenuItem MenuItem
        {
            get { return menuItem; }
        }
    }
}
