/*
 * Builds the same grouped facilities selection as the FCAS options and also expands its groups
 * automatically, but shows it under the title Regions. The constructor alone fills the private
 * grouped list, which the SelectionOptions override then exposes read-only.
 */
using System.Linq;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.DataAccess;

namespace NEM_Review_Client.Workbook
{
    #region Facility
    abstract class SeriesOptions_Facility : SeriesOptions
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
        public SeriesOptions_Facility(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
            // The arguments go in the order FacilityAll then FacilityMainLand, the same order the
            // FCAS options use on the same facilities entity set. The call has to come after the
            // wrapper is created and before anything reads SelectionOptions.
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
                return "Regions";
            }
        }

        /// <summary>
        /// This flag is true for every instance, whatever the graph builder holds.
        /// </summary>
        public override bool AutomaticallyExpandGroups
        {
            get { return true; }
        }
        #endregion
    }
    #endregion
}
