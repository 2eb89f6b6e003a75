/*
 * Request body for the migration API, named SerialNo and PWD in both System.Text.Json and
 * Newtonsoft serialization.
 */
using System.Text.Json.Serialization;

namespace GarraRa.Services.MigrationSender;

public class ConvertedCashRegister
{
    [JsonPropertyName("SerialNo")]
    [Newtonsoft.Json.JsonProperty("SerialNo")]
    public string SerialNo { get; set; } = string.Empty;

    [JsonPropertyName("PWD")]
    [Newtonsoft.Json.JsonProperty("PWD")]
    public string PWD { get; set; } = "<PASSWORD>";
}
