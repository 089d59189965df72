/*
 * The last setup page, which turns the typed text into key bits, finishes the session setup and
 * closes the window. A back button rebuilds the symmetric algorithm page, and that page restores
 * its selection from Session.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для Key.xaml
    /// </summary>
    public partial class Key : Page
    {
        public Key()
        {
            InitializeComponent();
        }
        private void ToSymmetricAlgorithm(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new SymmetricAlgorithm());
        }

        private void Continue(object sender, RoutedEventArgs e)
        {
            // The key is assigned before Session.SetUp is called, so setup runs with the text the
            // user has just entered.
            Foundation.Algorithms.ElteMex.key = Converters.StringToBits(PasswordTB.Text);
            Session.SetUp();
            WindowMenager.SessionSetup.Close();
        }
    }
}
