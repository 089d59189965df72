/*
 * Mirrors the dark and light appearance settings held in Configuration onto this page's radio
 * buttons, file-name boxes and picker panels, then writes each user change back. The constructor
 * fills every control while FullInitialize is still false, so any handler that runs during loading
 * returns without effect; only after the flag is set do handlers act. Each handler updates one
 * Configuration.Appearance value, toggles the matching panel, reapplies colors if that palette is
 * the one in use, and saves GalviVik_Main.cfg. Dark handlers reapply when
 * Configuration.LoadedTheme is true and light handlers when it is false, the same flag SetCurrent
 * uses to mark the current palette.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalviVik.Windows.SettingsPages
{
    /// <summary>
    /// Interaction logic for Styles.xaml
    /// </summary>
    public partial class Styles : Page
    {
        /// <summary>
        /// Starts false and becomes true only as the last step of the constructor; every settings
        /// handler checks it first, so control changes made while the page is being filled never
        /// write to Configuration or the file.
        /// </summary>
        private bool FullInitialize;
        public Styles()
        {
            InitializeComponent();

            // For each of the four groups (dark main, dark accent, light main, light accent),
            // exactly one of the two panels is collapsed here: the internal color picker when the
            // external file is used, the file-name grid otherwise. The other panel keeps its
            // markup visibility until a handler sets it Visible.
            if (Configuration.Appearance.Dark.UseExternalTheme)
            {
                this.Dark_Main_External.IsChecked = true;

                this.Dark_Main_Internal_ColorPicker.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Dark_Main_Internal.IsChecked = true;

                this.Dark_Main_External_FileName_Grid.Visibility = Visibility.Collapsed;
            }
            // The Discord option is enabled only under the debug flag, but the switch below still
            // checks it when the saved name is "Discord", since IsChecked is set regardless of
            // IsEnabled.
            this.Dark_Main_Internal_ColorPicker_Discord.IsEnabled = Configuration.Debug.AllowUnstableFunctional;
            // A saved name that matches no case leaves every internal theme button unchecked
            // rather than falling back to a default.
            switch (Configuration.Appearance.Dark.InternalThemeName)
            {
                case "GMD1":
                    this.Dark_Main_Internal_ColorPicker_GMD1.IsChecked = true;
                    break;
                case "GMD2":
                    this.Dark_Main_Internal_ColorPicker_GMD2.IsChecked = true;
                    break;
                case "Discord":
                    this.Dark_Main_Internal_ColorPicker_Discord.IsChecked = true;
                    break;
                case "Contrast":
                    this.Dark_Main_Internal_ColorPicker_Contrast.IsChecked = true;
                    break;
            }
            // The stored path is shown even when the internal theme is selected, so switching to
            // external later displays the earlier choice.
            this.Dark_Main_External_FileName.Text = Configuration.Appearance.Dark.ExternalThemeName;
            if (Configuration.Appearance.Dark.UseExternalAccent)
            {
                this.Dark_Accent_External.IsChecked = true;

                this.Dark_Accent_Internal_ColorPicker.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Dark_Accent_Internal.IsChecked = true;

                this.Dark_Accent_External_FileName_Grid.Visibility = Visibility.Collapsed;
            }
            // Only "DeepPurple" and "Blue" are recognized accents; any other stored name leaves
            // both accent buttons unchecked.
            switch (Configuration.Appearance.Dark.InternalAccentName)
            {
                case "DeepPurple":
                    this.Dark_Accent_Internal_ColorPicker_DeepPurple.IsChecked = true;
                    break;
                case "Blue":
                    this.Dark_Accent_Internal_ColorPicker_Blue.IsChecked = true;
                    break;
            }
            this.Dark_Accent_External_FileName.Text = Configuration.Appearance.Dark.ExternalAccentName;
            if (Configuration.Appearance.Light.UseExternalTheme)
            {
                this.Light_Main_External.IsChecked = true;

                this.Light_Main_Internal_ColorPicker.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Light_Main_Internal.IsChecked = true;

                this.Light_Main_External_FileName_Grid.Visibility = Visibility.Collapsed;
            }
            // The light palette offers only GMD1 and Contrast, so a light theme name such as
            // "GMD2" or "Discord" matches nothing and no button is checked.
            switch (Configuration.Appearance.Light.InternalThemeName)
            {
                case "GMD1":
                    this.Light_Main_Internal_ColorPicker_GMD1.IsChecked = true;
                    break;
                case "Contrast":
                    this.Light_Main_Internal_ColorPicker_Contrast.IsChecked = true;
                    break;
            }
            this.Light_Main_External_FileName.Text = Configuration.Appearance.Light.ExternalThemeName;
            if (Configuration.Appearance.Light.UseExternalAccent)
            {
                this.Light_Accent_External.IsChecked = true;

                this.Light_Accent_Internal_ColorPicker.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Light_Accent_Internal.IsChecked = true;

                this.Light_Accent_External_FileName_Grid.Visibility = Visibility.Collapsed;
            }
            // Same accent rule as the dark side: names other than "DeepPurple" and "Blue" check
            // nothing.
            switch (Configuration.Appearance.Light.InternalAccentName)
            {
                case "DeepPurple":
                    this.Light_Accent_Internal_ColorPicker_DeepPurple.IsChecked = true;
                    break;
                case "Blue":
                    this.Light_Accent_Internal_ColorPicker_Blue.IsChecked = true;
                    break;
            }
            this.Light_Accent_External_FileName.Text = Configuration.Appearance.Light.ExternalAccentName;
            // SetCurrent runs before the flag is raised, and the flag is raised only after every
            // IsChecked and Text assignment above, so loading the saved state cannot be mistaken
            // for a user edit.
            SetCurrent();
            FullInitialize = true;
        }
        /// <summary>
        /// Reads Configuration.LoadedTheme on each call: true shows the dark marker and hides the
        /// light one, false does the reverse, so exactly one marker is visible afterward.
        /// </summary>
        public void SetCurrent()
        {
            if (Configuration.LoadedTheme)
            {
                this.Current_Light.Visibility = Visibility.Collapsed;

                this.Current_Dark.Visibility = Visibility.Visible;
            }
            else
            {
                this.Current_Dark.Visibility = Visibility.Collapsed;

                this.Current_Light.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Selecting the internal dark theme clears UseExternalTheme and swaps the panels so the
        /// picker is shown and the file-name grid hidden.
        /// </summary>
        private void Dark_Main_Internal_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.UseExternalTheme = false;

                this.Dark_Main_Internal_ColorPicker.Visibility = Visibility.Visible;

                this.Dark_Main_External_FileName_Grid.Visibility = Visibility.Collapsed;
                // Gray colors are reapplied only when the dark palette is the loaded one; with the
                // light palette active, just the stored setting changes.
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                // Every accepted change saves immediately, so each click writes the whole
                // configuration to GalviVik_Main.cfg.
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Mirror of the internal handler: sets UseExternalTheme and shows the file-name grid
        /// instead of the picker, without asking for a file.
        /// </summary>
        private void Dark_Main_External_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.UseExternalTheme = true;

                this.Dark_Main_Internal_ColorPicker.Visibility = Visibility.Collapsed;

                this.Dark_Main_External_FileName_Grid.Visibility = Visibility.Visible;
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// The string written here must match a case in the constructor's switch, or the button
        /// will not appear checked on the next load.
        /// </summary>
        private void Dark_Main_Internal_ColorPicker_Choose_GMD1(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.InternalThemeName = "GMD1";
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        private void Dark_Main_Internal_ColorPicker_Choose_GMD2(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.InternalThemeName = "GMD2";
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Stores "Discord" even though the button is enabled only under the debug flag; the
        /// handler itself does not check that flag.
        /// </summary>
        private void Dark_Main_Internal_ColorPicker_Choose_Discord(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.InternalThemeName = "Discord";
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        private void Dark_Main_Internal_ColorPicker_Choose_Contrast(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.InternalThemeName = "Contrast";
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Picks an external dark theme file; nothing is stored or saved unless a file is actually
        /// chosen.
        /// </summary>
        private void Dark_Main_External_ChooseFile(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // ShowDialog returns a nullable bool, so comparing with true treats both a cancel
                // (false) and no result (null) as no change.
                if (openFileDialog.ShowDialog() == true)
                {
                    if (openFileDialog.FileName == null)
                    {
                        // Nothing changed
                    }
                    else
                    {
                        // The full path returned by the dialog is stored, then copied into the
                        // text box from the stored value so the box shows exactly what
                        // Configuration holds.
                        Configuration.Appearance.Dark.ExternalThemeName = openFileDialog.FileName;
                        this.Dark_Main_External_FileName.Text = Configuration.Appearance.Dark.ExternalThemeName;
                        if (Configuration.LoadedTheme)
                        {
                            // Reapplies gray colors only while the dark palette is loaded,
                            // matching the other dark main handlers.
                            Configuration.Reload_Colors_Gray();
                        }
                        Configuration.Save("GalviVik_Main.cfg");
                    }
                }
                else
                {
                    // Nothing changed
                }
            }
        }
        /// <summary>
        /// Accent handlers follow the main-theme pattern but call Reload_Colors_Accent, so only
        /// accent colors are reapplied and gray colors are left alone.
        /// </summary>
        private void Dark_Accent_Internal_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.UseExternalAccent = false;

                this.Dark_Accent_Internal_ColorPicker.Visibility = Visibility.Visible;

                this.Dark_Accent_External_FileName_Grid.Visibility = Visibility.Collapsed;
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Sets UseExternalAccent and shows the accent file-name grid; the stored accent path is
        /// not changed until a file is picked.
        /// </summary>
        private void Dark_Accent_External_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.UseExternalAccent = true;

                this.Dark_Accent_Internal_ColorPicker.Visibility = Visibility.Collapsed;

                this.Dark_Accent_External_FileName_Grid.Visibility = Visibility.Visible;
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Stores "DeepPurple", a name the constructor's accent switch recognizes, so the same
        /// button is checked on the next load.
        /// </summary>
        private void Dark_Accent_Internal_ColorPicker_DeepPurple_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.InternalAccentName = "DeepPurple";
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        private void Dark_Accent_Internal_ColorPicker_Blue_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Dark.InternalAccentName = "Blue";
                if (Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Same flow as the dark theme file picker, but it stores ExternalAccentName and reapplies
        /// accent colors only.
        /// </summary>
        private void Dark_Accent_External_ChooseFile(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == true)
                {
                    if (openFileDialog.FileName == null)
                    {
                        // Nothing changed
                    }
                    else
                    {
                        Configuration.Appearance.Dark.ExternalAccentName = openFileDialog.FileName;
                        this.Dark_Accent_External_FileName.Text = Configuration.Appearance.Dark.ExternalAccentName;
                        if (Configuration.LoadedTheme)
                        {
                            Configuration.Reload_Colors_Accent();
                        }
                        Configuration.Save("GalviVik_Main.cfg");
                    }
                }
                else
                {
                    // Nothing changed
                }
            }
        }
        /// <summary>
        /// Light handlers invert the palette test: they reapply colors only when LoadedTheme is
        /// false, the state in which SetCurrent shows the light marker.
        /// </summary>
        private void Light_Main_Internal_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.UseExternalTheme = false;

                this.Light_Main_Internal_ColorPicker.Visibility = Visibility.Visible;

                this.Light_Main_External_FileName_Grid.Visibility = Visibility.Collapsed;
                // With the dark palette loaded, changing a light setting only updates and saves
                // Configuration; the visible colors stay as they are.
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Turns on the external light theme and shows its file-name grid; the colors are reapplied
        /// from the stored light settings only while light is active.
        /// </summary>
        private void Light_Main_External_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.UseExternalTheme = true;

                this.Light_Main_Internal_ColorPicker.Visibility = Visibility.Collapsed;

                this.Light_Main_External_FileName_Grid.Visibility = Visibility.Visible;
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// The name written here must match the light switch in the constructor, which recognizes
        /// only "GMD1" and "Contrast".
        /// </summary>
        private void Light_Main_Internal_ColorPicker_Choose_GMD1(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.InternalThemeName = "GMD1";
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        private void Light_Main_Internal_ColorPicker_Choose_Contrast(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.InternalThemeName = "Contrast";
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Gray();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// A cancelled or empty dialog leaves the light theme path, the text box and the file
        /// untouched.
        /// </summary>
        private void Light_Main_External_ChooseFile(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == true)
                {
                    if (openFileDialog.FileName == null)
                    {
                        // Nothing changed
                    }
                    else
                    {
                        Configuration.Appearance.Light.ExternalThemeName = openFileDialog.FileName;
                        this.Light_Main_External_FileName.Text = Configuration.Appearance.Light.ExternalThemeName;
                        // Same inverted test as the other light handlers: gray colors are rebuilt
                        // only while the light palette is in use.
                        if (!Configuration.LoadedTheme)
                        {
                            Configuration.Reload_Colors_Gray();
                        }
                        Configuration.Save("GalviVik_Main.cfg");
                    }
                }
                else
                {
                    // Nothing changed
                }
            }
        }
        /// <summary>
        /// Clears UseExternalAccent for the light palette and shows the internal accent picker in
        /// place of the file-name grid.
        /// </summary>
        private void Light_Accent_Internal_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.UseExternalAccent = false;

                this.Light_Accent_Internal_ColorPicker.Visibility = Visibility.Visible;

                this.Light_Accent_External_FileName_Grid.Visibility = Visibility.Collapsed;
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Sets UseExternalAccent for the light palette; accent colors are reapplied only while
        /// light is the active palette.
        /// </summary>
        private void Light_Accent_External_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.UseExternalAccent = true;

                this.Light_Accent_Internal_ColorPicker.Visibility = Visibility.Collapsed;

                this.Light_Accent_External_FileName_Grid.Visibility = Visibility.Visible;
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Stores the light accent as "DeepPurple"; dark and light accents are kept separately, so
        /// this does not affect the dark accent.
        /// </summary>
        private void Light_Accent_Internal_ColorPicker_DeepPurple_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.InternalAccentName = "DeepPurple";
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Stores "Blue" for the light accent and saves even when the dark palette is active, so
        /// the choice applies once light is in use.
        /// </summary>
        private void Light_Accent_Internal_ColorPicker_Blue_Choose(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Light.InternalAccentName = "Blue";
                if (!Configuration.LoadedTheme)
                {
                    Configuration.Reload_Colors_Accent();
                }
                Configuration.Save("GalviVik_Main.cfg");
            }
        }
        /// <summary>
        /// Picks an external light accent file; only a chosen file updates ExternalAccentName, the
        /// text box and the saved configuration.
        /// </summary>
        private void Light_Accent_External_ChooseFile(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == true)
                {
                    if (openFileDialog.FileName == null)
                    {
                        // Nothing changed
                    }
                    else
                    {
                        Configuration.Appearance.Light.ExternalAccentName = openFileDialog.FileName;
                        this.Light_Accent_External_FileName.Text = Configuration.Appearance.Light.ExternalAccentName;
                        // Only accent colors are reapplied, and only while the light palette is
                        // the loaded one.
                        if (!Configuration.LoadedTheme)
                        {
                            Configuration.Reload_Colors_Accent();
                        }
                        Configuration.Save("GalviVik_Main.cfg");
                    }
                }
                else
                {
                    // Nothing changed
                }
            }
        }
        /// <summary>
        /// Turns vertical wheel motion into horizontal scrolling. A negative Delta (wheel turned
        /// toward the user, for example -120 for one notch) calls LineRight once. Zero or a
        /// positive Delta calls LineLeft once. Each event moves one line whatever its size.
        /// </summary>
        private void CirclesScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The cast assumes the handler is attached only to ScrollViewer instances; any other
            // sender would throw InvalidCastException here.
            ScrollViewer scrollViewer = (ScrollViewer)sender;

            if (e.Delta < 0)
            {
                scrollViewer.LineRight();
            }
            else
            {
                scrollViewer.LineLeft();
            }
            // Handled is set after every scroll, so the wheel event stops here instead of also
            // scrolling an enclosing vertical container.
            e.Handled = true; // Prevents triggering the vertical scroll handler
        }
    }
}
