using System;
using System.Windows;

namespace GalviVik
{
    public static class StartStop
    {
        public static bool Continue = false;
        // Set when WindowMenager first shows a window: code that also runs without WPF reads WindowMenager's windows only from then on.
        public static bool WindowOpened = false;
        // Lets Get Started window: shown when no configuration could be read.
        public static void OpenLGS(bool? Error)
        {
            Log.TryAddMessage("Opening LetsGetStarted ('" + Error + "')...", LogMessage.MessageTypes.DMI_LAUNCH);
            Configuration.ChangeTheme(Configuration.Appearance.Theme, false);
            Configuration.Reload_Theme_LetsGetStarted();
            new Windows.GetStarted(Error).ShowDialog();
        }
        public static void Shutdown()
        {
            Log.TryAddMessage("Shutting down.", LogMessage.MessageTypes.DMI_LAUNCH);
            Application.Current.Shutdown();
        }
        public static void EndOfCodeExecutionMessage()
        {
            Log.TryAddMessage("End of code execution: the start was refused.", LogMessage.MessageTypes.DI_WARNING);
            Shutdown();
        }
    }
    public static class UnsafeMode
    {
        static bool Mode = false;
        public static void TurnModeOn()
        {
            if (!Mode)
            {
                Mode = true;
                Log.TryAddMessage("Unsafe mode turned on.", LogMessage.MessageTypes.DI_WARNING);
            }
        }
        public static bool Give()
        {
            return Mode;
        }
    }
    public static class Windows10
    {
        public static bool LastWindows10 = false;
        public static void CheckForWindows10()
        {
            LastWindows10 = OperatingSystem.IsWindowsVersionAtLeast(10);
        }
        // True when Windows' apps theme is dark.
        public static bool CheckForWindows10Theme()
        {
            if (!OperatingSystem.IsWindowsVersionAtLeast(10))
            {
                return false;
            }
            using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize"))
            {
                return Key?.GetValue("AppsUseLightTheme") is int Light && Light == 0;
            }
        }
        // Reloads the theme when Windows' theme changes, while "Update system theme automatically" is on and the theme is "System".
        public static void SystemThemeChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            if (Configuration.Appearance.Performance.AutoupdateSystemTheme && Configuration.Appearance.Theme == "System" && Configuration.LoadedTheme != CheckForWindows10Theme())
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Configuration.LoadedTheme = !Configuration.LoadedTheme;
                    Configuration.Reload_Theme();
                });
            }
        }
    }
}
