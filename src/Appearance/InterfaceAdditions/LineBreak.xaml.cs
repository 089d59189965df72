/*
 * Grid-based separator element whose code only loads its XAML layout.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public partial class LineBreak : Grid
    {
        public LineBreak()
        {
            InitializeComponent();
        }
    }
}
