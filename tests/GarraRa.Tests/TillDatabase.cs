/*
 * Creates a temp folder for each instance, holding till.mdb, an SQLite file built from till.sql,
 * and an empty export folder. Execute and Rows open a fresh unpooled connection for each call and
 * dispose it, so the tests hold no connection to the file between calls.
 */
using Microsoft.Data.Sqlite;

namespace GarraRa.Tests;

/// <summary>A till database made from stubs/till.sql in a fresh folder, beside an empty export folder.</summary>
public sealed class TillDatabase
{
    public string Path { get; }
    public string ExportFolder { get; }

    public TillDatabase()
    {
        var folder = Directory.CreateTempSubdirectory("garrara-").FullName;
        Path = System.IO.Path.Combine(folder, "till.mdb");
        ExportFolder = Directory.CreateDirectory(System.IO.Path.Combine(folder, "export")).FullName;
        Execute(File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "till.sql")));
    }

    /// <summary>
    /// The Provider part fits the OleDb connection-string format; the OleDb connection reads only
    /// Data Source from it.
    /// </summary>
    public string ConnectionString => "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path;

    public void Execute(string sql) => Query(sql, command => command.ExecuteNonQuery());

    public List<string> Rows(string sql) => Query(sql, command =>
    {
        var rows = new List<string>();
        using var reader = command.ExecuteReader();
        while (reader.Read())
            rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
        return rows;
    });

    private T Query<T>(string sql, Func<SqliteCommand, T> run)
    {
        using var connection = new SqliteConnection($"Data Source={Path};Pooling=False");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        return run(command);
    }
}
