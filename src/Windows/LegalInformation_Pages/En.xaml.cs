/*
 * Code-behind for a TextBlock whose content is defined in its XAML; the constructor only loads
 * that markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.LegalInformation_Pages
{
    /// <summary>
    /// Логика взаимодействия для En.xaml
    /// </summary>
    public partial class En : TextBlock
    {
        public En(bool Theme = false, double FontSize = 0)
        {
            InitializeComponent();
        }
    }
}
