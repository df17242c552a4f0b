/*
 * Tests the second tab's Go button, which sends the addresses from a list file through the
 * addon.html page, and its refusal of a file that does not exist.
 */
using System;
using System.IO;
using Xunit;

namespace BacklinkChecker.Tests
{
    public class HeaderFooterTests
    {
        private static readonly string Received = Path.Combine(Ui.Folder, "received.txt");

        [Fact]
        public void Go_SubmitsTheFilesUrlsThroughThePage()
        {
            // addon.html is copied from the test output folder over any older copy, and
            // received.txt is deleted first so that only this run's post can create it.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "addon.html"), Path.Combine(Ui.Folder, "addon.html"), true);
            File.Delete(Received);
            string list = Ui.Write("toping.txt", "http://one.example/", "not an address", "http://two.example/page");
            using (Form1 form = Ui.Open())
            {
                form.TabControl1.SelectedTab = form.TabPage2;
                form.txtwebsitestoping.Text = list;
                form.btnstart.PerformClick();
                // The entry that is not an address is dropped, and the others reach the page as
                // one urls field, each followed by a bar.
                Assert.Equal("urls=http://one.example/|http://two.example/page|", File.ReadAllText(Received));
            }
        }

        [Fact]
        public void Go_WithAMissingFile_SaysSoAndSendsNothing()
        {
            File.Delete(Received);
            using (Form1 form = Ui.Open())
            using (var boxes = new Dialogs("OK"))
            {
                form.TabControl1.SelectedTab = form.TabPage2;
                form.txtwebsitestoping.Text = Path.Combine(Ui.Folder, "missing.txt");
                form.btnstart.PerformClick();
                Assert.Single(boxes.Texts);
                Assert.StartsWith("File chosen to check could not be found", boxes.Texts[0]);
                Assert.False(File.Exists(Received));
            }
        }
    }
}
