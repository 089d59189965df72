/*
 * Code-behind for a TextBlock whose content comes entirely from its XAML, loaded by
 * InitializeComponent in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.LegalInformation_Pages
{
    /// <summary>
    /// Логика взаимодействия для Ru.xaml
    /// </summary>
    public partial class Ru : TextBlock
    {
        public Ru()
        {
            InitializeComponent();
        }
    }
}
