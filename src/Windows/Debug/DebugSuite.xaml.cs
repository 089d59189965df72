/*
 * Runs a debug window that lists the application log newest first, sends configuration and
 * debug-flag commands, reads or loads resources, opens or closes other app windows, reinitializes
 * the app and simulates crashes. The constructor reads Configuration and AppInfo into indicator
 * checkboxes, then sets FullInitialize so the handlers that check it start saving only after
 * setup. Layout is split between a log column and a functional column: Window_SizeChanged decides
 * which panel shows content, a blank placeholder or nothing from its measured width, then
 * SetupPanels fixes the column widths. The shared toggles LoadAs_Place and AppWindows_OC choose
 * the branch that each load or window button takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using GalviVik;
using GalviVik.Foundation;



namespace GalviVik.Windows.Debug
{
    public partial class DebugSuite : Window
    {
        // Variables, that will be used for methods variations
        #region VariablesForMethodsVariations
        // Checks if window is initializing
        bool FullInitialize = false;
        #endregion

        // Service variables
        #region ServiceVariables
        // Contains WindowState of window, before it've been Minimized
        static WindowState BeforeMinimized;
        #endregion

        ///// Other variables

        static bool UncheckedMainConfigurationChanges = false;

        /// <summary>
        /// Calls Window_SizeChanged with default arguments before the first layout pass, so the
        /// layout flag applies from the start. Because FullInitialize is still false while the
        /// checkboxes below are set, the Enable handlers that test it skip writing and saving the
        /// configuration during construction.
        /// </summary>
        public DebugSuite()
        {
            // Initialising of inteface
            this.InitializeComponent(); Window_SizeChanged();

            // Making indicatiors on-configured
            Indicatior_StableVersion.IsChecked = AppInfo.CurrentInfo.IsStableVersion;
            Indicatior_IsReleaseVersion.IsChecked = AppInfo.IsReleaseVersion;
            Log_AutoupdateCB.IsChecked = Configuration.Debug.LogAutoupdate;
            DebugSuite_LayoutB.IsChecked = Configuration.Debug.ToggleSuiteLayouts;
            Indicators_UpdateAll();

            // Setup control elements
            LoadAs_Place.IsChecked = true; // Open-External
            AppWindows_OC.IsChecked = true; // Open-Window
            TestsFrame.Content = new Tester();

            // From here on, Log_Autoupdate_Enable and DebugSuite_ToggleLayouts write to
            // Configuration.Debug and save the main configuration file.
            FullInitialize = true;

            // Fills the log list once at startup.
            Log_Update();
        }

        // Initialisations and stuff like that
        #region Initialisation
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Once loaded, the window moves 40 units left and 60 units down from where it was
            // placed.
            Left -= 40; Top += 60;
        }

        /// <summary>
        /// BeforeMinimized is static, so every DebugSuite instance reads and writes the same saved
        /// state.
        /// </summary>
        private void MinimizeWindow_Click(object sender, RoutedEventArgs e)
        {
            BeforeMinimized = WindowState; // Just memorise WindowState
            WindowState = WindowState.Minimized; // Minimize fake-app window
        }

        // Terrible part of stupid method that restores displaying of window, when it lose focused from taskbar. Sorry, but it's not working without it.
        private void Window_Activated(object sender, EventArgs e)
        {
            // Only acts on activation while minimized, restoring the state recorded by
            // MinimizeWindow_Click. If the window was minimized some other way, BeforeMinimized
            // keeps its last value, or the enum default if never set.
            if (WindowState == WindowState.Minimized)
                WindowState = BeforeMinimized;
        }
        
        /// <summary>
        /// Optional parameters let it be called directly from the constructor as well as used as a
        /// routed event handler.
        /// </summary>
        private void Indicators_UpdateAll(object sender = null, RoutedEventArgs e = null)
        {
            Indicatior_UnsafeMode.IsChecked = UnsafeMode.Give();
            Indicatior_LocalizationFlag.IsChecked = Configuration.Flags.RewriteLoadedLocalizationOnLocalizationChanging;
        }
        #endregion
        
        // Window events
        private void Window_SizeChanged(object sender = null, SizeChangedEventArgs e = null)
        {
            // Only the star-sized column is measured: the functional column when layouts are
            // toggled, the log column otherwise. Widths of exactly 100 match neither of the first
            // two tests and fall to the else branch, so content shows.
            if (Configuration.Debug.ToggleSuiteLayouts == true)
            {
                // Example: at 300 units the blank placeholder shows instead of content. At 80 both
                // are hidden. At 370 or more content shows.
                if (Panel_Functional_Column.ActualWidth > 100 && Panel_Functional_Column.ActualWidth < 370)
                {
                    Panel_Functional_Blank.Visibility = Visibility.Visible;
                    Panel_Functional_Content.Visibility = Visibility.Hidden;
                }
                else if (Panel_Functional_Column.ActualWidth < 100)
                {
                    Panel_Functional_Blank.Visibility = Visibility.Hidden;
                    Panel_Functional_Content.Visibility = Visibility.Hidden;
                }
                else
                {
                    Panel_Functional_Blank.Visibility = Visibility.Hidden;
                    Panel_Functional_Content.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // The log column uses a lower limit of 250. Example: at 200 the placeholder shows,
                // at 250 or more the log list shows.
                if (Panel_Log_Column.ActualWidth > 100 && Panel_Log_Column.ActualWidth < 250)
                {
                    Panel_Log_Blank.Visibility = Visibility.Visible;
                    Panel_Log_Content.Visibility = Visibility.Hidden;
                }
                else if (Panel_Log_Column.ActualWidth < 100)
                {
                    Panel_Log_Blank.Visibility = Visibility.Hidden;
                    Panel_Log_Content.Visibility = Visibility.Hidden;
                }
                else
                {
                    Panel_Log_Blank.Visibility = Visibility.Hidden;
                    Panel_Log_Content.Visibility = Visibility.Visible;
                }
            }

            // SetupPanels runs last and sets both blank panels again, so its blank visibility
            // replaces the one chosen above. Only the content visibility set above lasts.
            SetupPanels();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Log.TryAddMessage("'DebugSuite' closed.");

            // Clears the reference that RR_ForceAppReinitialize and AppWindows_OC_DebugSuite read,
            // so a closed window is not closed again through it.
            WindowMenager.DebugSuite = null;
        }

        // Log panel features
        #region LogPanelFeatures
        private static Log.Message[] LocalMessages { get; set; }
        /// <summary>
        /// Takes a snapshot of Log.Messages into a static array shared by all instances and
        /// reverses it, so the last element of Log.Messages is listed first. The list changes only
        /// when this runs again.
        /// </summary>
        public void Log_Update(object sender = null, RoutedEventArgs e = null)
        {
            LocalMessages = Log.Messages.ToArray();
            Array.Reverse(LocalMessages);
            Panel_Log_Content.ItemsSource = LocalMessages;
        }

        private void Log_Clear(object sender, RoutedEventArgs e)
        {
            // The displayed list still holds the previous snapshot until Log_Update is called.
            Log.Clear();
        }

        private void Log_Autoupdate_Enable(object sender, RoutedEventArgs e)
        {
            // Skipped during construction, so setting the checkbox from the stored value does not
            // write it back and save the file.
            if (FullInitialize == true)
            {
                Configuration.Debug.LogAutoupdate = true;
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void Log_Autoupdate_Disable(object sender, RoutedEventArgs e)
        {
            // Has no FullInitialize check, so each call writes false and saves the main
            // configuration file.
            Configuration.Debug.LogAutoupdate = false;
            Configuration.Save("GalviVik_Main.cfg");
        }
        #endregion

        // Panel change option
        #region PanelChangeOption
        private void DebugSuite_ToggleLayouts(object sender, RoutedEventArgs e)
        {
            if (FullInitialize == true)
            {
                // The flag is set before Window_SizeChanged because that method and SetupPanels
                // both read it to choose the column to measure and the widths to apply.
                Configuration.Debug.ToggleSuiteLayouts = true;
                Window_SizeChanged();
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void DebugSuite_DistoggleLayouts(object sender, RoutedEventArgs e)
        {
            // Mirrors DebugSuite_ToggleLayouts with the flag cleared. It has no FullInitialize
            // check, so it relayouts and saves on every call.
            Configuration.Debug.ToggleSuiteLayouts = false;
            Window_SizeChanged();
            Configuration.Save("GalviVik_Main.cfg");
        }

        /// <summary>
        /// Toggled: the log column is fixed at 450 and the functional column takes the remaining
        /// star width, with the functional blank shown. Otherwise the widths and blanks are
        /// swapped. The fixed column is never measured by Window_SizeChanged.
        /// </summary>
        private void SetupPanels()
        {
            if (Configuration.Debug.ToggleSuiteLayouts == true)
            {
                Panel_Log_Column.Width = new GridLength(450);
                Panel_Functional_Column.Width = new GridLength(1, GridUnitType.Star);

                Panel_Log_Blank.Visibility = Visibility.Hidden;
                Panel_Functional_Blank.Visibility = Visibility.Visible;
            }
            else
            {
                Panel_Log_Column.Width = new GridLength(1, GridUnitType.Star);
                Panel_Functional_Column.Width = new GridLength(450);

                Panel_Log_Blank.Visibility = Visibility.Visible;
                Panel_Functional_Blank.Visibility = Visibility.Hidden;
            }
        }
        #endregion



        // Functional tester panel
        #region FunctionalTesterPanel
        private void UnsafeMode_TurnOn(object sender, RoutedEventArgs e)
        {
            UnsafeMode.TurnModeOn();
        }

        private void MainConfig_Send(object sender, RoutedEventArgs e)
        {
            // Both text boxes are passed as command and value. A true result marks the main
            // configuration as changed but unchecked. The indicator stays set until
            // MainConfiguration_Check clears it, and Resources_Reload acts only while it is set.
            if (Configuration.ProcessConfigurationCommandValue(SC_CommandTB.Text, SC_ValueTB.Text) == true)
            {
                UncheckedMainConfigurationChanges = true;
                Indicatior_UncheckedMainConfigurationChanges.IsChecked = UncheckedMainConfigurationChanges;

                MessageBox.Show("Success");
            }
            else
                MessageBox.Show("Not recognised");
        }

        private void DebugFlag_Send(object sender, RoutedEventArgs e)
        {
            // Uses the same two text boxes as MainConfig_Send but only reports the result. It does
            // not touch the unchecked-changes indicator.
            if (Configuration.ProcessFlagCommandValue(SC_CommandTB.Text, SC_ValueTB.Text, true) == true)
                MessageBox.Show("Success");
            else
                MessageBox.Show("Not recognised");
        }

        private void Localization_Change(object sender, RoutedEventArgs e)
        {
            Configuration.ChangeLocalization(Localization_Change_Input.Text);
        }

        private void Theme_Change(object sender, RoutedEventArgs e)
        {
            Configuration.ChangeTheme(Theme_Change_Input.Text, true);
        }

        private void Resources_Read_String(object sender, RoutedEventArgs e)
        {
            // TryFindResource searches this window's resources, then the application's, and
            // returns null when the key is not found. String concatenation turns null into an
            // empty string, so a missing key shows as ''. Resources_Check_Null tells that case
            // apart.
            MessageBox.Show("The value of the resource '" + Resources_Read_String_Input.Text + "' is '" + this.TryFindResource(Resources_Read_String_Input.Text) + "'.");
        }

        private void Resources_Check_Null(object sender, RoutedEventArgs e)
        {
            if (this.TryFindResource(Resources_Read_String_Input.Text) == null)
                MessageBox.Show("The value of the resource '" + Resources_Read_String_Input.Text + "' is null.");
            else
                MessageBox.Show("The value of the resource '" + Resources_Read_String_Input.Text + "' isn't null.");
        }

        private void Resources_Reload(object sender, RoutedEventArgs e)
        {
            // Does nothing unless a configuration command has succeeded since the last check. In
            // that case it only calls UnsafeMode.TurnModeOn.
            if (UncheckedMainConfigurationChanges == true)
                UnsafeMode.TurnModeOn();
        }

        private void Resources_LoadLGSpreset(object sender, RoutedEventArgs e)
        {
            UnsafeMode.TurnModeOn();
        }

        private void Resouces_Clear(object sender, RoutedEventArgs e)
        {
            // Both the application's own entries and every merged dictionary are removed, so
            // resource lookups from this window are left with only window-level resources until
            // something is loaded again.
            UnsafeMode.TurnModeOn();

            Application.Current.Resources.Clear();
            Application.Current.Resources.MergedDictionaries.Clear();
        }

        private void MainConfiguration_Read(object sender, RoutedEventArgs e)
        {
            Configuration.Read(true, "GalviVik_Main.cfg");
        }
        
        private void MainConfiguration_Check(object sender, RoutedEventArgs e)
        {
            // Whatever the result, the unchecked-changes flag and its indicator are cleared
            // afterward.
            if (Configuration.CheckConfiguration(true) == true)
                MessageBox.Show("No errors");
            else
                MessageBox.Show("Errors fixed");

            UncheckedMainConfigurationChanges = false;
            Indicatior_UncheckedMainConfigurationChanges.IsChecked = UncheckedMainConfigurationChanges;
        }
        
        private void MainConfiguration_Save(object sender, RoutedEventArgs e)
        {
            Configuration.Save("GalviVik_Main.cfg");
        }

        private void MainConfiguration_Reset(object sender, RoutedEventArgs e)
        {
            Configuration.ResetToDefaults();
        }

        private void LoadAs_Place_Checked(object sender, RoutedEventArgs e)
        {
            LoadAs_Place.Content = " External ";
        }

        private void LoadAs_Place_Unchecked(object sender, RoutedEventArgs e)
        {
            LoadAs_Place.Content = " Internal ";
        }

        private void LoadAs_ResourceDirectonary(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LoadAs_Place.IsChecked.Value == true)
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://siteoforigin:,,,/" + LoadAs_Path.Text, UriKind.Absolute) });
                else
                    Application.Current.Resources.MergedDictionaries.Add((ResourceDictionary)Application.LoadComponent(new Uri(LoadAs_Path.Text, UriKind.Relative)));
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void LoadAs_Localization(object sender, RoutedEventArgs e)
        {
            try
            {
                // The && short-circuits, so internal mode never touches the file system. If
                // External is selected but the file cannot be read, the same path is retried as an
                // embedded resource. Example: External with a missing file still loads an embedded
                // resource of that name if one exists.
                if (LoadAs_Place.IsChecked == true && InteractFS.TryReadTextFromFile(LoadAs_Path.Text, out string Localization) == true)
                    Configuration.Load_Localization(Localization);
                else
                    Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource(LoadAs_Path.Text));
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void LoadAs_Colors(object sender, RoutedEventArgs e)
        {
            try
            {
                // Follows the same external-then-embedded fallback as LoadAs_Localization, passing
                // the text to Configuration.Load_Colors.
                if (LoadAs_Place.IsChecked == true && InteractFS.TryReadTextFromFile(LoadAs_Path.Text, out string Colors) == true)
                    Configuration.Load_Colors(Colors);
                else
                    Configuration.Load_Colors(InteractFS.ReadTextFromEmbededResource(LoadAs_Path.Text));
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void LoadAs_MainConfiguration(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the internal branch reads. An empty path falls back to the main
                // configuration file name used elsewhere in this window.
                if (LoadAs_Place.IsChecked.Value == true)
                    MessageBox.Show("Operation does not supported by Read() function yet.");
                else
                {
                    if (LoadAs_Path.Text == "")
                        Configuration.Read(true, "GalviVik_Main.cfg");
                    else
                        Configuration.Read(true, LoadAs_Path.Text);
                }
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void LoadAs_DebugFlags(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LoadAs_Place.IsChecked.Value == true)
                    MessageBox.Show("Operation does not supported by Read() function yet."); 
                else
                {
                    // An empty path reads from Configuration.DebugFlags instead of the main file.
                    // The false first argument is what sets this apart from the main configuration
                    // read.
                    if (LoadAs_Path.Text == "")
                        Configuration.Read(false, Configuration.DebugFlags);
                    else
                        Configuration.Read(false, LoadAs_Path.Text);
                }
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_Checked(object sender, RoutedEventArgs e)
        {
            AppWindows_OC.Content = " Open ";
        }

        private void AppWindows_OC_Unchecked(object sender, RoutedEventArgs e)
        {
            AppWindows_OC.Content = " Force Close ";
        }

        private void AppWindows_OC_GetStarted(object sender, RoutedEventArgs e)
        {
            // Ignores the toggle and only reports that the operation is unsupported.
            MessageBox.Show("Operation not supported");
        }

        private void AppWindows_OC_MainWindow(object sender, RoutedEventArgs e)
        {
            try
            {
                // Open goes through WindowMenager.Open. Force Close calls Close on the stored
                // reference, so if that window is not open and the field is null, the
                // NullReferenceException is caught and shown as a failure message. The handlers
                // below for the other windows follow the same pattern.
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.MainWindow();
                else
                    WindowMenager.MainWindow.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_SessionSetup(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.SessionSetup();
                else
                    WindowMenager.SessionSetup.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_PasswordGenerator(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.PasswordGenerator();
                else
                    WindowMenager.PasswordGenerator.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_KeyExchange(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.KeyExchange();
                else
                    WindowMenager.KeyExchange.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_DebugSuite(object sender, RoutedEventArgs e)
        {
            try
            {
                // Force Close here closes this window itself, and Window_Closed then clears
                // WindowMenager.DebugSuite.
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.DebugSuite();
                else
                    WindowMenager.DebugSuite.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_Settings(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.Settings();
                else
                    WindowMenager.Settings.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_Changelog(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.Changelog();
                else
                    WindowMenager.Changelog.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_About(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.About();
                else
                    WindowMenager.About.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void AppWindows_OC_LegalInformation(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AppWindows_OC.IsChecked.Value == true)
                    WindowMenager.Open.LegalInformation();
                else
                    WindowMenager.LegalInformation.Close();
            }
            catch
            {
                MessageBox.Show("Uncuccessfull.");
            }
        }

        private void RR_ForceAppReinitialize(object sender, RoutedEventArgs e)
        {
            // Nothing is reset unless the user answers Yes to the dialog.
            if (MessageBox.Show(
                
                "This function changes DebugFlag 'DoNotShutdownWhenMainWindowClosed' to value '1' that will turn Unsafe Mode.\n" +
                "Current session settings, history, unsaved settings, information about opened windows, data in input fields, updater session, CurrentApplicationResources, non-file-getten DebugFlags will be earsed.\n" +
                "Log (if enabled in settings) and UnsafeMode state will not be affected.\n" +
                "MainConfiguration and DebugFlags will be readed against from file\n\n" +
                "Proceed?",
                
                "Experimental GalviVik Application Reinitialize", 
                
                MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                try
                {
                    // The order matters: session and updater data are reset first, then every
                    // secondary window is closed while its reference is still non-null. Unsafe
                    // Mode and DoNotShutdownWhenMainWindowClosed are set before MainWindow closes.
                    // Resources are cleared, the flag is lowered, and configuration is initialized
                    // last.
                    Log.TryAddMessage("Forcing app reinialize without full restart from DebugSuite. Flash!...");

                    // Reset session
                    Session.Clear();
                    Session.History = new List<Message>();
                    Updater.ResetData();

                    // Close opened windows
                    if (WindowMenager.SessionSetup != null) WindowMenager.SessionSetup.Close();
                    if (WindowMenager.PasswordGenerator != null) WindowMenager.PasswordGenerator.Close();
                    if (WindowMenager.KeyExchange != null) WindowMenager.KeyExchange.Close();
                    if (WindowMenager.KeyExchange != null) WindowMenager.KeyExchange.Close();
                    // Closing this DebugSuite does not stop the handler. Execution carries on
                    // through the steps below after Window_Closed has cleared the reference.
                    if (WindowMenager.DebugSuite != null) WindowMenager.DebugSuite.Close();
                    if (WindowMenager.Settings != null) WindowMenager.Settings.Close();
                    if (WindowMenager.Changelog != null) WindowMenager.Changelog.Close();
                    if (WindowMenager.About != null) WindowMenager.About.Close();
                    if (WindowMenager.LegalInformation != null) WindowMenager.LegalInformation.Close();

                    UnsafeMode.TurnModeOn();
                    // Raised just before MainWindow closes and lowered once resources are cleared,
                    // so it is set only during that close.
                    Configuration.Flags.DoNotShutdownWhenMainWindowClosed = true;
                    WindowMenager.MainWindow.Close();

                    // Reset resources
                    Application.Current.Resources.Clear();
                    Application.Current.Resources.MergedDictionaries.Clear();

                    Configuration.Flags.DoNotShutdownWhenMainWindowClosed = false;

                    // These flags are set to fixed values before Configuration.Initialization
                    // runs.
                    Configuration.Flags.DefaultLoggingValue = false;
                    Configuration.Flags.LogProcessingDebugFlags = false;
                    Configuration.Flags.LogProcessingMainConfiguration = false;
                    Configuration.Flags.NotifyAboutEvetyLogMessage = false;
                    Configuration.Flags.HideInformationAboutUnreleasedTestingVersion = false;
                    Configuration.Flags.HideInformationAboutChangelogLocalizationUnavailability = false;
                    Configuration.Flags.RewriteLoadedLocalizationOnLocalizationChanging = false;
                    Configuration.Flags.ConfigReadingMode = 0;
                    Configuration.Flags.ConfigWritingMode = 1;

                    Configuration.Initialization();
                }
                catch
                {
                    // The message is shown, then a new exception is thrown out of the click
                    // handler, so a failed reinitialize does not end quietly.
                    MessageBox.Show("Hard app reinialize unsuccessfull.");
                    throw new InvalidOperationException(
                        "Hard app reinialize unsuccessfull.\n" +
                        "This excepton is existing to be sure in log safe, the app curtent session is unfixeable anyway.");
                }
            }
        }

        private void IC_SimulateCrash_Type1(object sender, RoutedEventArgs e)
        {
            // Throws straight out of a UI event handler, so unless a dispatcher-level handler
            // catches it, it ends the application as an unhandled exception.
            throw new InvalidOperationException("Unknown potato condition prevented kernel stabilization.");
        }

        private void IC_SimulateCrash_Type2(object sender, RoutedEventArgs e)
        {
            // The local function calls itself with no exit, so the stack overflows. .NET cannot
            // catch a StackOverflowException, so the process is torn down without running any
            // handler.
            void StackOverflow()
            {
                StackOverflow();
            }
            StackOverflow();
        }

        private void IC_SimulateCrash_Type3(object sender, RoutedEventArgs e)
        {
            // Spins forever on the UI thread, so the window freezes and stops responding instead
            // of crashing.
            while (true) { }
        }

        /// <summary>
        /// Environment.FailFast ends the process at once without running pending finally blocks or
        /// finalizers and records the message with the operating system's error reporting.
        /// </summary>
        private void IC_SimulateCrash_Type4(object sender, RoutedEventArgs e) => Environment.FailFast("Unknown potato condition happen.");

        /// <summary>
        /// Environment.Exit performs an orderly process shutdown with exit code 228, unlike the
        /// abrupt end caused by FailFast.
        /// </summary>
        private void IC_SimulateCrash_Type5(object sender, RoutedEventArgs e) => Environment.Exit(228);
        #endregion
    }
}
