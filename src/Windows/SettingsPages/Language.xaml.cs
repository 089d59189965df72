/*
 * Lets the user pick the interface language from two items and shows which localization is
 * actually loaded. After construction, each selection calls ChangeLocalization and then warns if
 * the loaded localization still differs from the stored name.
 */
namespace GalviVik.Windows.SettingsPages;

using System;
using System.Windows;
using System.Windows.Controls;

using GalviVik.Appearance.InterfaceAdditions;

public partial class Language : Page
{
    private Boolean FullInitialize;

    public Language()
    {
        InitializeComponent();

        // Any stored name other than En or Ru leaves both items unselected.
        switch (Configuration.Appearance.InternalLocalizationName)
        {
            case "En":
                EnglishCBI.IsSelected = true;
                break;

            case "Ru":
                RussianCBI.IsSelected = true;
                break;
        };

        LoadedLocalozationInfoTB.Value = Configuration.LoadedLocalization;

        FullInitialize = true;
    }

    private void RussianCBI_Selected(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.ChangeLocalization("Ru");

            // A restart is requested only when the two names differ after the change. Each prompt
            // is written in the language being chosen.
            if (Configuration.LoadedLocalization != Configuration.Appearance.InternalLocalizationName)
            {
                MessageBox.Show("Для применения локализации требуется ручной перезапуск");
            }
        }
    }

    private void EnglishCBI_Selected(Object sender, RoutedEventArgs e)
    {
        if (FullInitialize)
        {
            Configuration.ChangeLocalization("En");

            if (Configuration.LoadedLocalization != Configuration.Appearance.InternalLocalizationName)
            {
                MessageBox.Show("To apply localization, please restart application by hand");
            }
        }
    }
}
