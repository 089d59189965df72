/*
 * Holds static details of the latest stable and beta releases and carries a file-replacement
 * update across restarts. Initialize resets the version fields to placeholders; DownloadLatestInfo
 * then fills Stable and Beta from a 27-line text fetched from a URI and records the outcome in
 * OnlineInformation. CheckForUpdateProcess reads a local step file at startup, moves or deletes
 * files according to its first character, and tells the caller whether to restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;

namespace GalviVik.Foundation
{
    class Updater // Нереализованный функционал обновления продукта
    {
        public static AppVersionInfo? Stable;
        public static AppVersionInfo? Beta;
        /// <summary>
        /// True after a well-formed download, false after a reset or a failed marker check, and
        /// null when fetching or parsing threw.
        /// </summary>
        public static bool? OnlineInformation;
        public static bool IsBetaActual = false;
        public static string Stable_ChangelogLink;
        public static string Stable_Hash;
        public static string Beta_ChangelogLink;
        public static string Beta_Hash;
        /// <summary>
        /// Null until a successful download.
        /// </summary>
        public static List<string>? Stable_DownloadLinks_Direct;
        public static List<string>? Stable_DownloadLinks_HandOnly;
        public static List<string>? Beta_DownloadLinks_Direct;
        public static List<string>? Beta_DownloadLinks_HandOnly;
        public static WebClient? WebClient;

        /// <summary>
        /// Must run before DownloadLatestInfo, which writes into the Stable and Beta objects made
        /// here; if they are null, its first assignment throws and it returns null.
        /// </summary>
        public static void Initialize()
        {
            ResetData(); // Отчистка переменных.
        }
        public static void ResetData() // Функция переустановки данных (например перед загрузкой новых).
        {
            OnlineInformation = false;

            Stable = new();
            Stable.FullVersion = "[Unknown]";
            Stable.ShortVersion = "[Unknown]";
            Stable.VersionTypeDescription = "[Unknown]";
            Stable.FullBuild = "[Unknown]";
            Stable.BuildNumberDescription = "[Unknown]";
            Stable.DatePublished = "[Unknown]";
            Stable_ChangelogLink = "";
            Stable_Hash = "";
            Stable_DownloadLinks_Direct = null;
            Stable_DownloadLinks_HandOnly = null;

            IsBetaActual = false;
            Beta = new();
            Beta.FullVersion = "[Unknown]";
            Beta.ShortVersion = "[Unknown]";
            Beta.VersionTypeDescription = "[Unknown]";
            Beta.FullBuild = "[Unknown]";
            Beta.BuildNumberDescription = "[Unknown]";

            Beta.DatePublished = "[Unknown]";
            Beta_ChangelogLink = "";
            Beta_Hash = "";
            Beta_DownloadLinks_Direct = null;
            Beta_DownloadLinks_HandOnly = null;
        }
        public static bool CheckForUpdateProcess(string FileName = "GalviVik_UpdateProcess.cfg") // Нужно вызвать при загрузке приложения, если результат = истинный, то приложение нужно перезапустить, чтобы переменные относились к новой версии, а не к обновляемой.
        {
            try
            {
                try
                {
                    if (File.Exists(FileName))
                    {
                        // The array is named File, so the System.IO.File class has to be written
                        // out in full inside this block.
                        string[] File = System.IO.File.ReadAllLines(FileName);
                        // An empty file or empty first line, a missing path entry, or a failed
                        // move throws and ends in the inner catch with false.
                        switch (File[0][0])
                        {
                            case '1': // Исполняемый файл ожидает заменённого файла, который будет скачан отдельным обновлятелем.
                                {
                                    // Moves the path in entry 1 to entry 2.
                                    System.IO.File.Move(File[1], File[2]);
                                    return true;
                                }
                            case '2': // Исполняемый файл подменил исполняемый файл на временный с обновлятелем и должен переименовать временный файл обновлятеля в исполняемый.
                                {
                                    // Moves entry 3 onto entry 1's path.
                                    System.IO.File.Move(File[3], File[1]);
                                    return true;
                                }
                            case '3': // Исполняемфй файл обновился и должен удалить файл обновлятеля.
                                {
                                    // Deletes entry 2; no restart is needed.
                                    System.IO.File.Delete(File[2]);
                                    return false;
                                }
                            default: { break; }
                        }
                    }
                    return false; // Файл не найден.
                }
                catch
                {
                    MessageBox.Show("Update error 2! \nUnable to check update process status from file 'GalviVik_UpdateProcess.cfg'. \n This error isn't critical and you can continue use app. ");
                    return false; // Файл не удалось проверить.
                }
            }
            catch
            {
                // The inner catch takes every exception from the checks, so this branch runs only
                // if the first message box itself throws.
                MessageBox.Show("Update error 1! \nUnknown error while checking update process status. \nThis error isn't critical and you can continue use app. ");
                return false;
            }
            // Функция определения был ли перезапуск.
        }
        public static bool? DownloadLatestInfo(string Uri) // Возможность установки ссылки.
        {
            try
            {
                WebClient = new System.Net.WebClient();
                using System.IO.StreamReader Reader = new System.IO.StreamReader(WebClient.OpenRead(Uri));
                string[] HTML = Reader.ReadToEnd().Split('\n');

                // More than 26 lines makes index 26 readable. Lines after the end marker are
                // ignored, and nothing is assigned unless both markers match.
                if (HTML != null)
                    if (HTML.Length > 26)
                        if (HTML[0] == "GalviVik_LatestVersionsInfo")
                            if (HTML[26] == "GalviVik_LatestVersionsInfoEnd")
                            {
                                var GalviVik_VersionCode_Stable = AppInfo.GenerateVersions(HTML[1], HTML[2], HTML[3], HTML[4], HTML[5]);
                                Stable.FullVersion = GalviVik_VersionCode_Stable.Item1;
                                Stable.ShortVersion = GalviVik_VersionCode_Stable.Item2;
                                Stable.VersionTypeDescription = GalviVik_VersionCode_Stable.Item3;
                                Stable.BuildNumberDescription = GalviVik_VersionCode_Stable.Item4;
                                Stable.IsStableVersion = GalviVik_VersionCode_Stable.Item5;
                                Stable.DatePublished = AppInfo.GenerateDatePublished(HTML[6], HTML[7], HTML[8]);
                                Stable_ChangelogLink = HTML[9];
                                Stable_Hash = HTML[10];
                                Stable_DownloadLinks_Direct = HTML[11].Split('│', StringSplitOptions.RemoveEmptyEntries).ToList();
                                // Links are split on '│'. Without RemoveEmptyEntries, an empty
                                // line gives a list holding one empty string, where the Direct
                                // list would be empty.
                                Stable_DownloadLinks_HandOnly = HTML[12].Split('│').ToList();
                                IsBetaActual = Converters.StringToBool(HTML[13], false);
                                var GalviVik_VersionCode_Beta = AppInfo.GenerateVersions(HTML[14], HTML[15], HTML[16], HTML[17], HTML[18]);
                                Beta.FullVersion = GalviVik_VersionCode_Beta.Item1;
                                Beta.ShortVersion = GalviVik_VersionCode_Beta.Item2;
                                Beta.VersionTypeDescription = GalviVik_VersionCode_Beta.Item3;
                                Beta.BuildNumberDescription = GalviVik_VersionCode_Beta.Item4;
                                Beta.IsStableVersion = GalviVik_VersionCode_Beta.Item5;
                                Beta.DatePublished = AppInfo.GenerateDatePublished(HTML[19], HTML[20], HTML[21]);
                                Beta_ChangelogLink = HTML[22];
                                Beta_Hash = HTML[23];
                                Beta_DownloadLinks_Direct = HTML[24].Split('│', StringSplitOptions.RemoveEmptyEntries).ToList();
                                Beta_DownloadLinks_HandOnly = HTML[25].Split('│').ToList();
                                OnlineInformation = true;
                                return true;
                            }
                OnlineInformation = false;
                return false;
            }
            catch
            {
                // Fields assigned before the exception keep their new values.
                OnlineInformation = null;
                return null;
            }
        }
    }
}
