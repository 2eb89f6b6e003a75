/*
 * Maps one barcode row, pairing a barcode with an article number; both default to empty strings.
 */
using CsvHelper.Configuration.Attributes;

namespace GarraRa.Models;

public class Barcode
{
    [Name("MF_ARTNR")]
    [Index(0)]
    public string ArticleNumber { get; set; } = string.Empty;

    [Name("MF_EANCODE")]
    [Index(1)]
    public string BarcodeNumber { get; set; } = string.Empty; 
}
