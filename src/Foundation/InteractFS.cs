/*
 * Reads text either from a resource embedded in this assembly or from a file on disk, and reports
 * file reads through a three-state result instead of an exception.
 */
using System.IO;
using System.Text;

namespace GalviVik
{
    public static class InteractFS
    {
        public static string ReadTextFromEmbededResource(string Name)
        {
            // The name gets the "GalviVik." prefix, so Name "a.txt" opens resource GalviVik.a.txt.
            using (Stream Stream = typeof(InteractFS).Assembly.GetManifestResourceStream("GalviVik." + Name))
            using (StreamReader Reader = new StreamReader(Stream, Encoding.UTF8))
            {
                return Reader.ReadToEnd();
            }
        }
        /// <summary>
        /// Returns false when the file doesn't exist, true after a successful read, and null when
        /// reading throws; Text is empty unless true.
        /// </summary>
        public static bool? TryReadTextFromFile(string FileName, out string Text)
        {
            Text = "";
            if (!File.Exists(FileName))
            {
                return false;
            }
            try
            {
                Text = File.ReadAllText(FileName);
                return true;
            }
            catch
            {
                return null;
            }
        }
    }
}
