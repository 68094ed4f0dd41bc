/*
 * Checks, by reading FileScriptParser.cs as text, that each config family's Save method writes
 * every /UserConfig element that its Load method reads, along with any roots-existence check
 * paired with it, and writes no element twice. MethodBody slices one method's source out by regex,
 * and the theory pairs each family suffix with that optional extra method.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Prod_FT1128Debugger.Tests
{
    /// <summary>
    /// FileScriptParser needs the WPF main window to run, so the save/open round trip is checked on
    /// its source: each family's Save must write every element its Load reads.
    /// </summary>
    public class ConfigFileTests
    {
        private static readonly string Source = File.ReadAllText(Path.Combine(RepoFiles.SrcDir, "FileScriptParser.cs"));

        private static string MethodBody(string strName)
        {
            // Finds the signature with any return type; a failed Match has Index 0.
            int iStart = Regex.Match(Source, "public \\w+ " + strName + "\\(").Index;
            // The body ends where the next member is declared at the same eight-space indent.
            int iEnd = Source.IndexOf("\n        public ", iStart + strName.Length);
            return Source.Substring(iStart, iEnd - iStart);
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("FT1128", "CheckFT1128RootsExist")]
        [InlineData("FT1007S1", "")]
        [InlineData("BELBERO_MV", "CheckFT1007MVRootsExist")]
        [InlineData("FT3107", "")]
        public void SaveWritesEveryElementLoadReads(string strFamily, string strRootsCheck)
        {
            // The empty family suffix names the plain LoadConfig and SaveConfig pair.
            string strRead = MethodBody("Load" + strFamily + "Config") + (strRootsCheck.Length > 0 ? MethodBody(strRootsCheck) : "");
            string strWrite = MethodBody("Save" + strFamily + "Config");

            var read = Regex.Matches(strRead, "\"/UserConfig/(\\w+)\"").Select(m => m.Groups[1].Value).Distinct();
            var written = Regex.Matches(strWrite, "WriteXML\\w+\\(doc, root, \"(\\w+)\"").Select(m => m.Groups[1].Value).ToList();

            // Any element that is read but never written fails here.
            Assert.Empty(read.Where(x => !written.Contains(x)));
            Assert.Equal(written.Count, written.Distinct().Count());
        }
    }
}
