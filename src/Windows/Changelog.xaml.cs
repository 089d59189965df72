/*
 * Code-behind for the changelog window, which shows loading text until its frame first renders the
 * changelog page. The page is created only after the window itself has rendered, and the frame's
 * own render event then swaps the loading text for the frame. A notice about the changelog's
 * language appears unless the user dismissed it or the Ru localization is loaded; dismissing it
 * saves the configuration. Drag, minimize, maximize and close behave as in the About window.
 */
namespace GalviVik.Windows {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Input;

    using GalviVik.Appearance.InterfaceAdditions;



    public partial class Changelog : Window {
		public Changelog(){
			// Sets App.HandleExceptions to false before the components load; nothing in this
			// window sets it back.
			App.HandleExceptions = false;
			
			this.InitializeComponent();
			
			if(!Configuration.Functional.UserPerformed.ChangelogUnavailableInYourLanguage || Configuration.LoadedLocalization == "Ru"){
				NotInYourLanguage.Visibility = Visibility.Collapsed;
			}

            Log.TryAddMessage(WindowMenager.Name.Changelog, Lang__LogMessageType.Opening);
		}

        private void Window_Closed(object sender, EventArgs e) {
            WindowMenager.Changelog = null;
            
            Log.TryAddMessage(WindowMenager.Name.Changelog, Lang__LogMessageType.Closing);
        }

		private void Window_ContentRendered(object sender, EventArgs e) {
			// Created here rather than in the constructor, so the window first paints with its
			// loading text visible.
			ChangelogFrame.Content = new ChangelogContent();
		}

		private void ChangelogFrame_ContentRendered(object sender, EventArgs e) {
			this.LoadingTB.Visibility = Visibility.Collapsed;
			this.ChangelogFrame.Visibility = Visibility.Visible;
		}
		
		private static WindowState BeforeMinimized;
		private void Drag(object sender, MouseButtonEventArgs e) {
			if(Mouse.LeftButton == MouseButtonState.Pressed){
				if(Configuration.Appearance.TransparencyOnDrag){
					this.Opacity = 0.75d;
				}
				this.DragMove();
			}
			if(Configuration.Appearance.TransparencyOnDrag){
				this.Opacity = 1;
			}
		}
		private void Window_Minimize(object sender, RoutedEventArgs e){
			BeforeMinimized = this.WindowState;
			this.WindowState = WindowState.Minimized;
		}
		private void Window_Activated(object sender, EventArgs e){
			if (this.WindowState == WindowState.Minimized)
				this.WindowState = BeforeMinimized;
		}

		private void Window_ToggleMode(object sender, RoutedEventArgs e){
			if(this.WindowState == WindowState.Maximized){
				this.WindowState = WindowState.Normal;
				return;
			}
			this.WindowState = WindowState.Maximized;
		}
		private void Window_Close(object sender, RoutedEventArgs e){
			if(Configuration.Appearance.Performance.ContentCaching.Mode == null){
				this.Hide();
				Log.TryAddMessage(WindowMenager.Name.Changelog, 12);
			}
			else{
				this.Close();
			}
		}

		private void NotInYourLanguage_Click(object sender, RoutedEventArgs e) {
			this.NotInYourLanguage.Visibility = Visibility.Collapsed;
			Configuration.Functional.UserPerformed.ChangelogUnavailableInYourLanguage = false;
			// Writes the cleared flag to GalviVik_Main.cfg; the constructor checks this flag, so
			// the notice stays hidden once the saved value is loaded.
			_ = Configuration.Save("GalviVik_Main.cfg");
		}
	}
}
