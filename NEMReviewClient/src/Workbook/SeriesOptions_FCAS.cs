/*
 * Gives series options a selection list built from the facilities entity set, grouped on two
 * levels, titled FCAS, with groups expanded automatically. The constructor builds the grouped list
 * once, and SelectionOptions returns that same instance on every read.
 */
using System.Linq;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook
{
    abstract class SeriesOptions_FCAS : SeriesOptions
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

        #region Constructors
        public SeriesOptions_FCAS(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
            // Each construction calls the loader again and wraps its result in a new grouped set,
            // so instances never share one list. The grouping runs before the constructor returns,
            // so callers only ever see the grouped form.
            groupedItems = new GroupedDatabaseEntities(DatabaseEntityLoader.GetFacilitiesEntity());
            // Make sure that the facilities are always grouped by Region and Marketing Participant
            groupedItems.GroupBy(DatabaseObjectTypes.FacilityAll, DatabaseObjectTypes.FacilityMainLand);
        }
        #endregion

        #region custom title
        public override string Title
        {
            get
            {
                return "FCAS";
            }
        }

        public override bool AutomaticallyExpandGroups
        {
            get { return true; }
        }
        #endregion
    }
}
