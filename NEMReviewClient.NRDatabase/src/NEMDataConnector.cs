/*
 * Runs SQL against whichever database is in use. It uses three helpers obtained once in the
 * constructor. The query builder turns SQL text into a provider-specific command, the database
 * interface executes it and hands the reader to a callback, and the data transformer unpivots rows
 * into a TrendingDataTable. The same path also reads the public-holiday list and resolves a
 * database entity into generator unit IDs by building a filtered query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.NRDatabase
{
    /// <summary>
    /// Class for making DB connections with the NEMDataConnector internal DB
    /// </summary>
    public class NEMDataConnector
    {
        /// <summary>
        /// Column read from the public-holiday results; it matches the [Date] column that both
        /// query builders select.
        /// </summary>
        private const string DATECOL = "Date";

        private readonly DBInterface _dbInterface;

        private readonly DataTransformer _dataTransformer;

        private readonly QueryBuilder _queryBuilder;

        /// <summary>
        /// QueryBuilder.GetQueryBuilder chooses its implementation from the database in use at
        /// construction time, so a connector keeps that choice even if the database type changes
        /// later.
        /// </summary>
        public NEMDataConnector()
        {
            _dbInterface = DBInterface.GetDBInterface();
            _dataTransformer = DataTransformer.GetDataTransformer();
            _queryBuilder = QueryBuilder.GetQueryBuilder();
        }

        public TrendingDataTable GetData(string SQL)
        {
            return GetDataUsingDataReader(SQL);
        }

        /// <summary>
        /// Opens a new connection to the Database and uses the SQL to return a trending Data table.
        /// </summary>
        /// <param name="SQL"></param>
        /// <returns></returns>
        private TrendingDataTable GetDataUsingDataReader(string SQL)
        {
            // On the web database this command gets a 300-second timeout; the Access command has
            // none set here.
            IDbCommand tempCmd = _queryBuilder.CreateDataQuery(SQL);
            // The callback's return value becomes the method's result, so the unpivoted table is
            // produced while the reader is still open.
            return _dbInterface.ExecuteReader(tempCmd, reader =>
            {
                TrendingDataTable outtable = _dataTransformer.Unpivot(reader);
                return outtable;
            });
        }

        public string GetValueInSQL(object value)
        {
            return _queryBuilder.GetValueInSQL(value);
        }

        public string GetDayOfWeekInSQL()
        {
            return _queryBuilder.GetDayOfWeekInSQL();
        }

        /// <summary>
        /// The caller's action consumes the reader itself, and nothing is returned.
        /// </summary>
        public void ExecuteReader(string SQL, Action<IDataReader> doRead)
        {
            IDbCommand tempCmd = _queryBuilder.CreateDataQuery(SQL);
            _dbInterface.ExecuteReader(tempCmd, doRead);
        }

        /// <summary>
        /// Gets all public holidays from the Database.
        /// </summary>
        /// <returns></returns>
        public List<DateTime> GetPublicHolidays()
        {
            IDbCommand pubHolsCmd = _queryBuilder.PublicHolsQuery;
            return _dbInterface.ExecuteReader(pubHolsCmd, pubHolsReader =>
            {
                List<DateTime> retval = new();
                while (pubHolsReader.Read())
                {
                    // The cast requires each Date to be a DateTime; a DBNull value would throw
                    // InvalidCastException.
                    retval.Add((DateTime)pubHolsReader[DATECOL]);
                }
                return retval;
            });
        }

        /// <summary>
        /// Get the array of Unit IDs contained within this DatabaseEntity
        /// </summary>
        /// <param name="de"></param>
        /// <returns></returns>
        public int[] GetUnitsInDBEntity(DatabaseEntity de)
        {
            List<int> unitIDs = new();
            // A single generator unit needs no query; its own primary ID is the whole result.
            if (de.PrimaryDBType == DatabaseObjectTypes.GeneratorUnit)
            {
                unitIDs.Add((int)de.PrimaryDBID);
            }
            else
            {
                // Every filter is appended with a leading " AND"; the first one is turned into
                // WHERE after the loop.
                string unitQuery = "SELECT Unit_ID FROM [Unit Details]";

                // Object types not matched below add no filter. If none match, the query stays
                // unfiltered and returns every unit.
                foreach (DatabaseObject dbo in de.EntityInformation)
                {
                    if (dbo.ObjectType == DatabaseObjectTypes.GeneratorBidder)
                    {
                        unitQuery += " AND Bidder_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorFuel)
                    {
                        unitQuery += " AND UnitFuel_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorNEMMCOClass)
                    {
                        unitQuery += " AND NEMMCOClass_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorOEMTurbineSupplier)
                    {
                        unitQuery += " AND OEM_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorOwner)
                    {
                        unitQuery += " AND Owner_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorRegion)
                    {
                        unitQuery += " AND Region_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorStation)
                    {
                        unitQuery += " AND Station_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorTechnology)
                    {
                        unitQuery += " AND GenTech_ID = " + dbo.ID;
                    }
                    else if (dbo.ObjectType == DatabaseObjectTypes.GeneratorTrader)
                    {
                        unitQuery += " AND Trader_ID = " + dbo.ID;
                    }
                }
                // Example: bidder 5 and region 2 give "SELECT Unit_ID FROM [Unit Details] AND
                // Bidder_ID = 5 AND Region_ID = 2". The replace turns it into "… [Unit Details]
                // WHERE Bidder_ID = 5 AND Region_ID = 2". Only the first AND directly follows the
                // table name, so only it changes.
                unitQuery = unitQuery.Replace("[Unit Details] AND", "[Unit Details] WHERE");

                IDbCommand unitIdCmd = _queryBuilder.CreateDataQuery(unitQuery);
                // This overload returns nothing; rows reach the result by adding to the captured
                // unitIDs list.
                _dbInterface.ExecuteReader(unitIdCmd, unitReader =>
                {
                    while (unitReader.Read())
                    {
                        unitIDs.Add((int)unitReader["Unit_ID"]);
                    }
                });
            }
            return unitIDs.ToArray();
        }
    }
}
