/*
 * The opening page of session setup, which keeps a "show introduction" choice in sync with
 * Configuration.Functional.UserPerformed.SCMIntroduction. That choice is written to
 * GalviVik_Main.cfg whenever it changes. The constructor reflects the stored flag in the
 * ShowIntroduction check box. A FullInitialize flag stops that initial assignment from being saved
 * back. Buttons close the setup window or jump to the quick setup code page.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для Introduction.xaml
    /// </summary>
    public partial class Introduction : Page
    {
        bool FullInitialize = false;

        public Introduction()
        {
            InitializeComponent();
            // A stored false checks the box; a stored true leaves it in its XAML default state.
            if(Configuration.Functional.UserPerformed.SCMIntroduction == false)
            {
                ShowIntroduction.IsChecked = true;
            }

            FullInitialize = true;
        }

        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Close();
        }

        private void SkipIntroduction(object sender, RoutedEventArgs e)
        {
            // Without this guard, the IsChecked assignment in the constructor could rewrite the
            // config file just from opening the page.
            if (FullInitialize)
            {
                Configuration.Functional.UserPerformed.SCMIntroduction = false;
                Configuration.Save("GalviVik_Main.cfg");
            }
        }

        private void DontSkipIntroduction(object sender, RoutedEventArgs e)
        {
            // Unlike SkipIntroduction, this has no FullInitialize guard, so it saves even if it
            // runs during construction.
            Configuration.Functional.UserPerformed.SCMIntroduction = true;
            Configuration.Save("GalviVik_Main.cfg");
        }

        private void OpenSetupCodes(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_QuickSetupCode();
        }
    }
}
