/*
 * Handles app startup and unhandled exceptions on the UI dispatcher. Startup runs configuration
 * initialization. A dispatcher exception is always logged first. Two static flags then decide what
 * happens: the exception is left to WPF's default handling, swallowed silently, or reported
 * through ShowError and followed by Shutdown. ShowError reads the debug settings from
 * Configuration. It can write a crash report built from the main configuration and the in-memory
 * log, and it then shows an error box on a separate thread.
 */
using System;
using System.Configuration;
using System.Windows;

namespace GalviVik
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// When false, the dispatcher handler never sets e.Handled, so WPF's default
        /// unhandled-exception behavior applies.
        /// </summary>
        public static bool HandleExceptions = true;
        /// <summary>
        /// Only consulted when HandleExceptions is true. When set, the exception is marked handled
        /// with no report and no shutdown.
        /// </summary>
        public static bool IgnoreExceptions = false;
        private void App_Startup(object sender, StartupEventArgs e)
        {
            Configuration.Initialization();
        }
        private void App_ProcessUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Logged before any flag check, so every dispatcher exception leaves a log entry even
            // when it is ignored.
            Log.TryAddMessage("App got UnhandledException '" + e.Exception.Message + "'. Current handler preferences: 'IgnoreExceptions'='" + IgnoreExceptions + "', 'HandleExceptions'='" + HandleExceptions + "'.", 2);
            if (HandleExceptions)
            {
                if (IgnoreExceptions is false)
                    if(ShowError(e))
                        Shutdown();
                // Marking it handled stops WPF from treating the exception as fatal, so shutdown
                // happens only through the explicit Shutdown call above.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Always returns true, so the dispatcher handler shuts the app down after each call. The
        /// report is written before returning, but the message box is not waited for.
        /// </summary>
        public static bool ShowError(System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (Configuration.Debug.SaveLogOnCrash)
            {
                string LogDirectoryName = "GalviVikCrashReports";
                // The path is relative, so the folder is created under the process's current
                // directory. The timestamp goes down to ten-thousandths of a second, which gives
                // each report its own name.
                string LogFileName = LogDirectoryName + "\\GalviVikCrashReport_" + DateTime.Now.ToString("yyyy.MM.dd_HH-mm-ss-ffff") + ".log.txt";
                try
                {
                    System.IO.Directory.CreateDirectory(LogDirectoryName);
                    System.IO.File.Create(LogFileName).Close();
                }
                catch { }
                
                string[] FormattedMainConfiguration = Configuration.GenerateMainConfiguration();
                // Twenty extra slots hold the fixed header, the configuration heading and the
                // "Log: " marker. For example, a five-line configuration gives FirstLines 25, with
                // configuration at indices 17–21, "Log: " at 24 and log entries from 25. Indices
                // 15, 22 and 23 stay null.
                ushort FirstLines = (ushort)(FormattedMainConfiguration.Length + 20);
                // Added before the array is sized, so Log.Messages.Count already includes it. As
                // the newest entry, it is the first one written in the log section.
                Log.AddMessage("[Last Log message]", LogMessage.MessageTypes.RESERVED1);
                string[] FormattedLog = new string[Log.Messages.Count + FirstLines];

                FormattedLog[0] = @"\\\\\\\\\\\\\\\\\\\\\\ GalviVik crash report ////////////";
                FormattedLog[1] = @"File writed because 'Debug.SaveLogOnCrash' was enabled. GalviVik exception Handler couldn't handle thrown exception. App will closed but with this file saved. Exception Parameters:";
                FormattedLog[2] = @"| 'Full GalviVik Version' = '" + AppInfo.CurrentInfo.FullVersion + "'";
                FormattedLog[3] = @"| 'Full GalviVik Build' = '" + AppInfo.CurrentInfo.FullBuild + "'";
                FormattedLog[4] = @"| 'HandleExceptions' = '" + HandleExceptions + "'";
                FormattedLog[5] = @"| 'IgnoreExceptions' = '" + IgnoreExceptions + "'";
                FormattedLog[6] = @"| 'FolderName' = '" + LogDirectoryName + "'";
                FormattedLog[7] = @"| 'FileName' = '" + LogFileName + "'";
                FormattedLog[8] = @"| 'FirstLines' = '" + FirstLines + "'";
                FormattedLog[9] = @"| 'e.Handled' = '" + e.Handled + "'";
                FormattedLog[10] = @"| 'e.Exception.Source' = '" + e.Exception.Source + "'";
                FormattedLog[11] = @"| 'e.Exception.TargetSite.Name' = '" + e.Exception.TargetSite.Name + "'";
                FormattedLog[12] = @"| 'e.Exception.Message' = '" + e.Exception.Message + "'";
                FormattedLog[13] = @"| 'e.Exception.HResult' = '" + e.Exception.HResult + "'";
                FormattedLog[14] = @"| 'e.Exception.StackTrace' = '" + '\n' + e.Exception.StackTrace + '\n' + "'";
                FormattedLog[16] = @"Used MainConfiguration:";
                for (ushort i = 0; i < FormattedMainConfiguration.Length; i++)
                    FormattedLog[i + 17] = FormattedMainConfiguration[i];
                FormattedLog[FirstLines - 1] = @"Log: ";
                for (ushort i = 0; i < Log.Messages.Count; i++)
                {
                    // Indexes from the end of the list, so entries are written newest first.
                    Log.Message Message = Log.Messages[Log.Messages.Count - 1 - i];
                    FormattedLog[i + FirstLines] = Message.Time + " - " + Message.Type + " - " + Message.Text + " ;";
                }
                // Errors while writing or starting Notepad are swallowed, so the error box is
                // still shown.
                try
                {
                    System.IO.File.WriteAllLines(LogFileName, FormattedLog);

                    if (Configuration.Debug.OpenSavedCrashInfo)
                        System.Diagnostics.Process.Start("notepad.exe", LogFileName);
                }
                catch { }
            }

            // MessageBox.Show blocks only this new thread, so ShowError returns to its caller
            // without waiting for the user to press OK.
            System.Threading.Thread T = new System.Threading.Thread(() =>
            {
                string more_info = "";
                if (Configuration.Debug.SaveLogOnCrash)
                {
                    if (Configuration.Debug.OpenSavedCrashInfo)
                        more_info = "\nCrash Info will opened right now and saved in programms directory.";
                    else
                        more_info = "\nYou can find crash Info in programms directory.";
                }
                MessageBox.Show(
                    "Unhandled exception has occurred application: " +
                    "\n" + e.Exception.Message +
                    "\nApp will closed, sorry" + more_info,
                    "GalviVik Critical Error",
                    MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            });
            T.Start();
            return true;
        }
    }
}
