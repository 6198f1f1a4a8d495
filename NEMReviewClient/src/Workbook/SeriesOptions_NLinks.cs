/*
 * Offers interconnector identifiers as a selection list titled Interconnectors. Like the scheduled
 * loads options, it wraps the loader result without calling GroupBy and keeps the base
 * group-expansion behaviour.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.DataAccess;

namespace NEM_Review_Client.Workbook
{
    #region Interconnectors
    abstract class SeriesOptions_NLinks : SeriesOptions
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
        public SeriesOptions_NLinks(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
            // The list is created once per instance, and the SelectionOptions getter returns this
            // same object on every read.
            groupedItems = new GroupedDatabaseEntities(DatabaseEntityLoader.GetInterconnectorIdentifiers());
        }
        #endregion


        #region custom title
        public override string Title
        {
            get
            {
                return "Interconnectors";
            }
        }
        #endregion
    }
    #endregion
}
