/*
 * Turns CSV lines into two lookups: header names to column index, and each later line's first cell
 * to that line's cells. GetString finds a cell by row key and column name, and GetFloat parses
 * that cell with the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// 읽어 들인 CSV 하나. 첫 줄은 열 이름, 각 줄의 첫 칸은 그 줄의 키.
/// </summary>
public class CsvData
{
    private Dictionary<string, int> _columns = new Dictionary<string, int>();
    private Dictionary<string, string[]> _rows = new Dictionary<string, string[]>();

    public CsvData(string[] lines)
    {
        string[] header = lines[0].Split(',');
        for (int i = 0; i < header.Length; i++)
        {
            _columns[header[i]] = i;
        }

        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Length == 0)
            {
                continue;
            }

            string[] cells = lines[i].Split(',');
            // A repeated row key keeps the cells of its last line.
            _rows[cells[0]] = cells;
        }
    }

    public string GetString(string rowKey, string column)
    {
        return _rows[rowKey][_columns[column]];
    }

    public float GetFloat(string rowKey, string column)
    {
        return float.Parse(GetString(rowKey, column), CultureInfo.InvariantCulture);
    }
}
