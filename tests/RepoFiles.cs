using System.IO;

namespace Prod_FT1128Debugger.Tests
{
    /// <summary>
    /// The app's src/ folder, found upwards from the test output folder.
    /// </summary>
    internal static class RepoFiles
    {
        public static readonly string SrcDir = FindSrcDir();

        private static string FindSrcDir()
        {
            string dir = System.AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "Prod_FT1128Debugger.csproj")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "src");
        }
    }
}
