/*
 * Builds random passwords from a fixed or user-supplied character set, with a length drawn from a
 * range the user enters. SymbolsNumber_Changed parses the two range boxes into Minimum and Maximum
 * and reports problems. Generate reads those fields, so it uses whatever they hold after the last
 * edit. Both the length and every character come from NextRandom, which draws from a cryptographic
 * RandomNumberGenerator. The custom-set handlers toggle the input box and its empty-input hint,
 * and the rest is the title-bar and close logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Text;
using WF = System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Security.Cryptography;

namespace GalviVik.Windows
{
    public partial class PasswordGenerator : Window
    {
        public static Effect ShadowEffect;
        /// <summary>
        /// Set to true only at the end of the constructor, so the guarded custom-symbol handlers
        /// ignore events raised before the defaults are in place.
        /// </summary>
        bool FullInitialize = false;
        RandomNumberGenerator Random = RandomNumberGenerator.Create();
        private static WindowState BeforeMinimized;
        /// <summary>
        /// Minimum and Maximum are filled only by SymbolsNumber_Changed. A failed parse resets the
        /// affected field to 16 or 20, while a Minimum greater than Maximum is kept and makes
        /// Generate do nothing.
        /// </summary>
        private int Minimum;
        private int Maximum;
        public PasswordGenerator()
        {
            InitializeComponent();
            SymbolsNumber_Minimum.Text = "16";
            SymbolsNumber_Maximum.Text = "20";
            FullInitialize = true;
            Log.TryAddMessage(WindowMenager.Name.PasswordGenerator, Lang__LogMessageType.Opening);
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            WindowMenager.PasswordGenerator = null;
            Log.TryAddMessage(WindowMenager.Name.PasswordGenerator, Lang__LogMessageType.Closing);
        }
        private void Drag(object sender, MouseButtonEventArgs e) { if (Mouse.LeftButton == MouseButtonState.Pressed) { if (Configuration.Appearance.TransparencyOnDrag) { Opacity = 0.75; } DragMove();} if (Configuration.Appearance.TransparencyOnDrag) { Opacity = 1; } }
        private void Window_Minimize(object sender, RoutedEventArgs e) { BeforeMinimized = WindowState; WindowState = WindowState.Minimized; }
        private void Window_Activated(object sender, EventArgs e) { if (WindowState == WindowState.Minimized) WindowState = BeforeMinimized; }
        private void Window_ToggleMode(object sender, RoutedEventArgs e) { if (WindowState == WindowState.Maximized) { WindowState = WindowState.Normal; } else { WindowState = WindowState.Maximized; } }
        private void Window_Close(object sender, RoutedEventArgs e) { if (Configuration.Appearance.Performance.ContentCaching.Mode == false) { this.Close(); } else { this.Hide(); Log.TryAddMessage(WindowMenager.Name.PasswordGenerator, 12); } }

        private void Symbols_Custom_Chosen(object sender, RoutedEventArgs e) { if (FullInitialize == true) { Symbols_Custom_Input.IsEnabled = true; } }
        private void Symbols_Custom_Dischosen(object sender, RoutedEventArgs e) { Symbols_Custom_Input.IsEnabled = false; Symbols_Custom_NeedsInput.Visibility = Visibility.Hidden; }
        private void Symbols_Custom_InputChanged(object sender, RoutedEventArgs e) { if (FullInitialize == true) { if (Symbols_Custom_Input.Text == "") { Symbols_Custom_NeedsInput.Visibility = Visibility.Visible; } else { Symbols_Custom_NeedsInput.Visibility = Visibility.Hidden; } } }
        /// <summary>
        /// Parsing stops at the first failure, so an unreadable minimum leaves Maximum at its
        /// previous value. TryParse writes 0 on failure, which is why the default is assigned after
        /// it.
        /// </summary>
        private void SymbolsNumber_Changed(object sender, RoutedEventArgs e) { if (!int.TryParse(SymbolsNumber_Minimum.Text, out Minimum)) { SymbolsNumber_Error.Text = (string)this.FindResource("InputMinimumValue"); Minimum = 16; return; }
            if (!int.TryParse(SymbolsNumber_Maximum.Text, out Maximum)) { SymbolsNumber_Error.Text = (string)this.FindResource("InputMaximumValue"); Maximum = 20; return; }
            if (Minimum > Maximum) { SymbolsNumber_Error.Text = (string)this.FindResource("TheMinimumValueCantBeGreater"); return; }
            SymbolsNumber_Error.Text = ""; }

        /// <summary>
        /// Returns an integer in [minValue, maxValue), or minValue when that range is empty. Four
        /// random bytes form an unsigned 32-bit value, which is reduced modulo the range width. For
        /// 16 and 21 the width is 5, so a draw of 1234567 gives 16 + 2 = 18. The long casts stop
        /// the width from overflowing when the bounds are far apart, such as int.MinValue and
        /// int.MaxValue.
        /// </summary>
        private int NextRandom(int minValue, int maxValue)
        {
            if (maxValue <= minValue) { return minValue; }
            byte[] Bytes = new byte[4];
            Random.GetBytes(Bytes);
            return (int)(minValue + (long)(BitConverter.ToUInt32(Bytes, 0) % (ulong)((long)maxValue - minValue)));
        }

        private void Generate(object sender, RoutedEventArgs e)
        {
            PassTB.Text = "";
            string Symbols = "";
            if (Symbols_Custom.IsChecked == true)
            {
                Symbols = Symbols_Custom_Input.Text;
                if(Symbols == "")
                {
                    Symbols_Custom_NeedsInput.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // The default set holds digits, Latin letters in both cases and punctuation; each
                // draw below picks one position in it.
                Symbols = "0123456789AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz+-*/=~!@#$%^&()_,.;?|:\"'[]{}`\\<>";
            }
            // With an empty custom set or an inverted range the box stays cleared and nothing is
            // generated.
            if (Symbols != "" && Minimum <= Maximum)
            {
                // The upper bound is exclusive, so passing Maximum + 1 makes Maximum reachable;
                // with 16 and 20 the length is one of 16 to 20.
                int Length = NextRandom(Minimum, Maximum + 1);
                for (int i = 0; i < Length; i++)
                {
                    // Each character is drawn on its own, so a character entered twice in a custom
                    // set is picked twice as often as one entered once.
                    PassTB.Text += Symbols[NextRandom(0, Symbols.Length)];
                }
            }
        }
        private void Clear(object sender, RoutedEventArgs e)
        {
            PassTB.Text = "";
        }
    }
}
