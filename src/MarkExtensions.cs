using System.Collections.Generic;
using System.Linq;
using GarraRa.Models;

namespace GarraRa;

public static class MarkExtensions
{
    /// <summary>
    /// Returns the Id of the first record whose code matches exactly, comparing case-sensitively; a
    /// null or empty code, or no match, gives null.
    /// </summary>
    public static int? GetIdByMark(this IEnumerable<IHasMark> hasMarkList, string? mark)
    {
        if (string.IsNullOrEmpty(mark)) return null;
        return hasMarkList.FirstOrDefault(x => x.Mark == mark)?.Id;
    }

    /// <summary>
    /// Returns the Name of the first record whose code matches; no match or a missing name gives an
    /// empty string.
    /// </summary>
    public static string GetNameByMark(this IEnumerable<IHasMark> hasMarkList, string? mark)
    {
        if (string.IsNullOrEmpty(mark)) return string.Empty;
        return hasMarkList.FirstOrDefault(x => x.Mark == mark)?.Name ?? string.Empty;
    }
}
