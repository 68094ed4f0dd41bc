using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Prod_FT1128Debugger.Tests
{
    /// <summary>
    /// The lead-angle checks that guard Debug and Create Bin File live in WPF classes, so they are
    /// checked on their source: the minimum lead angle plus the step count must not be cast to a
    /// byte before the 63 comparison. With IDC step 1 and IDC min 0 the sum is 255 + LAMin, which
    /// a byte wraps to a small value that passes.
    /// </summary>
    public class LeadAngleCheckTests
    {
        private static string MethodBody(string strFile, string strName)
        {
            string strSource = File.ReadAllText(Path.Combine(RepoFiles.SrcDir, strFile));
            int iStart = Regex.Match(strSource, "int " + strName + "\\(\\)").Index;
            int iEnd = strSource.IndexOf("\n        }", iStart);
            return strSource.Substring(iStart, iEnd - iStart);
        }

        [Theory]
        [InlineData("MainWindow.DebugOperation.cs", "CheckLATotalValidation")]
        [InlineData("MainWindow.DebugOperation.cs", "CheckLAFixedEnValidation")]
        [InlineData("MainWindow.DebugOperation.cs", "CheckLAFixedEnValidation_3107")]
        [InlineData("FT1128AdvanceUC.xaml.cs", "CheckLATotalValidation")]
        [InlineData("FT1007S1BasicUC.xaml.cs", "CheckLAFixedEnValidation")]
        public void LeadAngleSumIsNotNarrowedToAByte(string strFile, string strMethod)
        {
            var sums = MethodBody(strFile, strMethod).Split('\n').Where(x => x.Contains("LAMin") && x.Contains("+"));

            Assert.NotEmpty(sums);
            Assert.DoesNotContain(sums, x => Regex.IsMatch(x, "byte \\w+ = \\(byte\\)"));
        }
    }
}
