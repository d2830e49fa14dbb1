/*
 * Builds CSV text from a DataTable, with a header row first and then one line per data row, and
 * sends it as a UTF-8 file download on the current HTTP response.
 */
using System;
using System.Data;
using System.Text;
using System.Web;

namespace InventoryStockCount
{
    public class ExportDataTableToCSV
    {
        /// <summary>
        /// This needs a live HttpContext. Response.End ends the request after the write, so page
        /// code after this call does not run.
        /// </summary>
        public static void ExportDataToCSV(DataTable dt, String fileName)
        {
            StringBuilder csv = new StringBuilder();
            // Column names go into an object array so that the header passes through the same
            // quoting as the data cells.
            Object[] names = new Object[dt.Columns.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = dt.Columns[i].ColumnName;
            }
            AppendLine(csv, names);
            foreach (DataRow row in dt.Rows)
            {
                AppendLine(csv, row.ItemArray);
            }

            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "text/csv";
            response.ContentEncoding = Encoding.UTF8;
            // ".csv" is appended here, so fileName should be passed without an extension.
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName + ".csv\"");
            response.Write(csv.ToString());
            response.End();
        }

        static void AppendLine(StringBuilder csv, Object[] values)
        {
            String[] cells = new String[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Every cell is quoted and inner quotes are doubled, so a"b becomes "a""b".
                // Convert.ToString turns null and DBNull into an empty string.
                cells[i] = "\"" + Convert.ToString(values[i]).Replace("\"", "\"\"") + "\"";
            }
            csv.Append(String.Join(",", cells)).Append("\r\n");
        }
    }
}
