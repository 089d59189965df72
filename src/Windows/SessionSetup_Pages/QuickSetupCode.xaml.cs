/*
 * Lets the user skip the step-by-step setup by typing a short code. Each code sets
 * Session.SymmetricAlgorithm directly and either finishes setup or goes straight to the key page.
 * Other buttons lead back to the introduction or into the normal variant selection.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для QuickSetupCode.xaml
    /// </summary>
    public partial class QuickSetupCode : Page
    {
        public QuickSetupCode()
        {
            InitializeComponent();
        }

        private void ProcessCode(object sender, RoutedEventArgs e)
        {
            // The match is exact: "1" and "2" are the only accepted values, and any other text,
            // including " 1", does nothing.
            switch (CodeTB.Text)
            {
                case ("1"):
                {
                    // Value 1 is the one that SymmetricAlgorithm maps to its AES radio button;
                    // here setup finishes at once, with no key page.
                    Session.SymmetricAlgorithm = 1;
                    Session.SetUp();
                    WindowMenager.SessionSetup.Close();
                    break;
                }
                case ("2"):
                {
                    // Value 2 matches the ElteMex option, which needs a key, so the flow goes on
                    // to the Key page rather than closing.
                    Session.SymmetricAlgorithm = 2;
                    WindowMenager.SessionSetup.Open_Key();
                    break;
                }
            }
        }

        private void OpenIntroduction(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_Introduction();
        }

        private void OpenEncryptionVariant(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_EncryptionVariant();
        }
    }
}
