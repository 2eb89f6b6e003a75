/*
 * Reads the tax table and produces one Vat per row, pairing the row's own code and rate with two
 * internal ids chosen from the st1 rate. ProductConverter later matches product rows to these
 * entries by OldSollaviaId. Reading errors are logged and give a null result.
 */
using NLog;
using GarraRa.Models;
using GarraRa.Services.OleDbDatabaseConnection;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Threading.Tasks;

namespace GarraRa.Converter
{
    public class VatConverter
    {
        private readonly DatabaseConnection _databaseConnection;
        public VatConverter(DatabaseConnection databaseConnection) => _databaseConnection = databaseConnection;
        public async Task<List<Vat>?> Convert()
        {
            var cmd = "SELECT * FROM [" + SollaViaTableNames.Tax + "]";
            await using var command = new OleDbCommand(cmd, _databaseConnection.Connection);
            try
            {
                List<Vat> taxes = [];
                await using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Both starting values are overwritten by every switch branch, including
                    // default.
                    int posCloudId = 0;
                    int norletroId = 3;
                    // Constant patterns on the boxed column value match only when it is a double
                    // equal to the constant; a value of any other type, such as a decimal, always
                    // falls to default.
                    switch (reader["st1"])
                    {
                        // 19 maps to StandardTax/3, 7 and 5 both map to ReducedTax/2, and 0 maps to
                        // Untaxable/1.
                        // Any other rate is treated like 19.
                        case 19d:
                            posCloudId = (int)NumberRanges.StandardTax;
                            norletroId = 3;
                            break;
                        case 7d:
                            posCloudId = (int)NumberRanges.ReducedTax;
                            norletroId = 2;
                            break;
                        case 0d:
                            posCloudId = (int)NumberRanges.Untaxable;
                            norletroId = 1;
                            break;
                        case 5d:
                            posCloudId = (int)NumberRanges.ReducedTax;
                            norletroId = 2;
                            break;
                        default:
                            posCloudId = (int)NumberRanges.StandardTax;
                            norletroId = 3;
                            break;
                    }
                    taxes.Add(new Vat
                    {
                        IdPosCloud = posCloudId,
                        IdNorletro = norletroId,
                        OldSollaviaId = reader["nummer"].ValidateDbNullToString(),
                        Name = reader["sttext"].ValidateDbNullToString(),
                        Rate = reader["st1"].ValidateDbNullToDecimal()
                    });
                }
                Log.Info("Converting vat successfull ({0} records)", taxes.Count);
                return taxes;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error converting product groups");
                return null;
            }
        }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
