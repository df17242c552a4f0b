using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BacklinkChecker.Tests
{
    // What the tests share: the form as the program opens it, the stand-in site, and a pump.
    internal static class Ui
    {
        internal const int Port = 18080;
        internal static readonly string Site = "http://127.0.0.1:" + Port + "/";
        internal static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "backlinkchecker-site")).FullName;
        private static HttpListener listener;

        internal static Form1 Open()
        {
            if (listener == null)
            {
                listener = global::Site.Program.Start(Port, Folder);
            }

            var form = new Form1();
            form.Show();
            return form;
        }

        // A file in the site's folder holding these lines.
        internal static string Write(string name, params string[] lines)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        // Pumps the form's messages until the condition holds; 20 seconds at most.
        internal static void Until(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static List<string> Urls(Form1 form)
        {
            return form.DataGridView1.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[0].Value).ToList();
        }
    }

    // Answers each message box that opens with the named button (or its only one), and keeps the messages;
    // answers the file dialog given with the file name given.
    internal sealed class Dialogs : IDisposable
    {
        internal readonly List<string> Texts = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        internal Dialogs(string answer, FileDialog fileDialog = null, string fileName = null)
        {
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        (box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer) ?? (Button)box.AcceptButton).PerformClick();
                    }
                    else if (box.GetType().Name == "DialogForm" && fileDialog != null)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileDialog)).Text = fileName;
                        ((Button)box.AcceptButton).PerformClick();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
