/*
 * Offers unit entities as a selection list grouped by GeneratorOwner and then GeneratorUnit, under
 * the title Generators. Unlike the facility-based options, it does not override
 * AutomaticallyExpandGroups, so the base class value decides whether groups open.
 */
using System.Linq;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook
{
    abstract class SeriesOptions_Gen : SeriesOptions
    {
        #region Private fields
        private GroupedDatabaseEntities groupedItems;
        #endregion

        #region Public properties
        public override GroupedDatabaseEntities SelectionOptions
        {
            get { return groupedItems; }
        }
        #endregion

        #region Constructor
        public SeriesOptions_Gen(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
            // The loaded units are wrapped and grouped once, inside the constructor, so
            // SelectionOptions returns the grouped instance from the start.
            groupedItems = new GroupedDatabaseEntities(DatabaseEntityLoader.GetUnitsEntities());
            // Make sure that the units are always grouped by participant and by unit
            groupedItems.GroupBy(DatabaseObjectTypes.GeneratorOwner, DatabaseObjectTypes.GeneratorUnit);
        }
        #endregion

        #region custom title
        public override string Title
        {
            get
            {
                return "Generators";
            }
        }
        #endregion
    }
}
