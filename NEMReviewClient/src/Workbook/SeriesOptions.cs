/*
 * Base class for one category of selectable series data. Subclasses supply the selectable
 * entities, the title and the kind of series builder to create. DataSets gathers every NRDataSet
 * whose attribute option name equals Title, ordered by the position attribute. The current
 * grouping of the selection options can be written as a string of '|'-terminated enum numbers and
 * later restored from it. DataSetDetails pairs a data set with its display name and reads
 * permission and derived-data flags from its attributes.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.ScatterGraph;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace NEM_Review_Client.Workbook
{
    public abstract class SeriesOptions
    {
        /// <summary>
        /// The builder that new series builders from this options set are attached to.
        /// </summary>
        protected GraphBuilder graphBuilder;

        /// <summary>
        /// Whether only one entity can be selected.
        /// </summary>
        public abstract bool SingleSelectionOnly { get; }
        public virtual bool ShowColourSelection
        {
            get
            {
                return true;
            }
        }
        public virtual bool ShowGraphTypeSelection
        {
            get
            {
                return true;
            }
        }
        public abstract SeriesBuilder GetSeriesBuilder();
        public abstract GroupedDatabaseEntities SelectionOptions { get; }
        public abstract bool AllowGrouping { get; }
        public abstract String Title { get; }
        /// <summary>
        /// Walks the enum in declaration order, appending an item when its position is past the end
        /// and inserting it at its position otherwise. For example, with positions 2, 0, 1 met in
        /// that order, the list goes [A], then [B, A], then [B, C, A]. A position equal to Count
        /// also inserts at the end.
        /// </summary>
        public virtual List<DataSetDetails> DataSets
        {
            get
            {
                List<DataSetDetails> output = new List<DataSetDetails>();
                // ensure lowest position are inserted first
                foreach (NRDataSet dataSet in Enum.GetValues(typeof(NRDataSet)))
                {
                    if (AttributeHandler.GetSeriesOptionName(dataSet) == Title)
                    {
                        int pos = AttributeHandler.GetSeriesOptionPosition(dataSet);

                        if (pos > output.Count)
                        {
                            output.Add(new DataSetDetails(AttributeHandler.GetDisplayName(dataSet), AttributeHandler.GetDerivedData(dataSet), dataSet));
                        }
                        else
                        {
                            output.Insert(pos, new DataSetDetails(AttributeHandler.GetDisplayName(dataSet), AttributeHandler.GetDerivedData(dataSet), dataSet));
                        }
                    }
                }

                return output;
            }
        }
        /// <summary>
        /// Group by the DatabaseObjectType that has the specified name
        /// </summary>
        public virtual void GroupBy(String category)
        {
            // Turns the display name back into its DatabaseObjectTypes value before grouping.
            SelectionOptions.Group((DatabaseObjectTypes)AttributeHandler.GetEnumFromDisplayName(category, typeof(DatabaseObjectTypes)));
        }

        public virtual void GroupBy(DatabaseObjectTypes category)
        {
            SelectionOptions.Group(category);
        }

        public virtual GraphTypes AllowedGraphTypes
        {
            get
            {
                // By default every series may be drawn as a step line, a line or points.
                // Subclasses narrow this.
                return GraphTypes.LineStep | GraphTypes.Line | GraphTypes.Point;
            }
        }
        public SeriesOptions(GraphBuilder graphBuilder)
        {
            this.graphBuilder = graphBuilder;
        }

        /// <summary>
        /// Whether or not the user will be given suggestions as to which groups to expand. 
        /// </summary>
        public virtual bool AutomaticallyExpandGroups
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Writes each grouped type's integer value followed by '|'. For example, types with values
        /// 3 and 1 give "3|1|", and no grouping gives an empty string.
        /// </summary>
        public string SerializeSortingToString()
        {
            StringBuilder b = new StringBuilder();

            foreach (DatabaseObjectTypes i in SelectionOptions.GroupedTypes)
            {
                b.Append(((int)i).ToString() + "|");
            }

            return b.ToString();
        }

        /// <summary>
        /// The trailing '|' yields an empty last part, which is skipped. A non-numeric part makes
        /// int.Parse throw, and a null argument fails at Split.
        /// </summary>
        public void SortFromString(String serializedSort)
        {
            List<DatabaseObjectTypes> sortSteps = new List<DatabaseObjectTypes>();
            String[] vals = serializedSort.Split('|');
           
            foreach (String s in vals)
            {
                if (s != string.Empty)
                {
                    sortSteps.Add((DatabaseObjectTypes)int.Parse(s));
                }
            }           

            bool needSorting = false;

            
            // This should work most of the time however once sorted into lines the categories ar enot   
            // the same so the sort is done all over again.
            if (sortSteps.Count == SelectionOptions.GroupedTypes.Count)
            {
                needSorting = true;

                for (int i = 0; i < sortSteps.Count; i++)
                {
                    if (sortSteps[i] != SelectionOptions.GroupedTypes[i])
                    {
                        needSorting = false;
                        break;
                    }
                }
            }

            if (!needSorting)
            {
                // Relies on each Ungroup call removing one grouped type; otherwise this loop would
                // not end.
                while (SelectionOptions.GroupedTypes.Count > 0)
                {
                    SelectionOptions.Ungroup();
                }

                // Regroups in saved order, so "3|1|" groups by type 3 first and then by type 1.
                for (int i = 0; i < sortSteps.Count; i++)
                {
                    SelectionOptions.GroupBy(sortSteps[i]);
                }
            }
        }
    }

    /// <summary>
    /// Value describing one data set for display, built either from explicit values or from the
    /// data set's attributes.
    /// </summary>
    public struct DataSetDetails
    {
        public DataSetDetails(String displayName, Boolean derived, NRDataSet dataSet)
        {
            this.displayName = displayName;
            this.dataSet = dataSet;
            this.derivedData = derived;
        }

        /// <summary>
        /// dataSet is assigned first because the derivedData line reads that field.
        /// </summary>
        public DataSetDetails(NRDataSet dataset)
        {
            this.dataSet = dataset;
            this.displayName = AttributeHandler.GetDisplayName(dataset);
            this.derivedData = AttributeHandler.GetDerivedData(dataSet);
        }

        private String displayName;
        private Boolean derivedData;
        private NRDataSet dataSet;
        
        /// <summary>
        /// The textual representation of the data set.
        /// </summary>
        public String DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public NRDataSet DataSet
        {
            get
            {
                return dataSet;
            }
        }

        /// <summary>
        /// Looked up from the data set's attributes on every read rather than stored.
        /// </summary>
        public Boolean IsPermitted
        {
            get
            {
                return AttributeHandler.IsPermitted(dataSet);
            }
        }

        /// <summary>
        /// Read again from the data set's attributes on each call rather than from a stored value.
        /// </summary>
        public Boolean DerivedData
        {
            get
            {
                return AttributeHandler.GetDerivedData(dataSet);
            }
        }
    }

}
