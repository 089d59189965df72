/*
 * Keeps one shared instance per window in static fields and reuses it. The Open methods show the
 * stored window or create it first. CacheAllowed and UncacheUnused create hidden windows ahead of
 * use or close hidden ones, driven by the three-state ContentCaching.Mode: false keeps none, true
 * keeps four working windows, and null also keeps About, Changelog and LegalInformation.
 * MainWindow and DebugSuite are only created through Open and are never cached or uncached here.
 */
using System.Windows;
using GalviVik.Windows;

namespace GalviVik
{
    public static class WindowMenager
    {
        /// <summary>
        /// Each field is null until its window is first created and then holds that instance for
        /// reuse.
        /// </summary>
        public static MainWindow MainWindow;
        public static SessionSetup SessionSetup;
        public static PasswordGenerator PasswordGenerator;
        public static KeyExchange KeyExchange;
        public static Windows.Debug.DebugSuite DebugSuite;
        public static Settings Settings;
        public static Changelog Changelog;
        public static About About;
        public static LegalInformation LegalInformation;
        public static class SettingsPages
        {
            public static Windows.SettingsPages.Appearance Appearance;
            public static Windows.SettingsPages.Styles Styles;
            public static Windows.SettingsPages.Performance Performance;
            public static Windows.SettingsPages.Language Language;
            public static Windows.SettingsPages.Encryption Encryption;
            public static Windows.SettingsPages.Updates Updates;
            public static Windows.SettingsPages.Debug Debug;
            public static OnlineChangelog OnlineChangelog;
        }
        public static class Name
        {
            /// <summary>
            /// Each value carries its own single quotes, the same form as the quoted values in the
            /// log messages here.
            /// </summary>
            public const string MainWindow = "'MainWindow'";
            public const string SessionSetup = "'SessionSetup'";
            public const string PasswordGenerator = "'PasswordGenerator'";
            public const string KeyExchange = "'KeyExchange'";
            public const string Settings = "'Settings'";
            public const string Changelog = "'Changelog'";
            public const string About = "'About'";
            public const string LegalInformation = "'LegalInformation'";
        }
        public static class Open
        {
            /// <summary>
            /// Each opener reuses the stored window or creates one, shows it and stores it back, so
            /// a repeat call brings the same instance forward.
            /// </summary>
            public static void MainWindow() { WindowMenager.MainWindow = Show(WindowMenager.MainWindow ?? new Windows.MainWindow()); }
            public static void SessionSetup() { WindowMenager.SessionSetup = Show(WindowMenager.SessionSetup ?? new Windows.SessionSetup()); }
            public static void PasswordGenerator() { WindowMenager.PasswordGenerator = Show(WindowMenager.PasswordGenerator ?? new Windows.PasswordGenerator()); }
            public static void KeyExchange() { WindowMenager.KeyExchange = Show(WindowMenager.KeyExchange ?? new Windows.KeyExchange()); }
            public static void DebugSuite() { WindowMenager.DebugSuite = Show(WindowMenager.DebugSuite ?? new Windows.Debug.DebugSuite()); }
            public static void Settings() { WindowMenager.Settings = Show(WindowMenager.Settings ?? new Windows.Settings()); }
            public static void Changelog() { WindowMenager.Changelog = Show(WindowMenager.Changelog ?? new Windows.Changelog()); }
            public static void About() { WindowMenager.About = Show(WindowMenager.About ?? new Windows.About()); }
            public static void LegalInformation() { WindowMenager.LegalInformation = Show(WindowMenager.LegalInformation ?? new Windows.LegalInformation()); }
            static T Show<T>(T Window) where T : Window
            {
                // Set before Show, so the WindowOpened checks in Log and Session pass from the
                // first shown window on.
                StartStop.WindowOpened = true;
                Window.Show();
                Window.Activate();
                return Window;
            }
        }
        // Creates, without showing, the windows that the current ContentCaching.Mode keeps.
        public static void CacheAllowed()
        {
            Log.TryAddMessage("Caching allowed windows ('" + Configuration.Appearance.Performance.ContentCaching.Mode + "')...", LogMessage.MessageTypes.GMI_FUNCTION);
            // True or null creates these four; true alone leaves About, Changelog and
            // LegalInformation unmade. ??= keeps any instance that already exists.
            if (Configuration.Appearance.Performance.ContentCaching.Mode != false)
            {
                SessionSetup ??= new SessionSetup();
                PasswordGenerator ??= new PasswordGenerator();
                Settings ??= new Settings();
                KeyExchange ??= new KeyExchange();
            }
            if (Configuration.Appearance.Performance.ContentCaching.Mode == null)
            {
                About ??= new About();
                Changelog ??= new Changelog();
                LegalInformation ??= new LegalInformation();
            }
        }
        // Closes the hidden windows that the current ContentCaching.Mode no longer keeps.
        public static void UncacheUnused()
        {
            Log.TryAddMessage("Uncaching unused windows ('" + Configuration.Appearance.Performance.ContentCaching.Mode + "')...", LogMessage.MessageTypes.GMI_FUNCTION);
            // True or false drops the three windows that only null keeps.
            if (Configuration.Appearance.Performance.ContentCaching.Mode != null)
            {
                Uncache(ref About);
                Uncache(ref Changelog);
                Uncache(ref LegalInformation);
            }
            // Only false also drops the four working windows, so switching from null to false
            // closes all seven hidden ones.
            if (Configuration.Appearance.Performance.ContentCaching.Mode == false)
            {
                Uncache(ref SessionSetup);
                Uncache(ref PasswordGenerator);
                Uncache(ref Settings);
                Uncache(ref KeyExchange);
            }
        }
        static void Uncache<T>(ref T Window) where T : Window
        {
            // A visible window stays open and stays in its field; only hidden ones are closed.
            if (Window != null && !Window.IsVisible)
            {
                Window.Close();
                // A closed WPF window can't be shown again, so the field is cleared through ref
                // and the next Open or CacheAllowed builds a new one.
                Window = null;
            }
        }
    }
}
