namespace GarraRa.Models;

/// <summary>
/// Lets code treat any record with Mark, Id and Name alike.
/// </summary>
public interface IHasMark
{
    string Mark { get; set; }
    int Id { get; set; }
    string Name { get; set; }
}
