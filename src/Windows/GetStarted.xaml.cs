/*
 * Runs the first-start setup window: the constructor loads localization texts, selects English and
 * Dark, and disables the configuration and Continue buttons until the legal terms are agreed to.
 * Language and theme handlers rewrite Configuration.Appearance and reload resources, but only once
 * construction has finished. Continue, restore from file and defaults each prepare Configuration
 * in their own way and then go through ContinueToMain, which sets StartStop.Continue, clears the
 * application resources and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace GalviVik.Windows
{
    public partial class GetStarted : Window
    {
        /// <summary>
        /// Stays false while the constructor runs, and every language and theme handler checks it.
        /// If the radio buttons' Checked events are wired to those handlers, checking the defaults
        /// during setup then neither reloads localization nor changes the theme.
        /// </summary>
        private bool FullInitialize = false;
        /// <summary>
        /// Static, so shared by every GetStarted instance; it holds the state to return to when the
        /// minimized window is activated again.
        /// </summary>
        private static WindowState BeforeMinimized;

        public GetStarted(bool? ErrorCode)
        {
            Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource($"Appearance.Localizations.{Configuration.Appearance.InternalLocalizationName}.txt"));
            Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource($"Appearance.Localizations.GetStarted.{Configuration.Appearance.InternalLocalizationName}.txt"));

            InitializeComponent();

            Language_English.IsChecked = true;
            Theme_Dark.IsChecked = true;

            // Starts in the disagreed state, so every configuration choice and Continue stay
            // disabled until LegalInformation_Agree runs.
            LegalInformation_Disagree();

            // For a null ErrorCode, Nullable.ToString gives an empty string. True or null also
            // clears the not-found note, which is kept only for false.
            Advanced_ErrorCode.Text = ErrorCode.ToString();
            if (ErrorCode != false)
                Advanced_WasNotFound.Text = "";

            Advanced_Version.Text = AppInfo.CurrentInfo.FullVersion;

            FullInitialize = true;
        }

        private void Drag(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button down and returns only after it is released, so the
            // 0.75 opacity lasts just for the drag and is reset to 1 below.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (Configuration.Appearance.TransparencyOnDrag)
                    Opacity = 0.75;
                DragMove();
            }
            if (Configuration.Appearance.TransparencyOnDrag)
                Opacity = 1;
        }
        private void Window_Minimize(object sender, RoutedEventArgs e)
        {
            BeforeMinimized = WindowState;
            WindowState = WindowState.Minimized;
        }
        private void Window_Activated(object sender, EventArgs e)
        {
            // Puts back the Normal or Maximized state saved by Window_Minimize when the window is
            // activated while still minimized.
            if (WindowState == WindowState.Minimized)
                WindowState = BeforeMinimized;
        }
        private void Window_ToggleMode(object sender, RoutedEventArgs e)
        {
            if (WindowState == WindowState.Maximized)
                WindowState = WindowState.Normal;
            else
                WindowState = WindowState.Maximized;
        }
        private void Window_Close(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Common exit for every setup path. The resources loaded for this window's localization
        /// and theme are dropped, and StartStop.Continue is set before Close, unlike the plain
        /// Close in Window_Close.
        /// </summary>
        private void ContinueToMain()
        {
            Log.Clear();
            StartStop.Continue = true;
            Application.Current.Resources.Clear();
            Application.Current.Resources.MergedDictionaries.Clear();
            Close();
        }

        private void Language_Change_English(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                // The name is set first because both resource paths below are built from it; for
                // example "En" gives Appearance.Localizations.En.txt and
                // Appearance.Localizations.GetStarted.En.txt.
                Configuration.Appearance.InternalLocalizationName = "En";
                Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource($"Appearance.Localizations.{Configuration.Appearance.InternalLocalizationName}.txt"));
                Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource($"Appearance.Localizations.GetStarted.{Configuration.Appearance.InternalLocalizationName}.txt"));

                // An open legal-information window is not reloaded here, so the user gets the
                // localized ToUpdateControlsLocalization message instead.
                if (WindowMenager.LegalInformation != null)
                    MessageBox.Show((string)FindResource("ToUpdateControlsLocalization"));
            }
        }
        private void Language_Change_Russian(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.InternalLocalizationName = "Ru";
                Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource($"Appearance.Localizations.{Configuration.Appearance.InternalLocalizationName}.txt"));
                Configuration.Load_Localization(InteractFS.ReadTextFromEmbededResource($"Appearance.Localizations.GetStarted.{Configuration.Appearance.InternalLocalizationName}.txt"));

                if (WindowMenager.LegalInformation != null)
                    MessageBox.Show((string)FindResource("ToUpdateControlsLocalization"));
            }
        }
        private void Theme_Change_Dark(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("Dark", false);
                Configuration.Reload_Theme_LetsGetStarted();
            }
        }
        private void Theme_Change_Light(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("Light", false);
                Configuration.Reload_Theme_LetsGetStarted();
            }
        }

        private void Advanced_Version_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (MessageBox.Show("Вы уверены, что хотите открыть окно отладки?", "Отладка", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                WindowMenager.Open.DebugSuite();
        }

        private void LegalInformation_Agree(object? sender = null, RoutedEventArgs? e = null)
        {
            Configuration_Restore.IsEnabled = true;
            Configuration_Choosed.IsEnabled = true;
            Configuration_Default.IsEnabled = true;

            Continue_Button.IsEnabled = true;
        }
        private void LegalInformation_Disagree(object? sender = null, RoutedEventArgs? e = null)
        {
            Configuration_Restore.IsEnabled = false;
            Configuration_Choosed.IsEnabled = false;
            Configuration_Default.IsEnabled = false;

            Continue_Button.IsEnabled = false;
        }
        private void LegalInformation_Open(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.LegalInformation == null)
            {
                // Passing true shows the OK button. LegalInformation's Closed handler sets this
                // field back to null, so a later click creates a fresh window instead of
                // activating a closed one.
                WindowMenager.LegalInformation = new(true);
                WindowMenager.LegalInformation.Show();
            }
            else
                WindowMenager.LegalInformation.Activate();
        }

        private void Page_Switch_Advanced(object sender, RoutedEventArgs e)
        {
            Page_Main.Visibility = Visibility.Hidden;
            Page_Advanced.Visibility = Visibility.Visible;

            // Configuration_Choosed is hidden while the choice equals the constructor's Dark and
            // English defaults, so it appears only while language or theme differs from them.
            if (Configuration.Appearance.Theme == "Dark" && Configuration.Appearance.InternalLocalizationName == "En")
                Configuration_Choosed.Visibility = Visibility.Hidden;
            else
                Configuration_Choosed.Visibility = Visibility.Visible;
        }
        private void Page_Switch_Main(object sender, RoutedEventArgs e)
        {
            Page_Main.Visibility = Visibility.Visible;
            Page_Advanced.Visibility = Visibility.Hidden;
        }

        private void Continue(object sender, RoutedEventArgs e)
        {
            // Keeps the language and theme picked here across ResetToDefaults; for example Ru with
            // Light stays Ru with Light while every other setting returns to its default.
            var ChosenLocalizationName = Configuration.Appearance.InternalLocalizationName;
            var ChosenTheme = Configuration.Appearance.Theme;

            Configuration.ResetToDefaults();

            Configuration.Appearance.InternalLocalizationName = ChosenLocalizationName;
            Configuration.Appearance.Theme = ChosenTheme;

            ContinueToMain();
        }
        private void Configuration_Apply_Restore(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == true && openFileDialog.FileName != null)
            {
                var DidRead = Configuration.Read(true, openFileDialog.FileName);
                if (DidRead.Readed == true)
                {
                    // A forced-safe or unchecked read gets the "almost successful" text, otherwise
                    // the plain success text; both append DidRead's string form and ")." and then
                    // continue with the configuration just read. A cancelled dialog or failed read
                    // leaves this window open.
                    if (DidRead.ForceSafe || !DidRead.Checked)
                        MessageBox.Show($"{FindResource("ConfigurationReadedAlmostSuccessfully")}{DidRead}).");
                    else
                        MessageBox.Show($"{FindResource("ConfigurationReadedSuccessfully")}{DidRead}).");
                    ContinueToMain();
                }
                else
                    MessageBox.Show($"{FindResource("UnableToReadConfiguration")}{FindResource("RecoverCanceled")}");
            }
            else
                MessageBox.Show($"{FindResource("UnableToReadConfiguration")}{FindResource("RecoverCanceled")}");
        }
        private void Configuration_Apply_Default(object sender, RoutedEventArgs e)
        {
            // Unlike Continue, the language and theme picked in this window are not kept.
            Configuration.ResetToDefaults();
            ContinueToMain();
        }
    }
}
