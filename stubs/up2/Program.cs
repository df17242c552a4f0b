// Stand-in for up2.exe, the separate updater program that the update check starts: it downloads
// the address given as its argument into its own folder, under that address's file name.
using System;
using System.IO;
using System.Net;

namespace Up2
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string name = Path.GetFileName(new Uri(args[0]).LocalPath);
            using (var client = new WebClient())
            {
                client.DownloadFile(args[0], Path.Combine(folder, name));
            }
        }
    }
}
