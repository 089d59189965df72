/*
 * Tests Updater.DownloadLatestInfo against a local HttpListener that answers one request. A
 * well-formed versions info must return true and fill Stable and Beta. A reply with the wrong
 * first line must return false, and an address with no server must return null. OnlineInformation
 * follows each of these results.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GalviVik.Foundation;
using Xunit;

namespace GalviVik.Tests
{
    public class UpdaterTests
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port. The listener is stopped at once, and only the
        /// address is handed on.
        /// </summary>
        static string FreeUri()
        {
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            return "http://127.0.0.1:" + Port + "/";
        }

        /// <summary>
        /// The server task answers exactly one request. The download runs after the task starts,
        /// and Wait then caps the wait for the task at 5 seconds.
        /// </summary>
        static bool? DownloadFrom(string Body)
        {
            string Uri = FreeUri();
            using HttpListener Listener = new HttpListener();
            Listener.Prefixes.Add(Uri);
            Listener.Start();
            Task Serve = Task.Run(() =>
            {
                HttpListenerContext Context = Listener.GetContext();
                byte[] Bytes = Encoding.UTF8.GetBytes(Body);
                Context.Response.OutputStream.Write(Bytes);
                Context.Response.Close();
            });
            bool? Result = Updater.DownloadLatestInfo(Uri + "LatestVersion.v1");
            Serve.Wait(5000);
            return Result;
        }

        /// <summary>
        /// The header and end marker frame two blocks of values. The stable block starts with
        /// major, minor, patch, type, build, then year, month and day, and the beta block follows
        /// the same order. A line joined with │ gives two direct links, and an empty line gives
        /// none.
        /// </summary>
        static string[] Info()
        {
            return new[]
            {
                "GalviVik_LatestVersionsInfo",
                "1", "2", "3", "S", "120", "2026", "01", "15", "", "ABC", "https://a/1│https://a/2", "https://b/1", "1",
                "1", "3", "0", "B", "130", "2026", "02", "20", "https://c/changelog", "DEF", "", "https://e/1",
                "GalviVik_LatestVersionsInfoEnd"
            };
        }

        [Fact]
        public void LatestInfoFillsStableAndBeta()
        {
            Updater.Initialize();
            Assert.True(DownloadFrom(string.Join("\n", Info())));
            Assert.True(Updater.OnlineInformation);
            Assert.Equal("1.2.3", Updater.Stable.ShortVersion);
            Assert.True(Updater.Stable.IsStableVersion);
            Assert.Equal("Build 120", Updater.Stable.BuildNumberDescription);
            // The year, month and day values come back joined as day.month.year, with leading
            // zeros kept as written.
            Assert.Equal("15.01.2026", Updater.Stable.DatePublished);
            Assert.Equal(new[] { "https://a/1", "https://a/2" }, Updater.Stable_DownloadLinks_Direct);
            Assert.True(Updater.IsBetaActual);
            Assert.Equal("1.3.0 Beta (Build 130)", Updater.Beta.FullVersion);
            Assert.False(Updater.Beta.IsStableVersion);
            Assert.Equal("https://c/changelog", Updater.Beta_ChangelogLink);
            Assert.Empty(Updater.Beta_DownloadLinks_Direct); // an empty line holds no link
        }

        [Fact]
        public void WrongInfoGivesFalseAndNoServerGivesNull()
        {
            Updater.Initialize();
            // Only the first line differs from the valid info, and the result must be false, not
            // null.
            Assert.False(DownloadFrom(string.Join("\n", Info().Skip(1).Prepend("Something else"))));
            Assert.False(Updater.OnlineInformation);
            // Nothing listens on a free port, so the download gets no response and must return
            // null, which OnlineInformation must then also hold.
            Assert.Null(Updater.DownloadLatestInfo(FreeUri()));
            Assert.Null(Updater.OnlineInformation);
        }
    }
}
