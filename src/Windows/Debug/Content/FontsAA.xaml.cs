/*
 * Debug window for checking text rendering on gray backgrounds. Either slider sets the preview's
 * background gray to its value and the text gray to the inverse, and a checkbox flips a Combine
 * flag that is shown by a text color.
 */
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
        private bool Combine { get; set; }
        public FontsAA()
        {
            InitializeComponent();
            CombineCheckBox.IsChecked = true;
        }
        private void Slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The byte casts drop fractions: a value of 127.8 gives background 127 and foreground
            // 255 − 127.8 = 127.2 → 127, while 200 gives 200 and 55, and the indicator shows
            // "200/255".
            byte BackgroundLevel = (byte)Slider1.Value;
            byte ForegroundLevel = (byte)(255 - Slider1.Value);
            Indicator.Text = BackgroundLevel + "/255";
            PreviewBox.Background = new SolidColorBrush(Color.FromRgb(BackgroundLevel, BackgroundLevel, BackgroundLevel));
            PreviewBox.Foreground = new SolidColorBrush(Color.FromRgb(ForegroundLevel, ForegroundLevel, ForegroundLevel));
        }
        private void Slider2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte BackgroundLevel = (byte)Slider2.Value;
            byte ForegroundLevel = (byte)(255 - Slider2.Value);
            Indicator.Text = BackgroundLevel + "/255";
            PreviewBox.Background = new SolidColorBrush(Color.FromRgb(BackgroundLevel, BackgroundLevel, BackgroundLevel));
            PreviewBox.Foreground = new SolidColorBrush(Color.FromRgb(ForegroundLevel, ForegroundLevel, ForegroundLevel));
        }
        private void CombineCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Flips on each call rather than reading IsChecked: from the default false, the first
            // call sets Combine true and the text YellowGreen, and the next sets it false and
            // OrangeRed.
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
