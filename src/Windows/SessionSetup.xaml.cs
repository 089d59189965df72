/*
 * Hosts a multi-step session setup in one window, showing one page at a time in MainFrame. Each
 * Open_ method creates its page on first use and stores it in the static Pages class, so returning
 * to a step shows the same instance with the state it already holds. After the first render the
 * window starts at either the introduction or the quick-setup page, depending on a configuration
 * flag. Closing the window drops every cached page and, unless Session.SettedUp is true, clears
 * the session.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using WF = System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using GalviVik.Windows.SessionSetup_Pages;

namespace GalviVik.Windows
{
    public partial class SessionSetup : Window
    {
        /// <summary>
        /// These static fields outlive any one window, so every SessionSetup instance shares them.
        /// Window_Closed nulls them so that a later window builds fresh pages.
        /// </summary>
        public static class Pages
        {
            public static Introduction Introduction = null;
            public static QuickSetupCode QuickSetupCode = null;
            public static EncryptionVariant EncryptionVariant = null;
            public static EncryptionMethod EncryptionMethod = null;
            public static SymmetricAlgorithm SymmetricAlgorithm = null;
            public static SessionSetup_Pages.Key Key = null;
        }
        private static WindowState BeforeMinimized;
        public SessionSetup()
        {
            InitializeComponent();
            Log.TryAddMessage(WindowMenager.Name.SessionSetup, Lang__LogMessageType.Opening);
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            // Session.Clear runs only when setup was not completed, so a finished session survives
            // the window closing. Hiding through Window_Close never reaches this handler, so the
            // cached pages and an unfinished session stay in place while the window is hidden.
            if(Session.SettedUp == false) { Session.Clear(); } Pages.Introduction = null; Pages.QuickSetupCode = null; Pages.EncryptionVariant = null; Pages.EncryptionMethod = null; Pages.SymmetricAlgorithm = null; Pages.Key = null;
            WindowMenager.SessionSetup = null;
            Log.TryAddMessage(WindowMenager.Name.SessionSetup, Lang__LogMessageType.Closing);
        }
        /// <summary>
        /// The first page is chosen once the content has rendered. A true SCMIntroduction flag
        /// leads to the introduction, and a false one goes straight to quick setup.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if(Configuration.Functional.UserPerformed.SCMIntroduction)
            {
                Open_Introduction();
            }
            else
            {
                Open_QuickSetupCode();
            }
        }
        /// <summary>
        /// These two swap between the normal header and the plain one. Only Open_Introduction and
        /// Open_QuickSetupCode call them here, so the later steps keep whichever header was set
        /// last.
        /// </summary>
        public void WindowHeaderClear() { WindowHeader.Visibility = Visibility.Collapsed; WindowClearHeader.Visibility = Visibility.Visible; }
        public void WindowHeaderUsed() { WindowHeader.Visibility = Visibility.Visible; WindowClearHeader.Visibility = Visibility.Collapsed; }
        private void Drag(object sender, MouseButtonEventArgs e) { if (Mouse.LeftButton == MouseButtonState.Pressed) { if (Configuration.Appearance.TransparencyOnDrag) { Opacity = 0.75; } DragMove(); } if (Configuration.Appearance.TransparencyOnDrag) { Opacity = 1; } }
        private void Window_Minimize(object sender, RoutedEventArgs e) { BeforeMinimized = WindowState; WindowState = WindowState.Minimized; }
        /// <summary>
        /// BeforeMinimized is static, so minimizing one SessionSetup window sets the state that any
        /// other instance restores to.
        /// </summary>
        private void Window_Activated(object sender, EventArgs e) { if (WindowState == WindowState.Minimized) WindowState = BeforeMinimized; }
        private void Window_ToggleMode(object sender, RoutedEventArgs e) { if (WindowState == WindowState.Maximized) { WindowState = WindowState.Normal; } else { WindowState = WindowState.Maximized; } }
        private void Window_Close(object sender, RoutedEventArgs e) { if (Configuration.Appearance.Performance.ContentCaching.Mode == false) { this.Close(); } else { this.Hide(); Log.TryAddMessage(WindowMenager.Name.SessionSetup, 12); } }

        public void Open_Introduction()
        {
            WindowHeaderClear();
            if(Pages.Introduction == null) { Pages.Introduction = new Introduction(); } MainFrame.Content = Pages.Introduction;
        }
        public void Open_QuickSetupCode()
        {
            WindowHeaderUsed();
            if (Pages.QuickSetupCode == null) { Pages.QuickSetupCode = new QuickSetupCode(); }
            MainFrame.Content = Pages.QuickSetupCode;
        }
        /// <summary>
        /// Like Open_EncryptionMethod, Open_SymmetricAlgorithm and Open_Key, this leaves the header
        /// unchanged and reuses the cached page when one exists.
        /// </summary>
        public void Open_EncryptionVariant()
        {
            if (Pages.EncryptionVariant == null) { Pages.EncryptionVariant = new EncryptionVariant(); } MainFrame.Content = Pages.EncryptionVariant;
        }
        public void Open_EncryptionMethod()
        {
            if (Pages.EncryptionMethod == null) { Pages.EncryptionMethod = new EncryptionMethod(); } MainFrame.Content = Pages.EncryptionMethod;
        }
        public void Open_SymmetricAlgorithm()
        {
            if (Pages.SymmetricAlgorithm == null) { Pages.SymmetricAlgorithm = new SymmetricAlgorithm(); } MainFrame.Content = Pages.SymmetricAlgorithm;
        }
        public void Open_Key()
        {
            if (Pages.Key == null) { Pages.Key = new SessionSetup_Pages.Key(); } MainFrame.Content = Pages.Key;
        }
    }
}
