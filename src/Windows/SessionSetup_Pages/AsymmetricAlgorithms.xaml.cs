/*
 * Code-behind for a WPF session setup page whose constructor only loads the layout defined in XAML
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using GalviVik.Foundation;
using GalviVik.Appearance.InterfaceAdditions;
using System.Runtime.CompilerServices;

namespace GalviVik.Windows.SessionSetup_Pages
{
    public partial class AsymmetricAlgorithms : Page
    {
        public AsymmetricAlgorithms()
        {
            InitializeComponent();
        }
        
        private void Back(object sender, RoutedEventArgs e)
        {

        }
    }
}
