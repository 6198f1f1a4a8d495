/*
 * Offers scheduled load identifiers as a selection list titled Scheduled Loads. It makes no
 * GroupBy call, so the list keeps whatever arrangement the GroupedDatabaseEntities constructor
 * gives it.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.DataAccess;

namespace NEM_Review_Client.Workbook
{
    abstract class SeriesOptions_Loads : SeriesOptions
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
        public SeriesOptions_Loads(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
            // With no grouping step, whether groups expand is left to the base
            // AutomaticallyExpandGroups.
            groupedItems = new GroupedDatabaseEntities(DatabaseEntityLoader.GetScheduledLoadIdentifiers());
        }
        #endregion

        #region custom title
        public override string Title
        {
            get
            {
                return "Scheduled Loads";
            }
        }
        #endregion
    }
}
