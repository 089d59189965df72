/*
 * Tests Configuration against files in fresh temp folders. Each test saves or writes a file, calls
 * Configuration.Read on it, then checks the Readed, Checked and ForceSafe flags Read returns and
 * the static settings it leaves behind. Settings are static and shared, so tests whose outcome
 * depends on earlier values call ResetToDefaults first. The assembly attribute in SessionTests
 * turns off parallel runs, so no two tests touch these statics at once.
 */
using System.IO;
using Xunit;

namespace GalviVik.Tests
{
    public class ConfigurationTests
    {
        /// <summary>
        /// Makes a new temp subdirectory on every call, so files from different tests never
        /// collide. With Text null no file is created and only the path is returned, ready for Save
        /// to write or for a test to use as a path with nothing behind it.
        /// </summary>
        static string TempFile(string Text = null)
        {
            string FileName = Path.Combine(Directory.CreateTempSubdirectory("GalviVik").FullName, "GalviVik_Main.cfg");
            if (Text != null)
                File.WriteAllText(FileName, Text);
            return FileName;
        }

        [Fact]
        public void SavedSettingsComeBackAfterResetAndRead()
        {
            // Reset first, then change each value, including a null caching Mode, so the asserts
            // below check that every kind of value, null among them, survives the save.
            Configuration.ResetToDefaults();
            Configuration.Appearance.Theme = "Light";
            Configuration.Appearance.InternalLocalizationName = "Ru";
            Configuration.Appearance.Borders.Width = "Wide";
            Configuration.Appearance.Fonts.Size = 1.2;
            Configuration.Appearance.Performance.ContentCaching.Mode = null;
            Configuration.Functional.KeepEncryptionHistory = false;
            Configuration.Appearance.TransparencyOnDrag = true;
            string FileName = TempFile();
            Configuration.Save(FileName);

            // A reset between Save and Read means the asserts can pass only if Read restores each
            // value from the file.
            Configuration.ResetToDefaults();
            var Result = Configuration.Read(true, FileName);

            Assert.True(Result.Readed);
            Assert.True(Result.Checked);
            Assert.Equal("Light", Configuration.Appearance.Theme);
            Assert.Equal("Ru", Configuration.Appearance.InternalLocalizationName);
            Assert.Equal("Wide", Configuration.Appearance.Borders.Width);
            Assert.Equal(1.2, Configuration.Appearance.Fonts.Size);
            Assert.Null(Configuration.Appearance.Performance.ContentCaching.Mode);
            Assert.False(Configuration.Functional.KeepEncryptionHistory);
            Assert.True(Configuration.Appearance.TransparencyOnDrag);
        }

        [Fact]
        public void InvalidValuesAreRepairedAndMissingFileIsReported()
        {
            Configuration.ResetToDefaults();
            // All three entries sit on one line and are out of range. The file must still count as
            // read (Readed true), but Checked must be false, and the values must be replaced with
            // Dark, 1 and Thin.
            var Result = Configuration.Read(true, TempFile("[Appearance.Theme=Purple][Appearance.Fonts.Size=7][Appearance.Borders.Width=Huge]\n"));
            Assert.True(Result.Readed);
            Assert.False(Result.Checked);
            Assert.Equal("Dark", Configuration.Appearance.Theme);
            Assert.Equal(1, Configuration.Appearance.Fonts.Size);
            Assert.Equal("Thin", Configuration.Appearance.Borders.Width);

            // The temp folder exists but this file does not, so Readed must be false.
            Assert.False(Configuration.Read(true, TempFile() + ".missing").Readed);
        }

        [Fact]
        public void LastApplicationBuildTellsAnUpdateFromADowngrade()
        {
            // Stores this build's number (100) as BuildNotification.Current, so each stored last
            // build below is compared with it. BuildChange must be true for a lower build (1),
            // false for an equal one, and null for a higher one (65000, which still fits a
            // ushort).
            ushort.TryParse(AppInfo.Current.BuildNumber, out Configuration.BuildNotification.Current);
            Configuration.Read(true, TempFile("[Misc.LastApplicationBuild=1]"));
            Assert.True(Configuration.BuildNotification.BuildChange);
            Configuration.Read(true, TempFile("[Misc.LastApplicationBuild=" + AppInfo.Current.BuildNumber + "]"));
            Assert.False(Configuration.BuildNotification.BuildChange);
            Configuration.Read(true, TempFile("[Misc.LastApplicationBuild=65000]"));
            Assert.Null(Configuration.BuildNotification.BuildChange);
        }

        [Fact]
        public void DebugFlagsAreSetAndTurnUnsafeModeOn()
        {
            // Two known flag names are read with a false first argument. ForceSafe must stay
            // false, each flag must be set, and UnsafeMode must turn on. The shown UnsafeMode has
            // no way to turn Mode off, so it stays on for the rest of the run.
            var Result = Configuration.Read(false, TempFile("[RewriteLoadedLocalizationOnLocalizationChanging=1][HideInformationAboutUnreleasedTestingVersion=1]"));
            Assert.True(Result.Readed);
            Assert.False(Result.ForceSafe);
            Assert.True(Configuration.Flags.RewriteLoadedLocalizationOnLocalizationChanging);
            Assert.True(Configuration.Flags.HideInformationAboutUnreleasedTestingVersion);
            Assert.True(UnsafeMode.Give());

            // An unknown flag name makes ProcessFlagCommandValue return false, and the same name
            // in a file makes Read report ForceSafe true.
            Assert.False(Configuration.ProcessFlagCommandValue("NoSuchFlag", "1"));
            Assert.True(Configuration.Read(false, TempFile("[NoSuchFlag=1]")).ForceSafe);
        }
    }
}
