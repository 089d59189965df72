/*
 * A setup page for choosing the encryption variant. The Universal option is the only one that
 * enables Continue, and Continue leads to the encryption method page. A FullInitialize flag marks
 * the end of construction. A link also opens the quick setup code page.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для EncryptionVariant.xaml
    /// </summary>
    public partial class EncryptionVariant : Page
    {
        /// <summary>
        /// Set only after InitializeComponent returns, so handlers that run while the XAML loads
        /// can tell they are not reacting to the user.
        /// </summary>
        bool FullInitialize = false;

        public EncryptionVariant()
        {
            InitializeComponent();
            FullInitialize = true;
        }

        private void Variant_Universal_Selected(object sender, RoutedEventArgs e)
        {
            // A Selected event raised while the XAML loads leaves Continue in its XAML state; only
            // a later selection enables it.
            if (FullInitialize)
            {
                ContinueB.IsEnabled = true;
            }
        }

        private void Variant_Twouser_Selected(object sender, RoutedEventArgs e)
        {
            ContinueB.IsEnabled = false;
        }

        private void Variant_Multiuser_Selected(object sender, RoutedEventArgs e)
        {
            ContinueB.IsEnabled = false;
        }

        private void OpenSetupCodes(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_QuickSetupCode();
        }

        private void Continue(object sender, RoutedEventArgs e)
        {
            // A null IsChecked also fails this test, so Continue navigates only when Multiuser is
            // explicitly unchecked.
            if(Variant_Multiuser.IsChecked == false)
            {
                WindowMenager.SessionSetup.Open_EncryptionMethod();
            }
        }
    }
}
