/*
 * Drives the settings page that compares the running build with the stable and beta releases
 * reported by Updater and downloads either release. UpdateIndicators fills both release panels
 * from Updater's data, builds the source lists shown in each link picker, and marks which release
 * matches the running build; the check-now button refreshes Updater first. Each download button
 * starts a download, or cancels it if its own channel is already downloading, and starting one
 * also cancels a download of the other channel. Each download runs in a WebClient created on a
 * worker thread. Its progress and completion events do their UI work through the Dispatcher, and
 * the Chanceld flag is the handshake that lets a cancel wait for completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

using GalviVik.Foundation;
using System.Runtime.CompilerServices;

namespace GalviVik.Windows.SettingsPages
{
    public partial class Updates : Page
    {
        public static OnlineChangelog OnlineChangelog;
        /// <summary>
        /// Which channel is downloading: null when none, false for stable, true for beta. The
        /// download buttons read it to decide between starting and cancelling.
        /// </summary>
        bool? CurrentBeta = null;
        /// <summary>
        /// File name of the running download, or null when none is running; it is static, so every
        /// instance of the page shares it.
        /// </summary>
        static string Download_Current = null;
        Thread Downloader;
        /// <summary>
        /// Client of the most recently started download; Download_Chancel cancels through it.
        /// </summary>
        WebClient WebClient;
        /// <summary>
        /// Handshake between Download_Chancel and Download_Completed; volatile so the spinning
        /// thread sees the write made on the thread that raises the completion event.
        /// </summary>
        volatile bool Chanceld = false;

        public Updates()
        {
            InitializeComponent();


            // The current-build panel is filled only here, while UpdateIndicators redraws the
            // online panels again later.
            Current_FullVersion.Value = AppInfo.CurrentInfo.FullVersion;
            Current_ShortVersion.Value = AppInfo.CurrentInfo.ShortVersion;
            Current_VersionTypeDescription.Value = AppInfo.CurrentInfo.VersionTypeDescription;
            Current_BuildNumberDescription.Value = AppInfo.CurrentInfo.BuildNumberDescription;
            Current_DatePublished.Value = AppInfo.CurrentInfo.DatePublished;


            UpdateIndicators();
        }


        /// <summary>
        /// Redraws the online panels from Updater's state and has to run on the UI thread, since it
        /// touches controls and calls FindResource. Only OnlineInformation == true fills them; null
        /// and false both go to UpdateInformation_Unavailable, which picks the message.
        /// </summary>
        public void UpdateIndicators()
        {
            if (Updater.OnlineInformation == true)
            {
                Stable_FullVersion.Value = Updater.Stable.FullVersion;
                Stable_ShortVersion.Value = Updater.Stable.ShortVersion;
                Stable_VersionTypeDescription.Value = Updater.Stable.VersionTypeDescription;
                Stable_BuildNumberDescription.Value = Updater.Stable.BuildNumberDescription;
                Stable_DatePublished.Value = Updater.Stable.DatePublished;

                // An empty changelog link disables the changelog button and shows the unavailable
                // text in its place.
                if (Updater.Stable_ChangelogLink == "")
                {
                    Stable_Changelog.Content = (string)FindResource("ChangelogUnavailable");
                    Stable_Changelog.IsEnabled = false;
                }
                else
                {
                    Stable_Changelog.Content = (string)FindResource("Changelog");
                    Stable_Changelog.IsEnabled = true;
                }

                // The Update_Value calls come after every Value above has been assigned.
                Stable_DatePublished.Update_Value();
                Stable_BuildNumberDescription.Update_Value();
                Stable_VersionTypeDescription.Update_Value();
                Stable_ShortVersion.Update_Value();
                Stable_FullVersion.Update_Value();

                // Per-host counters that number repeated sources in the picker labels; they
                // restart at zero for the beta list.
                byte GitHub = 0;
                byte Discord_CDN = 0;
                byte Unknown = 0;

                // With no direct links the picker is hidden and the download button is disabled,
                // so the download handler never indexes an empty list from this panel.
                if (Updater.Stable_DownloadLinks_Direct.Count == 0)
                {
                    Stable_Download_Links.Visibility = Visibility.Collapsed;
                    Stable_Download_Button.Content = (string)FindResource("NoDirectLinks");
                    Stable_Download_Button.IsEnabled = false;
                }
                else
                {
                    Stable_Download_Links.Visibility = Visibility.Visible;
                    Stable_Download_Button.Content = (string)FindResource("Download");
                    Stable_Download_Button.IsEnabled = true;

                    // Item 0 is always the Auto entry, so item i for i ≥ 1 describes link i − 1;
                    // Stable_Download relies on this offset.
                    List<string> DownloadLinks_AddressTypes = new List<string>()
                    {
                        (string)FindResource("Auto"),
                    };

                    foreach (string link in Updater.Stable_DownloadLinks_Direct)
                    {
                        // Links are grouped by URL prefix: the first link of a host gets the bare
                        // label and later ones get the mirror resource plus a count, e.g. links
                        // github, github, other give Auto, GitHub, GitHub + mirror + 1 + ")",
                        // Unknown.
                        if (link.StartsWith("https://github.com/"))
                        {
                            if (GitHub > 0)
                            {
                                DownloadLinks_AddressTypes.Add("GitHub" + (string)FindResource("mirror") + GitHub + ")");
                            }
                            else
                            {
                                DownloadLinks_AddressTypes.Add("GitHub");
                            }
                            GitHub++;
                        }
                        else if (link.StartsWith("https://cdn.discordapp.com/"))
                        {
                            if (Discord_CDN > 0)
                            {
                                DownloadLinks_AddressTypes.Add("Discord CDN" + (string)FindResource("mirror") + Discord_CDN + ")");
                            }
                            else
                            {
                                DownloadLinks_AddressTypes.Add("Discord CDN");
                            }
                            Discord_CDN++;
                        }
                        else
                        {
                            if (Unknown > 0)
                            {
                                DownloadLinks_AddressTypes.Add((string)FindResource("Unknown") + " (" + Unknown + ")");
                            }
                            else
                            {
                                DownloadLinks_AddressTypes.Add((string)FindResource("Unknown"));
                            }
                            Unknown++;
                        }
                    }

                    // Preselects Auto, which downloads the first link.
                    Stable_Download_Links.ItemsSource = DownloadLinks_AddressTypes;
                    Stable_Download_Links.SelectedIndex = 0;
                }



                // The beta panel is shown only when Updater flags the beta as actual; otherwise
                // the no-actual placeholder replaces it and the heading uses the ActualVersion
                // resource.
                if (Updater.IsBetaActual == true)
                {
                    Actual.Text = (string)FindResource("ActualVersions");

                    Beta_FullVersion.Value = Updater.Beta.FullVersion;
                    Beta_ShortVersion.Value = Updater.Beta.ShortVersion;
                    Beta_VersionTypeDescription.Value = Updater.Beta.VersionTypeDescription;
                    Beta_BuildNumberDescription.Value = Updater.Beta.BuildNumberDescription;
                    Beta_DatePublished.Value = Updater.Beta.DatePublished;

                    if (Updater.Beta_ChangelogLink == "")
                    {
                        Beta_Changelog.Content = (string)FindResource("ChangelogUnavailable");
                        Beta_Changelog.IsEnabled = false;
                    }
                    else
                    {
                        Beta_Changelog.Content = (string)FindResource("Changelog");
                        Beta_Changelog.IsEnabled = true;
                    }

                    Beta_FullVersion.Update_Value();
                    Beta_ShortVersion.Update_Value();
                    Beta_VersionTypeDescription.Update_Value();
                    Beta_BuildNumberDescription.Update_Value();
                    Beta_DatePublished.Update_Value();

                    GitHub = 0;
                    Discord_CDN = 0;
                    Unknown = 0;

                    if (Updater.Beta_DownloadLinks_Direct.Count == 0)
                    {
                        Beta_Download_Links.Visibility = Visibility.Collapsed;
                        Beta_Download_Button.Content = (string)FindResource("NoDirectLinks");
                        Beta_Download_Button.IsEnabled = false;
                    }
                    else
                    {
                        Beta_Download_Links.Visibility = Visibility.Visible;
                        Beta_Download_Button.Content = (string)FindResource("Download");
                        Beta_Download_Button.IsEnabled = true;

                        List<string> DownloadLinks_AddressTypes = new List<string>()
                        {
                            (string)FindResource("Auto"),
                        };

                        // Same labelling as the stable list, with the counters reset above;
                        // Beta_Download uses the same index offset.
                        foreach (string link in Updater.Beta_DownloadLinks_Direct)
                        {
                            if (link.StartsWith("https://github.com/"))
                            {
                                if (GitHub > 0)
                                {
                                    DownloadLinks_AddressTypes.Add("GitHub" + (string)FindResource("mirror") + GitHub + ")");
                                }
                                else
                                {
                                    DownloadLinks_AddressTypes.Add("GitHub");
                                }
                                GitHub++;
                            }
                            else if (link.StartsWith("https://cdn.discordapp.com/"))
                            {
                                if (Discord_CDN > 0)
                                {
                                    DownloadLinks_AddressTypes.Add("Discord CDN" + (string)FindResource("mirror") + Discord_CDN + ")");
                                }
                                else
                                {
                                    DownloadLinks_AddressTypes.Add("Discord CDN");
                                }
                                Discord_CDN++;
                            }
                            else
                            {
                                if (Unknown > 0)
                                {
                                    DownloadLinks_AddressTypes.Add((string)FindResource("Unknown") + " (" + Unknown + ")");
                                }
                                else
                                {
                                    DownloadLinks_AddressTypes.Add((string)FindResource("Unknown"));
                                }
                                Unknown++;
                            }
                        }

                        Beta_Download_Links.ItemsSource = DownloadLinks_AddressTypes;
                        Beta_Download_Links.SelectedIndex = 0;
                    }


                    Beta.Visibility = Visibility.Visible;
                    Beta_NoActual.Visibility = Visibility.Collapsed;
                }
                else
                {
                    Actual.Text = (string)FindResource("ActualVersion");
                    Beta.Visibility = Visibility.Collapsed;
                    Beta_NoActual.Visibility = Visibility.Visible;
                }



                // Marks which online release the running build is by comparing build number
                // descriptions. Stable is tested first, so if both releases share a build number
                // only the stable marker shows; when neither matches, the Current panel stays
                // visible.
                if (AppInfo.CurrentInfo.BuildNumberDescription == Updater.Stable.BuildNumberDescription)
                {
                    Current.Visibility = Visibility.Collapsed;
                    Beta_IsCurrent.Visibility = Visibility.Collapsed;
                    Stable_IsCurrent.Visibility = Visibility.Visible;
                }
                else if (AppInfo.CurrentInfo.BuildNumberDescription == Updater.Beta.BuildNumberDescription)
                {
                    Current.Visibility = Visibility.Collapsed;
                    Stable_IsCurrent.Visibility = Visibility.Collapsed;
                    Beta_IsCurrent.Visibility = Visibility.Visible;
                }
                else
                {
                    Current.Visibility = Visibility.Visible;
                    Stable_IsCurrent.Visibility = Visibility.Collapsed;
                    Beta_IsCurrent.Visibility = Visibility.Collapsed;
                }



                UpdateInformation_Available();
            }
            else
            {
                UpdateInformation_Unavailable();
            }
        }

        /// <summary>
        /// Closes the changelog window held in WindowMenager.SettingsPages before opening one for
        /// the stable link, so this path keeps at most one such window.
        /// </summary>
        private void Stable_Changelog_Open(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.OnlineChangelog != null)
            {
                WindowMenager.SettingsPages.OnlineChangelog.Close();
            }
            WindowMenager.SettingsPages.OnlineChangelog = new OnlineChangelog(Updater.Stable_ChangelogLink);
            WindowMenager.SettingsPages.OnlineChangelog.Show();
        }

        /// <summary>
        /// Same as Stable_Changelog_Open, with the beta changelog link.
        /// </summary>
        private void Beta_Changelog_Open(object sender, RoutedEventArgs e)
        {
            if (WindowMenager.SettingsPages.OnlineChangelog != null)
            {
                WindowMenager.SettingsPages.OnlineChangelog.Close();
            }
            WindowMenager.SettingsPages.OnlineChangelog = new OnlineChangelog(Updater.Beta_ChangelogLink);
            WindowMenager.SettingsPages.OnlineChangelog.Show();
        }


        private void Stable_Download(object sender, RoutedEventArgs e)
        {
            // The stable button doubles as cancel: a click during a stable download cancels it and
            // starts nothing.
            if (CurrentBeta == false)
            {
                Download_Chancel();
            }
            else
            {
                try
                {
                    // A running beta download is cancelled first; Download_Chancel blocks until
                    // Download_Completed has freed the shared state.
                    if (Download_Current != null)
                    {
                        Download_Chancel();
                    }

                    string Link;

                    // Picker items 0 (Auto) and 1 both map to link 0, and item i maps to link i −
                    // 1.
                    if (Stable_Download_Links.SelectedIndex == 0)
                    {
                        Link = Updater.Stable_DownloadLinks_Direct[0];
                    }
                    else
                    {
                        Link = Updater.Stable_DownloadLinks_Direct[Stable_Download_Links.SelectedIndex - 1];
                    }


                    // The worker thread only creates the client, hooks the events and starts the
                    // asynchronous download, then ends; progress and completion arrive later
                    // through the handlers, which use the Dispatcher for UI work. The file name is
                    // built from the stable full version and is relative to the current directory.
                    Downloader = new Thread(() =>
                    {
                        WebClient = new WebClient();
                        WebClient.DownloadProgressChanged += Download_Progress_Changed;
                        WebClient.DownloadFileCompleted += Download_Completed;

                        Download_Current = "GalviVik v" + Updater.Stable.FullVersion + ".exe";
                        CurrentBeta = false;
                        WebClient.DownloadFileAsync(new Uri(Link), Download_Current);
                    });
                    Downloader.Start();

                    // The button reads as the cancel action until Download_Completed restores it.
                    Stable_Download_Button.Content = (string)FindResource("Chancel");
                    Download_Progress.Visibility = Visibility.Visible;
                }
                catch
                {
                    // Covers link selection and thread start on this thread; the code inside the
                    // lambda runs on the worker thread, outside this try.
                    MessageBox.Show((string)FindResource("UnknownDownloadingError"));
                }
            }
        }

        private void Beta_Download(object sender, RoutedEventArgs e)
        {
            // Mirror of Stable_Download for the beta channel: a click during a beta download
            // cancels it; otherwise any stable download is cancelled and a beta download starts.
            if (CurrentBeta == true)
            {
                Download_Chancel();
            }
            else
            {
                try
                {
                    if (Download_Current != null)
                    {
                        Download_Chancel();
                    }

                    string Link;

                    if (Beta_Download_Links.SelectedIndex == 0)
                    {
                        Link = Updater.Beta_DownloadLinks_Direct[0];
                    }
                    else
                    {
                        Link = Updater.Beta_DownloadLinks_Direct[Beta_Download_Links.SelectedIndex - 1];
                    }


                    Downloader = new Thread(() =>
                    {
                        WebClient = new WebClient();
                        WebClient.DownloadProgressChanged += Download_Progress_Changed;
                        WebClient.DownloadFileCompleted += Download_Completed;

                        Download_Current = "GalviVik v" + Updater.Beta.FullVersion + ".exe";
                        CurrentBeta = true;
                        WebClient.DownloadFileAsync(new Uri(Link), Download_Current);
                    });
                    Downloader.Start();

                    Beta_Download_Button.Content = (string)FindResource("Chancel");
                    Download_Progress.Visibility = Visibility.Visible;
                }
                catch
                {
                    MessageBox.Show((string)FindResource("UnknownDownloadingError"));
                }
            }
        }


        /// <summary>
        /// Shows the online panels and clears any error text left by an earlier failed check.
        /// </summary>
        void UpdateInformation_Available()
        {
            Actual.Visibility = Visibility.Visible;
            OnlineInformation_Unavailable.Visibility = Visibility.Collapsed;
            OnlineInformation.Visibility = Visibility.Visible;
            OnlineInformation_Unavailable_Code.Text = "";
        }
        void UpdateInformation_Unavailable()
        {
            Actual.Visibility = Visibility.Collapsed;
            OnlineInformation.Visibility = Visibility.Collapsed;
            OnlineInformation_Unavailable.Visibility = Visibility.Visible;
            // Updater.OnlineInformation has three states here: null shows the UnknownError text
            // and false shows the NoCorrectData text.
            if (Updater.OnlineInformation == null)
            {
                OnlineInformation_Unavailable_Code.Text = (string)FindResource("UnknownError");
            }
            else
            {
                OnlineInformation_Unavailable_Code.Text = (string)FindResource("NoCorrectData");
            }
        }
        private void OnlineInformation_CheckNow(object sender, RoutedEventArgs e)
        {
            // Asks Updater to fetch the latest release info. On success the panels are redrawn;
            // otherwise the unavailable view shows the message chosen from
            // Updater.OnlineInformation.
            if (Updater.DownloadLatestInfo("https://updates.example/GalviVik/main/LatestVersion.v1?raw=true") == true)
            {
                UpdateIndicators();
            }
            else
            {
                UpdateInformation_Unavailable();
            }
        }

        /// <summary>
        /// Runs on the thread that raises the WebClient events, not the UI thread, so the progress
        /// bar and the logging setting are reached through Dispatcher.Invoke.
        /// </summary>
        void Download_Progress_Changed(object sender, DownloadProgressChangedEventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                // Scales received/total to thousandths, e.g. 250 000 of 1 000 000 bytes gives 250;
                // the cast to double keeps the long division from truncating to 0.
                double Progress = (double)e.BytesReceived / e.TotalBytesToReceive * 1000.0;
                return Download_Progress.Value = Progress;
            });

            Dispatcher.Invoke(() =>
            {
                if (Configuration.Debug.AdvancedLogging == true)
                {
                    // Per-chunk log lines are written only when advanced logging is on.
                    Log.TryAddMessage("'" + Download_Current + "' - recived " + e.BytesReceived + @"/" + e.TotalBytesToReceive, 3);
                }
            });
        }

        /// <summary>
        /// Called on the UI thread while a download is running. It clears the flag, requests
        /// cancellation and spins until Download_Completed sets Chanceld, so by the time it returns
        /// the partial file is deleted and Download_Current and CurrentBeta are null.
        /// </summary>
        void Download_Chancel()
        {
            Dispatcher.Invoke(() =>
            {
                // This Invoke runs inline, because the caller is already the UI thread.
                Log.TryAddMessage("Cancelling '" + Download_Current + "'...", 27);
            });
            Chanceld = false;
            WebClient.CancelAsync();
            while (Chanceld != true) { /* WAIT UNTIL DOWNLOAD WILL BE CHANCELLED */ }

        }

        /// <summary>
        /// Raised once per download, on cancel, error or success. It clears the shared state and
        /// sets Chanceld in every branch before it waits on the UI thread, then hides the progress
        /// bar and restores the button of the channel that finished.
        /// </summary>
        void Download_Completed(object sender, AsyncCompletedEventArgs e)
        {
            // This download's own state, freed before Chanceld lets a next download start
            string Completed = Download_Current;
            bool? CompletedBeta = CurrentBeta;
            CurrentBeta = null;
            Download_Current = null;
            if (e.Cancelled == true)
            {
                // A cancelled download leaves a partial file, so it is deleted; the name comes
                // from the local copy because Download_Current is already null.
                File.Delete(Completed);
                // Set before the Dispatcher call below, because Download_Chancel may be spinning
                // on the UI thread and would otherwise block that Invoke.
                Chanceld = true;
                Dispatcher.Invoke(() =>
                {
                    Log.TryAddMessage("'" + Completed + "' Cancelled.", 27);
                });
            }
            else if (e.Error != null)
            {
                File.Delete(Completed);
                Chanceld = true;
                // The message text is fetched on the UI thread, since FindResource belongs to the
                // page; the box itself is shown from the event thread.
                MessageBox.Show(Dispatcher.Invoke(() => (string)FindResource("UnknownDownloadingError")));
            }
            else
            {
                // Setting it on success as well releases a Download_Chancel whose cancel request
                // came too late to stop the download.
                Chanceld = true;
                Dispatcher.Invoke(() =>
                {
                    Log.TryAddMessage("'" + Completed + "' Completed.", 27);
                });
                MessageBox.Show(Dispatcher.Invoke(() => (string)FindResource("DownloadCompleted")));
            }
            // Hides and zeroes the progress bar however the download ended.
            Dispatcher.Invoke(() =>
            {
                Download_Progress.Visibility = Visibility.Collapsed;
                Download_Progress.Value = 0;
            });

            // Uses the captured channel because CurrentBeta was cleared above; any value other
            // than true restores the stable button.
            if (CompletedBeta == true)
            {
                Dispatcher.Invoke(() =>
                {
                    return Beta_Download_Button.Content = (string)FindResource("Download");
                });
            }
            else
            {
                Dispatcher.Invoke(() =>
                {
                    return Stable_Download_Button.Content = (string)FindResource("Download");
                });
            }
        }
    }
}
