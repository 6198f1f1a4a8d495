/*
 * Maps entities read from a save file onto the matching entities loaded by DatabaseEntityLoader,
 * pairing them by the primary object's ObjectName. Regions become facilities, and generator units,
 * on their own or inside a multiple-generator entity, are swapped for the loaded unit entries.
 * Anything without a match is passed back as it was.
 */
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using System;
using System.Collections.Generic;

namespace NEM_Review_Client.Utility
{
    static class SaveFileParser
    {
        //Need to convert a region to its equivalent facility (i.e. CNPPA_SEPPA to SEPPA) because some queries don't work with regions.
        public static DatabaseEntity ConvertRegionsToFacilities(DatabaseEntity savedEntity)
        {

            // Only regions are converted; any other type comes back as the same instance.
            if (savedEntity.PrimaryDBType != DatabaseObjectTypes.Region)
            {
                return savedEntity;
            }

            // Returns the first facility whose name equals the region's; if none matches, the
            // saved region reaches the return below unchanged.
            foreach (DatabaseEntity facility in DatabaseEntityLoader.GetFacilitiesEntity())
            {
                if (facility.PrimaryDBType == DatabaseObjectTypes.Facility)
                {
                    if (facility.PrimaryObject.ObjectName == savedEntity.PrimaryObject.ObjectName )
                    {
                        return facility;
                    }
                }
            }

            return savedEntity;
        }

        public static DatabaseEntity CleanGeneratorUnitId(DatabaseEntity savedEntity)
        {
            //Clean Generator_Unit_ID from Generator to Unit
            if (savedEntity.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit)
            {
                // Returns the first loaded generator unit with the same name; with no match the
                // saved entity is returned as is.
                foreach (DatabaseEntity unitEntityFromDB in DatabaseEntityLoader.GetUnitsEntities())
                {
                    if (unitEntityFromDB.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit)
                    {
                        if (unitEntityFromDB.PrimaryObject.ObjectName == savedEntity.PrimaryObject.ObjectName)
                        {
                            return unitEntityFromDB;
                        }
                    }
                }
            }

            //Clean Generator_Unit_ID from Multiple Generators to Multiple Units
            else if (savedEntity.PrimaryDBType == DatabaseObjectTypes.MultipleGenerators)
            {
                // Loaded once before the loop, so every saved object is compared against the same
                // list.
                List<DatabaseEntity> unitEntityFromDBList = DatabaseEntityLoader.GetUnitsEntities();

                // Matching objects are replaced inside savedEntity itself, so the caller's entity
                // is changed as well as returned; objects of other types are left alone.
                for (int i = 0; i < savedEntity.EntityInformation.Count; i++)
                {
                    DatabaseObject savedEntityObject = savedEntity.EntityInformation[i];

                    if (savedEntityObject.ObjectType == DatabaseObjectTypes.GeneratorUnit)
                    {
                        // The loop does not stop at a match, so if two loaded units share a name,
                        // the later one ends up in the list.
                        foreach (DatabaseEntity unitEntityFromDB in unitEntityFromDBList)
                        {
                            if (unitEntityFromDB.PrimaryObject.ObjectName == savedEntityObject.ObjectName)
                            {
                                savedEntity.EntityInformation[i] = unitEntityFromDB.PrimaryObject;
                            }
                        }
                    }
                }
            }
            return savedEntity;
        }

        /// <summary>
        /// The result depends only on the title, whatever the version: "Generators" gives true and
        /// any other title gives false.
        /// </summary>
        public static bool AllowSeriesOptionSort(Version saveFileVerion, String title)
        {
            return title == "Generators";
        }
    }
}
