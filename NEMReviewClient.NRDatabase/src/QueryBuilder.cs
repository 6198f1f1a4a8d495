/*
 * Builds provider-specific commands and SQL fragments. The abstract QueryBuilder defines the fixed
 * queries, a command factory, literal formatting and a weekday expression. GetQueryBuilder picks
 * an implementation from the database type currently in use. The Access implementation here
 * produces OleDb commands and Access-syntax literals, so callers can compose SQL text without
 * knowing which provider will run it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.NRDatabase
{
    internal class AccessQueryBuilder : QueryBuilder
    {
        private const string GETPUBLICHOLIDAYS = "SELECT [Date] FROM PublicHolidays";        
        private const string GETMRDQUERY = "SELECT [Date] FROM MostRecentDate";
        private const string METADATAQUERY = "SELECT Model, VersionNumber, Trial FROM Version";

        /// <summary>
        /// Each read creates a new command with no connection attached, so callers never share a
        /// command instance.
        /// </summary>
        public override IDbCommand MRDQuery => new OleDbCommand(GETMRDQUERY);
        public override IDbCommand PublicHolsQuery => new OleDbCommand(GETPUBLICHOLIDAYS);
        public override IDbCommand MetaDataQuery => new OleDbCommand(METADATAQUERY);

        public override IDbCommand CreateDataQuery(string SQL)
        {
            return new OleDbCommand(SQL);
        }

        public override string GetValueInSQL(object value)
        {
            // Quotes are doubled so embedded apostrophes survive: O'Brien becomes 'O''Brien'. A
            // bool is quoted as text, so true becomes 'True'.
            if (value is string || value is bool)
            {
                return "'" + value.ToString().Replace("'", "''") + "'";
            }
            else if (value is int || value is double || value is decimal || value is short || value is long || value is byte || value is float)
            {
                if (value.ToString().Length > 0)
                {
                    return value.ToString();
                }
                else
                {
                    return "0";
                }
            }
            else if (value is DateTime)
            {
                if (value.ToString().Length > 0)
                {
                    // Access date literal: two-digit month first, then two-digit day and
                    // four-digit year inside # marks, formatted with the invariant culture; any
                    // time of day is dropped.
                    return "#" + ((DateTime)value).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                }
                else
                {
                    return "#" + DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                }
            }
            // A null value matches no branch above, so value.GetType() throws
            // NullReferenceException instead of this exception.
            throw new ArgumentOutOfRangeException("Unable to create an SQL representation of an object with this datatype (" + value.GetType().ToString() + ")");
        }

        public override string GetDayOfWeekInSQL()
        {
            return "Weekday([Date])";//Access doesn't select what we want, we want a day from 1 to 7; WeekDay selects numbers from 1 to 7 starting on Sunday.
        }
    }

    public abstract class QueryBuilder
    {
        public abstract IDbCommand MRDQuery { get; }
        public abstract IDbCommand PublicHolsQuery { get; }
        public abstract IDbCommand MetaDataQuery { get; }
        
        public abstract IDbCommand CreateDataQuery(string SQL);
        public abstract string GetValueInSQL(object value);
        public abstract string GetDayOfWeekInSQL();

        /// <summary>
        /// Network maps to the Access builder and Web to the web builder; any other type throws.
        /// </summary>
        public static QueryBuilder GetQueryBuilder()
        {
            DatabaseType dbType = DatabaseController.GetDatabaseInUse();

            switch (dbType)
            {
                case DatabaseType.Network:
                    return new AccessQueryBuilder();                    
                case DatabaseType.Web:
                    return new WebDBQueryBuilder();                    
                default:
                    throw new ArgumentException("Cannot create an interface for a database of that type");
            }
        }
    }
}
