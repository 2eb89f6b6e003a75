/*
 * Result codes that the connection's Open and Close methods return.
 */
namespace GarraRa.Services.OleDbDatabaseConnection;

public enum ActionResults
{
    Open,
    Closed,
    AlreadyOpen,
    AlreadyClosed,
    Error
}
