/*
 * Writes settings into the OLE DB database behind a DatabaseConnection. One method sets TSE_Konfig
 * on the Firma table, and the other inserts disabled-button rows for the invoice, cash and card
 * controls of the Kasse form for each cash register. Both run their commands on the connection as
 * given, so it has to be open already. Database errors are logged, not thrown.
 */
using System;
using System.Data.OleDb;
using System.Threading.Tasks;
using NLog;
using GarraRa.Converter;
using GarraRa.Services.OleDbDatabaseConnection;

namespace GarraRa.Services;

public static class DisableSollavia
{
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The update has no WHERE clause, so every Firma row gets the same value, 3 when the caller
    /// passes none. A failure is logged and the method returns normally either way.
    /// </summary>
    public static async Task DisableTseKonfig(DatabaseConnection databaseConnection, int tseKonfig = 3)
    {
        // Disable TSE Konfig
        await using var command = new OleDbCommand($"UPDATE [{SollaViaTableNames.Firma}] SET [TSE_Konfig] = {tseKonfig}", databaseConnection.Connection);
        
        try
        {
            await command.ExecuteNonQueryAsync();
        }
        catch (Exception e)
        {
            Log.Error(e, "Error disabling TSE Konfig");
        }
            
    }

    public static async Task DisableCashierFunctions(DatabaseConnection databaseConnection)
    {
        // Disable the following cashier functions:
        // - Create an invoice
        // - Accept as cash payment
        // - Accept as card payment
            
        // Disabling them for all cash registers, determine the number of cash registers first
        await using var cashRegistersCountCommand = new OleDbCommand($"SELECT COUNT(*) FROM {SollaViaTableNames.Firma}", databaseConnection.Connection);
            
        // Each Firma row counts as one cash register. A null scalar falls back to 1, so the
        // register with index 0 is still handled.
        var cashRegistersCount = (int)(await cashRegistersCountCommand.ExecuteScalarAsync() ?? 1);
            
        Log.Info($"Disabling cashier functions for {cashRegistersCount} cash registers");
            
        // Register indexes run from 0 to count minus one and go into the kasse column; a count of
        // 3 gives three rows each for 0, 1 and 2.
        for (var i = 0; i < cashRegistersCount; i++)
        {
            await using var disableInvoiceCommand = new OleDbCommand(
                $"INSERT INTO [{SollaViaTableNames.DisabledButtons}] (form, control, disa, endisnix, enatext, kasse) VALUES (\"Kasse\", \"Command3D14\", true, 4, \"&Faktura\", {i})",
                databaseConnection.Connection);

            await using var disableBarCommand = new OleDbCommand(
                $"INSERT INTO [{SollaViaTableNames.DisabledButtons}] (form, control, disa, endisnix, enatext, kasse) VALUES (\"Kasse\", \"c3bar\", true, 4, \"&Bar\", {i})",
                databaseConnection.Connection);

            await using var disableCardCommand = new OleDbCommand(
                $"INSERT INTO [{SollaViaTableNames.DisabledButtons}] (form, control, disa, endisnix, enatext, kasse) VALUES (\"Kasse\", \"c3cards\", true, 4, \"&Card\", {i})",
                databaseConnection.Connection);

            // The three inserts share one try, so if the invoice insert fails, the cash and card
            // inserts for that register are skipped, the error is logged, and the loop moves on to
            // the next register.
            try
            {
                await disableInvoiceCommand.ExecuteNonQueryAsync();
                await disableBarCommand.ExecuteNonQueryAsync();
                await disableCardCommand.ExecuteNonQueryAsync();
            }
            catch (Exception e)
            {
                Log.Error(e, "Error disabling cashier functions");
            }
        }
    }
}
