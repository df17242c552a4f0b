using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace BacklinkChecker
{
    public partial class Form1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// The Load handler and the URL list are set up before InitializeComponent.
        /// InitializeComponent assigns every control through the property setters below, and those
        /// setters are what attach the event handlers.
        /// </summary>
        public Form1()
        {
            Load += Form1_Load;
            // The version of this build; tmrupdate_Tick offers an update only when the server's
            // number is greater than this.
            _myver = 110;
            L1 = new ArrayList();
            InitializeComponent();
        }

        private int _myver;
        /// <summary>
        /// Set by the Stop branch of Btncheck_Click and read by every worker at the top of its
        /// loop. A worker finishes the URL it is on before it sees the flag.
        /// </summary>
        private bool stop;
        /// <summary>
        /// Count of workers still running. Each Workerthread adds one on entry and removes one on
        /// exit, both through Interlocked, and Timer1_Tick waits for this to reach zero.
        /// </summary>
        private int _cur_thrd_no;
        /// <summary>
        /// The URL being searched for, copied from the text box when a check starts so the workers
        /// never read the control.
        /// </summary>
        private string backlink;
        /// <summary>
        /// Thread count chosen on the trackbar. It starts at 1 in Form1_Load and changes only in
        /// threadnobar_Scroll.
        /// </summary>
        private int _no_of_threads;
        /// <summary>
        /// Queue of URLs still to check, shared by all workers. Items are taken from index 0 under
        /// a lock on the list itself.
        /// </summary>
        private ArrayList L1;
        /// <summary>
        /// Only the most recently started worker is kept here; Timer1_Tick tests it together with
        /// _cur_thrd_no.
        /// </summary>
        private Thread thrd;
        /// <summary>
        /// Number of URLs loaded for the current run; it is the divisor of the progress percentage.
        /// </summary>
        private int no_of_items;
        /// <summary>
        /// URLs finished so far in this run, whether live or not, bumped with Interlocked by the
        /// workers.
        /// </summary>
        private int cntproccessed;

        private OpenFileDialog _opnfldlg;

        /// <summary>
        /// Each control lives in a private field behind a property. Setters marked Synchronized
        /// lock the form instance while they run.
        /// </summary>
        internal virtual OpenFileDialog opnfldlg
        {
            get { return _opnfldlg; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _opnfldlg = value; }
        }

        private SaveFileDialog _svfldlg;

        internal virtual SaveFileDialog svfldlg
        {
            get { return _svfldlg; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _svfldlg = value; }
        }

        private System.Windows.Forms.Timer _Timer1;

        /// <summary>
        /// For controls with events, the setter unhooks the handler from the old instance before
        /// storing the new one and hooks it afterwards. Replacing a control therefore moves its
        /// handler and never leaves it attached twice.
        /// </summary>
        internal virtual System.Windows.Forms.Timer Timer1
        {
            get { return _Timer1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = Timer1_Tick;
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= eventHandler;
                }

                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += eventHandler;
                }
            }
        }

        private StatusStrip _StatusStrip1;

        internal virtual StatusStrip StatusStrip1
        {
            get { return _StatusStrip1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _StatusStrip1 = value; }
        }

        private ToolStripProgressBar _ToolStripProgressBar1;

        internal virtual ToolStripProgressBar ToolStripProgressBar1
        {
            get { return _ToolStripProgressBar1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripProgressBar1 = value; }
        }

        private ToolStripStatusLabel _ToolStripStatusLabel1;

        internal virtual ToolStripStatusLabel ToolStripStatusLabel1
        {
            get { return _ToolStripStatusLabel1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolStripStatusLabel1 = value; }
        }

        private SplitContainer _SplitContainer1;

        internal virtual SplitContainer SplitContainer1
        {
            get { return _SplitContainer1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SplitContainer1 = value; }
        }

        private TabControl _TabControl1;

        internal virtual TabControl TabControl1
        {
            get { return _TabControl1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TabControl1 = value; }
        }

        private TabPage _TabPage1;

        internal virtual TabPage TabPage1
        {
            get { return _TabPage1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TabPage1 = value; }
        }

        private Button _btnclear;

        internal virtual Button btnclear
        {
            get { return _btnclear; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnclear_Click;
                if (_btnclear != null)
                {
                    _btnclear.Click -= eventHandler;
                }

                _btnclear = value;
                if (_btnclear != null)
                {
                    _btnclear.Click += eventHandler;
                }
            }
        }

        private Label _lblthreadno;

        internal virtual Label lblthreadno
        {
            get { return _lblthreadno; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lblthreadno = value; }
        }

        private Label _Label4;

        internal virtual Label Label4
        {
            get { return _Label4; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label4 = value; }
        }

        private TrackBar _threadnobar;

        internal virtual TrackBar threadnobar
        {
            get { return _threadnobar; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = threadnobar_Scroll;
                if (_threadnobar != null)
                {
                    _threadnobar.Scroll -= eventHandler;
                }

                _threadnobar = value;
                if (_threadnobar != null)
                {
                    _threadnobar.Scroll += eventHandler;
                }
            }
        }

        private Button _btnsave;

        internal virtual Button btnsave
        {
            get { return _btnsave; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnsave_Click;
                if (_btnsave != null)
                {
                    _btnsave.Click -= eventHandler;
                }

                _btnsave = value;
                if (_btnsave != null)
                {
                    _btnsave.Click += eventHandler;
                }
            }
        }

        private Button _btnsavesuccesses;

        internal virtual Button btnsavesuccesses
        {
            get { return _btnsavesuccesses; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnsavesuccesses_Click;
                if (_btnsavesuccesses != null)
                {
                    _btnsavesuccesses.Click -= eventHandler;
                }

                _btnsavesuccesses = value;
                if (_btnsavesuccesses != null)
                {
                    _btnsavesuccesses.Click += eventHandler;
                }
            }
        }

        private Button _btncheck;

        internal virtual Button btncheck
        {
            get { return _btncheck; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = Btncheck_Click;
                if (_btncheck != null)
                {
                    _btncheck.Click -= eventHandler;
                }

                _btncheck = value;
                if (_btncheck != null)
                {
                    _btncheck.Click += eventHandler;
                }
            }
        }

        private DataGridView _DataGridView1;

        internal virtual DataGridView DataGridView1
        {
            get { return _DataGridView1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewCellMouseEventHandler eventHandler = DataGridView1_CellMouseUp;
                if (_DataGridView1 != null)
                {
                    _DataGridView1.CellMouseUp -= eventHandler;
                }

                _DataGridView1 = value;
                if (_DataGridView1 != null)
                {
                    _DataGridView1.CellMouseUp += eventHandler;
                }
            }
        }

        private DataGridViewTextBoxColumn _Url;

        internal virtual DataGridViewTextBoxColumn Url
        {
            get { return _Url; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Url = value; }
        }

        private DataGridViewTextBoxColumn _Live;

        internal virtual DataGridViewTextBoxColumn Live
        {
            get { return _Live; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Live = value; }
        }

        private DataGridViewTextBoxColumn _Anchor2;

        internal virtual DataGridViewTextBoxColumn Anchor2
        {
            get { return _Anchor2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Anchor2 = value; }
        }

        private DataGridViewTextBoxColumn _Count;

        internal virtual DataGridViewTextBoxColumn Count
        {
            get { return _Count; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Count = value; }
        }

        private DataGridViewTextBoxColumn _Column1;

        internal virtual DataGridViewTextBoxColumn Column1
        {
            get { return _Column1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Column1 = value; }
        }

        private DataGridViewTextBoxColumn _Column2;

        internal virtual DataGridViewTextBoxColumn Column2
        {
            get { return _Column2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Column2 = value; }
        }

        private Button _btnbrowse;

        internal virtual Button btnbrowse
        {
            get { return _btnbrowse; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnbrowse_Click;
                if (_btnbrowse != null)
                {
                    _btnbrowse.Click -= eventHandler;
                }

                _btnbrowse = value;
                if (_btnbrowse != null)
                {
                    _btnbrowse.Click += eventHandler;
                }
            }
        }

        private TextBox _txtwebsites;

        internal virtual TextBox txtwebsites
        {
            get { return _txtwebsites; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _txtwebsites = value; }
        }

        private Label _Label2;

        internal virtual Label Label2
        {
            get { return _Label2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }

        private TextBox _txtbacklink;

        internal virtual TextBox txtbacklink
        {
            get { return _txtbacklink; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _txtbacklink = value; }
        }

        private Label _Label1;

        internal virtual Label Label1
        {
            get { return _Label1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }

        private TabPage _TabPage2;

        internal virtual TabPage TabPage2
        {
            get { return _TabPage2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TabPage2 = value; }
        }

        private WebBrowser _web1;

        internal virtual WebBrowser web1
        {
            get { return _web1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _web1 = value; }
        }

        private Button _btnstart;

        internal virtual Button btnstart
        {
            get { return _btnstart; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnstart_Click;
                if (_btnstart != null)
                {
                    _btnstart.Click -= eventHandler;
                }

                _btnstart = value;
                if (_btnstart != null)
                {
                    _btnstart.Click += eventHandler;
                }
            }
        }

        private Button _btnbrowse2;

        internal virtual Button btnbrowse2
        {
            get { return _btnbrowse2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnbrowse2_Click;
                if (_btnbrowse2 != null)
                {
                    _btnbrowse2.Click -= eventHandler;
                }

                _btnbrowse2 = value;
                if (_btnbrowse2 != null)
                {
                    _btnbrowse2.Click += eventHandler;
                }
            }
        }

        private TextBox _txtwebsitestoping;

        internal virtual TextBox txtwebsitestoping
        {
            get { return _txtwebsitestoping; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _txtwebsitestoping = value; }
        }

        private Label _Label3;

        internal virtual Label Label3
        {
            get { return _Label3; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label3 = value; }
        }

        private WebBrowser _WebBrowser1;

        internal virtual WebBrowser WebBrowser1
        {
            get { return _WebBrowser1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _WebBrowser1 = value; }
        }

        private System.Windows.Forms.Timer _tmrupdate;

        internal virtual System.Windows.Forms.Timer tmrupdate
        {
            get { return _tmrupdate; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = tmrupdate_Tick;
                if (_tmrupdate != null)
                {
                    _tmrupdate.Tick -= eventHandler;
                }

                _tmrupdate = value;
                if (_tmrupdate != null)
                {
                    _tmrupdate.Tick += eventHandler;
                }
            }
        }

        private ContextMenuStrip _ContextMenuStrip1;

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            get { return _ContextMenuStrip1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ContextMenuStrip1 = value; }
        }

        private ToolStripMenuItem _CopyToolStripMenuItem;

        internal virtual ToolStripMenuItem CopyToolStripMenuItem
        {
            get { return _CopyToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = CopyToolStripMenuItem_Click;
                if (_CopyToolStripMenuItem != null)
                {
                    _CopyToolStripMenuItem.Click -= eventHandler;
                }

                _CopyToolStripMenuItem = value;
                if (_CopyToolStripMenuItem != null)
                {
                    _CopyToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        private ToolStripMenuItem _DeleteRowToolStripMenuItem;

        internal virtual ToolStripMenuItem DeleteRowToolStripMenuItem
        {
            get { return _DeleteRowToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = DeleteRowToolStripMenuItem_Click;
                if (_DeleteRowToolStripMenuItem != null)
                {
                    _DeleteRowToolStripMenuItem.Click -= eventHandler;
                }

                _DeleteRowToolStripMenuItem = value;
                if (_DeleteRowToolStripMenuItem != null)
                {
                    _DeleteRowToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        private ToolStripMenuItem _RemoveDuplicatesToolStripMenuItem;

        internal virtual ToolStripMenuItem RemoveDuplicatesToolStripMenuItem
        {
            get { return _RemoveDuplicatesToolStripMenuItem; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = RemoveDuplicatesToolStripMenuItem_Click;
                if (_RemoveDuplicatesToolStripMenuItem != null)
                {
                    _RemoveDuplicatesToolStripMenuItem.Click -= eventHandler;
                }

                _RemoveDuplicatesToolStripMenuItem = value;
                if (_RemoveDuplicatesToolStripMenuItem != null)
                {
                    _RemoveDuplicatesToolStripMenuItem.Click += eventHandler;
                }
            }
        }

        /// <summary>
        /// Writes every grid row as one CSV line. Cells are wrapped in quote_char, and any
        /// quote_char inside a value is doubled, so He said "hi" becomes "He said ""hi""". Commas
        /// go between cells with none after the last one. A null cell value becomes an empty quoted
        /// field.
        /// </summary>
        private void exportDataGridViewToCsv(string filename, DataGridView dGV, bool with_headers, string quote_char)
        {
            var myStreamWriter = File.CreateText(filename);
            string lsep = ",";

            // Write headers.
            int last_column = dGV.Columns.Count - 1;
            string txt = string.Empty;

            // Headers come from the column Name, not HeaderText, so the fifth and sixth columns
            // are written as Column1 and Column2.
            if (with_headers)
            {
                for (int c = 0, loopTo = last_column; c <= loopTo; c++)
                    txt += quote_char + Strings.Replace(dGV.Columns[c].Name, quote_char, quote_char + quote_char, 1, -1, CompareMethod.Binary) + quote_char + Interaction.IIf((c < last_column), lsep, string.Empty);

                myStreamWriter.WriteLine(txt);
            }

            // Write content.
            for (int r = 0, loopTo1 = dGV.Rows.Count - 1; r <= loopTo1; r++)
            {
                txt = string.Empty;
                for (int c = 0, loopTo2 = last_column; c <= loopTo2; c++)
                    txt += quote_char + Strings.Replace(Conversions.ToString(dGV.Rows[r].Cells[c].Value), quote_char, quote_char + quote_char, 1, -1, CompareMethod.Binary) + quote_char + Interaction.IIf((c < last_column), lsep, string.Empty);

                myStreamWriter.WriteLine(txt);
            }

            myStreamWriter.Close();
        }

        /// <summary>
        /// The designer leaves the open dialog's file name set, so it is cleared here; the filter
        /// limits browsing to .txt lists.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            opnfldlg.Filter = "Text File|*.txt";
            opnfldlg.FileName = "";

            _no_of_threads = 1;

            // Starts the one-second timer whose single tick runs the version check.
            tmrupdate.Start();
        }

        /// <summary>
        /// Saves all results as CSV, preceded by a summary block. c is RowCount minus the grid's
        /// blank new-entry row, so nothing happens unless there is at least one result.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            int c = DataGridView1.RowCount - 1;
            if (c > 0)
            {
                svfldlg.Filter = "CSV File|*.csv";
                svfldlg.FileName = "";
                // If the dialog is cancelled the file name stays empty; the export then fails and
                // the error box is shown.
                svfldlg.ShowDialog();
                int cnt, nof, noa;
                string s = svfldlg.FileName;
                if (File.Exists(s))
                    File.Delete(s);
                nof = 0;
                noa = 0;
                // Counts live rows (nof) and adds up their Count column (noa). This loop runs
                // before the summary rows are inserted, so only results are counted.
                for (int i = 0, loopTo = checked(c - 1); i <= loopTo; i++)
                {
                    if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[i].Cells[1].Value, "Live", false))
                    {
                        nof++;
                        noa = checked(noa + Conversions.ToInteger(DataGridView1.Rows[i].Cells[3].Value));
                    }
                }

                // Live share as a rounded percentage, e.g. 4 live out of 10 checked gives
                // round(40.0) = 40, shown as "40%".
                cnt = (int)Math.Round(100d * nof / c);

                // Three rows are put above the results: labels, totals and column titles. The
                // export is called with headers off because the third row stands in for the header
                // line.
                var dr = new DataGridViewRow();
                DataGridView1.Rows.Insert(0, dr);

                var dr1 = new DataGridViewRow();
                DataGridView1.Rows.Insert(1, dr1);
                var dr2 = new DataGridViewRow();
                DataGridView1.Rows.Insert(2, dr2);

                DataGridView1.Rows[0].Cells[0].Value = "Total Links Checked:";
                DataGridView1.Rows[0].Cells[1].Value = "Total Live Links:";
                DataGridView1.Rows[0].Cells[2].Value = "Footprint Suggestions::";
                DataGridView1.Rows[0].Cells[3].Value = "Total Anchors to Live Links:";
                // new rows
                DataGridView1.Rows[1].Cells[0].Value = c.ToString();
                DataGridView1.Rows[1].Cells[1].Value = nof.ToString();
                DataGridView1.Rows[1].Cells[2].Value = cnt.ToString() + "%";
                DataGridView1.Rows[1].Cells[3].Value = noa.ToString();
                DataGridView1.Rows[2].Cells[0].Value = "URL";
                DataGridView1.Rows[2].Cells[1].Value = "Website";
                DataGridView1.Rows[2].Cells[2].Value = "Backlink";
                DataGridView1.Rows[2].Cells[3].Value = "Count";
                try
                {
                    exportDataGridViewToCsv(s, DataGridView1, false, "\"");
                }
                catch (Exception)
                {
                    Interaction.MsgBox("Error while trying to save to file.", MsgBoxStyle.OkOnly, null);
                }

                // The summary rows are removed from the bottom index up, so rows 1 and 0 have not
                // moved when they are removed.
                DataGridView1.Rows.RemoveAt(2);
                DataGridView1.Rows.RemoveAt(1);
                DataGridView1.Rows.RemoveAt(0);
            }
        }

        /// <summary>
        /// Writes the URL of each Live row to a text file, one per line. A URL is skipped only when
        /// it equals the one written just before it, so only adjacent repeats are dropped.
        /// </summary>
        private void btnsavesuccesses_Click(object sender, EventArgs e)
        {
            // Live Links
            svfldlg.Filter = "Text File|*.txt";
            svfldlg.FileName = "";
            svfldlg.ShowDialog();
            string s = svfldlg.FileName;
            if (File.Exists(s))
                File.Delete(s);

            string lsttxt = string.Empty;
            // An empty name means the dialog was cancelled, and nothing is written.
            if (Operators.CompareString(s, string.Empty, false) != 0)
            {
                var wrtr = new StreamWriter(s);
                for (int i = 0, loopTo = checked(DataGridView1.Rows.Count - 1); i <= loopTo; i++)
                {
                    if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[i].Cells[1].Value, "Live", false) && Operators.ConditionalCompareObjectNotEqual(lsttxt, DataGridView1.Rows[i].Cells[0].Value, false))
                    {
                        lsttxt = Conversions.ToString(DataGridView1.Rows[i].Cells[0].Value);
                        wrtr.WriteLine(lsttxt);
                    }
                }

                wrtr.Close();
            }
        }

        /// <summary>
        /// The button serves as both Check and Stop, chosen by its caption. Check validates the
        /// input, fills L1 and starts the workers; Stop only raises the stop flag.
        /// </summary>
        private void Btncheck_Click(object sender, EventArgs e)
        {
            if (Operators.CompareString(btncheck.Text, "Check", false) == 0)
            {
                backlink = txtbacklink.Text;
                if (backlink.IndexOf("http://") == -1 & backlink.IndexOf("https://") == -1)
                {
                    Interaction.MsgBox("Backlink entered is incorrect.Please make sure it is a complete URL. And include the 'http://' part", MsgBoxStyle.OkOnly, null);
                    return;
                }

                string filename = txtwebsites.Text;
                L1.Clear();

                if (File.Exists(filename))
                {
                    string rtxt;
                    TextReader tr = new StreamReader(filename);
                    while (true)
                    {
                        rtxt = tr.ReadLine();
                        if (rtxt == null)
                        {
                            break;
                        }

                        if (Strings.StrComp(Strings.Left(Strings.Trim(rtxt), Strings.Len("http://")), "http://", CompareMethod.Text) == 0)
                        {
                            L1.Add(rtxt);
                        }
                    }

                    tr.Close();
                    tr = null;
                    if (L1.Count == 0)
                    {
                        Interaction.MsgBox("URLs in the file selected do not appear to be valid, please make sure they include http://", MsgBoxStyle.OkOnly, null);
                        return;
                    }
                }
                else
                {
                    Interaction.MsgBox("File chosen to check could not be found, please make sure it's address is valid and has not been moved.", MsgBoxStyle.OkOnly, null);
                    return;
                }

                no_of_items = L1.Count;
                cntproccessed = 0;
                // The thread count is the smaller of the URL count and the chosen count, e.g. 3
                // URLs with 5 threads selected starts 3 workers, so no worker starts with an empty
                // list.
                var st = L1.Count;
                int ls2;
                if (st < _no_of_threads)
                {
                    ls2 = st;
                }
                else
                {
                    ls2 = _no_of_threads;
                }

                // Reset before any worker starts, because each worker increments it as its first
                // step.
                _cur_thrd_no = 0;
                stop = false;
                btncheck.Text = "Stop";
                for (int i = 1, loopTo = ls2; i <= loopTo; i++)
                {
                    thrd = new Thread(new ThreadStart(Workerthread));
                    thrd.IsBackground = true;
                    thrd.Start();
                }

                // Timer1 has no interval set in the designer, so it ticks at the Timer default
                // while it polls for the workers to finish.
                Timer1.Start();
            }
            else
            {
                stop = true;
                btncheck.Text = "Check";
            }
        }

        /// <summary>
        /// Takes effect at the next Check; workers already running are not affected.
        /// </summary>
        private void threadnobar_Scroll(object sender, EventArgs e)
        {
            lblthreadno.Text = Conversions.ToString(threadnobar.Value);
            _no_of_threads = threadnobar.Value;
        }

        /// <summary>
        /// Appends one result row in grid column order: URL, status, anchor texts, total matches,
        /// then the two link counts. From a worker it re-enters itself through Invoke, which blocks
        /// that worker until the row has been added on the UI thread.
        /// </summary>
        private void Updatemylist(string w, string le, string ax, string co, string cn1, string nofoll)
        {
            if (DataGridView1.InvokeRequired)
            {
                UpdatemylistCallback d = new UpdatemylistCallback(Updatemylist);
                this.Invoke(d, new object[] { w, le, ax, co, cn1, nofoll });
            }
            else
            {
                int n = DataGridView1.Rows.Add();
                DataGridView1.Rows[n].Cells[0].Value = w;
                DataGridView1.Rows[n].Cells[1].Value = le;
                DataGridView1.Rows[n].Cells[2].Value = ax;
                DataGridView1.Rows[n].Cells[3].Value = co;
                DataGridView1.Rows[n].Cells[4].Value = cn1;
                DataGridView1.Rows[n].Cells[5].Value = nofoll;
            }
        }

        /// <summary>
        /// Shows a percentage sent as text. Conversions.ToInteger rounds the decimal string, e.g.
        /// "66.6666666666667" gives 67, which then sets the bar and the label.
        /// </summary>
        private void UpdProg(string v)
        {
            if (DataGridView1.InvokeRequired)
            {
                UpdProgCallback d = new UpdProgCallback(UpdProg);
                this.Invoke(d, new object[] { v });
            }
            else
            {
                ToolStripProgressBar1.Value = Conversions.ToInteger(v);
                ToolStripStatusLabel1.Text = Conversions.ToInteger(v).ToString() + "%";
            }
        }

        /// <summary>
        /// The run counts as finished when the last started thread has exited and no worker is
        /// still counted; the button is then reset to Check.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (!thrd.IsAlive & _cur_thrd_no == 0)
            {
                btncheck.Text = "Check";
                Timer1.Stop();
            }
        }

        private void btnbrowse2_Click(object sender, EventArgs e)
        {
            opnfldlg.ShowDialog();
            txtwebsitestoping.Text = opnfldlg.FileName;
        }

        private void btnstart_Click(object sender, EventArgs e)
        {
            string fn;
            string sballot = string.Empty;
            fn = txtwebsitestoping.Text;
            if (File.Exists(fn))
            {
                string rt;
                TextReader tr = new StreamReader(fn);
                while (true)
                {
                    rt = tr.ReadLine();
                    if (rt == null)
                    {
                        break;
                    }

                    if (Strings.StrComp(Strings.Left(Strings.Trim(rt), Strings.Len("http://")), "http://", CompareMethod.Text) == 0)
                    {
                        sballot = sballot + rt + "|";
                    }
                }

                tr.Close();
                tr = null;
            }
            else
            {
                Interaction.MsgBox("File chosen to check could not be found, please make sure it's address is valid and has not been moved.", MsgBoxStyle.OkOnly, null);
                return;
            }

            web1.ScriptErrorsSuppressed = true;
            web1.Navigate(System.Configuration.ConfigurationManager.AppSettings["HeaderFooterPageUrl"]);
            // Waits for the page on the UI thread, sleeping a second at a time. DoEvents keeps
            // messages moving so the WebBrowser can finish loading.
            while (web1.IsBusy || web1.ReadyState != WebBrowserReadyState.Complete)
            {
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
            }

            // The list goes into the first textarea on the page, and then every input whose value
            // contains "Add-On" is clicked.
            web1.Document.GetElementsByTagName("textarea")[0].InnerText = sballot;
            ClickWBElement("input", "value", "Add-On");
        }

        /// <summary>
    /// Just pass the tag name, the attribute, and whatever the attribute contains
    /// </summary>
        public object ClickWBElement(string TagName, string Attribute, string AttributeContains)
        {

            // Get all the elements with the tag name
            var elements = web1.Document.GetElementsByTagName(TagName);


            // Loop through them all to find which one has the attribute we're looking for
            foreach (HtmlElement element in elements)
            {
                // Check to see if the attribute contains the string
                if (element.GetAttribute(Attribute).Contains(AttributeContains))
                {
                    element.InvokeMember("click");
                }
            }
            // The return value is always true.
            return true;
        }

        private void btnclear_Click(object sender, EventArgs e)
        {
            DataGridView1.Rows.Clear();
        }

        /// <summary>
        /// The chosen path is only copied to the text box; the file is read when Check is pressed.
        /// </summary>
        private void btnbrowse_Click(object sender, EventArgs e)
        {
            opnfldlg.ShowDialog();
            txtwebsites.Text = opnfldlg.FileName;
        }

        /// <summary>
        /// Worker loop: take a URL, fetch the page, count links to backlink, report one row, and
        /// repeat until the list is empty or stop is set. The first request uses the default proxy
        /// settings; if it throws, one new request with no proxy is tried. If that also fails, the
        /// outer catch records the URL as Not Live.
        /// </summary>
        private void Workerthread()
        {
            bool stp = false;
            Interlocked.Increment(ref _cur_thrd_no);
            while (!stp & !stop)
            {
                string url = null;
                try
                {
                    // Taking the item and removing it happen under one lock, so two workers never
                    // get the same URL. If the list is already empty the indexer throws, url stays
                    // null, and the catch adds no row.
                    lock (L1)
                    {
                        url = L1[0].ToString();
                        L1.RemoveAt(0);
                    }

                    System.Net.WebRequest myrequest = System.Net.WebRequest.Create(url);
                    System.Net.WebResponse myresponse;
                    try
                    {
                        myresponse = myrequest.GetResponse();
                    }
                    catch (Exception ex)
                    {
                        (ex as System.Net.WebException)?.Response?.Close();
                        myrequest = System.Net.WebRequest.Create(url);
                        myrequest.Proxy = null;
                        myresponse = myrequest.GetResponse();
                    }

                    var myresponseStream = myresponse.GetResponseStream();
                    var mystreamreader = new StreamReader(myresponseStream);
                    string txt = mystreamreader.ReadToEnd();
                    myresponse.Close();
                    bool success = false;
                    // Matching is exact and case-sensitive: only the text "<a href=" starts a
                    // link, so "<A HREF" or a tag with another attribute before href is not seen.
                    bool finished = txt.IndexOf("<a href=") == -1;
                    var mylist = new ArrayList();
                    int cntnofol = 0;
                    int Cnt = 0;
                    while (!finished)
                    {
                        // Skipping 2 characters drops "<a", so txt now starts at "href=". txt2
                        // becomes the tag's attributes up to the first ">", and txt keeps
                        // everything from that ">" onward.
                        int firstpos = checked(txt.IndexOf("<a href=") + 2);
                        string txt2 = txt.Substring(firstpos, checked(txt.Length - firstpos));
                        txt = txt2;
                        int secondpos = txt2.IndexOf(">");
                        if (secondpos == -1)
                        {
                            break;
                        }

                        txt2 = txt2.Substring(0, secondpos);
                        txt = txt.Substring(secondpos, checked(txt.Length - secondpos));
                        if (!(txt2.IndexOf("href=\"" + backlink) == -1) | !(txt2.IndexOf("href=\'" + backlink) == -1) | !(txt2.IndexOf("href=" + backlink) == -1))
                        {
                            success = true;
                            // nofollow anywhere in the tag's attributes puts the match in the
                            // nofollow count; any other match goes in Cnt.
                            if (txt2.IndexOf("nofollow") != -1)
                            {
                                cntnofol = checked(cntnofol + 1);
                            }
                            else
                            {
                                Cnt = checked(Cnt + 1);
                            }

                            firstpos = txt.IndexOf("<");
                            if (firstpos == -1)
                            {
                                txt2 = backlink;
                            }
                            else
                            {
                                // txt starts at ">", so the anchor text lies between index 1 and
                                // the next "<". For ">Buy now</a>", firstpos is 8 and Substring(1,
                                // 7) gives "Buy now".
                                txt2 = txt.Substring(1, checked(firstpos - 1));
                            }

                            mylist.Add(txt2);
                        }

                        if (txt.IndexOf("<a href=") == -1)
                        {
                            finished = true;
                        }
                    }

                    Interlocked.Increment(ref cntproccessed);
                    // Percentage as a decimal string, e.g. 1 of 3 done gives "33.3333333333333",
                    // which UpdProg rounds.
                    UpdProg(Conversions.ToString(checked(100 * cntproccessed) / (double)no_of_items));
                    if (success)
                    {
                        // success implies at least one match, so mylist[0] exists. The anchor
                        // texts are joined with "  :  ", and the total match count is
                        // mylist.Count.
                        string all_anchors = mylist[0].ToString();
                        if (mylist.Count > 1)
                        {
                            for (int i = 1, loopTo = checked(mylist.Count - 1); i <= loopTo; i++)
                                all_anchors = all_anchors + "  :  " + mylist[i].ToString();
                        }

                        Updatemylist(url, "Live", all_anchors, mylist.Count.ToString(), Cnt.ToString(), cntnofol.ToString());
                    }
                    else
                        Updatemylist(url, "Not Live", string.Empty, "-", "-", "-");
                }
                catch (Exception ex)
                {
                    (ex as System.Net.WebException)?.Response?.Close();
                    // A row is written only if a URL was actually taken, and not after the form
                    // has been disposed.
                    if (url != null & !IsDisposed)
                    {
                        Updatemylist(url, "Not Live", string.Empty, "-", "-", "-");
                    }
                }

                // The list is read without the lock. An empty list ends this worker and forces the
                // bar to 100.
                if (L1.Count == 0)
                {
                    stp = true;
                    UpdProg(Conversions.ToString(100));
                }
            }

            Interlocked.Decrement(ref _cur_thrd_no);
        }

        /// <summary>
        /// The timer is stopped first, so the check runs once, one second after load. The whole
        /// check runs on the UI thread.
        /// </summary>
        private void tmrupdate_Tick(object sender, EventArgs e)
        {
            tmrupdate.Stop();
            try
            {
                string txt;
                string fr = System.Configuration.ConfigurationManager.AppSettings["UpdateVersionUrl"];
                var request2 = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(fr);
                var response2 = request2.GetResponse();
                var responseStream2 = response2.GetResponseStream();
                var mystreamreader2 = new StreamReader(responseStream2);
                txt = mystreamreader2.ReadToEnd();
                // The response must be a bare integer, e.g. "111" is greater than 110 and leads to
                // the prompt. Text that does not parse, like a network error, ends up in the empty
                // catch with no message.
                int tmp = Conversions.ToInteger(txt);
                if (tmp > _myver)
                {
                    MsgBoxResult result = Interaction.MsgBox("An updated version of the program is available, would you like to update now.", MsgBoxStyle.YesNo, "Update Available");
                    if (result == MsgBoxResult.Yes)
                    {
                        if (!File.Exists(My.MyProject.Application.Info.DirectoryPath + "\\up2.exe"))
                        {
                            Interaction.MsgBox("Can not find updater, please download updated program from https://downloads.example/.", MsgBoxStyle.OkOnly, null);
                        }
                        else
                        {
                            // Starts the updater from the program folder, passing the
                            // UpdateDownloadUrl app setting as its argument, then closes this
                            // form.
                            System.Diagnostics.Process.Start(My.MyProject.Application.Info.DirectoryPath + "\\up2.exe", System.Configuration.ConfigurationManager.AppSettings["UpdateDownloadUrl"]);
                            Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        /// <summary>
        /// GetClipboardContent returns null when no cells are selected, so the clipboard is left
        /// unchanged then.
        /// </summary>
        private void CopyToClipboard()
        {
            // Copy to clipboard
            var dataObj = DataGridView1.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }

        /// <summary>
        /// The context menu is attached to the grid only after a mouse-up with cells selected. Once
        /// attached it stays for the rest of the session.
        /// </summary>
        private void DataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (DataGridView1.SelectedCells.Count > 0)
            {
                DataGridView1.ContextMenuStrip = ContextMenuStrip1;
            }
        }

        /// <summary>
        /// When no whole rows are selected, the rows of the selected cells are removed instead. The
        /// DataGridView check skips a row already removed because another of its cells was
        /// selected.
        /// </summary>
        private void DeleteRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DataGridView1.SelectedRows.Count == 0)
            {
                foreach (DataGridViewCell dgvCell in DataGridView1.SelectedCells)
                {
                    if (dgvCell.OwningRow.DataGridView != null)
                    {
                        DataGridView1.Rows.Remove(dgvCell.OwningRow);
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow drSelect in DataGridView1.SelectedRows)
                    DataGridView1.Rows.Remove(drSelect);
            }
        }

        /// <summary>
        /// Keeps the first row for each URL in column 0 and drops later ones; each row is compared
        /// with all rows above it. For rows A, B, A, the result is A, B.
        /// </summary>
        private void RemoveDuplicatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var myDataGridView = new DataGridView();
            myDataGridView.Columns.Add("URL", "URL");
            myDataGridView.Columns.Add("Website", "Website");
            myDataGridView.Columns.Add("Backlink", "Backlink");
            myDataGridView.Columns.Add("Count", "Count");
            myDataGridView.Columns.Add("No Anchors", "No Anchors");
            myDataGridView.Columns.Add("No Follows", "No Follows");
            bool rep;
            int n;
            // The upper bound RowCount - 2 leaves out the grid's blank new-entry row.
            for (int i = 0, loopTo = checked(DataGridView1.RowCount - 2); i <= loopTo; i++)
            {
                rep = false;
                if (i > 0)
                {
                    for (int j = 0, loopTo1 = checked(i - 1); j <= loopTo1; j++)
                    {
                        if (Operators.ConditionalCompareObjectEqual(DataGridView1.Rows[i].Cells[0].Value, DataGridView1.Rows[j].Cells[0].Value, false))
                        {
                            rep = true;
                            break;
                        }
                    }
                }

                if (!rep)
                {
                    var dr = DataGridView1.Rows[i];
                    n = myDataGridView.Rows.Add();
                    myDataGridView.Rows[n].Cells[0].Value = dr.Cells[0].Value;
                    myDataGridView.Rows[n].Cells[1].Value = dr.Cells[1].Value;
                    myDataGridView.Rows[n].Cells[2].Value = dr.Cells[2].Value;
                    myDataGridView.Rows[n].Cells[3].Value = dr.Cells[3].Value;
                    myDataGridView.Rows[n].Cells[4].Value = dr.Cells[4].Value;
                    myDataGridView.Rows[n].Cells[5].Value = dr.Cells[5].Value;
                }
            }

            // The grid is cleared and refilled from the temporary copy. Rows whose trimmed URL is
            // empty are skipped, which also drops the temporary grid's own blank row.
            btnclear_Click(sender, e);
            foreach (DataGridViewRow dr in myDataGridView.Rows)
            {
                if (Operators.CompareString(Strings.Trim(Conversions.ToString(dr.Cells[0].Value)), string.Empty, false) != 0)
                {
                    n = DataGridView1.Rows.Add();
                    DataGridView1.Rows[n].Cells[0].Value = dr.Cells[0].Value;
                    DataGridView1.Rows[n].Cells[1].Value = dr.Cells[1].Value;
                    DataGridView1.Rows[n].Cells[2].Value = dr.Cells[2].Value;
                    DataGridView1.Rows[n].Cells[3].Value = dr.Cells[3].Value;
                    DataGridView1.Rows[n].Cells[4].Value = dr.Cells[4].Value;
                    DataGridView1.Rows[n].Cells[5].Value = dr.Cells[5].Value;
                }
            }
        }

        /// <summary>
        /// Signature used by Updatemylist to re-invoke itself on the UI thread.
        /// </summary>
        public delegate void UpdatemylistCallback(string w, string le, string ax, string co, string cn1, string nofoll);

        /// <summary>
        /// Signature used by UpdProg to re-invoke itself on the UI thread.
        /// </summary>
        public delegate void UpdProgCallback(string v);
    }
}
