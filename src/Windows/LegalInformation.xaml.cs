/*
 * Shows the legal text in a frame and lets the reader pick its language, color scheme and font
 * size. Each language choice creates a new page, keeps it in Language_Value_Current, navigates
 * MainFrame to it and calls Rechange, which reapplies the selected color scheme and font size to
 * that page. The constructor preselects the items matching the current localization and
 * LoadedTheme, creates the brushes and sizes, and hides the OK button unless asked for it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace GalviVik.Windows
{
    public partial class LegalInformation : Window
    {
        private static WindowState BeforeMinimized;

        /// <summary>
        /// The page currently shown in MainFrame; the color and font handlers act on whichever page
        /// was created last.
        /// </summary>
        TextBlock Language_Value_Current;

        public static SolidColorBrush ColorScheme_Value_Dark;
        public static SolidColorBrush ColorScheme_Value_Light;
        public static SolidColorBrush ColorScheme_Value_Lightest;

        double FontSize_Value_Bigger;
        double FontSize_Value_Common;
        double FontSize_Value_Smaller;

        public LegalInformation(bool OkButton = false)
        {
            InitializeComponent();

            switch (Configuration.Appearance.InternalLocalizationName)
            {
                case "En":
                    Language_En_CBI.IsSelected = true;
                    break;

                case "Ru":
                    Language_Ru_CBI.IsSelected = true;
                    break;
            }

            // Dark is grey 33, Light 238 and Lightest 250 on every channel. The dark scheme pairs
            // a Dark background with Light text, the light scheme a Lightest background with Dark
            // text.
            ColorScheme_Value_Dark = new(Color.FromRgb(33, 33, 33));
            ColorScheme_Value_Light = new(Color.FromRgb(238, 238, 238));
            ColorScheme_Value_Lightest = new(Color.FromRgb(250, 250, 250));

            // LoadedTheme true selects the dark scheme, false the light one.
            if (Configuration.LoadedTheme)
                ColorScheme_Dark_CBI.IsSelected = true;
            else
                ColorScheme_Light_CBI.IsSelected = true;

            // Bigger and Smaller are derived from the common size, so 16 gives 24 and 8.
            FontSize_Value_Common = 16;
            FontSize_Value_Bigger = FontSize_Value_Common * 1.5;
            FontSize_Value_Smaller = FontSize_Value_Common * 0.5;
            FontSize_Common.IsSelected = true;

            // Only callers passing true, such as the setup window, see the OK button.
            if (OkButton == false)
                OkB.Visibility = Visibility.Hidden;

            Log.TryAddMessage(WindowMenager.Name.LegalInformation, Lang__LogMessageType.Opening);
        }

        private void Window_Closed(object? sender, EventArgs e)
        {
            WindowMenager.LegalInformation = null;

            Log.TryAddMessage(WindowMenager.Name.LegalInformation, Lang__LogMessageType.Closing);
        }
        private void Drag(object sender, MouseButtonEventArgs e)
        {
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
        private void Window_Activated(object? sender, EventArgs e)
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
            // Here only a null caching mode hides the window; true or false closes it, so
            // Window_Closed can free WindowMenager.LegalInformation for a new instance.
            if (Configuration.Appearance.Performance.ContentCaching.Mode == null)
            {
                Hide();
                Log.TryAddMessage(WindowMenager.Name.LegalInformation, 12);
            }
            else
                Close();
        }

        private void Language_Change_En(object sender, RoutedEventArgs e)
        {
            // Each language switch builds a fresh page, so Rechange is called to give it the
            // currently selected color scheme and font size.
            Language_Value_Current = new LegalInformation_Pages.En(false);
            MainFrame.Navigate(Language_Value_Current);

            Rechange();
        }
        private void Language_Change_Ru(object sender, RoutedEventArgs e)
        {
            Language_Value_Current = new LegalInformation_Pages.Ru();
            MainFrame.Navigate(Language_Value_Current);

            Rechange();
        }
        /// <summary>
        /// Any color item other than dark counts as light. If none of the three font items is
        /// selected, the page keeps its own size.
        /// </summary>
        private void Rechange()
        {
            if (ColorScheme_Dark_CBI.IsSelected)
                ColorScheme_Change_Dark();
            else
                ColorScheme_Change_Light();

            if (FontSize_Common.IsSelected)
                FontSize_Change_Common();
            else if (FontSize_Bigger.IsSelected)
                FontSize_Change_Bigger();
            else if (FontSize_Smaller.IsSelected)
                FontSize_Change_Smaller();
        }

        private void ColorScheme_Change_Dark(object? sender = null, RoutedEventArgs? e = null)
        {
            MainFrame.Background = ColorScheme_Value_Dark;
            Language_Value_Current.Foreground = ColorScheme_Value_Light;
        }
        private void ColorScheme_Change_Light(object sender = null, RoutedEventArgs e = null)
        {
            MainFrame.Background = ColorScheme_Value_Lightest;
            Language_Value_Current.Foreground = ColorScheme_Value_Dark;
        }

        private void FontSize_Change_Bigger(object sender = null, RoutedEventArgs e = null)
        {
            Language_Value_Current.FontSize = FontSize_Value_Bigger;
        }
        private void FontSize_Change_Common(object sender = null, RoutedEventArgs e = null)
        {
            Language_Value_Current.FontSize = FontSize_Value_Common;
        }
        private void FontSize_Change_Smaller(object sender = null, RoutedEventArgs e = null)
        {
            Language_Value_Current.FontSize = FontSize_Value_Smaller;
        }
    }
}
