/*
 * Title-bar button group that forwards its minimize, mode-toggle and close clicks as its own
 * events. It passes the inner button as sender and the original event args unchanged, so the
 * hosting window performs the actual window actions.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public partial class WindowControlButtons : Grid
    {
        public event RoutedEventHandler Minimize;
        public event RoutedEventHandler ToggleMode;
        public event RoutedEventHandler Close;
        public WindowControlButtons()
        {
            InitializeComponent();
        }
        private void Clicked_Minimize(object sender, RoutedEventArgs e)
        {
            this.Minimize(sender, e);
        }
        private void Clicked_ToggleMode(object sender, RoutedEventArgs e)
        {
            this.ToggleMode(sender, e);
        }
        private void Clicked_Close(object sender, RoutedEventArgs e)
        {
            this.Close(sender, e);
        }
    }
}
