/*
 * Lets the user pick a symmetric algorithm and shows that algorithm's details in VariationsFrame.
 * Session.SymmetricAlgorithm holds the choice as 0 for none, 1 for AES and 2 for ElteMex. The
 * constructor restores the radio button from that value, and this can raise the Checked handlers
 * while FullInitialize is still false. The handlers use the flag to tell that restore apart from a
 * user click. Continue moves to the Key page; Back returns to the encryption method page.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для SymmetricAlgorithm.xaml
    /// </summary>
    public partial class SymmetricAlgorithm : Page
    {
        bool FullInitialize = false;

        public SymmetricAlgorithm()
        {
            InitializeComponent();
            switch(Session.SymmetricAlgorithm)
            {
                case (1):
                {
                    this.AES_RB.IsChecked = true;
                    break;
                }
                case (2):
                {
                    this.ElteMex_RB.IsChecked = true;
                    break;
                }
            }
            // With a value of 0 nothing is restored, so Continue stays disabled until the user
            // picks an algorithm.
            ContinueB.IsEnabled = Session.SymmetricAlgorithm != 0;
            FullInitialize = true;
        }

        private void ElteMex_RB_Checked(object sender, RoutedEventArgs e)
        {
            // The panel is rebuilt on the first Checked during construction, or when the choice
            // really changes. Example: opening the page with Session = 2 checks ElteMex_RB while
            // FullInitialize is false, so the description is shown; a later re-check with Session
            // already 2 skips it.
            if (!FullInitialize || Session.SymmetricAlgorithm != 2)
            {
                TextBlock TB = new TextBlock();
                // FindResource throws if no "TextBlock" style is reachable from this page.
                TB.Style = (Style)FindResource("TextBlock");
                TB.Margin = new Thickness(0, 10, 0, 0);
                TB.Text = ("Простой тестовый алгоритм преобразования побайтовой информации по ключу. 1 раунд, любой размер ключа, размер блока равен размеру ключа. Не является хорошим алгоритомом, но и не фейк.");
                VariationsFrame.Content = TB;
                Session.SymmetricAlgorithm = 2;
                ContinueB.IsEnabled = true;
            }
        }

        /// <summary>
        /// During construction only the AES panel is shown, and Session is left as restored. After
        /// construction a click switches the panel and stores 1, but only if the value was
        /// something else.
        /// </summary>
        private void AESRB_Checked(object sender, RoutedEventArgs e)
        {
            if (FullInitialize)
            {
                if (Session.SymmetricAlgorithm != 1)
                {
                    this.VariationsFrame.Content = new SymmetricAlgorithm_Controls.AES_Variations();
                    Session.SymmetricAlgorithm = 1;
                    ContinueB.IsEnabled = true;
                }
            }
            else
            {
                this.VariationsFrame.Content = new SymmetricAlgorithm_Controls.AES_Variations();
            }
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_EncryptionMethod();
        }

        private void Continue(object sender, RoutedEventArgs e)
        {
            WindowMenager.SessionSetup.Open_Key();
        }
    }
}
