/*
 * Labelled value box that binds to its own Description, while Value is copied into the
 * Content_Value text box once, on Loaded.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public partial class CopyableInfoTB : UserControl
    {
        public CopyableInfoTB()
        {
            InitializeComponent();
            this.DataContext = this;
            Loaded += (sender, e) => Update_Value();
        }
        public string Description { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Call again after changing Value later, because Value is a plain property and nothing
        /// else copies it.
        /// </summary>
        public void Update_Value()
        {
            Content_Value.Text = Value;
        }
    }
}
