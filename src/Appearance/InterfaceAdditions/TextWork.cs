/*
 * Helpers for digit-only input checks, regex stripping of disallowed characters, and opening a
 * clicked hyperlink's address with Process.Start.
 */
using System.Linq;
using System.Windows.Documents;
using System.Windows;
using System.Text.RegularExpressions;

namespace GalviVik.Appearance.InterfaceAdditions
{
    public class TextWork
    {
        public static bool IsValidInput(string Input, string Contains = "0123456789")
        {
            // Returns true for an empty Input, since All holds vacuously.
            return Input.All(c => Contains.Contains(c));
        }
        public static string GetValidInput(string Input, string Pattern = "[^0-9]")
        {
            return Regex.Replace(Input, Pattern, "");
        }
    }
    public class HyperLinkWork
    {
        public static void OpenBrowserHyperLink(object sender, RoutedEventArgs e)
        {
            // The sender must be a Hyperlink, otherwise the cast throws. The URI string becomes
            // the file name passed to Process.Start.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(((Hyperlink)sender).NavigateUri.ToString()));
            e.Handled = true;
        }
    }
}
