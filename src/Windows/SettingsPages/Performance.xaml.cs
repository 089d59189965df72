/*
 * Edits the performance settings (shadow quality, content caching mode and autoload, animations
 * and system theme autoupdate) and, when unstable features are allowed, shows three estimated
 * impact scores. The constructor copies the configuration into the controls before setting
 * FullInitialize, so handlers that turn something on ignore the constructor's own changes. The
 * setting handlers write Configuration and save GalviVik_Main.cfg, some after calling
 * Reload_Shadows or a WindowMenager cache method. Impact_Recalculate reads only the configuration
 * and writes the three scores into their controls.
 */
namespace GalviVik.Windows.SettingsPages;

using System;
using System.Windows;
using System.Windows.Controls;

public partial class Performance : Page
{
    /// <summary>
    /// False until the constructor ends. Controls are only set to checked during construction, so
    /// only the enabling handlers test it.
    /// </summary>
    private Boolean FullInitialize;

    public Performance()
    {
        InitializeComponent();

        if (Configuration.Appearance.Performance.ShadowsQuality)
        {
            QualityShadows.IsChecked = true;
        }

        // ContentCaching.Mode is a nullable flag with three states: false selects Disabled, true
        // selects Smart and null selects Full. Disabled also greys out the autoload and cache-now
        // controls, which the Smart and Full handlers turn back on.
        if (Configuration.Appearance.Performance.ContentCaching.Mode == false)
        {
            ContentCaching_Disabled.IsChecked = true;

            ContentCaching_Autoload.IsEnabled = false;
            ContentCaching_CacheNow_Button.IsEnabled = false;
        }
        else if (Configuration.Appearance.Performance.ContentCaching.Mode == true)
        {
            ContentCaching_Smart.IsChecked = true;
        }
        else
        {
            ContentCaching_Full.IsChecked = true;
        }

        if (Configuration.Appearance.Performance.ContentCaching.Autoload)
        {
            ContentCaching_Autoload.IsChecked = true;
        }

        if (Configuration.Appearance.Performance.Animations)
        {
            Animations.IsChecked = true;
        }

        if (Configuration.Appearance.Performance.AutoupdateSystemTheme)
        {
            AutoupdateSystemTheme.IsChecked = true;
        }

        // The impact panel is collapsed unless unstable features are allowed, and only then are
        // the scores computed.
        if (!Configuration.Debug.AllowUnstableFunctional)
        {
            Impact.Visibility = Visibility.Collapsed;
        }
        else
        {
            Impact_Recalculate();
        }

        FullInitialize = true;
    }

