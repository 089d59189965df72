/*
 * Hosts settings pages in one frame, with each page chosen by a radio button and each instance
 * kept in the shared static WindowMenager.SettingsPages fields.
 * Configuration.Appearance.Performance.ContentCaching.Mode, a nullable bool, sets how long pages
 * live. When it is null, every page is built at first render and all are kept when the window is
 * hidden. When it is true, pages are built on first visit, and hiding the window drops all but the
 * checked one. When it is false, the previous page is dropped on each switch, and the close button
 * really closes the window, which clears every page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalviVik.Windows
{
    public partial class Settings : Window
    {
        /// <summary>
        /// Index of the page last shown: 0 Appearance, 1 Styles, 2 Performance, 3 Language, 4
        /// Encryption, 5 Updates, 6 Debug. TryCurrentPage_Uncache reads it to know which page to
        /// drop.
        /// </summary>
        public static byte CurrentPage;
        /// <summary>
        /// Stays false until the first render has checked the Appearance button, so that first
        /// switch drops nothing. Being static, it stays true for later windows in the same process.
        /// </summary>
        private static bool FullInitialize = false;
        /// <summary>
        /// Static, so one saved state is shared by every instance of this window.
        /// </summary>
        private static WindowState BeforeMinimized;

        public Settings()
        {
            InitializeComponent();
            // Logs the opening once per new instance, not when a hidden window is shown again.
            Log.TryAddMessage(WindowMenager.Name.Settings, Lang__LogMessageType.Opening);
        }

        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            // Only in preload mode are the pages built up front. Appearance is left out here
            // because checking its button just below builds it.
            if (Configuration.Appearance.Performance.ContentCaching.Mode == null)
            {
                if (WindowMenager.SettingsPages.Styles == null)
                    WindowMenager.SettingsPages.Styles = new SettingsPages.Styles();
                if (WindowMenager.SettingsPages.Performance == null)
                    WindowMenager.SettingsPages.Performance = new SettingsPages.Performance();
                if (WindowMenager.SettingsPages.Language == null)
                    WindowMenager.SettingsPages.Language = new SettingsPages.Language();
                if (WindowMenager.SettingsPages.Encryption == null)
                    WindowMenager.SettingsPages.Encryption = new SettingsPages.Encryption();
                if (WindowMenager.SettingsPages.Updates == null)
                    WindowMenager.SettingsPages.Updates = new SettingsPages.Updates();
                if (WindowMenager.SettingsPages.Debug == null)
                    WindowMenager.SettingsPages.Debug = new SettingsPages.Debug();
            }
            // This fires AppearanceRB_Checked if the button was unchecked, and runs before
            // FullInitialize is set.
            AppearanceRB.IsChecked = true;
            FullInitialize = true;
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {
            // A real close drops every cached page and the window reference, so the next opening
            // rebuilds everything from scratch.
            WindowMenager.SettingsPages.Appearance = null;
            WindowMenager.SettingsPages.Styles = null;
            WindowMenager.SettingsPages.Performance = null;
            WindowMenager.SettingsPages.Language = null;
            WindowMenager.SettingsPages.Encryption = null;
            WindowMenager.SettingsPages.Updates = null;
            WindowMenager.SettingsPages.Debug = null;
            WindowMenager.Settings = null;
            Log.TryAddMessage($"{WindowMenager.Name.Settings} (all pages are unloaded)", Lang__LogMessageType.Closing);
        }

        /// <summary>
        /// DragMove blocks until the mouse button is released, so the window is dimmed only while
        /// it is being dragged.
        /// </summary>
        private void Drag(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (Configuration.Appearance.TransparencyOnDrag == true)
                    Opacity = 0.75;
                DragMove();
            }
            // This runs whether or not a drag took place, so opacity is set back to 1 in both
            // cases.
            if (Configuration.Appearance.TransparencyOnDrag == true)
                Opacity = 1;
        }

        private void Window_Minimize(object sender, RoutedEventArgs e)
        {
            // The state is saved so that Window_Activated can put back Maximized instead of
            // Normal.
            BeforeMinimized = WindowState;
            WindowState = WindowState.Minimized;
        }

        private void Window_Activated(object sender, System.EventArgs e)
        {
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
            // Only the false mode really closes, which triggers Window_Closed. Both null and true
            // only hide the window, so it keeps its state.
            if (Configuration.Appearance.Performance.ContentCaching.Mode == false)
                Close();
            else
            {
                Hide();
                if (Configuration.Appearance.Performance.ContentCaching.Mode == true)
                {
                    // IsChecked is a nullable bool, so a button whose value is null is treated as
                    // checked here and its page is kept.
                    if (AppearanceRB.IsChecked == false)
                        WindowMenager.SettingsPages.Appearance = null;
                    if (StylesRB.IsChecked == false)
                        WindowMenager.SettingsPages.Styles = null;
                    if (PerformanceRB.IsChecked == false)
                        WindowMenager.SettingsPages.Performance = null;
                    if (LanguageRB.IsChecked == false)
                        WindowMenager.SettingsPages.Language = null;
                    if (EncryptionRB.IsChecked == false)
                        WindowMenager.SettingsPages.Encryption = null;
                    if (UpdatesRB.IsChecked == false)
                        WindowMenager.SettingsPages.Updates = null;
                    if (DebugRB.IsChecked == false)
                        WindowMenager.SettingsPages.Debug = null;
                    // In true mode the page being viewed survives hiding, so reopening the window
                    // shows it without rebuilding.
                    Log.TryAddMessage($"{WindowMenager.Name.Settings} (all pages except current are unloaded)", 12);
                }
                else
                    Log.TryAddMessage($"{WindowMenager.Name.Settings} (all pages are not unloaded)", 12);
            }
        }

        /// <summary>
        /// Each Checked handler follows the same order: build the page if its field is null, show
        /// it, and then let TryCurrentPage_Uncache drop the previous page.
        /// </summary>
        private void AppearanceRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Appearance == null)
                WindowMenager.SettingsPages.Appearance = new SettingsPages.Appearance();
            // The new page is put in the frame before the old field is cleared, so the frame never
            // points at a dropped page.
            ContentFrame.Content = WindowMenager.SettingsPages.Appearance;
            TryCurrentPage_Uncache(0);
        }
        private void StylesRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Styles == null)
                WindowMenager.SettingsPages.Styles = new SettingsPages.Styles();
            ContentFrame.Content = WindowMenager.SettingsPages.Styles;
            TryCurrentPage_Uncache(1);
        }
        private void PerformanceRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Performance == null)
                WindowMenager.SettingsPages.Performance = new SettingsPages.Performance();
            ContentFrame.Content = WindowMenager.SettingsPages.Performance;
            TryCurrentPage_Uncache(2);
        }
        private void LanguageRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Language == null)
                WindowMenager.SettingsPages.Language = new SettingsPages.Language();
            ContentFrame.Content = WindowMenager.SettingsPages.Language;
            TryCurrentPage_Uncache(3);
        }
        private void EncryptionRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Encryption == null)
                WindowMenager.SettingsPages.Encryption = new SettingsPages.Encryption();
            ContentFrame.Content = WindowMenager.SettingsPages.Encryption;
            TryCurrentPage_Uncache(4);
        }
        private void UpdatesRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Updates == null)
                WindowMenager.SettingsPages.Updates = new SettingsPages.Updates();
            ContentFrame.Content = WindowMenager.SettingsPages.Updates;
            TryCurrentPage_Uncache(5);
        }
        private void DebugRB_Checked(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.Debug == null)
                WindowMenager.SettingsPages.Debug = new SettingsPages.Debug();
            ContentFrame.Content = WindowMenager.SettingsPages.Debug;
            TryCurrentPage_Uncache(6);
        }

        /// <summary>
        /// Only in false mode, and only after the first render, clears the field of the page
        /// recorded in CurrentPage, then records the new index. For example, going from Appearance
        /// to Language runs LanguageRB_Checked, which calls this with 3. CurrentPage is 0, so
        /// Appearance is nulled, and CurrentPage becomes 3. In the other modes only the index is
        /// updated.
        /// </summary>
        private void TryCurrentPage_Uncache(byte CurrentPage_New)
        {
            if (Configuration.Appearance.Performance.ContentCaching.Mode == false && FullInitialize == true)
            {
                // An index outside 0 to 6 matches no case, so nothing is cleared.
                switch (CurrentPage)
                {
                    case 0:
                        WindowMenager.SettingsPages.Appearance = null;
                        break;
                    case 1:
                        WindowMenager.SettingsPages.Styles = null;
                        break;
                    case 2:
                        WindowMenager.SettingsPages.Performance = null;
                        break;
                    case 3:
                        WindowMenager.SettingsPages.Language = null;
                        break;
                    case 4:
                        WindowMenager.SettingsPages.Encryption = null;
                        break;
                    case 5:
                        WindowMenager.SettingsPages.Updates = null;
                        break;
                    case 6:
                        WindowMenager.SettingsPages.Debug = null;
                        break;
                }
            }
            CurrentPage = CurrentPage_New;
        }
    }
}
