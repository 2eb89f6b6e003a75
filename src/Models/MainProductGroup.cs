/*
 * Maps a main product group's number and name from CSV; Mark carries no column attribute.
 */
using CsvHelper.Configuration.Attributes;

namespace GarraRa.Models;

public class MainProductGroup : IHasMark
{
    public string Mark { get; set; }
    
    [Name("HGR_HGRNR")]
    [Index(0)]
    public int Id { get; set; }
    
    [Name("HGR_BEZ")]
    [Index(1)]
    public string Name { get; set; }
}
