// Stand-in for System.Data.OleDb off Windows: only the members the program calls, handing the
// work to Microsoft.Data.Sqlite, so that an SQLite file plays the till's Access database.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb;

public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
{
    public string Provider
    {
        get => TryGetValue("Provider", out var value) ? (string)value : string.Empty;
        set => this["Provider"] = value;
    }

    public string DataSource
    {
        get => TryGetValue("Data Source", out var value) ? (string)value : string.Empty;
        set => this["Data Source"] = value;
    }

    public bool PersistSecurityInfo
    {
        get => TryGetValue("Persist Security Info", out var value) && Convert.ToBoolean(value);
        set => this["Persist Security Info"] = value;
    }
}

/// <summary>
/// Opens the file named by Data Source read-write and never creates a missing one; Provider and
/// the database password are Access's and mean nothing here.
/// </summary>
public sealed class OleDbConnection : IDisposable, IAsyncDisposable
{
    internal SqliteConnection Sqlite { get; }

    public OleDbConnection(string connectionString)
    {
        DataSource = new OleDbConnectionStringBuilder { ConnectionString = connectionString }.DataSource;
        Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder
        {
            DataSource = DataSource,
            Mode = SqliteOpenMode.ReadWrite
        }.ToString());
    }

    public string DataSource { get; }

    public ConnectionState State => Sqlite.State;

    private const int SqliteDbConfigDqsDml = 1013;

    public void Open()
    {
        try
        {
            Sqlite.Open();
            // Access's SQL quotes text with double quotes, which SQLite takes only with this set.
            SQLitePCL.raw.sqlite3_db_config(Sqlite.Handle, SqliteDbConfigDqsDml, 1, out _);
        }
        catch (SqliteException e)
        {
            throw new OleDbException(e.Message, e);
        }
    }

    public void Close() => Sqlite.Close();

    public void Dispose() => Sqlite.Dispose();

    public ValueTask DisposeAsync() => Sqlite.DisposeAsync();
}

public sealed class OleDbCommand : IAsyncDisposable
{
    private readonly SqliteCommand _command;

    public OleDbCommand(string commandText, OleDbConnection connection)
    {
        _command = connection.Sqlite.CreateCommand();
        _command.CommandText = commandText;
    }

    public DbDataReader ExecuteReader() => _command.ExecuteReader();

    public async Task<DbDataReader> ExecuteReaderAsync() => await _command.ExecuteReaderAsync();

    public Task<int> ExecuteNonQueryAsync() => _command.ExecuteNonQueryAsync();

    /// <summary>Access gives whole numbers such as COUNT(*) as 32-bit integers.</summary>
    public async Task<object?> ExecuteScalarAsync()
    {
        var value = await _command.ExecuteScalarAsync();
        return value is long number ? (int)number : value;
    }

    public ValueTask DisposeAsync() => _command.DisposeAsync();
}

public sealed class OleDbException : DbException
{
    internal OleDbException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
