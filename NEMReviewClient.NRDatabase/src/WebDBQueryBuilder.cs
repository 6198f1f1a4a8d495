using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace NEM_Review_Client.NRDatabase
{
    /// <summary>
    /// SqlClient dialect, used for the Web database type.
    /// </summary>
    internal class WebDBQueryBuilder : QueryBuilder
    {
        private const string GETPUBLICHOLIDAYS = "SELECT [Date] FROM PublicHolidays";
        /// <summary>
        /// The MAX column has no alias, so it must be read by position, not by the name "Date".
        /// </summary>
        private const string MRDQUERY = "SELECT MAX([Date]) FROM Demand WHERE Demand48 IS NOT NULL AND Demand48 > 0";
        private const string METADATAQUERY = "SELECT Model, VersionNumber, Trial FROM Version";
        private const int DEFAULT_COMMAND_TIMEOUT_SECONDS = 300;//Standard TCP timeout value - based on https://support.microsoft.com/en-us/help/170359/how-to-configure-an-application-to-work-in-a-tcp-ip-network-that-has
        //MRD is the date of the most recent demand values. As Demand48 is not null is used 
        //to differentiate between the end of trading time (Demand48 is the T-1 trading interval) 
        //and the end of settlement time (Demand is the T-50 settlement interval)
        //Some value checking is also done to ensure that 0 values are not considered as the SIMM data is 0s here as default values when data is not loaded.

        public override IDbCommand MRDQuery => new SqlCommand(MRDQUERY);
        /// <summary>
        /// Each read builds a new command, so a caller can set its connection without affecting
        /// other callers.
        /// </summary>
        public override IDbCommand PublicHolsQuery => new SqlCommand(GETPUBLICHOLIDAYS);
        public override IDbCommand MetaDataQuery => new SqlCommand(METADATAQUERY);

        public override IDbCommand CreateDataQuery(string SQL)
        {
            SqlCommand outputCommand = new SqlCommand(SQL)
            {
                CommandTimeout = DEFAULT_COMMAND_TIMEOUT_SECONDS //This has been set to 5 minutes (300 sec) to ensure that large queries involving a lot of units and 1024 interval resolution will work
            };
            return outputCommand;
        }

        public override string GetValueInSQL(object value)
        {
            if (value is string str) //SQL Server stores strings in up to 8000 characters using standard single quote '
            {
                return "'" + str.Replace("'", "''") + "'";//string value;
            }
            else if (value is bool b)
            {
                // Invariant culture always gives 'True' or 'False'.
                return "'" + b.ToString(CultureInfo.InvariantCulture) + "'";//string
            }
            else if (value is int || value is short || value is long || value is byte || value is float)
            {
                return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);//long vals -9,223,372,036,854,775,808 and 9,223,372,036,854,775,807
                                        //smalldata Specifies that a column or parameter contains a value that uses data stored in SQL Server.
                                        //Values can be 1 or 0, null, and -2,147,483,648 to +2,147,483,648
            }
            else if (value is decimal dec)
            {
                // Invariant culture keeps '.' as the decimal separator in any user locale, e.g.
                // 1234.5 stays "1234.5", not "1234,5".
                return dec.ToString(CultureInfo.InvariantCulture);//decimal - a value between -1038 - 1 and 1038 - 1                
            }
            else if (value is double d)
            {
                return d.ToString(CultureInfo.InvariantCulture);//double value between -1.79E+308 through 1.79E+308
            }
            else if (value is DateTime dt)
            {
                // ISO order avoids day/month mix-ups, and the time is dropped, e.g. 5 March 2021
                // 14:30 gives '2021-03-05'.
                return "'" + dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'";
            }

            throw new ArgumentOutOfRangeException("Unable to create an SQL representation of an object with this datatype (" + value.GetType().ToString() + ")");
        }

        //https://msdn.microsoft.com/en-au/library/ms174420.aspx
        public override string GetDayOfWeekInSQL()
        {
            // Numbering follows the session's DATEFIRST setting; under the us_english default
            // Sunday is 1 and Saturday 7.
            return "DATEPART(weekday, Date)";
        }
    }
}
