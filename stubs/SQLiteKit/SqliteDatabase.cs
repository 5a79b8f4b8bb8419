// Stands in for the SQLite kit the game used (SqliteDatabase / DataTable / DataRow, a version that
// takes a cipher key). It hands the work on to Microsoft.Data.Sqlite. The database shipped with the
// game is the SQL script StreamingAssets/<dir>/<file>.sql; the live copy is made by running that
// script into a fresh database file in the persistent-data folder.
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

public class SqliteDatabase
{
    private readonly string dbPath;
    private SqliteConnection connection;

    public bool isOpen;

    /// <summary>
    /// The live database is persistentDataPath/dbDir/dbFile. It is (re)made from the shipped script
    /// when copyFromPackage is set or when no copy is there yet.
    /// </summary>
    public SqliteDatabase(string dbFile, string dbDir, bool copyFromPackage)
    {
        string liveDir = Path.Combine(Application.persistentDataPath, dbDir);
        dbPath = Path.Combine(liveDir, dbFile);

        if (copyFromPackage || !File.Exists(dbPath))
        {
            string script = Path.Combine(Application.streamingAssetsPath, dbDir, Path.ChangeExtension(dbFile, ".sql"));

            Directory.CreateDirectory(liveDir);
            if (File.Exists(dbPath))
            {
                File.Delete(dbPath);
            }

            using (SqliteConnection create = new SqliteConnection(ConnectionString()))
            {
                create.Open();
                using (SqliteTransaction transaction = create.BeginTransaction())
                using (SqliteCommand command = create.CreateCommand())
                {
                    command.Transaction = transaction;
                    command.CommandText = File.ReadAllText(script);
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
        }
    }

    private string ConnectionString()
    {
        // No pooling: a closed or deleted database must not live on in a pooled handle.
        SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
        builder.DataSource = dbPath;
        builder.Pooling = false;
        return builder.ToString();
    }

    public void Open()
    {
        connection = new SqliteConnection(ConnectionString());
        connection.Open();
        isOpen = true;
    }

    /// <summary>
    /// The cipher key of the database. The plain SQLite library ignores this pragma.
    /// </summary>
    public void Key(string password)
    {
        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = "PRAGMA key = '" + password.Replace("'", "''") + "'";
            command.ExecuteNonQuery();
        }
    }

    public void Close()
    {
        connection.Close();
        connection.Dispose();
        connection = null;
        isOpen = false;
    }

    public void DeleteDB()
    {
        if (isOpen)
        {
            Close();
        }
        File.Delete(dbPath);
    }

    /// <summary>
    /// Runs the statement as it is. Columns lists the result's column names in order; each row maps
    /// column name to value (long, double, string or byte[] as SQLite gives it; NULL is null).
    /// </summary>
    public DataTable ExecuteQuery(string sql)
    {
        DataTable table = new DataTable();

        using (SqliteCommand command = connection.CreateCommand())
        {
            command.CommandText = sql;
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i));
                }

                while (reader.Read())
                {
                    DataRow row = new DataRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        row[table.Columns[i]] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                    table.Rows.Add(row);
                }
            }
        }

        return table;
    }
}
