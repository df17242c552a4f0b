// Stand-in web site, for trying and testing the program on this machine: it serves the files of
// a folder on 127.0.0.1 (pages to check, the update check's version.txt and download, and the
// Header / Footer Add page, www/addon.html) and keeps what a form posts to it in received.txt in
// that folder.
// Usage: mono site.exe PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Site
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("Serving " + args[1] + " on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, string folder)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var thread = new Thread(() => Serve(listener, folder));
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private static void Serve(HttpListener listener, string folder)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                using (var response = context.Response)
                {
                    byte[] content;
                    string path = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (context.Request.HttpMethod == "POST")
                    {
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        File.WriteAllText(Path.Combine(folder, "received.txt"), Uri.UnescapeDataString(body.Replace('+', ' ')));
                        content = Encoding.UTF8.GetBytes("<html><body>Received.</body></html>");
                    }
                    else if (File.Exists(path))
                    {
                        content = File.ReadAllBytes(path);
                    }
                    else
                    {
                        response.StatusCode = 404;
                        content = Encoding.UTF8.GetBytes("Not found");
                    }

                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                }
            }
        }
    }
}
