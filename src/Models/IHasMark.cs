namespace GarraRa.Models;

/// <summary>
/// A record that can be found by its short code, as used by the lookups in MarkExtensions.
/// Lets code treat any record with Mark, Id and Name alike.
/// </summary>
public interface IHasMark
{
    public int Id{get;set;}
    public string Mark{get;set;}
    public string Name{get;set;}
}
