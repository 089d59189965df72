/*
 * Clickable notification card held in a StackPanel, binding its XAML to its own Header and
 * Details; Closeability decides how it is dismissed.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public partial class Notification : Button
    {
        public string Header { get; set; }
        public string Details { get; set; }
        public event RoutedEventHandler BodyClick;
        public bool Clickability { get; set; }
        public bool? Closeability { get; set; }
        public Notification()
        {
            InitializeComponent();
            this.DataContext = this;
        }
        private void Notification_Loaded(object sender, RoutedEventArgs e)
        {
            // With null, the close button is taken out of the template, and a body click does not
            // remove the card either; true and false keep the button.
            if(Closeability == null)
            {
                Button Btn = (Button)Template.FindName("Notification_Close_Button", this);
                ((Grid)Btn.Parent).Children.Remove(Btn);
            }
        }
        private void Notification_Click(object sender, RoutedEventArgs e)
        {
            if(BodyClick != null) BodyClick?.Invoke(this, null);
            // With true, a body click also removes the card after BodyClick runs; the cast expects
            // the parent to be a StackPanel.
            if(Closeability == true) ((StackPanel)this.Parent).Children.Remove(this);
        }
        private void Notification_Close(object sender, RoutedEventArgs e)
        {
            ((StackPanel)this.Parent).Children.Remove(this);
        }
    }
}
