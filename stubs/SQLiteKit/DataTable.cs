// Stands in for the result types of the SQLite kit the game used: a query result (column names in
// order, rows) and one row (column name -> value).
using System.Collections.Generic;

public class DataTable
{
    public List<string> Columns = new List<string>();
    public List<DataRow> Rows = new List<DataRow>();
}

public class DataRow : Dictionary<string, object>
{
}
