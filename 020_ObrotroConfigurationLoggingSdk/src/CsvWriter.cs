/*
 * Turns a DataTable into CSV text built in one StringBuilder. It writes a header line of column
 * names, then one line per row, with each cell escaped. Header names are written as they are,
 * without escaping, and every line ends with Environment.NewLine through AppendLine.
 */
using System;
using System.Data;
using System.Text;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class CsvWriter
    {
        private const string Quote = "\"";
        private const string EscapedQuote = "\"\"";
        private static readonly char[] CharsToEscape = { ',', '\"', '\r', '\n' };

        public static string FromDataTable(DataTable data)
        {
            StringBuilder csv = new StringBuilder();

            WriteColumns(csv, data);
            WriteRows(csv, data);

            return csv.ToString();
        }

        private static void WriteRows(StringBuilder csv, DataTable data)
        {
            foreach(DataRow row in data.Rows)
            {
                WriteRow(csv, row);
            }
        }

        private static void WriteRow(StringBuilder csv, DataRow row)
        {
            bool firstColumn = true;
            // Columns are read from the row's own table, so every line has the same column count
            // and order as the header.
            foreach (DataColumn col in row.Table.Columns)
            {
                if (!firstColumn)
                {
                    csv.Append(',');
                }
                else
                {
                    firstColumn = false;
                }
                // A null cell becomes an empty field, and DBNull.Value also prints as an empty
                // string.
                csv.Append(Escape((row[col.ColumnName] ?? string.Empty).ToString()));
            }
            csv.AppendLine();
        }

        private static string Escape(string s)
        {
            // Example: a"b,c becomes a""b,c, then becomes "a""b,c" because it holds a comma.
            // Quotes are doubled before wrapping so that the outer quotes stay single.
            if (s.Contains(Quote))
            {
                s = s.Replace(Quote, EscapedQuote);
            }

            if (s.IndexOfAny(CharsToEscape) > -1)
            {
                s = Quote + s + Quote;
            }
            return s;
        }

        private static void WriteColumns(StringBuilder csv, DataTable data)
        {
            foreach (DataColumn column in data.Columns)
            {
                // This check works as a first-column flag only because csv is empty when
                // WriteColumns runs, which is before any row is written.
                if (csv.Length > 0)
                {
                    csv.Append(',');
                }

                csv.Append(column.ColumnName);
            }
            csv.AppendLine();
        }
    }
}
