/*
 * Parses text into string cells addressed by row key and column name. Lines are split on '\n' and
 * cells on commas, and each cell is trimmed. The two-key indexer returns null when either the key
 * or the column is missing.
 */
using System.Collections.Generic;

namespace ClientLogic
{
    /// <summary>
    /// 简单的CSV表：第一行是列名，之后每行以第一列为键；空行和#开头的行跳过
    /// </summary>
    public class CSVTable
    {
        private List<string> columns = new List<string>();
        private Dictionary<string, Dictionary<string, string>> rows = new Dictionary<string, Dictionary<string, string>>();

        public static CSVTable CreateTable(string fileName, string content)
        {
            CSVTable table = new CSVTable();
            foreach (string line in content.Split('\n'))
            {
                // Trim also strips the '\r' that Windows line endings leave after splitting on
                // '\n'.
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                // There is no quoting, so a comma inside a value starts a new cell.
                string[] cells = text.Split(',');
                if (table.columns.Count == 0)
                {
                    foreach (string cell in cells)
                    {
                        table.columns.Add(cell.Trim());
                    }
                    continue;
                }
                var row = new Dictionary<string, string>();
                // Cells beyond the header's columns are dropped, and a short row simply lacks the
                // later columns. Example: header "id,name" and the line "3, Ship " give rows["3"]
                // = {id: "3", name: "Ship"}.
                for (int i = 0; i < cells.Length && i < table.columns.Count; i++)
                {
                    row[table.columns[i]] = cells[i].Trim();
                }
                // A repeated key replaces the earlier row.
                table.rows[cells[0].Trim()] = row;
            }
            return table;
        }

        public string this[string key, string column]
        {
            get
            {
                Dictionary<string, string> row;
                string value;
                if (rows.TryGetValue(key, out row) && row.TryGetValue(column, out value))
                {
                    return value;
                }
                return null;
            }
        }
    }
}
