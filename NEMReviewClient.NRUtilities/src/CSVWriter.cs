using System;
using System.Text;
using System.Data;
using System.IO;
using Serilog;

namespace NEM_Review_Client.NRUtilities
{
    /// <summary>
    /// writes a CSV file
    /// </summary>
    public static class CSVWriter 
    {
        private const String COMMA = ",";


        /// <summary>
        /// Exports a given table to CSV.
        /// </summary>
        /// <param name="table">The table to export.</param>
        /// <param name="filePath">The path of the file to export to.</param>
        public static void ExportFromTable(DataTable table, String filePath)
        {
            var logger = Log.ForContext(typeof(CSVWriter));
            logger.Information("Exporting CSV to {File}", filePath);

            // FileMode.Create overwrites any existing file.
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter s = new StreamWriter(fs))
                {
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        // Commas are removed from names instead of being quoted, so the
                        // column count stays correct but names change.
                        StringBuilder sb = new StringBuilder(table.Columns[i].ColumnName);
                        sb.Replace(COMMA, String.Empty);
                        s.Write(sb.ToString());
                        if (i != table.Columns.Count - 1)
                            s.Write(COMMA);
                    }
                    s.WriteLine();

                    foreach (DataRow dr in table.Rows)
                    {
                        for (int i = 0; i < dr.ItemArray.Length; i++)
                        {
                            // DBNull is not null, so it is written as its ToString result, which
                            // is empty.
                            if (dr.ItemArray[i] != null)
                            {
                                StringBuilder sb = new StringBuilder(dr.ItemArray[i].ToString());
                                bool quote = sb.ToString().IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0;
                                sb = sb.Replace("\"", "\"\"");
                                // Values containing a comma, quote or line break are wrapped in
                                // quotes, and quotes already inside them are doubled.
                                if (quote)
                                    s.Write("\"{0}\"", sb.ToString());
                                else
                                    s.Write(sb.ToString());
                            }

                            // No comma follows the last field, so every row has exactly
                            // Columns.Count - 1 commas.
                            if (i != dr.ItemArray.Length - 1)
                                s.Write(COMMA);
                        }
                        s.WriteLine();
                    }
                }
            }
        }
    }
}
