/*
 * Code-behind for a key-exchange window with its own title-bar handlers for drag, minimize,
 * maximize toggle and close. Opening and closing are logged, and Window_Closed clears
 * WindowMenager.KeyExchange so that slot no longer holds a closed window.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GalviVik.Windows
{
    public partial class KeyExchange : Window
    {
        /// <summary>
        /// Static, so shared by every KeyExchange instance.
        /// </summary>
        static WindowState BeforeMinimized;

        public KeyExchange()
        {
            InitializeComponent();

            Log.TryAddMessage(WindowMenager.Name.KeyExchange, Lang__LogMessageType.Opening);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            WindowMenager.KeyExchange = null;

            Log.TryAddMessage(WindowMenager.Name.KeyExchange, Lang__LogMessageType.Closing);
        }
        private void Drag(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                if (Configuration.Appearance.TransparencyOnDrag)
                    Opacity = 0.75;
                DragMove();
            }
            if (Configuration.Appearance.TransparencyOnDrag)
                Opacity = 1;
        }
        private void Window_Minimize(object sender, RoutedEventArgs e)
        {
            BeforeMinimized = WindowState;
            WindowState = WindowState.Minimized;
        }
        private void Window_Activated(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Minimized)
                WindowState = BeforeMinimized;
        }
        private void Window_ToggleMode(object sender, RoutedEventArgs e)
        {
            if (WindowState == WindowState.Maximized)
                WindowState = WindowState.Normal;
            else
                WindowState = WindowState.Maximized;
        }
        private void Window_Close(object sender, RoutedEventArgs e)
        {
            // Mode is compared to false, so true and also null hide the window instead of closing
            // it. Window_Closed then does not run, WindowMenager.KeyExchange stays set, and the
            // log entry uses code 12 rather than Closing.
            if (Configuration.Appearance.Performance.ContentCaching.Mode != false)
            {
                Hide();
                Log.TryAddMessage(WindowMenager.Name.KeyExchange, 12);
            }
            else
                Close();
        }
    }
}
