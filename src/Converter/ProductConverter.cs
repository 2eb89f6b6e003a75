/*
 * Reads the product table and builds one Product per row, resolving each row's group and VAT codes
 * against lists of the types that the group and VAT converters return. Those lists must be loaded
 * before Convert is called for group and tax fields to be filled; passing null leaves the matching
 * fields null. Failures while reading are logged and give a null result.
 */
using NLog;
using GarraRa.Models;
using GarraRa.Services;
using GarraRa.Services.OleDbDatabaseConnection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Threading.Tasks;

namespace GarraRa.Converter
{
    public class ProductConverter
    {
        private readonly DatabaseConnection _databaseConnection;
        public ProductConverter(DatabaseConnection databaseConnection) => _databaseConnection = databaseConnection;
        public async Task<List<Product>?> Convert(List<ProductGroup>? productGroups, List<Vat>? taxes)
        {
            var cmd = "SELECT * FROM [" + SollaViaTableNames.Product + "]";
            await using var command = new OleDbCommand(cmd, _databaseConnection.Connection);
            try
            {
                List<Product> products = [];
                await using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    products.Add(ToProduct(reader, productGroups, taxes));
                }

                Log.Info("Converting products successfull ({0} records)", products.Count);
                return products;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error converting products");
                return null;
            }
        }
        public static Product ToProduct(IDataRecord reader, List<ProductGroup>? productGroups, List<Vat>? taxes)
        {
            // Collects the five barcode columns, drops blank or whitespace-only values and removes
            // repeats while keeping the first occurrence, e.g. "400", "", "400", "123" becomes 400
            // and 123, later stored as "400,123".
            List<string> scanCodes = [.. (new List<string> { reader["barcodenr"].ValidateDbNullToString(), reader["bar1"].ValidateDbNullToString(), reader["bar2"].ValidateDbNullToString(),
            reader["bar3"].ValidateDbNullToString(),
            reader["bar4"].ValidateDbNullToString() }).Where(s => !string.IsNullOrWhiteSpace(s)).Distinct()];

            var product = new Product
            {
                ArticleNumber = reader["anr"].ValidateDbNullToString(),
                Name = reader["artbez"].ValidateDbNullToString(),
                SecondaryName = reader["bez2"].ValidateDbNullToString(),
                Price1 = reader["vkpreis"].ValidateDbNullToDecimal(),
                Price2 = reader["preis1"].ValidateDbNullToDecimal(),
                Price3 = reader["preis2"].ValidateDbNullToDecimal(),
                Price4 = reader["preis3"].ValidateDbNullToDecimal(),
                PurchasePrice = reader["ekpreis"].ValidateDbNullToDecimal(),
                ProductGroupId = productGroups?.GetIdByMark(reader["artgruppe"].ValidateDbNullToString()),
                ProductGroupName = productGroups?.GetNameByMark(reader["artgruppe"].ValidateDbNullToString()),
                VatRate = taxes?.Where(t => t.OldSollaviaId == reader["artmwst"].ValidateDbNullToString()).FirstOrDefault()?.Rate,
                VatId = taxes?.Where(t => t.OldSollaviaId == reader["artmwst"].ValidateDbNullToString()).FirstOrDefault()?.IdPosCloud,
                ScanCodes = string.Join(",", scanCodes),
                PurchaseUnit = reader["me"].ValidateDbNullToString(),

                ItemStock = reader["aktbest"].ValidateDbNullToDecimal(),
                SalesUnit = reader["me"].ValidateDbNullToString(),

                IsEligibleForDiscount = !reader["keinRabatt"].ValidateDbNullToBool(),

                IsNegative = reader["minusart"].ValidateDbNullToBool(),
                IsScaleItem = reader["waage"].ValidateDbNullToBool(),
                TareWeightsInGrams = reader["tara"].ValidateDbNullToDecimal()
            };

            return product;
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
