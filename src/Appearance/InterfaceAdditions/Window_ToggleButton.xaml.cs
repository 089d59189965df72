/*
 * Window-chrome toggle button whose XAML binds to its own Data geometry, Fill brush and
 * CornerRadius, which are plain properties with no change notice.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public partial class Window_ToggleButton : ToggleButton
    {
        public Geometry Data { get; set; }
        public System.Windows.Media.Brush Fill { get; set; }
        public CornerRadius CornerRadius { get; set; }
        public Window_ToggleButton()
        {
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
