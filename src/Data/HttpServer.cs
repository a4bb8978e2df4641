/*
 * Runs a small HTTP server for the live stream. start opens an HttpListener on one prefix and
 * starts a loop thread that gives each request its own thread, where load_url routes it by path to
 * the player page, the playlist, segment files, other files on disk or a 404 page. All state is
 * static, so one server runs at a time, and stop must be called before start can succeed again.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace DirectShowHLS.Data
{
    public static class HTTPServer
    {
        public static HttpListener listener = null;

        public static string url = "";

        public static bool runServer = false;

        /// <summary>
        /// Reset to zero on each successful start and incremented once per accepted request by the
        /// loop thread.
        /// </summary>
        public static int requestCount = 0;

        private static Thread con = null;

        private static string pageData = "<!DOCTYPE><html lang=\"en\"> " +
              "<head><meta charset=\"utf-8\" />" +
              "<meta name=\"viewport\" content=\"width=device-width\" />" +
              "<title>Powerd by MILARO</title></head>" +
              "<body>{0}</body></html>";

        /// <summary>
        /// Returns false and changes nothing while a listener exists. If adding the prefix or
        /// starting fails, listener is reset to null so a later call can try again.
        /// </summary>
        public static bool start(string _url)
        {
            try
            {
                if (listener == null)
                {
                    url = _url;

                    listener = new HttpListener();
                    listener.Prefixes.Add(url);
                    listener.Start();

                    requestCount = 0;

                    runServer = true;

                    con = new Thread(() =>
                    {
                        HandleIncomingConnections();
                    });

                    con.Start();

                    return true;
                }
            }
            catch (Exception)
            {
                listener = null;
            }

            return false;
        }

        public static bool stop()
        {
            try
            {
                runServer = false;

                try
                {
                    // The loop thread usually sits blocked in GetContext, so clearing runServer
                    // alone would not end it until another request came in.
                    if (con != null) con.Abort();
                }
                catch { }

                try
                {
                    if (listener != null) listener.Stop();
                }
                catch { }

                con = null;
                listener = null;

                return true;
            }
            catch { }
            return false;
        }

        private static void HandleIncomingConnections()
        {
            while (runServer)
            {
                // Blocks until a request arrives; a separate thread per request keeps a long file
                // transfer from delaying the next accept.
                HttpListenerContext ctx = listener.GetContext();
                HttpListenerRequest req = ctx.Request;
                HttpListenerResponse resp = ctx.Response;
                requestCount++;

                Thread handler = new Thread(() =>
                {
                    load_url(req, resp, req.Url.AbsolutePath);
                });

                handler.Start();
            }
        }

        private static void load_url(HttpListenerRequest req, HttpListenerResponse resp, string aurl)
        {
            // Routes are checked in this order: exact paths, then paths ending in .ts, then any
            // other path with a dot, else 404. Exact paths must come first because /live.m3u8 also
            // contains a dot.
            if (aurl == "/favicon.ico")
            {
                ret_file(req, resp, "TalriTra.WebSeite.Content.Logo.png", "favicon", "image/jpeg");
                return;
            }

            if (aurl == "/live.m3u8")
            {
                liveF(req, resp);
                return;
            }

            if (aurl == "/live")
            {
                live(resp);
                return;
            }

            // Segment requests are mapped by file name into the folder named after Main.streamFile
            // without its extension.
            if (aurl.EndsWith(".ts"))
            {
                var d = Path.GetFileNameWithoutExtension(Main.streamFile);
                // For streamFile "cam.mp4" and request "/x/seg3.ts", p is "/Data/cam/seg3.ts":
                // only the file name of the request is kept.
                var p = "/Data/" + d + "/" + Path.GetFileName(aurl);

                ret_file(req, resp, p, d, "application/octet-stream", false);
                return;
            }

            if (aurl.Contains("."))
            {
                string name = Path.GetFileName(aurl);

                // Forward slashes become backslashes, e.g. "/web/app.js" becomes "\web\app.js";
                // read_file joins this to the working directory and refuses anything that resolves
                // outside it.
                ret_file(req, resp, aurl.Replace("/", "\\"), name, "application/octet-stream", false);
                return;
            }

            notf(resp);
        }

        private static void notf(HttpListenerResponse resp)
        {
            ret_page(resp, read_File.read_page("404.html"), HttpStatusCode.NotFound);
        }

        private static void liveF(HttpListenerRequest req, HttpListenerResponse resp)
        {
            // The playlist is served only while the file named by Main.streamFile exists.
            if (!File.Exists(Main.streamFile) || Main.streamFile == "") { notf(resp); return; }

            var d = Path.GetFileNameWithoutExtension(Main.streamFile);
            // The download name is always live.m3u8, whatever the stream's folder is called.
            ret_file(req, resp, "/Data/" + d + "/" + d + ".m3u8", "live.m3u8", "application/octet-stream", false);
        }

        private static void live(HttpListenerResponse resp)
        {
            if (!File.Exists(Main.streamFile) || Main.streamFile == "") { notf(resp); return; }

            var page = read_File.read_page("live.html");
            var d = Path.GetFileNameWithoutExtension(Main.streamFile);
            // The player page's placeholder is replaced with the playlist path, e.g. streamFile
            // "cam.mp4" gives "/Data/cam/cam.m3u8".
            page = page.Replace("@viewbag.url", "/Data/" + d + "/" + d + ".m3u8");

            ret_page(resp, page);
        }

        /// <summary>
        /// Formats body into pageData and sends it as UTF-8 with the given status and exact length;
        /// if anything throws, the connection is aborted instead of closed.
        /// </summary>
        private static void ret_page(HttpListenerResponse resp, string body, HttpStatusCode code = HttpStatusCode.OK)
        {
            try
            {
                byte[] buffer = Encoding.UTF8.GetBytes(string.Format(pageData, body));

                resp.ContentType = "text/html";
                resp.StatusCode = (int)code;
                resp.ContentEncoding = Encoding.UTF8;
                resp.ContentLength64 = buffer.Length;

                resp.OutputStream.Write(buffer, 0, buffer.Length);
                resp.Close();
            }
            catch { resp.Abort(); }
        }

        /// <summary>
        /// Streams content to the client from the start of any Range header. ass picks the
        /// embedded-resource reader over the disk reader; a null stream gets the 404 page.
        /// </summary>
        private static void ret_file(HttpListenerRequest req, HttpListenerResponse resp, string loc, string name, string ftype, bool ass = true)
        {
            Stream fileStream = null;

            try
            {
                fileStream = ass ? read_File.read_ASS(loc) : read_File.read_file(loc);

                if (fileStream == null) { notf(resp); return; }

                long rangeStart = 0;

                string rangeRequest = req.Headers["Range"];

                if (rangeRequest != null)
                {
                    resp.StatusCode = (int)HttpStatusCode.PartialContent;
                    // Only the start is used: "bytes=100-199" splits into "bytes", "100", "199",
                    // so rangeStart is 100 and the reply always runs to the end of the file.
                    rangeStart = Convert.ToInt64(rangeRequest.Split(new Char[] { '=', '-' })[1]);
                    // A start at or past the end, e.g. 1000 for a 1000-byte file, gets status 400
                    // and no body.
                    if (rangeStart < 0 || rangeStart >= fileStream.Length)
                    {
                        resp.StatusCode = (int)HttpStatusCode.BadRequest;
                        resp.StatusDescription = String.Format("Invalid start of range: {0}", rangeStart);
                        resp.Close();
                        fileStream.Close();
                        return;
                    }

                    resp.AddHeader("Content-Range", String.Format(" bytes {0}-{1}/{2}", rangeStart, fileStream.Length - 1, fileStream.Length));
                }

                // The declared length is the bytes left after rangeStart, and chunking is off, so
                // exactly that many bytes must follow.
                resp.ContentLength64 = fileStream.Length - rangeStart;
                resp.SendChunked = false;

                resp.ContentType = ftype;
                resp.AddHeader("Accept-Ranges", "bytes");
                resp.AddHeader("Access-Control-Allow-Origin", "*");
                resp.AddHeader("Content-disposition", "attachment; filename=" + name);
                resp.AddHeader("Content-Length", (fileStream.Length - rangeStart).ToString());
                resp.AddHeader("Connection", "Keep-Alive");
                resp.ContentEncoding = Encoding.UTF8;

                byte[] buffer = new byte[64 * 1024];
                int read;
                using (BinaryWriter bw = new BinaryWriter(resp.OutputStream))
                {
                    fileStream.Seek(rangeStart, SeekOrigin.Begin);
                    while ((read = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        bw.Write(buffer, 0, read);
                        bw.Flush();
                    }

                    bw.Close();
                }
            }
            catch (Exception) { }

            // Runs after success or a swallowed error, ending the response either way; a failure
            // to close an already closed stream is ignored.
            try { resp.OutputStream.Close(); } catch { }
            if (fileStream != null) fileStream.Close();
        }
    }
}