    private void QualityShadows_Enable(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Appearance.Performance.ShadowsQuality = true;

            Configuration.Reload_Shadows();

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void QualityShadows_Disable(Object sender, RoutedEventArgs e)
    {
        Configuration.Appearance.Performance.ShadowsQuality = false;

        Configuration.Reload_Shadows();

        Configuration.Save("GalviVik_Main.cfg");
    }

    /// <summary>
    /// Turning caching off greys out its dependent controls and has WindowMenager release unused
    /// content before the save.
    /// </summary>
    private void ContentCaching_Choose_Disabled(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            ContentCaching_Autoload.IsEnabled = false;
            ContentCaching_CacheNow_Button.IsEnabled = false;

            Configuration.Appearance.Performance.ContentCaching.Mode = false;

            WindowMenager.UncacheUnused();

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void ContentCaching_Choose_Smart(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            ContentCaching_Autoload.IsEnabled = true;
            ContentCaching_CacheNow_Button.IsEnabled = true;

            // Unused content is released only when coming from Full (null). From Disabled or Smart
            // the mode is just set.
            if (Configuration.Appearance.Performance.ContentCaching.Mode == null)
            {
                Configuration.Appearance.Performance.ContentCaching.Mode = true;

                WindowMenager.UncacheUnused();
            }
            else
            {
                Configuration.Appearance.Performance.ContentCaching.Mode = true;
            }

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void ContentCaching_Choose_Full(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            ContentCaching_Autoload.IsEnabled = true;
            ContentCaching_CacheNow_Button.IsEnabled = true;

            // Switching to Full calls no WindowMenager method; it only stores null and saves.
            Configuration.Appearance.Performance.ContentCaching.Mode = null;

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void ContentCaching_Autoload_Enable(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Appearance.Performance.ContentCaching.Autoload = true;

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void ContentCaching_Autoload_Disable(Object sender, RoutedEventArgs e)
    {
        Configuration.Appearance.Performance.ContentCaching.Autoload = false;

        Configuration.Save("GalviVik_Main.cfg");
    }

    /// <summary>
    /// No FullInitialize test and no save, because this button changes no setting.
    /// </summary>
    private void ContentCaching_CacheNow(Object sender, RoutedEventArgs e)
    {
        WindowMenager.CacheAllowed();
    }

    private void Animations_Enable(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Appearance.Performance.Animations = true;

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void Animations_Disable(Object sender, RoutedEventArgs e)
    {
        Configuration.Appearance.Performance.Animations = false;

        Configuration.Save("GalviVik_Main.cfg");
    }

    private void AutoupdateSystemTheme_Enable(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.Appearance.Performance.AutoupdateSystemTheme = true;

            Configuration.Save("GalviVik_Main.cfg");
        }
    }

    private void AutoupdateSystemTheme_Disable(Object sender, RoutedEventArgs e)
    {
        Configuration.Appearance.Performance.AutoupdateSystemTheme = false;

        Configuration.Save("GalviVik_Main.cfg");
    }

    /// <summary>
    /// Each score starts at 255 and loses a fixed amount for every costly setting: StartupSpeed,
    /// Performance and MemoryUsage. External_Localization first counts five external flags
    /// (localization, plus theme and accent for dark and light). It is later reused as the caching
    /// weight.
    /// </summary>
    public void Impact_Recalculate()
    {
        Byte SUvalue;
        Byte P_value = 255;
        Byte MU_value;

        Byte External_Localization = 0;

        if (Configuration.Appearance.UseExternalLocalization) { External_Localization++; }

        if (Configuration.Appearance.Dark.UseExternalTheme) { External_Localization++; }
        if (Configuration.Appearance.Dark.UseExternalAccent) { External_Localization++; }

        if (Configuration.Appearance.Light.UseExternalTheme) { External_Localization++; }
        if (Configuration.Appearance.Light.UseExternalAccent) { External_Localization++; }

        // Each external resource costs 15 from startup speed and memory; with all five on, 255 -
        // 75 = 180.
        External_Localization = (Byte)(255 - (External_Localization * 15));

        SUvalue = External_Localization;
        MU_value = External_Localization;

        // Any ToolTips value other than "0" costs 5 from all three scores.
        if (Configuration.Appearance.ToolTips != "0")
        {
            SUvalue -= 5;
            P_value -= 5;
            MU_value -= 5;
        }

        if (Configuration.Appearance.Borders.Enable)
        {
            SUvalue -= 5;
            MU_value -= 5;
        }

        if (Configuration.Appearance.Shadows.Enable)
        {
            if (Configuration.Appearance.Performance.ShadowsQuality)
            {
                SUvalue -= 8;
                MU_value -= 15;
            }
            else
            {
                SUvalue -= 4;
                MU_value -= 8;
            }
        }

        // External_Localization now becomes the weight used by autoload: 0 for Disabled, 1 for
        // Smart, 2 for Full. Because Mode is bool?, exactly one branch runs.
        if (Configuration.Appearance.Performance.ContentCaching.Mode == true)
        {
            P_value -= 10;
            MU_value -= 10;

            External_Localization = 1;
        }
        else if (Configuration.Appearance.Performance.ContentCaching.Mode == false)
        {
            P_value -= 25;

            External_Localization = 0;
        }
        else if (Configuration.Appearance.Performance.ContentCaching.Mode == null)
        {
            MU_value -= 25;

            External_Localization = 2;
        }

        // Autoload lowers startup speed and memory by the weight times 10 and raises Performance
        // by the weight times 8. For example, Smart gives Performance 255 - 10 + 8 = 253, and
        // Disabled adds nothing.
        if (Configuration.Appearance.Performance.ContentCaching.Autoload)
        {
            SUvalue -= (Byte)(External_Localization * 10);

            // Math.Min keeps the sum within Byte before the cast; Full with no tooltips would be
            // 255 + 16, clamped to 255.
            P_value = (Byte)Math.Min(P_value + External_Localization * 8, 255);

            MU_value -= (Byte)(External_Localization * 10);
        }

        // With every costly setting on, the lowest results are 135 for startup speed, 177 for
        // performance and 93 for memory, so none of the byte subtractions goes below zero.
        if (Configuration.Appearance.Performance.Animations)
        {
            SUvalue -= 5;
            P_value -= 23;
            MU_value -= 13;
        }

        // Using the System theme costs 2 from startup and memory; autoupdating it costs another 25
        // performance and 2 memory.
        if (Configuration.Appearance.Theme == "System")
        {
            SUvalue -= 2;
            MU_value -= 2;

            if (Configuration.Appearance.Performance.AutoupdateSystemTheme)
            {
                P_value -= 25;
                MU_value -= 2;
            }
        }

        Impact_StartupSpeed.Value = SUvalue;
        Impact_Performance.Value = P_value;
        Impact_MemoryUsage.Value = MU_value;
    }
}
