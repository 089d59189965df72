/*
 * Shows a text document fetched from a web address in a borderless window. The constructor starts
 * a background thread that downloads the whole response as one string. That thread hands the text,
 * or a failure notice, to ContentTB through Dispatcher.Invoke, because only the UI thread may
 * touch the control. A second thread checks once after five seconds and posts a waiting notice if
 * the download is still running and nothing has been shown. The remaining handlers run the custom
 * title bar and, on close, release the window's slot in WindowMenager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.Windows.Interop;
using WF = System.Windows.Forms;
using System.Net;
using System.IO;
using System.Threading;

namespace GalviVik.Windows
{
    public partial class OnlineChangelog : Window
    {
        /// <summary>
        /// Static, so one saved state is shared by every OnlineChangelog instance; Window_Minimize
        /// writes it and Window_Activated reads it back.
        /// </summary>
        private static WindowState BeforeMinimized;
        public OnlineChangelog(string ContentLink)
        {
            InitializeComponent();
            #region Content
            Thread Loader = new Thread(delegate ()
            {
                try
                {
                    string Data;
                    using var client = new WebClient();
                    var stream = client.OpenRead(new Uri(ContentLink));
                    using var reader = new StreamReader(stream);
                    Data = reader.ReadToEnd();
                    // Alignment switches to stretch and left only on success, so the failure and
                    // waiting notices keep whatever alignment the markup gives ContentTB.
                    Dispatcher.Invoke(new Action(delegate ()
                    {
                        ContentTB.VerticalAlignment = VerticalAlignment.Stretch;
                        ContentTB.HorizontalAlignment = HorizontalAlignment.Stretch;
                        ContentTB.TextAlignment = TextAlignment.Left;
                        ContentTB.Text = Data;
                    }));
                }
                catch
                {
                    // Any exception, whether from building the URI, opening the request or reading
                    // the stream, lands here and replaces the box text with a failure notice.
                    Dispatcher.Invoke(new Action(delegate ()
                    {
                        ContentTB.Text = "Online changelog download failed.\nTry checking your network connection.";
                    }));
                }
            });
            Loader.Start();
            Thread LoadDelay = new Thread(delegate ()
            {
                Thread.Sleep(5000);
                // This is checked only once, so nothing is posted if the download finished or
                // failed within five seconds. The empty-text test inside keeps the notice from
                // replacing content that arrived between this check and the dispatch.
                if (Loader.ThreadState == System.Threading.ThreadState.Running)
                {
                    Dispatcher.Invoke(new Action(delegate ()
                    {
                        if (ContentTB.Text == "")
                            ContentTB.Text = "Loading takes longer than necessary.\nTry checking your network connection.\nOr just close the window.\nLoading continues...";
                    }));
                }
            });
            LoadDelay.Start();
            #endregion Content
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            // Clearing the reference lets a later request create a new window. Window_Close's Hide
            // does not raise Closed, so a hidden window keeps its slot.
            WindowMenager.SettingsPages.OnlineChangelog = null;
            Log.TryAddMessage(WindowMenager.Name.KeyExchange + "OnlineChangelog", Lang__LogMessageType.Closing);
        }
        /// <summary>
        /// DragMove returns only after the left button is released, so the opacity stays at 0.75
        /// for the whole drag and is restored afterwards.
        /// </summary>
        private void Drag(object sender, MouseButtonEventArgs e) { if (Mouse.LeftButton == MouseButtonState.Pressed) { if (Configuration.Appearance.TransparencyOnDrag) { Opacity = 0.75; } DragMove();} if (Configuration.Appearance.TransparencyOnDrag) { Opacity = 1; } }
        private void Window_Minimize(object sender, RoutedEventArgs e) { BeforeMinimized = WindowState; WindowState = WindowState.Minimized; }
        private void Window_Activated(object sender, EventArgs e) { if (WindowState == WindowState.Minimized) WindowState = BeforeMinimized; }
        private void Window_ToggleMode(object sender, RoutedEventArgs e) { if (WindowState == WindowState.Maximized) { WindowState = WindowState.Normal; } else { WindowState = WindowState.Maximized; } }
        /// <summary>
        /// With caching off the window is destroyed, and with caching on it is only hidden, so the
        /// instance keeps its loaded text.
        /// </summary>
        private void Window_Close(object sender, RoutedEventArgs e) { if (Configuration.Appearance.Performance.ContentCaching.Mode == false) { this.Close(); } else { this.Hide(); } }
    }
}
