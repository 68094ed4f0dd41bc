using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Prod_FT1128Debugger.Tests
{
    /// <summary>
    /// Every page fills its lists and default boxes with FindResource, which throws on a missing
    /// key; App.xaml merges StringResources.xaml, so each key the sources look up must be there.
    /// </summary>
    public class StringResourcesTests
    {
        private static readonly string SrcDir = RepoFiles.SrcDir;

        private static List<KeyValuePair<string, string>> Entries()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            return XDocument.Load(Path.Combine(SrcDir, "StringResources.xaml")).Root.Elements()
                .Select(e => new KeyValuePair<string, string>((string)e.Attribute(x + "Key"), e.Value)).ToList();
        }

        /// <summary>
        /// Literal keys, and keys built in loops such as "StallDelay" + i inside for (i = 0; i &lt; 16; i++).
        /// </summary>
        private static IEnumerable<string> KeysLookedUp()
        {
            foreach (string file in Directory.GetFiles(SrcDir, "*.cs"))
            {
                string text = File.ReadAllText(file);
                foreach (Match m in Regex.Matches(text, "FindResource\\(\"(\\w+)\"\\)"))
                    yield return m.Groups[1].Value;
                foreach (Match m in Regex.Matches(text, "for\\s*\\(i\\s*=\\s*(\\d+);\\s*i\\s*<\\s*(\\d+);[^\\n]*\\n(?:[^\\n]*\\n){0,4}?[^\\n]*\"(\\w+)\" \\+ i\\b"))
                {
                    for (int i = int.Parse(m.Groups[1].Value); i < int.Parse(m.Groups[2].Value); i++)
                        yield return m.Groups[3].Value + i;
                }
            }
        }

        [Fact]
        public void EveryKeyLookedUpIsDefinedOnce()
        {
            List<string> defined = Entries().Select(e => e.Key).ToList();
            List<string> wanted = KeysLookedUp().Distinct().ToList();

            Assert.Contains("StallDelay15", wanted);
            Assert.Empty(wanted.Where(k => !defined.Contains(k)));
            Assert.Empty(defined.GroupBy(k => k).Where(g => g.Count() > 1).Select(g => g.Key));
        }

        [Fact]
        public void TextBoxDefaultsParseAsNumbers()
        {
            var defaults = Entries().Where(e => e.Key.Contains("_Default") || e.Key == "StartDetectFreq").ToList();

            Assert.NotEmpty(defaults);
            Assert.All(defaults, e => Assert.True(float.TryParse(e.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out _), e.Key + " = " + e.Value));
        }
    }
}
