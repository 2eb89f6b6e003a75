namespace GarraRa.Models;

/// <summary>
/// A record that can be found by its short code, as used by the lookups in MarkExporter.
/// </summary>
public interface IHasMark
{
    public int Id{get;}
    public string? Mark{get;}
    public string? Name{get;}
}
