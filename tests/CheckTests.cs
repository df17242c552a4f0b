/*
 * Drives the form's Check button end to end, reading results from the grid, the status label and
 * the button caption. Each test fills the backlink and list-file boxes and clicks Check. Because
 * the button reads Stop while the check runs in the background, the tests wait for the run to end
 * before asserting. One test uses a local listener that never answers to show that Stop ends the
 * run. The last test shows that bad input is refused with a message box before any row is added.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BacklinkChecker.Tests
{
    public class CheckTests
    {
        private const string Backlink = "http://backlink.example/";

        [Fact]
        public void Check_FindsTheBacklinkOnEachPage()
        {
            // The live page is cut off inside a link's tag.
            Ui.Write("live.html", "<html><body><a href=\"http://other.example/\">Other</a>", "<a href=\"" + Backlink + "\">One</a> <a href=\"" + Backlink + "\" rel=\"nofollow\">Two</a> <a href=\"http://cut.example/\"");
            Ui.Write("dead.html", "<html><body><a href=\"http://other.example/\">Other</a></body></html>");
            // The third entry has no scheme, and only two rows are expected at the end, so it is
            // never checked.
            string list = Ui.Write("sites.txt", Ui.Site + "live.html", Ui.Site + "dead.html", "www.example.com/no-scheme");
            using (var form = Ui.Open())
            {
                form.txtbacklink.Text = Backlink;
                form.txtwebsites.Text = list;
                // Setting Value from code does not raise TrackBar's Scroll event, so OnScroll is
                // invoked by reflection to let the form take the count of 2 as if the user had
                // dragged the bar.
                form.threadnobar.Value = 2;
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.threadnobar, new object[] { System.EventArgs.Empty });
                form.btncheck.PerformClick();
                // The button reads Stop straight after the click, which shows the run goes on in
                // the background and the same button now ends it.
                Assert.Equal("Stop", form.btncheck.Text);
                Ui.Until(() => form.btncheck.Text == "Check" && Ui.Urls(form).Count == 2);

                Assert.Equal(2, Ui.Urls(form).Count);
                DataGridViewRow live = form.DataGridView1.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == Ui.Site + "live.html");
                // The two anchors are joined with two spaces, a colon and two spaces, in page
                // order; the figures 2, 1 and 1 go with one plain and one nofollow backlink.
                Assert.Equal(new object[] { "Live", "One  :  Two", "2", "1", "1" }, new[] { live.Cells[1].Value, live.Cells[2].Value, live.Cells[3].Value, live.Cells[4].Value, live.Cells[5].Value });
                DataGridViewRow dead = form.DataGridView1.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == Ui.Site + "dead.html");
                // The dead page has no backlink, so it shows Not Live and a dash in each figure
                // column.
                Assert.Equal(new object[] { "Not Live", "-", "-", "-" }, new[] { dead.Cells[1].Value, dead.Cells[3].Value, dead.Cells[4].Value, dead.Cells[5].Value });
                Assert.Equal("100%", form.ToolStripStatusLabel1.Text);
            }
        }

        [Fact]
        public void Check_FinishesManyPagesOnOneHost()
        {
            Ui.Write("page.html", "<a href=\"" + Backlink + "\">Here</a>");
            // missing.html is not on the site and sits in the middle of the list, so the rows must
            // still follow list order while that page alone fails.
            string list = Ui.Write("many.txt", Ui.Site + "page.html?1", Ui.Site + "page.html?2", Ui.Site + "missing.html", Ui.Site + "page.html?3", Ui.Site + "page.html?4");
            using (var form = Ui.Open())
            {
                form.txtbacklink.Text = Backlink;
                form.txtwebsites.Text = list;
                // No thread count is set here, so the form's default is used.
                form.btncheck.PerformClick();
                Ui.Until(() => form.btncheck.Text == "Check");
                Assert.Equal(new[] { "page.html?1", "page.html?2", "missing.html", "page.html?3", "page.html?4" }.Select(n => Ui.Site + n), Ui.Urls(form));
                Assert.Equal("Not Live", form.DataGridView1.Rows[2].Cells[1].Value);
            }
        }

        [Fact]
        public void Stop_EndsTheRunAndLeavesPagesUnchecked()
        {
            // A server that takes the connections and never answers.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            string page = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/";
            string list = Ui.Write("slow.txt", page + "1", page + "2", page + "3");
            using (var form = Ui.Open())
            {
                form.txtbacklink.Text = Backlink;
                form.txtwebsites.Text = list;
                form.btncheck.PerformClick();
                // AcceptTcpClient blocks until the form asks for the first page, so Stop is
                // clicked while that request hangs.
                TcpClient first = silent.AcceptTcpClient();
                form.btncheck.PerformClick();
                // The caption turns back to Check at once, before the hanging request has ended.
                Assert.Equal("Check", form.btncheck.Text);

                // The page fails, is asked for once more without a proxy, and fails again.
                first.Close();
                silent.AcceptTcpClient().Close();
                // The caption has already turned back, so the end of the run is awaited through
                // Timer1 instead.
                Ui.Until(() => !form.Timer1.Enabled);
                // No connection is waiting, so pages 2 and 3 were never requested after Stop.
                Assert.False(silent.Pending());
                Assert.Equal(new[] { page + "1" }, Ui.Urls(form));
                // The page that failed still gets its row, marked Not Live.
                Assert.Equal("Not Live", form.DataGridView1.Rows[0].Cells[1].Value);
                Assert.Equal("Check", form.btncheck.Text);
            }

            silent.Stop();
        }

        [Fact]
        public void Check_RefusesABadBacklinkAMissingFileAndAFileWithoutUrls()
        {
            string noUrls = Ui.Write("nourls.txt", "www.example.com/page");
            using (var form = Ui.Open())
            using (var boxes = new Dialogs("OK"))
            {
                // The backlink has no scheme, so it is refused first; each later click fixes one
                // fault to reach the next message.
                form.txtbacklink.Text = "backlink.example";
                form.txtwebsites.Text = noUrls;
                form.btncheck.PerformClick();
                form.txtbacklink.Text = Backlink;
                form.txtwebsites.Text = noUrls + ".missing";
                form.btncheck.PerformClick();
                form.txtwebsites.Text = noUrls;
                form.btncheck.PerformClick();

                // One message box comes per click, in order, and none of the clicks adds a row or
                // leaves a run going.
                Assert.Equal(3, boxes.Texts.Count);
                Assert.StartsWith("Backlink entered is incorrect.", boxes.Texts[0]);
                Assert.StartsWith("File chosen to check could not be found", boxes.Texts[1]);
                Assert.StartsWith("URLs in the file selected do not appear to be valid", boxes.Texts[2]);
                Assert.Empty(Ui.Urls(form));
                Assert.Equal("Check", form.btncheck.Text);
            }
        }
    }
}
