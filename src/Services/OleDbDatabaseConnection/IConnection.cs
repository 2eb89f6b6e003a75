/*
 * Abstracts a database connection that exposes its connection string and state, and opens and
 * closes it, returning ActionResults.
 */
using System.Data;

namespace GarraRa.Services.OleDbDatabaseConnection;

public interface IConnection
{
    public string ConnectionString { get; }
    public ConnectionState GetConnectionState();
    public ActionResults Open();
    public ActionResults Close();
}
