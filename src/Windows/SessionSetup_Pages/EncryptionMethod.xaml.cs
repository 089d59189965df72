/*
 * Code-behind for the session setup page where the user picks symmetric or asymmetric encryption
 * and then moves on through WindowMenager.SessionSetup.
 */
using System.Windows;
using System.Windows.Controls;

using GalviVik.Appearance.InterfaceAdditions;
using GalviVik.Foundation;

namespace GalviVik.Windows.SessionSetup_Pages
{
    public partial class EncryptionMethod : Page
    {
        public EncryptionMethod()
        {
            InitializeComponent();
        }

        private void Type_Symmetric_Selected(object sender, RoutedEventArgs e)
        {
            ContinueB.IsEnabled = true;
        }
        private void Type_Asymmetric_Selected(object sender, RoutedEventArgs e)
        {
            // Choosing asymmetric disables Continue, so only the symmetric choice can move on from
            // this page.
            ContinueB.IsEnabled = false;
        }

        private void OpenSessionType(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_EncryptionVariant();
        }

        private void Continue(object sender, RoutedEventArgs e)
        {
            // Continue navigates only when the symmetric option is checked and does nothing
            // otherwise.
            if (Type_Symmetric.IsChecked == true)
            {
                WindowMenager.SessionSetup.Open_SymmetricAlgorithm();
            }
        }
    }
}
