/*
 * Radio-button card whose XAML binds to its own Header and Description, since the constructor sets
 * the data context to the control itself.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public partial class ContentCard : RadioButton
    {
        public string Header { get; set; }
        public string Description { get; set; }
        public ContentCard()
        {
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
