using System;
using System.Runtime.InteropServices;

namespace GalviVik
{
    public class AppVersionInfo
    {
        public string FullVersion;
        public string ShortVersion;
        public string VersionTypeDescription;
        public string FullBuild;
        public string BuildNumberDescription;
        public string DatePublished;
        public bool IsStableVersion;
    }
    public static class AppInfo
    {
        // This build's version code, in the parts the online versions info carries (lines 1-5).
        public static class Current
        {
            public const string MajorVersion = "1";
            public const string MinorVersion = "0";
            public const string PatchVersion = "0";
            public const string VersionType = "B"; // A - alpha, B - beta, S - stable
            public const string BuildNumber = "100";
            public const string Published_Year = "2025";
            public const string Published_Mounth = "11";
            public const string Published_Day = "25";
        }
#if DEBUG
        public const string DebugType = "D";
#else
        public const string DebugType = "R";
#endif
        public const bool IsReleaseVersion = DebugType == "R";
        public static readonly string OS = Environment.OSVersion.Platform switch
        {
            PlatformID.Win32NT => "WinNT",
            PlatformID.Win32Windows => "Win",
            _ => Environment.OSVersion.Platform.ToString()
        };
        public static readonly string Bitness = Environment.Is64BitProcess ? "64" : "32";
        public static readonly string OSVersions = Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor;
        public static readonly string LanguageVerison = "NET" + Environment.Version.Major;
        public static readonly string Platform = RuntimeInformation.ProcessArchitecture.ToString();
        public static AppVersionInfo CurrentInfo = new AppVersionInfo() { IsStableVersion = Current.VersionType == "S" };
        public static void GenerateInfo()
        {
            (CurrentInfo.FullVersion, CurrentInfo.ShortVersion, CurrentInfo.VersionTypeDescription, CurrentInfo.BuildNumberDescription, CurrentInfo.IsStableVersion)
                = GenerateVersions(Current.MajorVersion, Current.MinorVersion, Current.PatchVersion, Current.VersionType, Current.BuildNumber);
            CurrentInfo.FullBuild = OS + "-" + DebugType + Bitness + "-" + OSVersions + "-" + LanguageVerison + "-" + Platform;
        }
        public static (string, string, string, string, bool) GenerateVersions(string Major, string Minor, string Patch, string Type, string Build)
        {
            string ShortVersion = Major + "." + Minor + "." + Patch;
            string VersionTypeDescription = Type switch
            {
                "A" => "Alpha",
                "B" => "Beta",
                "S" => "Stable",
                _ => "Unknown"
            };
            string BuildNumberDescription = "Build " + Build;
            return (ShortVersion + " " + VersionTypeDescription + " (" + BuildNumberDescription + ")", ShortVersion, VersionTypeDescription, BuildNumberDescription, Type == "S");
        }
        public static string GenerateDatePublished(string Year, string Mounth, string Day)
        {
            return Day + "." + Mounth + "." + Year;
        }
    }
}
