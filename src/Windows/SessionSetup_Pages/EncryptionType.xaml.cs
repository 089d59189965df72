/*
 * A setup page where the user chooses the encryption type, and only the symmetric choice can move
 * forward. Selecting symmetric enables the Continue button and selecting asymmetric disables it.
 * Continue then asks WindowMenager.SessionSetup to open the symmetric algorithm page.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для EncryptionType.xaml
    /// </summary>
    public partial class EncryptionType : Page
    {
        public EncryptionType()
        {
            InitializeComponent();
        }

        private void Type_Symmetric_Selected(object sender, RoutedEventArgs e)
        {
            this.ContinueB.IsEnabled = true;
        }

        private void Type_Asymmetric_Selected(object sender, RoutedEventArgs e)
        {
            this.ContinueB.IsEnabled = false;
        }

        private void OpenSessionType(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// IsChecked is a nullable bool, so only an explicit true navigates; in every other state
        /// the click does nothing.
        /// </summary>
        private void Continue(object sender, RoutedEventArgs e)
        {
            if(this.Type_Symmetric.IsChecked == true)
            {
                WindowMenager.SessionSetup.Open_SymmetricAlgorithm();
            }
        }
    }
}
