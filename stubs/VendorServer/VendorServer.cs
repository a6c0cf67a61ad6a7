// Stand-in for the vendor's web server, which cannot be had here. It answers the two requests the
// program makes: the update check gets the newest version the server was started with for the
// product code (empty for an unknown code), and online registration is always refused.
//
//   mono VendorServer.exe PORT PRODUCT=VERSION...
//   for example: mono VendorServer.exe 8088 UltimateRawPhotoConverter=1.1.0
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace VendorServer
{
    public static class Server
    {
        /// <summary>
        /// Serves http://localhost:port/ on a background thread until the listener is stopped.
        /// </summary>
        /// <param name="newest">Newest version by product code; later changes to it are served too.</param>
        public static HttpListener Start(int port, IDictionary<string, string> newest)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        Answer(listener.GetContext(), newest);
                    }
                    catch (Exception)
                    {
                    }
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, IDictionary<string, string> newest)
        {
            string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
            string answer = null;
            if (path == "/home/checkforupdates")
            {
                string code = context.Request.QueryString["code"] ?? "";
                if (!newest.TryGetValue(code, out answer)) answer = "";
            }
            else if (path.EndsWith("/home/onlineregistration"))
            {
                answer = "REFUSED: the e-mail and online code are not registered";
            }
            if (answer == null) context.Response.StatusCode = 404;
            byte[] body = Encoding.UTF8.GetBytes(answer ?? "Not found");
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        static void Main(string[] args)
        {
            Dictionary<string, string> newest = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < args.Length; i++)
            {
                string[] pair = args[i].Split('=');
                newest[pair[0]] = pair[1];
            }
            Start(int.Parse(args[0]), newest);
            Console.WriteLine("Vendor server stand-in on http://localhost:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
