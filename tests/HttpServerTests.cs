/*
 * Runs HTTPServer on a free loopback port against a temporary working folder that holds
 * Data/live/live.m3u8, a segment live0.ts, the copied WebSeite pages and the file Main.streamFile
 * names, then checks playlists, pages, segments, byte ranges and the favicon over real requests.
 * The server, Main.streamFile and the current directory are process-wide state, which is why the
 * assembly turns off test parallelization and each test gets a fresh folder from the constructor
 * that Dispose removes again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DirectShowHLS;
using DirectShowHLS.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DirectShowHLS.Tests
{
    /// <summary>
    /// HTTPServer on 127.0.0.1, in a working folder of the test's own that holds a stream named "live".
    /// </summary>
    public class HttpServerTests : IDisposable
    {
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string root;

        public HttpServerTests()
        {
            Directory.CreateDirectory(Path.Combine(work, "Data", "live"));
            Directory.CreateDirectory(Path.Combine(work, "WebSeite"));
            foreach (var page in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebSeite")))
                File.Copy(page, Path.Combine(work, "WebSeite", Path.GetFileName(page)));
            File.WriteAllText(Path.Combine(work, "Data", "live", "live.m3u8"), "#EXTM3U\nlive0.ts\n");
            File.WriteAllText(Path.Combine(work, "Data", "live", "live0.ts"), "segment");
            // The server answers the playlist only while this file exists, so creating it here
            // makes the stream count as running.
            Main.streamFile = Path.Combine(work, "Data", "live.log");
            File.WriteAllText(Main.streamFile, "");
            // Set last and before start, since files are looked up relative to the current
            // directory, as the relative paths given to read_File.read_file below show.
            Environment.CurrentDirectory = work;

            root = "http://127.0.0.1:" + FreePort() + "/";
            Assert.True(HTTPServer.start(root));
        }

        public void Dispose()
        {
            // Stopped first, so the server is no longer using the folder when it is removed.
            HTTPServer.stop();
            Main.streamFile = "";
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(work, true);
        }

        /// <summary>
        /// Binding port 0 lets the system pick an unused port; the listener is stopped again so
        /// that the server can bind the same number.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static HttpWebResponse Get(string url, long rangeStart = -1)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 10000;
            request.ReadWriteTimeout = 10000;
            if (rangeStart >= 0) request.AddRange(rangeStart);
            // A WebException that carries a response, such as a 404 or 400, becomes that response
            // so tests can check its status; one without a response, as when nothing listens,
            // still throws.
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
        }

        public static string Body(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }

        [Fact]
        public void PlaylistIsServedWhileN1ExistsAndThe404PageAfter()
        {
            Assert.Equal("#EXTM3U\nlive0.ts\n", Body(Get(root + "live.m3u8")));

            // Removing the stream file makes the same request answer 404 with the error page.
            File.Delete(Main.streamFile);
            var response = Get(root + "live.m3u8");
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Contains("<h1>404</h1>", Body(response));
        }

        [Fact]
        public void LivePageHoldsThePlaylistPath()
        {
            Assert.Contains("src=\"/Data/live/live.m3u8\"", Body(Get(root + "live")));
        }

        [Fact]
        public void SegmentIsServedFromTheStreamFolder()
        {
            Assert.Equal("segment", Body(Get(root + "live0.ts")));

            // Another client may still be reading it.
            using (read_File.read_file("\\Data\\live\\live0.ts"))
                Assert.Equal("segment", Body(Get(root + "live0.ts")));
        }

        [Fact]
        public void FilesAreServedFromTheWorkingFolderOnly()
        {
            Assert.Equal("#EXTM3U\nlive0.ts\n", Body(Get(root + "Data/live/live.m3u8")));

            string outside = Path.Combine(Path.GetTempPath(), Path.GetFileName(work) + "-outside.txt");
            File.WriteAllText(outside, "secret");
            try
            {
                // The relative path climbs out of the working folder, and read_file is expected to
                // give null for it even though the file exists.
                Assert.Null(read_File.read_file("\\..\\" + Path.GetFileName(outside)));
            }
            finally { File.Delete(outside); }
        }

        [Fact]
        public void ByteRangesAreAnsweredWithTheirPart()
        {
            var data = new byte[200000];
            // A fixed seed gives the same 200000 bytes on each run.
            new Random(1).NextBytes(data);
            File.WriteAllBytes(Path.Combine(work, "Data", "live", "big.ts"), data);

            using (var response = Get(root + "big.ts", 500))
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                Assert.Equal(HttpStatusCode.PartialContent, response.StatusCode);
                // The range end is inclusive, so a file of 200000 bytes ends at index 199999.
                Assert.Equal("bytes 500-199999/200000", response.Headers["Content-Range"].Trim());
                Assert.Equal(data.Skip(500), body.ToArray());
            }

            using (var response = Get(root + "big.ts", 0))
                Assert.Equal("bytes 0-199999/200000", response.Headers["Content-Range"].Trim());

            // A start past the end of the file is expected to give 400 Bad Request.
            using (var response = Get(root + "big.ts", 999999))
                Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        }

        [Fact]
        public void FaviconComesFromTheEmbeddedResource()
        {
            using (var response = Get(root + "favicon.ico"))
            using (var body = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(body);
                // These are the first four bytes of the PNG signature, so the icon must be PNG
                // data.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new ArraySegment<byte>(body.ToArray(), 0, 4));
            }
        }
    }
}
