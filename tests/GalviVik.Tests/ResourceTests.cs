/*
 * Checks embedded resources against the sources that use them. Localization files must match the
 * entry format exactly, and English and Russian must have the same keys. Every resource key found
 * in the .cs and .xaml sources must be defined. Every listed colour file must parse and define the
 * entries its kind requires.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace GalviVik.Tests
{
    public class ResourceTests
    {
        // Keys of an embedded localization file, after checking that it holds only entries Load_Localization reads:
        // ├Key=Value┤ or ╠Key=Value┤ (tooltip), one a line, nothing after the last "┤\n".
        static string[] LocalizationKeys(string Name)
        {
            string Text = InteractFS.ReadTextFromEmbededResource("Appearance.Localizations." + Name + ".txt");
            Assert.Matches(@"\A([├╠][^=┤├╠\n]+=[^=┤├╠\n]*┤\n)+\z", Text);
            // Captures the text between the opening mark and the first "=". Order sorts the keys,
            // so the equality checks below do not depend on line order.
            return Regex.Matches(Text, "[├╠]([^=]+)=").Select(Match => Match.Groups[1].Value).Order().ToArray();
        }

        [Fact]
        public void EveryKeyLookedUpIsDefinedInEnAndRu()
        {
            // Walks up from the test output folder to the first folder that has
            // src/GalviVik.csproj. If none is found, GetDirectoryName ends at null and
            // Path.Combine throws.
            string Root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "src", "GalviVik.csproj")))
                Root = Path.GetDirectoryName(Root);
            string[] Main = LocalizationKeys("En"), GetStarted = LocalizationKeys("GetStarted.En");
            // English and Russian must define the same sorted keys, checked separately for the
            // main file and the GetStarted file.
            Assert.Equal(Main, LocalizationKeys("Ru"));
            Assert.Equal(GetStarted, LocalizationKeys("GetStarted.Ru"));

            // Texts: FindResource("X") in the code (less the style and colours it reads), and text properties given by resource in the XAML.
            string[] NotTexts = { "TextBlock", "HighFG", "LowestFG", "CLowestFG", "iLowestAccent", "Window_ShadowC" };
            int Found = 0;
            // Skips obj folders, so generated sources are not scanned.
            foreach (string FileName in Directory.EnumerateFiles(Path.Combine(Root, "src"), "*", SearchOption.AllDirectories)
                .Where(FileName => (FileName.EndsWith(".cs") || FileName.EndsWith(".xaml")) && !FileName.Contains($"{Path.DirectorySeparatorChar}obj{Path.DirectorySeparatorChar}")))
            {
                // Group 1 catches FindResource("Key"). Group 2 catches a Content, Text, Header,
                // Description, Title or ToolTip attribute bound with DynamicResource or
                // StaticResource. Exactly one group succeeds in each match.
                var Keys = Regex.Matches(File.ReadAllText(FileName), @"FindResource\(""(\w+)""\)|\b(?:Content|Text|Header|Description|Title|ToolTip)=""\{(?:Dynamic|Static)Resource (\w+)\}""")
                    .Select(Match => Match.Groups[1].Success ? Match.Groups[1].Value : Match.Groups[2].Value).Except(NotTexts);
                // Adds the five BordersWidth_ keys to this file's keys, so each of them must be
                // defined too.
                if (Path.GetFileName(FileName) == "Appearance.xaml.cs")
                    Keys = Keys.Concat(new[] { "Thinest", "Thin", "Average", "Wide", "Widest" }.Select(Width => "BordersWidth_" + Width));
                // StartsWith covers both GetStarted.xaml and GetStarted.xaml.cs. Their keys may
                // come from either key set, while every other file must use the main one.
                bool InGetStarted = Path.GetFileName(FileName).StartsWith("GetStarted.xaml");
                foreach (string Key in Keys)
                {
                    Found++;
                    Assert.True(Main.Contains(Key) || InGetStarted && GetStarted.Contains(Key), $"'{Key}' ({FileName}) is not in the localization files");
                }
            }
            // A lower bound, so a scan that finds few or no files or keys fails instead of passing
            // with nothing checked.
            Assert.True(Found > 100, "The scan found too few keys: " + Found);
        }

        [Fact]
        public void EveryColorFileParsesAndDefinesWhatIsRead()
        {
            // Gray themes must define these six entries and accent themes these three. Each entry
            // includes its B= or C= prefix, so a name defined as the wrong kind does not count.
            string[] Gray = { "B=HighestBG", "B=HighBG", "B=MediumBG", "B=HighFG", "B=LowestFG", "C=CLowestFG" };
            string[] Accent = { "B=Accent", "B=iLowestAccent", "C=Window_ShadowC" };
            string[] Names = { "Gray.GMD1.Dark", "Gray.GMD2.Dark", "Gray.Discord.Dark", "Gray.Contrast.Dark", "Gray.GMD1.Light", "Gray.Contrast.Light",
                "Accents.DeepPurple.Dark", "Accents.DeepPurple.Light", "Accents.Blue.Dark", "Accents.Blue.Light" };
            var Texts = Names.Select(Name => InteractFS.ReadTextFromEmbededResource("Appearance.Themes.Colors." + Name + ".txt")).ToArray();
            for (int i = 0; i < Names.Length; i++)
            {
                // [B=Name#AARRGGBB] is a brush, [C=Name#AARRGGBB] a colour, one a line; Load_Colors reads on past the end
                // (and fails) while any character follows the last "]".
                Assert.Matches(@"\A\[[BC]=\w+#[0-9A-Fa-f]{8}\](\n\[[BC]=\w+#[0-9A-Fa-f]{8}\])*\z", Texts[i]);
                var Defined = Regex.Matches(Texts[i], @"\[([BC]=\w+)#").Select(Match => Match.Groups[1].Value);
                // Except keeps only the required entries that are not defined, so an empty result
                // means each one is present.
                Assert.Empty((Names[i].StartsWith("Gray") ? Gray : Accent).Except(Defined));
            }
            // No two colour files may have identical text.
            Assert.Equal(Names.Length, Texts.Distinct().Count());
        }
    }
}
