/*
 * Builds the main window of an encryption tool: encrypt and decrypt panes, a history list, a
 * notifications panel, a quick-settings panel and theme selection, all driven by the static
 * Configuration and Session objects. The constructor sets the initial layout from saved
 * configuration, then sets FullInitialize so that handlers which write and save configuration act
 * only on later user input. The Encrypt, Decrypt and clear handlers enable or disable the action,
 * copy and clear buttons together with the TextChanged handlers and UpdateSession. UpdateHistory
 * redraws the history area whenever Session.History may have changed. Closing the window shuts
 * down the application unless a configuration flag says otherwise.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Automation;

using System.Runtime.InteropServices;

using GalviVik.Appearance.InterfaceAdditions;
using System.Windows.Threading;

namespace GalviVik.Windows
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays false until the constructor has finished, so that checkboxes and selections set
        /// during construction do not save configuration back. The theme, history-hide,
        /// quick-settings and keep-history handlers test it before calling Configuration.Save.
        /// </summary>
        private bool FullInitialize;

        public MainWindow()
        {
            // Must run first, because every named control used below is created by it.
            InitializeComponent();

            // Appends the full version to whatever title the markup set, so the text reads
            // "<title> v<version>".
            Title += " v" + AppInfo.CurrentInfo.FullVersion;

            //Initialize Interface
            if (Configuration.Appearance.Controlls.ShowHistory) History_Show();
            else History_Switch.IsChecked = true;

            // Compares with false and true explicitly, so the inner else below is reached only
            // when BuildChange is neither false nor true.
            if (Configuration.BuildNotification.BuildChange == false)
            {
                // Without a build-change notice, the switch gets this geometry and the
                // notifications panel starts hidden.
                Notifications_Switch.Data = System.Windows.Media.Geometry.Parse("M8 16a2 2 0 0 0 2-2H6a2 2 0 0 0 2 2zm.995-14.901a1 1 0 1 0-1.99 0A5.002 5.002 0 0 0 3 6c0 1.098-.5 6-2 7h14c-1.5-1-2-5.902-2-7 0-2.42-1.72-4.44-4.005-4.901z");
                Notifications_Hide();
            }
            else
            {
                // A single notification is created and added to Notifications_Panel; the branches
                // only choose its text and behaviour.
                GalviVik.Appearance.InterfaceAdditions.Notification notification = new GalviVik.Appearance.InterfaceAdditions.Notification();
                if (Configuration.BuildNotification.BuildChange == true)
                {
                    // This notice can be clicked and closed, and clicking it opens the changelog
                    // through OpenChangelog.
                    notification.Clickability = true;
                    notification.Closeability = true;
                    notification.Header = (string)FindResource("UpdateCongratulations");
                    notification.Details = (string)FindResource("ClickToSeeWhatsNew");
                    notification.ToolTip = (string)FindResource("ClickToOpenChangelog");
                    notification.BodyClick += OpenChangelog;
                }
                else
                {
                    // This notice can neither be clicked nor closed, so no click handler is
                    // attached.
                    notification.Clickability = false;
                    notification.Closeability = false;
                    notification.Header = (string)FindResource("VersionDowngraded");
                    notification.Details = (string)FindResource("IfTheNewVersion");
                }
                Notifications_Panel.Children.Add(notification);

                // With a notice present, the switch gets a different geometry and the HighFG
                // brush, and is left checked.
                Notifications_Switch.Data = System.Windows.Media.Geometry.Parse("M8 16a2 2 0 0 0 2-2H6a2 2 0 0 0 2 2zM8 1.918l-.797.161A4.002 4.002 0 0 0 4 6c0 .628-.134 2.197-.459 3.742-.16.767-.376 1.566-.663 2.258h10.244c-.287-.692-.502-1.49-.663-2.258C12.134 8.197 12 6.628 12 6a4.002 4.002 0 0 0-3.203-3.92L8 1.917zM14.22 12c.223.447.481.801.78 1H1c.299-.199.557-.553.78-1C2.68 10.2 3 6.88 3 6c0-2.42 1.72-4.44 4.005-4.901a1 1 0 1 1 1.99 0A5.002 5.002 0 0 1 13 6c0 .88.32 4.2 1.22 6z");
                Notifications_Switch.Fill = (System.Windows.Media.Brush)FindResource("HighFG");
                Notifications_Switch.IsChecked = true;
            }

            if (Configuration.Appearance.Controlls.ShowSets) QuickSettings_Show();
            else QuickSettings_Switch.IsChecked = true;

            // Selects the list item that matches the saved theme. Any other value leaves no item
            // selected. FullInitialize is still false, so the Theme_Change handlers do not re-save
            // here.
            switch (Configuration.Appearance.Theme)
            {
                case "Dark":
                    Theme_Dark.IsSelected = true;
                    break;

                case "Light":
                    Theme_Light.IsSelected = true;
                    break;

                case "System":
                    Theme_System.IsSelected = true;
                    break;
            }
            // The System theme item is removed after selection, so it is offered only when
            // Windows10.LastWindows10 is true.
            if (!Windows10.LastWindows10) Themes.Items.Remove(Theme_System);
            
            
            // Only sets the checkbox when history is kept. If this raises KeepHistory, that
            // handler does nothing yet because FullInitialize is false.
            if (Configuration.Functional.KeepEncryptionHistory) KeepHistoryCB.IsChecked = true;
            // These two calls set the history area and the session-dependent buttons before the
            // window responds to input.
            UpdateHistory();
            UpdateSession();

            //Ready to response
            FullInitialize = true;

            // Logs the opening only after full initialization.
            Log.TryAddMessage(WindowMenager.Name.MainWindow, Lang__LogMessageType.Opening);
        }

        #region Advanced Window Default Controllers

        /// <summary>
        /// Clears the window manager's reference so that a later open creates a new window. Unless
        /// DoNotShutdownWhenMainWindowClosed is set, closing this window ends the application.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            WindowMenager.MainWindow = null;
            Log.TryAddMessage(WindowMenager.Name.MainWindow, Lang__LogMessageType.Closing);

            if (!Configuration.Flags.DoNotShutdownWhenMainWindowClosed) StartStop.Shutdown();
        }

        /// <summary>
        /// DragMove returns only after the left button is released, so the Opacity = 1 line that
        /// follows restores the window after a drag. If the button is not pressed, no drag occurs
        /// and opacity is simply reset.
        /// </summary>
        private void Window_Drag(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (Configuration.Appearance.TransparencyOnDrag == true)
                    Opacity = 0.75;

                DragMove();
            }

            if (Configuration.Appearance.TransparencyOnDrag == true)
                Opacity = 1;
        }

        /// <summary>
        /// Each theme handler applies its theme and saves GalviVik_Main.cfg, but only after
        /// construction, so the initial selection does not trigger a save.
        /// </summary>
        private void Theme_Change_Dark(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("Dark", true);
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void Theme_Change_Light(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("Light", true);
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void Theme_Change_System(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("System", true);
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        /// <summary>
        /// In Interface there are parts that can Hide and Show. 
        /// This is function one of that.
        /// It can Show custom part of Interface
        /// </summary>
        private void History_Show(object sender = null, RoutedEventArgs e = null)
        {
            // A 3-star width with a 210 minimum gives the history column a proportional share that
            // never drops below 210 units.
            History_Column.Width = new GridLength(3, GridUnitType.Star);
            History_Column.MinWidth = 210;

            History_Grid.Visibility = Visibility.Visible;

            History_Switch.ToolTip = (string)FindResource("HideHistory");

            // Unlike History_Hide, this saves unconditionally, so opening with ShowHistory true
            // also rewrites the config file.
            Configuration.Appearance.Controlls.ShowHistory = true;
            Configuration.Save("GalviVik_Main.cfg");
        }

        private void History_Hide(object sender, RoutedEventArgs e)
        {
            // Width and MinWidth are both zeroed; keeping MinWidth at 210 would leave the column
            // visible.
            History_Column.Width = new GridLength(0);
            History_Column.MinWidth = 0;

            History_Grid.Visibility = Visibility.Hidden;

            History_Switch.ToolTip = (string)FindResource("ShowHistory");

            // During construction, checking History_Switch may route here; the guard keeps that
            // from saving ShowHistory as false.
            if (FullInitialize)
            {
                Configuration.Appearance.Controlls.ShowHistory = false;
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        /// <summary>
        /// The notifications grid and the encryption area are swapped: showing one hides the other.
        /// Unlike history and quick settings, this state is not saved to configuration.
        /// </summary>
        private void Notifications_Show(object sender, RoutedEventArgs e)
        {
            Encryption_GridColumn.Visibility = Visibility.Hidden;

            Notifications_Grid.Visibility = Visibility.Visible;

            Notifications_Switch.ToolTip = (string)FindResource("HideNotifications");
        }

        private void Notifications_Hide(object sender = null, RoutedEventArgs e = null)
        {
            Notifications_Grid.Visibility = Visibility.Hidden;

            Encryption_GridColumn.Visibility = Visibility.Visible;

            Notifications_Switch.ToolTip = (string)FindResource("ShowNotifications");
        }

        /// <summary>
        /// Zero width collapses the quick-settings column; QuickSettings_Show restores it to Auto
        /// so it sizes to its content.
        /// </summary>
        private void QuickSettings_Hide(object sender, RoutedEventArgs e)
        {
            QuickSettings_Column.Width = new GridLength(0);

            QuickSettings_Grid.Visibility = Visibility.Hidden;

            QuickSettings_Switch.ToolTip = (string)FindResource("ShowQuickSettings");

            if (FullInitialize)
            {
                Configuration.Appearance.Controlls.ShowSets = false;
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void QuickSettings_Show(object sender = null, RoutedEventArgs e = null)
        {
            QuickSettings_Column.Width = new GridLength(0, GridUnitType.Auto);

            QuickSettings_Grid.Visibility = Visibility.Visible;

            QuickSettings_Switch.ToolTip = (string)FindResource("HideQuickSettings");

            if (FullInitialize)
            {
                Configuration.Appearance.Controlls.ShowSets = true;
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void Window_Minimize(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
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

        #endregion

        #region History

        /// <summary>
        /// Shows the localized empty-history message in the info panel.
        /// </summary>
        private void HistoryEmpty()
        {
            HistoryInfoStatus.Text = (string)FindResource("HistoryEmpty");
        }

        /// <summary>
        /// Holds the array most recently bound to MessagesList. It is static, so it is shared by
        /// every MainWindow instance.
        /// </summary>
        private static Message[] LocalMessages { get; set; }
        
        /// <summary>
        /// The signature matches a System.Timers elapsed handler, and the default arguments allow
        /// direct calls as UpdateHistory(). With an empty history it disables Clear and shows the
        /// info panel. Otherwise it rebinds MessagesList to Session.History.ToArray() and scrolls
        /// to the end.
        /// </summary>
        private void UpdateHistory(object source = null, System.Timers.ElapsedEventArgs e = null)
        {
            if (Session.History.Count == 0)
            {
                ClearHistoryB.IsEnabled = false;
                HistoryInfoSP.Visibility = Visibility.Visible;
                HistoryMessagesSV.Visibility = Visibility.Hidden;
                HistoryEmpty();
            }
            else
            {
                ClearHistoryB.IsEnabled = true;
                HistoryInfoSP.Visibility = Visibility.Hidden;
                HistoryMessagesSV.Visibility = Visibility.Visible;

                // ItemsSource is reassigned on every call, so the list shows the history as it is
                // at this moment.
                LocalMessages = Session.History.ToArray();
                MessagesList.ItemsSource = LocalMessages;
                HistoryMessagesSV.ScrollToBottom();
            }
        }

        #endregion

        #region Encryption

        /// <summary>
        /// Puts the result of Session.Encrypt into the output box. It optionally copies the result,
        /// enables the output copy and clear buttons, and refreshes the history so any entry
        /// recorded by the encryption appears.
        /// </summary>
        private void Encrypt(object sender, RoutedEventArgs e)
        {
            EncryptOutputTB.Text = Session.Encrypt(EncryptInputTB.Text);

            if (Configuration.Functional.Encryption.AutoCopyEncrypted)
            {
                // Clipboard.SetText can throw if the clipboard cannot be opened; the failure is
                // only logged and the encryption result stays in the box.
                try
                {
                    Clipboard.SetText(EncryptOutputTB.Text);
                    Log.TryAddMessage("Encrypt output copyed to clipboard.");
                }
                catch
                {
                    Log.TryAddMessage("Copying Encrypt output to clipboard failed.");
                }
            }

            ClearEncryptOutputB.IsEnabled = true;
            CopyEncryptOutputB.IsEnabled = true;
            UpdateHistory();
        }

        /// <summary>
        /// Mirrors Encrypt for the decrypt pane, using AutoCopyDecrypted and Session.Decrypt.
        /// </summary>
        private void Decrypt(object sender, RoutedEventArgs e)
        {
            DecryptOutputTB.Text = Session.Decrypt(DecryptInputTB.Text);

            if (Configuration.Functional.Encryption.AutoCopyDecrypted)
            {
                try
                {
                    Clipboard.SetText(DecryptOutputTB.Text);
                    Log.TryAddMessage("Decrypt output copyed to clipboard.");
                }
                catch
                {
                    Log.TryAddMessage("Copying Decrypt output to clipboard failed.");
                }
            }

            ClearDecryptOutputB.IsEnabled = true;
            CopyDecryptOutputB.IsEnabled = true;
            UpdateHistory();
        }

        /// <summary>
        /// Sets the skip flag before clearing, so the TextChanged raised by setting Text to "" is
        /// ignored. The buttons are disabled directly here instead.
        /// </summary>
        private void ClearEncryptInput(object sender, RoutedEventArgs e)
        {
            ClearEncryptInputB.IsEnabled = false;
            EncryptInputTB_SyncClear = true;
            EncryptInputTB.Text = "";
            EncryptB.IsEnabled = false;
        }
        
        private void ClearDecryptInput(object sender, RoutedEventArgs e)
        {
            ClearDecryptInputB.IsEnabled = false;
            DecryptInputTB_SyncClear = true;
            DecryptInputTB.Text = "";
            DecryptB.IsEnabled = false;
        }

        /// <summary>
        /// One-shot flags shared by every instance. The next TextChanged of the matching box resets
        /// the flag and returns early.
        /// </summary>
        private static bool EncryptInputTB_SyncClear = false;
        private static bool DecryptInputTB_SyncClear = false;

        /// <summary>
        /// A non-empty box enables its clear button, and enables Encrypt only when Session.SettedUp
        /// is true. An empty box disables both. If the session is not set up, Encrypt is left as it
        /// was; UpdateSession disables it in that case.
        /// </summary>
        private void EncryptInputTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (EncryptInputTB_SyncClear == true)
            {
                EncryptInputTB_SyncClear = false;
                return;
            }

            ClearEncryptInputB.IsEnabled = true;
            if (EncryptInputTB.Text == "")
            {
                ClearEncryptInputB.IsEnabled = false;
                EncryptB.IsEnabled = false;
            }
            else if (Session.SettedUp)
                EncryptB.IsEnabled = true;
        }

        /// <summary>
        /// Same rules as EncryptInputTB_TextChanged, applied to the decrypt box and its buttons.
        /// </summary>
        private void DecryptInputTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DecryptInputTB_SyncClear == true)
            {
                DecryptInputTB_SyncClear = false;
                return;
            }

            ClearDecryptInputB.IsEnabled = true;
            if (DecryptInputTB.Text == "")
            {
                ClearDecryptInputB.IsEnabled = false;
                DecryptB.IsEnabled = false;
            }
            else if (Session.SettedUp)
                DecryptB.IsEnabled = true;
        }

        /// <summary>
        /// After a successful copy the copy button is disabled until the next Encrypt re-enables
        /// it. On failure it stays enabled so the copy can be retried.
        /// </summary>
        private void CopyEncryptOutput(object sender, RoutedEventArgs e)
        {
            try
            {
                Clipboard.SetText(EncryptOutputTB.Text);
                CopyEncryptOutputB.IsEnabled = false;
            }
            catch
            {
                Log.TryAddMessage("Copying Encrypt output to clipboard failed.");
            }
        }
        private void CopyDecryptOutput(object sender, RoutedEventArgs e)
        {
            try
            {
                Clipboard.SetText(DecryptOutputTB.Text);
                CopyDecryptOutputB.IsEnabled = false;
            }
            catch
            {
                Log.TryAddMessage("Copying Decrypt output to clipboard failed.");
            }
        }
        
        /// <summary>
        /// Clearing the output disables both output buttons, since there is nothing left to copy or
        /// clear.
        /// </summary>
        private void ClearEncryptOutput(object sender, RoutedEventArgs e)
        {
            ClearEncryptOutputB.IsEnabled = false;
            CopyEncryptOutputB.IsEnabled = false;
            EncryptOutputTB.Text = "";
        }
        private void ClearDecryptOutput(object sender, RoutedEventArgs e)
        {
            ClearDecryptOutputB.IsEnabled = false;
            CopyDecryptOutputB.IsEnabled = false;
            DecryptOutputTB.Text = "";
        }

        #endregion
        
        #region Session

        /// <summary>
        /// Works from the session side of the rule that TextChanged applies from the text side:
        /// when set up, each action button is enabled only if its input is non-empty. When not set
        /// up, both action buttons are disabled, the setup prompt is shown, and Break is disabled.
        /// </summary>
        public void UpdateSession()
        {
            if (Session.SettedUp)
            {
                NeedToSetUpSessionGP.Visibility = Visibility.Hidden;

                if (EncryptInputTB.Text != "")
                    EncryptB.IsEnabled = true;

                if (DecryptInputTB.Text != "")
                    DecryptB.IsEnabled = true;

                StatusInfoTB.Text = (string)FindResource("SettedUp");

                // Once a session exists, the setup button is relabelled "New", meaning it starts a
                // replacement session.
                SetUpSessionB.Content = (string)FindResource("New");
                BreakSessionB.IsEnabled = true;
            }
            else
            {
                NeedToSetUpSessionGP.Visibility = Visibility.Visible;
                EncryptB.IsEnabled = false;
                DecryptB.IsEnabled = false;

                StatusInfoTB.Text = (string)FindResource("No");

                SetUpSessionB.Content = (string)FindResource("SetUp");
                BreakSessionB.IsEnabled = false;
            }
        }

        private void OpenSetUpSesstion(object sender, RoutedEventArgs e)
        {
            WindowMenager.Open.SessionSetup();
        }

        private void BreakCurrentSession(object sender, RoutedEventArgs e)
        {
            // Only clears the session here; this handler does not call UpdateSession.
            Session.Clear();
        }

        #endregion
        
        #region History Settings

        /// <summary>
        /// Runs only after construction, so the checkbox set in the constructor does not re-save.
        /// It refreshes the history before saving.
        /// </summary>
        private void KeepHistory(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Functional.KeepEncryptionHistory = true;
                UpdateHistory();
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        /// <summary>
        /// Has no FullInitialize guard, so any unchecking of the box saves KeepEncryptionHistory as
        /// false.
        /// </summary>
        private void DontKeepHistory(object sender, RoutedEventArgs e)
        {
            Configuration.Functional.KeepEncryptionHistory = false;
            Configuration.Save("GalviVik_Main.cfg");
        }
        
        /// <summary>
        /// Empties the session history and redraws, which disables the Clear button and shows the
        /// empty message.
        /// </summary>
        private void ClearHistory(object sender, RoutedEventArgs e)
        {
            Session.History.Clear();
            UpdateHistory();
        }

        #endregion

        #region Window Buttons

        /// <summary>
        /// Each button handler asks WindowMenager.Open to show the matching window.
        /// </summary>
        private void OpenPasswordGenerator(object sender, RoutedEventArgs e)
        {
            WindowMenager.Open.PasswordGenerator();
        }

        private void OpenDebugSuite(object sender, RoutedEventArgs e)
        {
            WindowMenager.Open.DebugSuite();
        }

        private void OpenSettings(object sender, RoutedEventArgs e)
        {
            WindowMenager.Open.Settings();
        }

        /// <summary>
        /// Public, and also attached in the constructor to the update notification's BodyClick.
        /// </summary>
        public void OpenChangelog(object sender, RoutedEventArgs e)
        {
            WindowMenager.Open.Changelog();
        }

        private void OpenAbout(object sender, RoutedEventArgs e)
        {
            WindowMenager.Open.About();
        }

        #endregion
    }
}
