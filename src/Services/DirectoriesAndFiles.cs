/*
 * Sets Root to the directory of the assembly returned by GetCallingAssembly and Log to a log
 * subfolder beneath it. Both are computed once in the static constructor, which also creates the
 * folder when it is absent.
 */
using System.IO;
using System.Reflection;

namespace GarraRa.Services;

public static class DirectoriesAndFiles
{
    public static readonly string Root;
    public static readonly string Log;

    static DirectoriesAndFiles()
    {
        Root = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location!)!);
        Log = EnsureDirectoryExists(Path.Combine(Root, "log"));

        EnsureDirectoryExists(Log);
    }

    private static string EnsureDirectoryExists(string directory)
    {
        if (!Directory.Exists(directory))
            Directory.CreateDirectory(directory);

        return directory;
    }
}
