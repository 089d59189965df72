using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages.SymmetricAlgorithm_Controls
{
    /// <summary>
    /// Логика взаимодействия для AES_Variations.xaml
    /// </summary>
    public partial class AES_Variations : GroupBox
    {
        /// <summary>
        /// Set only at the end of the constructor, so restoring a radio button from Session does
        /// not write straight back to Session.
        /// </summary>
        bool FullInitialize = false;

        /// <summary>
        /// Session.AESParameter maps 1, 2 and 3 to the 128, 192 and 256 buttons. Any other value,
        /// such as 0, leaves all three unchecked.
        /// </summary>
        public AES_Variations()
        {
            InitializeComponent();
            switch(Session.AESParameter)
            {
                case (1):
                {
                    Type128.IsChecked = true;
                    break;
                }
                case (2):
                {
                    Type192.IsChecked = true;
                    break;
                }
                case (3):
                {
                    Type256.IsChecked = true;
                    break;
                }
            }

            FullInitialize = true;
        }

        private void Type128_Checked(object sender, RoutedEventArgs e)
        {
            // Example: with AESParameter 3, construction checks Type256 and its handler skips the
            // write; a later click on Type128 runs this with the flag set and stores 1.
            if (FullInitialize)
            {
                Session.AESParameter = 1;
            }
        }

        private void Type192_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Session.AESParameter = 2;
            }
        }

        private void Type256_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                Session.AESParameter = 3;
            }
        }
    }
}
