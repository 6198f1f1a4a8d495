/*
 * Shared base for generator retrievers, adding one helper that turns a list of DatabaseObject
 * filters into SQL WHERE fragments over the Units, Stations and Nodes tables, which callers must
 * join under those names.
 */
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.DataAccess
{
    public abstract class GeneratorDataRetriever : DataRetriever
    {
        /// <summary>
        /// Each recognised object type adds "column = ID AND ", so the result always ends in AND or
        /// is empty, and the caller must append another condition. Example: fuel ID 2 and region ID
        /// 1 give " Units.[Class-FuelType_ID] = 2 AND  Nodes.Region_ID = 1 AND ".
        /// </summary>
        protected string CreateGroupingConditions(List<DatabaseObject> entityInformation)
        {
            string wherePortion = "";
            foreach (DatabaseObject dbo in entityInformation)
            {
                // Types not listed are skipped; two entries of one type are both ANDed, so both
                // must hold at once.
                switch (dbo.ObjectType)
                {
                    case DatabaseObjectTypes.GeneratorFuel:
                        wherePortion += " Units.[Class-FuelType_ID] = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorNEMMCOClass:
                        wherePortion += " Units.[Class-NEMMCOClass_ID] = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorOEMTurbineSupplier:
                        wherePortion += " Units.[Class-OEM_ID] = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorOwner:
                        wherePortion += " Stations.Owner_ID = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorRegion:
                        wherePortion += " Nodes.Region_ID = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorTechnology:
                        wherePortion += " Units.[Class-GenTech_ID] = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorTrader:
                        wherePortion += " Stations.Trader_ID = " + dbo.ID.ToString() + " AND ";
                        break;
                    case DatabaseObjectTypes.GeneratorBidder:
                        wherePortion += " Stations.Bidder_ID = " + dbo.ID.ToString() + " AND ";
                        break;
                }

            }
            return wherePortion;
        }

    }
}
