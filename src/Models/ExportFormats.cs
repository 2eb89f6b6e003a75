/*
 * Lists the formats data can be exported to, plus All.
 */
namespace GarraRa.Models;

public enum ExportFormats
{
    All,
    Json,
    Csv,
    PosCloud
}
