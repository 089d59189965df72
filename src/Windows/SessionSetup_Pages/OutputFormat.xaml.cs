/*
 * Code-behind for a setup page whose content lives entirely in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable 1591

namespace GalviVik.Windows.SessionSetup_Pages
{
    /// <summary>
    /// Логика взаимодействия для OutputFormat.xaml
    /// </summary>
    public partial class OutputFormat : Page
    {
        public OutputFormat()
        {
            InitializeComponent();
        }
    }
}
