/*
 * Writes a DataTable to a file in the chosen export mode, either as given or after reshaping it
 * into block format first. The switch handles only the CSV mode, so any other mode writes nothing
 * and raises no error.
 */
using System;
using System.Data;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.Utility
{
    internal static class DataExporter
    {
        public static void ExportDataTable(DataTable table, ExportMode exportMode, String fileName)
        {
            switch (exportMode)
            {
                case ExportMode.CSV:
                    {
                        NRUtilities.CSVWriter.ExportFromTable(table, fileName);
                        break;
                    }

            }
        }

        public static void ExportBlockFormatDataTable(DataTable table, ExportMode exportMode, String fileName)
        {
            BlockFormatDataTable converted = NRUtilities.DataTableConverter.ConvertToBlockFormat(table);
            // When the converter returns null, nothing is written and the caller is not told.
            if (converted != null)
            {
                DataExporter.ExportDataTable(converted, exportMode, fileName);
            }
        }
    }
}
