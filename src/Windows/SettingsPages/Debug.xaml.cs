/*
 * Binds the debug settings page to Configuration.Debug and to the debug-suite visibility flag
 * under Configuration.Appearance.Controlls. The constructor ticks checkboxes from the stored
 * flags, and each handler writes one flag back and saves. Two options depend on others: advanced
 * logging can be changed only while logging is on, and auto-opening crash info only while crash
 * info is saved. The parent option's enable and disable handlers therefore toggle the child
 * checkbox's IsEnabled. A FullInitialize flag keeps the enabling handlers quiet while the
 * constructor fills the page.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace GalviVik.Windows.SettingsPages
{
    /// <summary>
    /// Логика взаимодействия для Debug.xaml
    /// </summary>
    public partial class Debug : System.Windows.Controls.Page
    {
        /// <summary>
        /// Stays false until the constructor finishes, so checkbox assignments made there are not
        /// written back by the guarded handlers.
        /// </summary>
        bool FullInitialize = false;
        public Debug()
        {
            InitializeComponent();
            if (Configuration.Debug.AllowUnstableFunctional)
                UnstableFunctions.IsChecked = true;
            if (Configuration.Appearance.Controlls.DebugSuite)
                DebugSuite.IsChecked = true;
            // With logging off, the advanced logging box is disabled but still shows its stored
            // value.
            if (Configuration.Debug.Logging)
                Logging.IsChecked = true;
            else
                Logging_Advanced.IsEnabled = false;
            if (Configuration.Debug.AdvancedLogging)
                Logging_Advanced.IsChecked = true;
            if (Configuration.Debug.SaveLogOnCrash)
                CrashInfo_Saving.IsChecked = true;
            else
                CrashInfo_AutoOpen.IsEnabled = false;
            if (Configuration.Debug.OpenSavedCrashInfo)
                CrashInfo_AutoOpen.IsChecked = true;
            // Shows the build's stable flag as the text of a bool, True or False.
            VersionStability.Text = AppInfo.CurrentInfo.IsStableVersion.ToString();
            FullInitialize = true;
        }

        private void UnstableFunctions_Allow(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Debug.AllowUnstableFunctional = true;
                Configuration.Save();
            }
        }
        private void UnstableFunctions_Disallow(object sender, RoutedEventArgs e)
        {
            Configuration.Debug.AllowUnstableFunctional = false;
            Configuration.Save();
        }

        private void DebugSuite_See(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Controlls.DebugSuite = true;
                Configuration.Reload_Controlls_DebugSuite();
                Configuration.Save();
            }
        }
        private void DebugSuite_Hide(object sender, RoutedEventArgs e)
        {
            Configuration.Appearance.Controlls.DebugSuite = false;
            Configuration.Reload_Controlls_DebugSuite();
            Configuration.Save();
        }
        /// <summary>
        /// Opens the debug suite window directly, whether or not the suite control is shown.
        /// </summary>
        private void DebugSuite_Open(object sender, RoutedEventArgs e) => WindowMenager.Open.DebugSuite();

        private void Logging_Enable(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Debug.Logging = true;
                Logging_Advanced.IsEnabled = true;
                Configuration.Save();
            }
        }
        /// <summary>
        /// Turning logging off greys out the advanced option without changing AdvancedLogging, so
        /// the stored advanced choice survives until logging is enabled again.
        /// </summary>
        private void Logging_Disable(object sender, RoutedEventArgs e)
        {
            Configuration.Debug.Logging = false;
            Logging_Advanced.IsEnabled = false;
            Configuration.Save();
        }
        private void Logging_Advanced_Enable(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Debug.AdvancedLogging = true;
                Configuration.Save();
            }
        }
        private void Logging_Advanced_Disable(object sender, RoutedEventArgs e)
        {
            Configuration.Debug.AdvancedLogging = false;
            Configuration.Save();
        }
        /// <summary>
        /// Clears the log through Log.Clear and leaves the configuration untouched.
        /// </summary>
        private void Log_Clear(object sender, RoutedEventArgs e) => Log.Clear();

        private void CrashInfo_Save(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Debug.SaveLogOnCrash = true;
                CrashInfo_AutoOpen.IsEnabled = true;
                Configuration.Save();
            }
        }
        /// <summary>
        /// Works like the logging pair: the auto-open option is greyed out while OpenSavedCrashInfo
        /// keeps its value.
        /// </summary>
        private void CrashInfo_DontSave(object sender, RoutedEventArgs e)
        {
            Configuration.Debug.SaveLogOnCrash = false;
            CrashInfo_AutoOpen.IsEnabled = false;
            Configuration.Save();
        }
        private void CrashInfo_OpenAuto(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Debug.OpenSavedCrashInfo = true;
                Configuration.Save();
            }
        }
        private void CrashInfo_DontOpenAuto(object sender, RoutedEventArgs e)
        {
            Configuration.Debug.OpenSavedCrashInfo = false;
            Configuration.Save();
        }
    }
}
