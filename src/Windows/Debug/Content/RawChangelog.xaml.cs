/*
 * Debug window that builds a ChangelogContent instance and shows the plain text of its MainTB,
 * taken from start to end as a TextRange, without formatting.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace GalviVik.Windows.Debug.Content
{
    public partial class RawChangelog : Window
    {
        public RawChangelog()
        {
            InitializeComponent();
            ChangelogContent Changelog = new();
            MainTB.Text = new TextRange(Changelog.MainTB.ContentStart, Changelog.MainTB.ContentEnd).Text;
        }
    }
}
