/*
 * Tests the grid's context menu, the Clear button and the two save buttons on rows put straight
 * into DataGridView1, with no check run. OpenWithResults gives each URL a six-cell row. A URL
 * containing dead is Not Live, with empty anchors and dashes. Any other URL is Live, with anchor
 * text that holds quotes and a comma, which the CSV test expects escaped. The save tests delete
 * their file first, so only what the form writes is read back.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BacklinkChecker.Tests
{
    public class GridTests
    {
        private static Form1 OpenWithResults(params string[] urls)
        {
            Form1 form = Ui.Open();
            foreach (string url in urls)
            {
                bool live = !url.Contains("dead");
                form.DataGridView1.Rows.Add(url, live ? "Live" : "Not Live", live ? "Say \"hi\", then go" : string.Empty, live ? "2" : "-", live ? "1" : "-", live ? "1" : "-");
            }

            return form;
        }

        [Fact]
        public void DeleteRow_RemovesTheSelectedCellsRowOrTheSelectedRow()
        {
            using (Form1 form = OpenWithResults("http://a/", "http://b/", "http://c/", "http://d/"))
            {
                form.DataGridView1.ClearSelection();
                form.DataGridView1.Rows[1].Cells[0].Selected = true;
                form.DataGridView1.Rows[1].Cells[1].Selected = true;
                form.DataGridView1.Rows[2].Cells[0].Selected = true;
                form.DataGridView1.Rows[2].Cells[1].Selected = true;
                // A right-button release on column 1 of row 1 is sent through OnCellMouseUp by
                // reflection; the next assertion shows that this makes the form attach
                // ContextMenuStrip1 to the grid.
                typeof(DataGridView).GetMethod("OnCellMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.DataGridView1, new object[] { new DataGridViewCellMouseEventArgs(1, 1, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                Assert.Same(form.ContextMenuStrip1, form.DataGridView1.ContextMenuStrip);
                // Cells, not whole rows, are selected in rows 1 and 2, and both rows go, leaving a
                // and d.
                form.DeleteRowToolStripMenuItem.PerformClick();
                Assert.Equal(new[] { "http://a/", "http://d/" }, Ui.Urls(form));

                form.DataGridView1.ClearSelection();
                // With a whole row selected instead, that row, now d, is the one removed.
                form.DataGridView1.Rows[1].Selected = true;
                form.DeleteRowToolStripMenuItem.PerformClick();
                Assert.Equal(new[] { "http://a/" }, Ui.Urls(form));
            }
        }

        [Fact]
        public void RemoveDuplicates_KeepsTheFirstOfEachUrlInOrder()
        {
            using (Form1 form = OpenWithResults("http://a/", "http://b/", "http://a/", "http://dead/", "http://b/"))
            {
                form.RemoveDuplicatesToolStripMenuItem.PerformClick();
                // The first copy of each URL keeps its place and later copies are dropped.
                Assert.Equal(new[] { "http://a/", "http://b/", "http://dead/" }, Ui.Urls(form));
                // The dead row keeps its Not Live cell, which shows whole rows are kept and not
                // just their URLs.
                Assert.Equal("Not Live", form.DataGridView1.Rows[2].Cells[1].Value);
            }
        }

        [Fact]
        public void Copy_PutsTheSelectedCellsOnTheClipboard()
        {
            using (Form1 form = OpenWithResults("http://a/", "http://b/"))
            {
                form.DataGridView1.ClearSelection();
                form.DataGridView1.Rows[1].Cells[0].Selected = true;
                form.DataGridView1.Rows[1].Cells[1].Selected = true;
                form.CopyToolStripMenuItem.PerformClick();
                // The two selected cells come out tab-separated in column order; Trim drops any
                // line end around the copied text.
                Assert.Equal("http://b/\tLive", Clipboard.GetText().Trim());
            }
        }

        [Fact]
        public void Clear_EmptiesTheGrid()
        {
            using (Form1 form = OpenWithResults("http://a/", "http://b/"))
            {
                form.btnclear.PerformClick();
                Assert.Empty(Ui.Urls(form));
            }
        }

        [Fact]
        public void SaveAll_WritesTheSummaryAndEachResult()
        {
            string file = Path.Combine(Ui.Folder, "all.csv");
            File.Delete(file);
            using (Form1 form = OpenWithResults("http://a/", "http://dead/"))
            using (new Dialogs("OK", form.svfldlg, file))
            {
                form.btnsave.PerformClick();
                // Every field is quoted and inner quotes are doubled, each line is padded to six
                // fields, and 50% is one live page out of two; the last line is all empty fields.
                Assert.Equal(new[]
                {
                    "\"Total Links Checked:\",\"Total Live Links:\",\"Footprint Suggestions::\",\"Total Anchors to Live Links:\",\"\",\"\"",
                    "\"2\",\"1\",\"50%\",\"2\",\"\",\"\"",
                    "\"URL\",\"Website\",\"Backlink\",\"Count\",\"\",\"\"",
                    "\"http://a/\",\"Live\",\"Say \"\"hi\"\", then go\",\"2\",\"1\",\"1\"",
                    "\"http://dead/\",\"Not Live\",\"\",\"-\",\"-\",\"-\"",
                    "\"\",\"\",\"\",\"\",\"\",\"\"",
                }, File.ReadAllLines(file));
                // Saving leaves the grid as it was.
                Assert.Equal(new[] { "http://a/", "http://dead/" }, Ui.Urls(form));
            }
        }

        [Fact]
        public void SaveLiveLinks_WritesOnlyTheLivePages()
        {
            string file = Path.Combine(Ui.Folder, "live.txt");
            File.Delete(file);
            using (Form1 form = OpenWithResults("http://a/", "http://dead/", "http://c/"))
            using (new Dialogs("OK", form.svfldlg, file))
            {
                form.btnsavesuccesses.PerformClick();
                // Only the Live rows' URLs are written, one per line, with no header.
                Assert.Equal(new[] { "http://a/", "http://c/" }, File.ReadAllLines(file));
            }
        }
    }
}
