/*
 * Reads the cash register serial number from the first row of the Firma table and posts it with a
 * fixed password field to a migration API client built by Refit. GetCashRegisterData prints read
 * errors and rethrows them, while SendMigrationData turns any failure into false.
 */
using System;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using GarraRa.Models;
using Refit;

namespace GarraRa.Services.MigrationSender;

public class MigrationCaller
{
    public async Task<string> GetCashRegisterData(OleDbDatabaseConnection.DatabaseConnection databaseConnection)
    {
        await using var command = new System.Data.OleDb.OleDbCommand(
            "SELECT * FROM [" + Converter.SollaViaTableNames.Firma + "]", databaseConnection.Connection);            
        

        try
        {
            await using var reader = await command.ExecuteReaderAsync();

            // An empty table has no serial number and gives an empty one.
            if (!await reader.ReadAsync())
                return "";

            // Only the first row is used; a DBNull value becomes an empty string through ToString.
            return reader["seriennr"].ToString() ?? "";
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }
    }
    
    public async Task<bool> SendMigrationData(string serialNumber)
    {
        try
        {

            // The base address comes from the MIGRATION_API_URL environment variable, with a
            // built-in fallback when it is unset.
            var api = RestService.For<IMigrationApi>(Environment.GetEnvironmentVariable("MIGRATION_API_URL") ?? "https://www.sollavia.example");

            var request = new ConvertedCashRegister
            {
                SerialNo = serialNumber,
                PWD = "<PASSWORD>"
            };
        
            var response = await api.SendMigrationData(request);

            // Any non-success HTTP status gives false, just as an exception does.
            return response.IsSuccessStatusCode;
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            return false;
        }
    }
}
