/*
 * Wraps one OleDbConnection created from a connection string and reports open, close and state
 * through ActionResults and ConnectionState values. The constructor only builds the connection;
 * callers have to call Open before running commands on Connection, and dispose the wrapper to
 * release it. Open catches failures and reports them as results instead of throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Threading.Tasks;
using NLog;

namespace GarraRa.Services.OleDbDatabaseConnection
{
    public class DatabaseConnection : IConnection
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public OleDbConnection Connection { get; }

        public DatabaseConnection(string connectionString)
        {
            ConnectionString = connectionString;
            Connection = new OleDbConnection(ConnectionString);
        }

        /// <summary>
        /// Both Dispose and DisposeAsync only dispose the inner connection, the single instance
        /// resource this wrapper holds.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await Connection.DisposeAsync();
        }
    
        public string ConnectionString { get; }

        public ConnectionState GetConnectionState()
        {
            return Connection.State;
        }

        /// <summary>
        /// Maps open failures to results instead of throwing: an InvalidOperationException on an
        /// already open connection is reported as AlreadyOpen, any other failure as Error.
        /// </summary>
        public ActionResults Open()
        {
            try
            {
                Connection.Open();
                Log.Info("Connection opened: " + Connection.DataSource);
            }
            catch (InvalidOperationException e)
            {
                Log.Error(e, "Failed to open connection: " + Connection.DataSource);
                // Opening an already open OleDbConnection throws InvalidOperationException while
                // State stays Open, which becomes AlreadyOpen here; the same exception in any
                // other state counts as Error.
                return Connection.State == ConnectionState.Open ? ActionResults.AlreadyOpen : ActionResults.Error;
            }
            catch (OleDbException e)
            {
                Log.Error(e, "Failed to open connection: " + Connection.DataSource);
                return ActionResults.Error;
            }

            return ActionResults.Open;
        }
    
        /// <summary>
        /// Always reports Closed; closing an OleDbConnection that is already closed does not throw.
        /// </summary>
        public ActionResults Close()
        {
            Connection.Close();
            Log.Info("Connection closed: " + Connection.DataSource);
            return ActionResults.Closed;
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }
}
