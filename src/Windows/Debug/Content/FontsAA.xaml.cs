using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace GalviVik.Windows.Debug.Content
{
    public partial class FontsAA : Window
    {
        private static bool Combine { get; set; }
        public FontsAA()
        {
            InitializeComponent();
            CombineCheckBox.IsChecked = true;
        }
        private void Slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte a1 = (byte)Slider1.Value;
            byte a2 = (byte)(255 - Slider1.Value);
            Indicator.Text = a1 + "/255";
            EboboBox.Background = new SolidColorBrush(Color.FromRgb(a1, a1, a1));
            EboboBox.Foreground = new SolidColorBrush(Color.FromRgb(a2, a2, a2));
        }
        private void Slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte B1 = (byte)Slider2.Value;
            byte B2 = (byte)(255 - Slider2.Value);
            Indicator.Text = B1 + "/255";
            EboboBox.Background = new SolidColorBrush(Color.FromRgb(B1, B1, B1));
            EboboBox.Foreground = new SolidColorBrush(Color.FromRgb(B2, B2, B2));
        }
        private void CombineCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Combine == true)
            {
                Combine = false;
                CombineTextBox.Foreground = System.Windows.Media.Brushes.OrangeRed;
            }
            else
            {
                Combine = true;
                CombineTextBox.Foreground = System.Windows.Media.Brushes.YellowGreen;
            }
        }
    }
}
