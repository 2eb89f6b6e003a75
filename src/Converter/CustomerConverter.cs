/*
 * Reads every row of the customer table over the shared OLE DB connection and maps each row to a
 * Customer through ToCustomer. Convert returns the full list on success and an empty list for an
 * empty table. If executing or reading fails, it logs the error and returns null, so callers can
 * tell a failure from a table with no data.
 */
using NLog;
using GarraRa.Models;
using GarraRa.Services.OleDbDatabaseConnection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading.Tasks;

namespace GarraRa.Converter
{
    public class CustomerConverter
    {
        private readonly DatabaseConnection _databaseConnection;
        public CustomerConverter(DatabaseConnection databaseConnection) => _databaseConnection = databaseConnection;
        /// <summary>
        /// Only errors raised inside the try block become a null result; the command is built
        /// before that block.
        /// </summary>
        public async Task<List<Customer>?> Convert()
        {
            var cmd = "SELECT * FROM [" + SollaViaTableNames.Customer + "]";
            await using var command = new OleDbCommand(cmd, _databaseConnection.Connection);
            try
            {
                List<Customer> customers = [];
                await using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    customers.Add(ToCustomer(reader));
                }

                Log.Info("Converting customers successfull ({0} records)", customers.Count);
                return customers;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error occurred while converting customers");
                return null;
            }
        }
        /// <summary>
        /// Maps one row by column name; name2 feeds FirstName and name1 feeds LastName, and knr is
        /// the only column read as an integer.
        /// </summary>
        public static Customer ToCustomer(IDataRecord reader) => new()
        {
            Id = reader["knr"].ValidateDbNullToInteger(),
            Salutation = reader["anrede"].ValidateDbNullToString(),
            FirstName = reader["name2"].ValidateDbNullToString(),
            LastName = reader["name1"].ValidateDbNullToString(),
            Street = reader["strasse"].ValidateDbNullToString(),
            PostalCode = reader["plz"].ValidateDbNullToString(),
            City = reader["ort"].ValidateDbNullToString(),
            Country = reader["land"].ValidateDbNullToString(),
            PhoneNumber = reader["telefon"].ValidateDbNullToString(),
            Mobile = reader["handy"].ValidateDbNullToString(),
            Email = reader["email"].ValidateDbNullToString(),
            UstId = reader["ustid"].ValidateDbNullToString()
        };

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
