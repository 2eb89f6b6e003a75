using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using CsvHelper;
using CsvHelper.Configuration;
using NLog;
using GarraRa.Models;

namespace GarraRa.Services;

/// <summary>
/// Both writers log failures and throw them on, so callers stop when a file is not written.
/// </summary>
public class FileWriter
{
    private static readonly Logger Log = LogManager.GetCurrentClassLogger();


    /// <summary>
    /// Write a list of objects to a JSON file
    /// </summary>
    /// <param name="data">The list of objects to write to the file</param>
    /// <param name="absolutePath">The absolute path to the file to write</param>
    /// <typeparam name="T">The type of the objects in the list</typeparam>
    /// <returns>A task</returns>
    public async Task WriteJsonFile<T>(List<T> data, string absolutePath)
    {
        // Indented output; serialization happens outside the try, so serializer errors still
        // propagate.
        var json = Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented);

        try
        {
            // Overwrites any existing file at the path.
            File.WriteAllText(absolutePath, json);
        }
        catch (Exception e)
        {
            Log.Error(e, "Failed to write JSON file: " + absolutePath);
            throw;
        }
    }

    /// <summary>
    /// Write a list of objects to a CSV file
    /// </summary>
    /// <param name="data">The list of objects to write to the file</param>
    /// <param name="absolutePath">The absolute path to the file to write</param>
    /// <typeparam name="T">The type of the objects in the list</typeparam>
    /// <returns>A task</returns>
    public async Task WriteCsvFile<T>(List<T> data, string absolutePath)
    {
        try
        {
            // Registering the code-page provider is repeated on every call; registering the same
            // provider again has no effect.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // false overwrites the file rather than appending.
            await using var writer = new StreamWriter(absolutePath, false, Encoding.UTF8);

            // German culture formats decimals with a comma, so the semicolon delimiter keeps
            // numbers from splitting into fields.
            var csvConfiguration =
                new CsvConfiguration(System.Globalization.CultureInfo.GetCultureInfo("de-DE"))
                {
                    Delimiter = ";"
                };
                    
            // false lets the CsvWriter dispose the StreamWriter as well.
            await using var csv = new CsvWriter(writer, csvConfiguration, false);

            await csv.WriteRecordsAsync(data);
        }
        catch (Exception e)
        {
            Log.Error(e, "Failed to write CSV file: " + absolutePath);
            throw;
        }
    }
    
}
