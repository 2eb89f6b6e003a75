/*
 * Loads the employee table and turns each row into an Employee via ToEmployee. It returns the
 * list, or logs the error and returns null if reading fails. Ids are not taken from the table but
 * counted by Convert.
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
    public class EmployeeConverter
    {
        private readonly DatabaseConnection _databaseConnection;
        public EmployeeConverter(DatabaseConnection databaseConnection) => _databaseConnection = databaseConnection;
        public async Task<List<Employee>?> Convert()
        {
            var cmd = "SELECT * FROM [" + SollaViaTableNames.Employee + "]";
            await using var command = new OleDbCommand(cmd, _databaseConnection.Connection);
            try
            {
                List<Employee> employees = [];

                // The zero-based position of each row in reader order becomes its employee id, so
                // the third row read gets id 2; the query sets no order.
                int employeeIndexCounter = 0;

                await using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    employees.Add(ToEmployee(reader, employeeIndexCounter++));
                }

                Log.Info("Converting employees successfull ({0} records)", employees.Count);
                return employees;
            }
            catch (Exception e)
            {
                Log.Error(e, "Error converting employees");
                return null;
            }
        }
        /// <summary>
        /// Name joins the first and last name with one space, so it begins with a space when the
        /// first-name part is an empty string.
        /// </summary>
        public static Employee ToEmployee(IDataRecord reader, int id) => new()
        {
            Id = id,
            Mark = reader["makz"].ValidateDbNullToString(),
            Name = reader["vorname"].ValidateDbNullToString() + " " + reader["name"].ValidateDbNullToString(),
            SignOnCode = reader["passwort"].ValidateDbNullToString()
        };

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
