/*
 * Loads the product group table and maps each row to a ProductGroup, linking it to a main group
 * through the row's ugruppe mark. Main groups must be converted first and passed in; with null,
 * every MainGroupId is null. Reading failures are logged and return null.
 */
using NLog;
using GarraRa.Models;
using GarraRa.Services;
using GarraRa.Services.OleDbDatabaseConnection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading.Tasks;

namespace GarraRa.Converter
{
    public class ProductGroupConverter
    {
        private readonly DatabaseConnection _databaseConnection;
        public ProductGroupConverter(DatabaseConnection databaseConnection) => _databaseConnection = databaseConnection;

        public async Task<List<ProductGroup>?> Convert(List<ProductMainGroup>? mainProductGroups)
        {
            var cmd = "SELECT * FROM [" + SollaViaTableNames.ProductGroup + "]";
            await using var command = new OleDbCommand(cmd, _databaseConnection.Connection);
            try
            {
                List<ProductGroup> productGroups = [];

                // Ids are zero-based row positions in read order; the first row read gets 0, the
                // next 1.
                int productGroupIndexCounter = 0;

                await using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    productGroups.Add(ToProductGroup(reader, productGroupIndexCounter++, mainProductGroups));
                }

                Log.Info("Converting product groups successfull ({0} records)", productGroups.Count);
                return productGroups;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error converting product groups");
                return null;
            }
        }
        public static ProductGroup ToProductGroup(IDataRecord reader, int id, List<ProductMainGroup>? mainProductGroups) => new()
        {
            Id = id,
            Mark = reader["grpkz"].ValidateDbNullToString(),
            Name = reader["grpbez"].ValidateDbNullToString() + " ",
            MainGroupId = mainProductGroups?.GetIdByMark(reader["ugruppe"].ValidateDbNullToString())
        };
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
