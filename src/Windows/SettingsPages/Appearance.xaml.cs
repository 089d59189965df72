/*
 * Binds the appearance settings page to Configuration.Appearance. The constructor copies stored
 * values into radio buttons, checkboxes and sliders. Each control handler then writes one value
 * back, calls the matching Configuration reload method where there is one so the change shows at
 * once, and saves. Theme, tooltip mode, border width and antialiasing are matched case by case to
 * controls. Border width travels as a slider index 0 to 4 towards the page and as a name back to
 * the configuration. A FullInitialize flag, raised only at the end of the constructor, keeps most
 * handlers from writing while the page fills its own controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalviVik.Windows.SettingsPages
{
    /// <summary>
    /// Logika interakcji dla klasy Appearance.xaml
    /// </summary>
    public partial class Appearance : Page
    {
        /// <summary>
        /// Stays false while the constructor is still setting controls. Handlers that check it
        /// ignore the Checked, Unchecked and ValueChanged events those assignments can raise, so
        /// loading the page does not rewrite or re-save the configuration.
        /// </summary>
        bool FullInitialize = false;
        /// <summary>
        /// Инициализирует страницу внешнего вида
        /// </summary>
        public Appearance()
        {
            InitializeComponent();
            // The System theme choice is offered only when Windows10.LastWindows10 is true.
            // Otherwise it stays disabled and gets a tooltip.
            Theme_System.IsEnabled = Windows10.LastWindows10;
            if (!Windows10.LastWindows10)
                Theme_System.ToolTip = "Uvailable on your OS";
            // A theme string matching none of the cases leaves every theme button unchecked. The
            // same holds for the tooltip, border width, shadow strength and antialiasing switches
            // below.
            switch (Configuration.Appearance.Theme)
            {
                case "Dark":
                    Theme_Dark.IsChecked = true;
                    break;

                case "Light":
                    Theme_Light.IsChecked = true;
                    break;

                case "System":
                    Theme_System.IsChecked = true;
                    break;
            }
            switch (Configuration.Appearance.ToolTips)
            {
                case "0":
                    ToolTips_Off.IsChecked = true;
                    break;

                case "System":
                    ToolTips_System.IsChecked = true;
                    break;

                case "Long":
                    ToolTips_Long.IsChecked = true;
                    break;
            }
            BorderB.IsChecked = Configuration.Appearance.Borders.Enable;
            // Border width is stored as a name and shown as a slider position: Thinest 0, Thin 1,
            // Average 2, Wide 3, Widest 4. BordersThickness_Changed maps back with the same table,
            // so the two must change together.
            switch (Configuration.Appearance.Borders.Width)
            {
                case "Thinest":
                    BordersThicknessSl.Value = 0;
                    break;

                case "Thin":
                    BordersThicknessSl.Value = 1;
                    break;

                case "Average":
                    BordersThicknessSl.Value = 2;
                    break;

                case "Wide":
                    BordersThicknessSl.Value = 3;
                    break;

                case "Widest":
                    BordersThicknessSl.Value = 4;
                    break;
            }
            // The label text comes from a resource keyed by the width name, so Width "Wide" looks
            // up "BordersWidth_Wide". FindResource throws if no such key exists, so each width
            // name needs a matching resource.
            BordersThickness_Displayer.Text = (string)FindResource("BordersWidth_" + Configuration.Appearance.Borders.Width);
            AccentColorCB.IsChecked = Configuration.Appearance.Borders.AccentColor;
            TransparencyOnDragCB.IsChecked = Configuration.Appearance.TransparencyOnDrag;
            Shadows_Enable.IsChecked = Configuration.Appearance.Shadows.Enable;
            Shadows_AccentColor.IsChecked = Configuration.Appearance.Shadows.AccentColor;
            // Strength is an integer, and only 5, 10 and 15 have buttons.
            switch (Configuration.Appearance.Shadows.Strength)
            {
                case  5:
                    ShadowsStrength5.IsChecked = true;
                    break;

                case 10:
                    ShadowsStrength10.IsChecked = true;
                    break;

                case 15:
                    ShadowsStrength15.IsChecked = true;
                    break;
            }

            FontSizeSl.Value = Configuration.Appearance.Fonts.Size;
            // The text box is filled from the slider rather than from the stored size, so it shows
            // the value after the slider has coerced it into its Minimum to Maximum range.
            FontSizeTB.Text = FontSizeSl.Value.ToString();
            switch (Configuration.Appearance.Fonts.AntialiasingMode)
            {
                case "Off":
                    FontsAA_Off.IsChecked = true;
                    break;

                case "Normal":
                    FontsAA_Normal.IsChecked = true;
                    break;

                case "On":
                    FontsAA_On.IsChecked = true;
                    break;
            }

            // Set last so every assignment above runs with the guarded handlers muted.
            FullInitialize = true;
        }

        /// <summary>
        /// The three theme handlers differ only in the name passed to ChangeTheme, which must match
        /// the strings the constructor switches on.
        /// </summary>
        private void Theme_Choose_Dark(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("Dark");
                Configuration.Save();
            }
        }

        private void Theme_Choose_Light(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("Light");
                Configuration.Save();
            }
        }

        private void Theme_Choose_System(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.ChangeTheme("System");
                Configuration.Save();
            }
        }

        /// <summary>
        /// Each click moves the font size by 0.1, and the slider clamps the result to its range.
        /// The slider's ValueChanged handler then applies and saves the new size.
        /// </summary>
        private void FontSizeSl_Subtract(object sender, RoutedEventArgs e) => FontSizeSl.Value -= 0.1;

        private void FontSizeSl_Add(object sender, RoutedEventArgs e) => FontSizeSl.Value += 0.1;

        /// <summary>
        /// True between DragStarted and DragCompleted. While it is set, ValueChanged skips applying
        /// the size, so a drag produces one reload and save at its end instead of one per step.
        /// </summary>
        bool FontSizeSl_IsDragging = false;
        private void FontSizeSl_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            FontSizeSl_IsDragging = true;
        }

        private void FontSizeSl_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Clears the flag before updating so later ValueChanged events, such as those from the
            // add and subtract buttons, apply again.
            FontSizeSl_IsDragging = false;
            FontSizeSl_Update();
        }

        private void FontSizeSl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Applies a new font size only after construction, and only when the change does not
            // come from a thumb drag still in progress.
            if (FullInitialize)
                if (!FontSizeSl_IsDragging)
                    FontSizeSl_Update();
        }

        /// <summary>
        /// Shared by ValueChanged and DragCompleted. It mirrors the slider value into the text box,
        /// stores it, reloads fonts and saves, so the size is written to the configuration before
        /// Save runs.
        /// </summary>
        private void FontSizeSl_Update()
        {
            FontSizeTB.Text = FontSizeSl.Value.ToString();
            Configuration.Appearance.Fonts.Size = FontSizeSl.Value;
            Configuration.Reload_Fonts_Size();
            Configuration.Save();
        }

        /// <summary>
        /// Each antialiasing handler stores Off, Normal or On, the same names the constructor
        /// matches, then reloads the mode and saves.
        /// </summary>
        private void FontsAA_Off_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Fonts.AntialiasingMode = "Off";
                Configuration.Reload_Fonts_AntialiasingMode();
                Configuration.Save();
            }
        }

        private void FontsAA_Normal_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Fonts.AntialiasingMode = "Normal";
                Configuration.Reload_Fonts_AntialiasingMode();
                Configuration.Save();
            }
        }

        private void FontsAA_On_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Fonts.AntialiasingMode = "On";
                Configuration.Reload_Fonts_AntialiasingMode();
                Configuration.Save();
            }
        }

        /// <summary>
        /// Tooltip mode uses "0" for off. These handlers pass the value to
        /// Configuration.Change_ToolTips and do not call Save themselves.
        /// </summary>
        private void ToolTips_Off_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
                Configuration.Change_ToolTips("0");
        }

        private void ToolTips_System_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
                Configuration.Change_ToolTips("System");
        }

        private void ToolTips_Long_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
                Configuration.Change_ToolTips("Long");
        }

        /// <summary>
        /// The border checkbox has separate Checked and Unchecked handlers, each of which writes
        /// Enable, reloads borders and saves.
        /// </summary>
        private void BordersB_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Borders.Enable = true;
                Configuration.Reload_Borders_Enable();
                Configuration.Save();
            }
        }

        private void BordersB_Unchecked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Borders.Enable = false;
                Configuration.Reload_Borders_Enable();
                Configuration.Save();
            }
        }

        /// <summary>
        /// Steps the slider down one position. At the slider's minimum the value is coerced back,
        /// and no change event follows.
        /// </summary>
        private void BordersThickness_Subtract(object sender, RoutedEventArgs e) => BordersThicknessSl.Value--;

        /// <summary>
        /// Translates the slider position back to a width name, refreshes the label from resources,
        /// reloads border width and saves.
        /// </summary>
        private void BordersThickness_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (FullInitialize)
                if(e.NewValue != e.OldValue)
                {
                    // Only the exact whole positions 0 to 4 match. Any other value, such as 1.5,
                    // leaves Width unchanged, while the label refresh, reload and save still run.
                    switch (e.NewValue)
                    {
                        case 0:
                            Configuration.Appearance.Borders.Width = "Thinest";
                            break;

                        case 1:
                            Configuration.Appearance.Borders.Width = "Thin";
                            break;

                        case 2:
                            Configuration.Appearance.Borders.Width = "Average";
                            break;

                        case 3:
                            Configuration.Appearance.Borders.Width = "Wide";
                            break;

                        case 4:
                            Configuration.Appearance.Borders.Width = "Widest";
                            break;
                    }
                    BordersThickness_Displayer.Text = (string)FindResource("BordersWidth_" + Configuration.Appearance.Borders.Width);
                    Configuration.Reload_Borders_Width();
                    Configuration.Save();
                }
        }

        /// <summary>
        /// Steps the slider up one position. BordersThickness_Changed then stores, reloads and
        /// saves the new width.
        /// </summary>
        private void BordersThickness_Add(object sender, RoutedEventArgs e) =>  BordersThicknessSl.Value++;

        /// <summary>
        /// Accent-colour borders: stores the flag, reloads the border accent and saves.
        /// </summary>
        private void AccentColorCB_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Borders.AccentColor = true;
                Configuration.Reload_Borders_Accent();
                Configuration.Save();
            }
        }

        private void AccentColorCB_Unchecked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Borders.AccentColor = false;
                Configuration.Reload_Borders_Accent();
                Configuration.Save();
            }
        }

        /// <summary>
        /// Transparency on drag is only stored and saved, and no reload method is called for it.
        /// </summary>
        private void TransparencyOnDrag_Enable(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.TransparencyOnDrag = true;
                Configuration.Save();
            }
        }

        private void TransparencyOnDrag_Disable(object sender, RoutedEventArgs e)
        {
            Configuration.Appearance.TransparencyOnDrag = false;
            Configuration.Save();
        }

        /// <summary>
        /// Each shadow setting goes through the same Reload_Shadows call before saving, whether it
        /// is the enable flag, the 5, 10 or 15 strength, or the accent colour.
        /// </summary>
        private void Shadows_Enable_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Shadows.Enable = true;
                Configuration.Reload_Shadows();
                Configuration.Save();
            }
        }

        private void Shadows_Enable_Unchecked(object sender, RoutedEventArgs e)
        {
            Configuration.Appearance.Shadows.Enable = false;
            Configuration.Reload_Shadows();
            Configuration.Save();
        }

        /// <summary>
        /// Strength values written here must match the cases the constructor checks.
        /// </summary>
        private void ShadowsStrength5_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Shadows.Strength = 5;
                Configuration.Reload_Shadows();
                Configuration.Save();
            }
        }

        private void ShadowsStrength10_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Shadows.Strength = 10;
                Configuration.Reload_Shadows();
                Configuration.Save();
            }
        }

        private void ShadowsStrength15_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Shadows.Strength = 15;
                Configuration.Reload_Shadows();
                Configuration.Save();
            }
        }

        private void Shadows_AccentColor_Enable(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Shadows.AccentColor = true;
                Configuration.Reload_Shadows();
                Configuration.Save();
            }
        }

        private void Shadows_AccentColor_Disable(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Configuration.Appearance.Shadows.AccentColor = false;
                Configuration.Reload_Shadows();
                Configuration.Save();
            }
        }
    }
}
