/*
 * Loads the main product group table and maps each row to a ProductMainGroup, with an id counted
 * from zero in read order. The resulting list is the input ProductGroupConverter.Convert takes,
 * where each group's ugruppe value is resolved through GetIdByMark. On a reading error it logs and
 * returns null.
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
    public class ProductMainGroupConverter
    {
        private readonly DatabaseConnection _databaseConnection;
        public ProductMainGroupConverter(DatabaseConnection databaseConnection) => _databaseConnection = databaseConnection;
        public async Task<List<ProductMainGroup>?> Convert()
        {
            var cmd = "SELECT * FROM [" + SollaViaTableNames.ProductMainGroup + "]";
            await using var command = new OleDbCommand(cmd, _databaseConnection.Connection);
            try
            {
                List<ProductMainGroup> productMainGroups = [];

                int productMainGroupIndexCounter = 0;

                await using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    productMainGroups.Add(ToProductMainGroup(reader, productMainGroupIndexCounter++));
                }

                Log.Info("Converting product main groups successfull ({0} records)", productMainGroups.Count);
                return productMainGroups;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error converting product main groups");
                return null;
            }
        }
        public static ProductMainGroup ToProductMainGroup(IDataRecord reader, int id) => new()
        {
            Id = id,
            Mark = reader["grpkz"].ValidateDbNullToString(),
            Name = reader["grptext"].ValidateDbNullToString() + " " + reader["bem"].ValidateDbNullToString()
        };
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
