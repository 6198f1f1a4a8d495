/*
 * Loads the facility, generator unit, interconnector, region and scheduled load lists from the
 * database, turning each row into a DatabaseEntity that holds one or more DatabaseObjects. Each
 * public getter has its own static cache field. On the first call it opens a NEMDataConnector,
 * runs one SELECT, and builds one entity per row inside the reader callback; it then stores the
 * list in the cache and returns it. Every later call returns that same list instance, so all
 * callers share it and see any change another caller makes to it. The private cache fields are
 * only assigned inside these getters, so rows changed in the database after the first load are not
 * reflected while the process runs.
 */
using NEM_Review_Client.NRDataTypes;
using System;
using System.Collections.Generic;
using System.Data;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.DataAccess
{
    public static class DatabaseEntityLoader
    {
        private enum NemmcoClassType
        {
            Unknown = 1,
            NotApplicable = 2,
            MarketScheduled = 3,
            MarketNonScheduled = 4,
            NonMarketScheduled = 5,
            NonMarketNonScheduled = 6,
            MarketSemiScheduled = 7,
            NonMarketSemiScheduled = 8
        }

        /// <summary>
        /// ID to use for fields from the ExtraInformation table.
        /// Because they are stored in the unit entity but don't have a unit ID, we need to set them to a unique value that is not used by the unit.
        /// Because the DataTypes.DatabaseObject.ID is an int we cannot use -1 in the ExtraInformation table but the DatabaseObject doesn't accept a null ID.
        /// Therefore we use -1 as a dummy ID.
        /// </summary>
        private const int EXTRAINFORMATIONID = -1;

        /// <summary>
        /// Cache for GetFacilitiesEntity; null means not loaded yet. A table with no rows still
        /// produces an empty, non-null list, so it is cached and the query does not run again.
        /// </summary>
        private static List<DatabaseEntity> facilitiesEntities = null;

        public static List<DatabaseEntity> GetFacilitiesEntity()
        {
            // Returns the shared cached list itself rather than a copy.
            if (facilitiesEntities != null) return facilitiesEntities;

            // The reader callback below fills this list through the closure; it is only published
            // to the cache after ExecuteReader returns.
            List<DatabaseEntity> seriesIdentifiers = new List<DatabaseEntity>();

            string query = "SELECT * FROM Facilities;";

            NEMDataConnector dataConnector = new NEMDataConnector();
            dataConnector.ExecuteReader(query, (IDataReader reader) =>
            {
                while (reader.Read())
                {
                    // Each facility row becomes three objects in a fixed order: the facility
                    // itself, the shared "Whole NEM" object and one secondary grouping object.
                    List<DatabaseObject> databaseObjects = new List<DatabaseObject>();

                    // First parameter = ID
                    // Second Parameter = Object string
                    DatabaseObject primaryObject = new DatabaseObject(Convert.ToInt32(reader["Facility_ID"]), (string)reader["Facility_Name"], DatabaseObjectTypes.Facility);
                    databaseObjects.Add(primaryObject);

                    // This object is the same for every facility, always ID 0 and type
                    // FacilityAll, so all facilities fall under one common group.
                    DatabaseObject wholeNEMObject = new DatabaseObject(0, "Whole NEM", DatabaseObjectTypes.FacilityAll);
                    databaseObjects.Add(wholeNEMObject);

                    DatabaseObject secondaryObject;
                    // Only the facility whose Facility_ID is 6 is grouped under "Other" with ID 1;
                    // every other facility gets "Mainland" with ID 0. For example, row 6 gives (6,
                    // name), (0, "Whole NEM"), (1, "Other"), while row 3 gives (3, name), (0,
                    // "Whole NEM"), (0, "Mainland").
                    if (primaryObject.ID == 6)
                    {
                        secondaryObject = new DatabaseObject(1, "Other", DatabaseObjectTypes.FacilityMainLand);
                    }
                    else
                    {
                        secondaryObject = new DatabaseObject(0, "Mainland", DatabaseObjectTypes.FacilityMainLand);
                    }
                    databaseObjects.Add(secondaryObject);

                    DatabaseEntity databaseEntity = new DatabaseEntity(databaseObjects, DatabaseObjectTypes.Facility);

                    seriesIdentifiers.Add(databaseEntity);
                }
            });

            // Caching happens only after the whole reader has been consumed; if the query throws,
            // the field stays null and the next call queries again.
            facilitiesEntities = seriesIdentifiers;

            return seriesIdentifiers;
        }

        /// <summary>
        /// Cache for GetUnitsEntities, following the same null-means-not-loaded rule as the
        /// facilities cache.
        /// </summary>
        private static List<DatabaseEntity> unitsEntities = null;

        /// <summary>
        /// Builds one entity per [Unit Details] row from ten fixed objects in a fixed order (unit,
        /// OEM, class, technology, fuel, station, bidder, owner, trader, region), followed by up to
        /// five optional extra-information objects.
        /// </summary>
        public static List<DatabaseEntity> GetUnitsEntities()
        {
            if (unitsEntities != null) return unitsEntities;

            List<DatabaseEntity> seriesIdentifiers = new List<DatabaseEntity>();

            string query = @"SELECT * FROM [Unit Details]";
            NEMDataConnector dataConnector = new NEMDataConnector();

            dataConnector.ExecuteReader(query, (IDataReader reader) =>
            {
                while (reader.Read())
                {
                    // NEM Review does not store the extra information in the unit table but running projections does
                    // This is so we can have both details in case Running projections wants different values.

                    // However it is a bit cludgy because we have to convert to UNIT_ID. A way around this would be to
                    // store them separately in the NRDataTypes DatabaseEntity and write methods to access.

                    List<DatabaseObject> databaseObjects = new List<DatabaseObject>();

                    // Declared once and reassigned for each optional extra below; each assignment
                    // creates a new object, so the entries already added are not overwritten.
                    DatabaseObject extraInformationLabel;
                    // First parameter = ID
                    // Second Parameter = Object string
                    DatabaseObject primaryObject = new DatabaseObject((int)reader["Unit_ID"],
                        (string)reader["Nemmco_ID"],
                        DatabaseObjectTypes.GeneratorUnit);
                    // The (int) and (string) casts used for these columns need the value to be
                    // exactly a boxed int or string. A DBNull or a different numeric type throws
                    // InvalidCastException, which ends the whole load.
                    databaseObjects.Add(primaryObject);

                    DatabaseObject oemObject = new DatabaseObject((int)reader["OEM_ID"],
                        (string)reader["OEM_Turbine_Supplier"],
                        DatabaseObjectTypes.GeneratorOEMTurbineSupplier);
                    databaseObjects.Add(oemObject);

                    DatabaseObject nemmcoObject = new DatabaseObject((int)reader["NEMMCOClass_ID"],
                        (string)reader["NEMMCOClass"],
                        DatabaseObjectTypes.GeneratorNEMMCOClass);
                    databaseObjects.Add(nemmcoObject);

                    DatabaseObject genTechnologyObject = new DatabaseObject((int)reader["GenTech_ID"],
                        (string)reader["Generation Technology"],
                        DatabaseObjectTypes.GeneratorTechnology);
                    databaseObjects.Add(genTechnologyObject);

                    DatabaseObject fuelObject = new DatabaseObject((int)reader["UnitFuel_ID"],
                        (string)reader["UnitFuel"],
                        DatabaseObjectTypes.GeneratorFuel);
                    databaseObjects.Add(fuelObject);

                    DatabaseObject stationObject = new DatabaseObject((int)reader["Station_ID"],
                        (string)reader["Station_Name"],
                        DatabaseObjectTypes.GeneratorStation);
                    databaseObjects.Add(stationObject);

                    DatabaseObject bidderObject = new DatabaseObject((int)reader["Bidder_ID"],
                        (string)reader["Bidder"],
                        DatabaseObjectTypes.GeneratorBidder);
                    databaseObjects.Add(bidderObject);

                    DatabaseObject ownersObject = new DatabaseObject((int)reader["Owner_ID"],
                        (string)reader["Owner"],
                        DatabaseObjectTypes.GeneratorOwner);
                    databaseObjects.Add(ownersObject);

                    DatabaseObject retailersObject = new DatabaseObject((int)reader["Trader_ID"],
                        (string)reader["Trader"],
                        DatabaseObjectTypes.GeneratorTrader);
                    databaseObjects.Add(retailersObject);

                    // Region_ID goes through Convert.ToInt32 instead of a direct cast, so other
                    // numeric column types such as a short or a decimal are accepted, as long as
                    // they fit in an int.
                    DatabaseObject regionsObject = new DatabaseObject(Convert.ToInt32(reader["Region_ID"]),
                        (string)reader["Region_Name"],
                        DatabaseObjectTypes.GeneratorRegion);
                    databaseObjects.Add(regionsObject);

                    #region Extra Information

                    // Each extra column is optional. If the column is missing, the reader indexer
                    // throws IndexOutOfRangeException, which is caught so the extra is skipped; a
                    // DBNull value is also skipped.
                    try
                    {
                        var emissionsFactor = reader["Average Emissions Factors Tonnes per MWh sent out"];
                        if (emissionsFactor != null && emissionsFactor != DBNull.Value)
                        {
                            // The value is kept as text in the object's name, with
                            // EXTRAINFORMATIONID as the ID. For example, a LossFactor of 0.98
                            // becomes DatabaseObject(-1, "0.98", GeneratorLossFactors).
                            extraInformationLabel = new DatabaseObject(
                                EXTRAINFORMATIONID,
                                emissionsFactor.ToString(),
                                DatabaseObjectTypes.GeneratorEmissionFactors);
                            databaseObjects.Add(extraInformationLabel);
                        }
                    } catch (System.IndexOutOfRangeException )
                    {
                    }

                    try
                    {
                        // Same pattern as the emissions factor: the entry is added only when the
                        // column exists and is not DBNull.
                        var lossFactor = reader["LossFactor"];
                        if (lossFactor != null && lossFactor != DBNull.Value)
                        {
                            extraInformationLabel = new DatabaseObject(
                                EXTRAINFORMATIONID,
                                lossFactor.ToString(),
                                DatabaseObjectTypes.GeneratorLossFactors);
                            databaseObjects.Add(extraInformationLabel);
                        }
                    }
                    catch (System.IndexOutOfRangeException )
                    {
                    }

                    try
                    {
                        // The column name is spelled "AuxillaryFactor" and has to match the
                        // database column exactly for a value to be read.
                        var auxillaryFactor = reader["AuxillaryFactor"];
                        if (auxillaryFactor != null && auxillaryFactor != DBNull.Value)
                        {
                            extraInformationLabel = new DatabaseObject(
                                EXTRAINFORMATIONID,
                                auxillaryFactor.ToString(),
                                DatabaseObjectTypes.GeneratorAuxillaryFactors);
                            databaseObjects.Add(extraInformationLabel);
                        }
                    }
                    catch (System.IndexOutOfRangeException )
                    {
                    }
                    
                    try
                    {
                        // Same optional-column pattern, typed as GeneratorCoalQuality.
                        var coalQuality = reader["CoalQuality"];
                        if (coalQuality != null && coalQuality != DBNull.Value)
                        {
                            extraInformationLabel = new DatabaseObject(
                                EXTRAINFORMATIONID,
                                coalQuality.ToString(),
                                DatabaseObjectTypes.GeneratorCoalQuality);
                            databaseObjects.Add(extraInformationLabel);
                        }
                    }
                    catch (System.IndexOutOfRangeException )
                    {
                    }

                    try
                    {
                        // Same optional-column pattern, typed as GeneratorHeatRate; the extras
                        // keep the fixed order emissions, loss, auxiliary, coal quality, heat rate
                        // for whichever of them are present.
                        var heatRate = reader["HeatRate"];
                        if (heatRate != null && heatRate != DBNull.Value)
                        {
                            extraInformationLabel = new DatabaseObject(
                                EXTRAINFORMATIONID,
                                heatRate.ToString(),
                                DatabaseObjectTypes.GeneratorHeatRate);
                            databaseObjects.Add(extraInformationLabel);
                        }
                    }
                    catch (System.IndexOutOfRangeException )
                    {
                    }
                    #endregion


                    DatabaseEntity databaseEntity = new DatabaseEntity(databaseObjects, DatabaseObjectTypes.GeneratorUnit);

                    // Only unit entities set DataExists here; the other getters leave it at
                    // whatever DatabaseEntity gives by default.
                    databaseEntity.DataExists = true;

                    seriesIdentifiers.Add(databaseEntity);
                }
            });

            // The unit cache is filled only on success, like the other caches.
            unitsEntities = seriesIdentifiers;

            return seriesIdentifiers;
        }

        /// <summary>
        /// Cache for GetInterconnectorIdentifiers.
        /// </summary>
        private static List<DatabaseEntity> interconnectorEntities = null;

        /// <summary>
        /// Builds one single-object entity per NLinks row, using NLink_ID as the ID and a display
        /// name made from Nemmco_ID.
        /// </summary>
        public static List<DatabaseEntity> GetInterconnectorIdentifiers()
        {
            if (interconnectorEntities != null) return interconnectorEntities;

            List<DatabaseEntity> seriesIdentifiers = new List<DatabaseEntity>();

            string query = "SELECT * FROM NLinks;";

            NEMDataConnector dataConnector = new NEMDataConnector();
            dataConnector.ExecuteReader(query, (IDataReader reader) =>
            {
                while (reader.Read())
                {
                    List<DatabaseObject> databaseObjects = new List<DatabaseObject>();

                    // First parameter = ID
                    // Second Parameter = Object string
                    string linkNameString = (string)reader["Nemmco_ID"];

                    // The DBNull test is evaluated first, so the string cast after && only runs on
                    // a non-null value; an empty string is treated the same as null.
                    if ((reader["Other_Data"] != DBNull.Value)
                        && ((string)(reader["Other_Data"]) != "")) // This could have been directly null but was used as NULL string
                    {
                        // Append Other if it is there
                        linkNameString += " (" + ((string)reader["Other_Data"]) + ")";
                    }

                    DatabaseObject interconnector = new DatabaseObject((int)reader["NLink_ID"], linkNameString, DatabaseObjectTypes.Interconnector);
                    databaseObjects.Add(interconnector);

                    DatabaseEntity databaseEntity = new DatabaseEntity(databaseObjects, DatabaseObjectTypes.Interconnector);

                    seriesIdentifiers.Add(databaseEntity);
                }
            });

            interconnectorEntities = seriesIdentifiers;

            return seriesIdentifiers;
        }

        /// <summary>
        /// Cache for GetRegionIdentifiers.
        /// </summary>
        private static List<DatabaseEntity> regionEntities = null;

        /// <summary>
        /// Builds one single-object Region entity per Regions row; Region_ID is converted with
        /// Convert.ToInt32, the same as in the unit region object.
        /// </summary>
        public static List<DatabaseEntity> GetRegionIdentifiers()
        {
            if (regionEntities != null) return regionEntities;

            List<DatabaseEntity> seriesIdentifiers = new List<DatabaseEntity>();

            string query = "SELECT * FROM Regions;";

            NEMDataConnector dataConnector = new NEMDataConnector();
            dataConnector.ExecuteReader(query, (IDataReader reader) =>
            {
                while (reader.Read())
                {
                    List<DatabaseObject> databaseObjects = new List<DatabaseObject>();

                    // First parameter = ID
                    // Second Parameter = Object string
                    DatabaseObject regionObject = new DatabaseObject(Convert.ToInt32(reader["Region_ID"]), (string)reader["Region_Name"], DatabaseObjectTypes.Region);
                    // The IDs and names match the GeneratorRegion objects on units because both
                    // are read from Region_ID and Region_Name, though with different object types.
                    databaseObjects.Add(regionObject);

                    DatabaseEntity databaseEntity = new DatabaseEntity(databaseObjects, DatabaseObjectTypes.Region);

                    seriesIdentifiers.Add(databaseEntity);
                }
            });

            regionEntities = seriesIdentifiers;

            return seriesIdentifiers;
        }

        /// <summary>
        /// Cache for GetScheduledLoadIdentifiers.
        /// </summary>
        private static List<DatabaseEntity> scheduledLoadEntities = null;

        /// <summary>
        /// Reads the Units table, not [Unit Details], so each entity holds just the unit ID and
        /// Nemmco_ID, with no extra-information fields and no DataExists flag.
        /// </summary>
        public static List<DatabaseEntity> GetScheduledLoadIdentifiers()
        {
            if (scheduledLoadEntities != null) return scheduledLoadEntities;

            List<DatabaseEntity> seriesIdentifiers = new List<DatabaseEntity>();

            // Only units whose [Class-ParticipantType_ID] is 5 or 6 are loaded; rows with any
            // other value never appear in this list.
            string query = "SELECT * FROM Units WHERE [Class-ParticipantType_ID] IN (5, 6);";

            NEMDataConnector dataConnector = new NEMDataConnector();
            dataConnector.ExecuteReader(query, (IDataReader reader) =>
            {
                while (reader.Read())
                {
                    List<DatabaseObject> databaseObjects = new List<DatabaseObject>();

                    // First parameter = ID
                    // Second parameter = Title for tree
                    DatabaseObject labelObject = new DatabaseObject((int)reader["Unit_ID"], (string)reader["Nemmco_ID"], DatabaseObjectTypes.ScheduledLoad);
                    databaseObjects.Add(labelObject);


                    // Each scheduled-load entity holds exactly one object, typed ScheduledLoad,
                    // matching the entity's own type.
                    DatabaseEntity databaseEntity = new DatabaseEntity(databaseObjects, DatabaseObjectTypes.ScheduledLoad);

                    seriesIdentifiers.Add(databaseEntity);
                }
            });

            // Cached once, like the other lists; callers share this instance for the rest of the
            // process.
            scheduledLoadEntities = seriesIdentifiers;

            return seriesIdentifiers;
        }
    }
}
