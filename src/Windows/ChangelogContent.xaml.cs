/*
 * Page holding the changelog body that Changelog loads into its frame; its single handler passes
 * hyperlink clicks to HyperLinkWork.OpenBrowserHyperLink.
 */
namespace GalviVik.Windows {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    using GalviVik.Appearance.InterfaceAdditions;



    public partial class ChangelogContent : Page {
		public ChangelogContent(){
			this.InitializeComponent();
		}

        private void OpenBrowserLink_Click(object sender, RoutedEventArgs e) {
            HyperLinkWork.OpenBrowserHyperLink(sender, e);
        }
    }
}
