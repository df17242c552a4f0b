namespace BacklinkChecker
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class Form1 : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            opnfldlg = new System.Windows.Forms.OpenFileDialog();
            svfldlg = new System.Windows.Forms.SaveFileDialog();
            Timer1 = new System.Windows.Forms.Timer(components);
            StatusStrip1 = new System.Windows.Forms.StatusStrip();
            ToolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            ToolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            SplitContainer1 = new System.Windows.Forms.SplitContainer();
            TabControl1 = new System.Windows.Forms.TabControl();
            TabPage1 = new System.Windows.Forms.TabPage();
            btnclear = new System.Windows.Forms.Button();
            lblthreadno = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            threadnobar = new System.Windows.Forms.TrackBar();
            btnsave = new System.Windows.Forms.Button();
            btnsavesuccesses = new System.Windows.Forms.Button();
            btncheck = new System.Windows.Forms.Button();
            DataGridView1 = new System.Windows.Forms.DataGridView();
            Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Live = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Anchor2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnbrowse = new System.Windows.Forms.Button();
            txtwebsites = new System.Windows.Forms.TextBox();
            Label2 = new System.Windows.Forms.Label();
            txtbacklink = new System.Windows.Forms.TextBox();
            Label1 = new System.Windows.Forms.Label();
            TabPage2 = new System.Windows.Forms.TabPage();
            web1 = new System.Windows.Forms.WebBrowser();
            btnstart = new System.Windows.Forms.Button();
            btnbrowse2 = new System.Windows.Forms.Button();
            txtwebsitestoping = new System.Windows.Forms.TextBox();
            Label3 = new System.Windows.Forms.Label();
            WebBrowser1 = new System.Windows.Forms.WebBrowser();
            tmrupdate = new System.Windows.Forms.Timer(components);
            ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DeleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            RemoveDuplicatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            StatusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SplitContainer1).BeginInit();
            SplitContainer1.Panel1.SuspendLayout();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)threadnobar).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DataGridView1).BeginInit();
            TabPage2.SuspendLayout();
            ContextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // opnfldlg
            // 
            opnfldlg.FileName = "OpenFileDialog1";
            // 
            // StatusStrip1
            // 
            StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripStatusLabel1, ToolStripProgressBar1 });
            StatusStrip1.Location = new System.Drawing.Point(0, 611);
            StatusStrip1.Name = "StatusStrip1";
            StatusStrip1.Size = new System.Drawing.Size(1099, 22);
            StatusStrip1.TabIndex = 1;
            StatusStrip1.Text = "StatusStrip1";
            // 
            // ToolStripStatusLabel1
            // 
            ToolStripStatusLabel1.Name = "ToolStripStatusLabel1";
            ToolStripStatusLabel1.Size = new System.Drawing.Size(23, 17);
            ToolStripStatusLabel1.Text = "+0h";
            // 
            // ToolStripProgressBar1
            // 
            ToolStripProgressBar1.Name = "ToolStripProgressBar1";
            ToolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // SplitContainer1
            // 
            SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitContainer1.Location = new System.Drawing.Point(0, 0);
            SplitContainer1.Name = "SplitContainer1";
            // 
            // SplitContainer1.Panel1
            // 
            SplitContainer1.Panel1.Controls.Add(TabControl1);
            // 
            // SplitContainer1.Panel2
            // 
            SplitContainer1.Panel2.Controls.Add(WebBrowser1);
            SplitContainer1.Size = new System.Drawing.Size(1099, 611);
            SplitContainer1.SplitterDistance = 614;
            SplitContainer1.TabIndex = 2;
            // 
            // TabControl1
            // 
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Controls.Add(TabPage2);
            TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            TabControl1.Location = new System.Drawing.Point(0, 0);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new System.Drawing.Size(614, 611);
            TabControl1.TabIndex = 1;
            // 
            // TabPage1
            // 
            TabPage1.Controls.Add(btnclear);
            TabPage1.Controls.Add(lblthreadno);
            TabPage1.Controls.Add(Label4);
            TabPage1.Controls.Add(threadnobar);
            TabPage1.Controls.Add(btnsave);
            TabPage1.Controls.Add(btnsavesuccesses);
            TabPage1.Controls.Add(btncheck);
            TabPage1.Controls.Add(DataGridView1);
            TabPage1.Controls.Add(btnbrowse);
            TabPage1.Controls.Add(txtwebsites);
            TabPage1.Controls.Add(Label2);
            TabPage1.Controls.Add(txtbacklink);
            TabPage1.Controls.Add(Label1);
            TabPage1.Location = new System.Drawing.Point(4, 22);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new System.Windows.Forms.Padding(3);
            TabPage1.Size = new System.Drawing.Size(606, 585);
            TabPage1.TabIndex = 0;
            TabPage1.Text = "Checker";
            TabPage1.UseVisualStyleBackColor = true;
            // 
            // btnclear
            // 
            btnclear.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnclear.Location = new System.Drawing.Point(498, 521);
            btnclear.Name = "btnclear";
            btnclear.Size = new System.Drawing.Size(75, 44);
            btnclear.TabIndex = 17;
            btnclear.Text = "Clear";
            btnclear.UseVisualStyleBackColor = true;
            // 
            // lblthreadno
            // 
            lblthreadno.AutoSize = true;
            lblthreadno.Location = new System.Drawing.Point(181, 115);
            lblthreadno.Name = "lblthreadno";
            lblthreadno.Size = new System.Drawing.Size(13, 13);
            lblthreadno.TabIndex = 16;
            lblthreadno.Text = "1";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(22, 115);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(128, 13);
            Label4.TabIndex = 15;
            Label4.Text = "Number Of Threads To Use:";
            // 
            // threadnobar
            // 
            threadnobar.Location = new System.Drawing.Point(24, 131);
            threadnobar.Maximum = 20;
            threadnobar.Minimum = 1;
            threadnobar.Name = "threadnobar";
            threadnobar.Size = new System.Drawing.Size(180, 45);
            threadnobar.TabIndex = 14;
            threadnobar.Value = 1;
            // 
            // btnsave
            // 
            btnsave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnsave.Location = new System.Drawing.Point(264, 521);
            btnsave.Name = "btnsave";
            btnsave.Size = new System.Drawing.Size(75, 44);
            btnsave.TabIndex = 13;
            btnsave.Text = "Save All";
            btnsave.UseVisualStyleBackColor = true;
            // 
            // btnsavesuccesses
            // 
            btnsavesuccesses.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnsavesuccesses.Location = new System.Drawing.Point(9, 520);
            btnsavesuccesses.Name = "btnsavesuccesses";
            btnsavesuccesses.Size = new System.Drawing.Size(75, 45);
            btnsavesuccesses.TabIndex = 12;
            btnsavesuccesses.Text = "Save Live Links";
            btnsavesuccesses.UseVisualStyleBackColor = true;
            // 
            // btncheck
            // 
            btncheck.Location = new System.Drawing.Point(300, 131);
            btncheck.Name = "btncheck";
            btncheck.Size = new System.Drawing.Size(75, 44);
            btncheck.TabIndex = 11;
            btncheck.Text = "Check";
            btncheck.UseVisualStyleBackColor = true;
            // 
            // DataGridView1
            // 
            DataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Url, Live, Anchor2, Count, Column1, Column2 });
            DataGridView1.Location = new System.Drawing.Point(9, 190);
            DataGridView1.Name = "DataGridView1";
            DataGridView1.Size = new System.Drawing.Size(564, 324);
            DataGridView1.TabIndex = 10;
            // 
            // Url
            // 
            Url.HeaderText = "URL";
            Url.Name = "URL";
            Url.Width = 200;
            // 
            // Live
            // 
            Live.HeaderText = "Website";
            Live.Name = "Website";
            // 
            // Anchor2
            // 
            Anchor2.HeaderText = "Backlink";
            Anchor2.Name = "Anchor2";
            Anchor2.Width = 120;
            // 
            // Count
            // 
            Count.HeaderText = "Count";
            Count.Name = "Count";
            // 
            // Column1
            // 
            Column1.HeaderText = "No Anchors";
            Column1.Name = "Column1";
            // 
            // Column2
            // 
            Column2.HeaderText = "No Follows";
            Column2.Name = "Column2";
            // 
            // btnbrowse
            // 
            btnbrowse.Location = new System.Drawing.Point(300, 64);
            btnbrowse.Name = "btnbrowse";
            btnbrowse.Size = new System.Drawing.Size(75, 23);
            btnbrowse.TabIndex = 9;
            btnbrowse.Text = "Browse";
            btnbrowse.UseVisualStyleBackColor = true;
            // 
            // txtwebsites
            // 
            txtwebsites.Location = new System.Drawing.Point(115, 67);
            txtwebsites.Name = "txtwebsites";
            txtwebsites.Size = new System.Drawing.Size(179, 20);
            txtwebsites.TabIndex = 8;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(23, 74);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(86, 13);
            Label2.TabIndex = 7;
            Label2.Text = "Websites To Use:";
            // 
            // txtbacklink
            // 
            txtbacklink.Location = new System.Drawing.Point(115, 24);
            txtbacklink.Name = "txtbacklink";
            txtbacklink.Size = new System.Drawing.Size(179, 20);
            txtbacklink.TabIndex = 6;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(22, 30);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(51, 13);
            Label1.TabIndex = 5;
            Label1.Text = "Backlink:";
            // 
            // TabPage2
            // 
            TabPage2.Controls.Add(web1);
            TabPage2.Controls.Add(btnstart);
            TabPage2.Controls.Add(btnbrowse2);
            TabPage2.Controls.Add(txtwebsitestoping);
            TabPage2.Controls.Add(Label3);
            TabPage2.Location = new System.Drawing.Point(4, 22);
            TabPage2.Name = "TabPage2";
            TabPage2.Padding = new System.Windows.Forms.Padding(3);
            TabPage2.Size = new System.Drawing.Size(606, 585);
            TabPage2.TabIndex = 1;
            TabPage2.Text = "Header / Footer Add";
            TabPage2.UseVisualStyleBackColor = true;
            // 
            // web1
            // 
            web1.Location = new System.Drawing.Point(17, 123);
            web1.MinimumSize = new System.Drawing.Size(20, 20);
            web1.Name = "web1";
            web1.Size = new System.Drawing.Size(559, 385);
            web1.TabIndex = 14;
            // 
            // btnstart
            // 
            btnstart.Location = new System.Drawing.Point(460, 51);
            btnstart.Name = "btnstart";
            btnstart.Size = new System.Drawing.Size(75, 23);
            btnstart.TabIndex = 13;
            btnstart.Text = "GO";
            btnstart.UseVisualStyleBackColor = true;
            // 
            // btnbrowse2
            // 
            btnbrowse2.Location = new System.Drawing.Point(363, 52);
            btnbrowse2.Name = "btnbrowse2";
            btnbrowse2.Size = new System.Drawing.Size(75, 23);
            btnbrowse2.TabIndex = 12;
            btnbrowse2.Text = "Browse";
            btnbrowse2.UseVisualStyleBackColor = true;
            // 
            // txtwebsitestoping
            // 
            txtwebsitestoping.Location = new System.Drawing.Point(178, 55);
            txtwebsitestoping.Name = "txtwebsitestoping";
            txtwebsitestoping.Size = new System.Drawing.Size(179, 20);
            txtwebsitestoping.TabIndex = 11;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(83, 58);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(89, 13);
            Label3.TabIndex = 10;
            Label3.Text = "Websites To Use:";
            // 
            // WebBrowser1
            // 
            WebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            WebBrowser1.Location = new System.Drawing.Point(0, 0);
            WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            WebBrowser1.Name = "WebBrowser1";
            WebBrowser1.ScriptErrorsSuppressed = true;
            WebBrowser1.Size = new System.Drawing.Size(481, 611);
            WebBrowser1.TabIndex = 0;
            WebBrowser1.Url = new System.Uri("https://www.seopowersuite.com/", System.UriKind.Absolute);
            // 
            // tmrupdate
            // 
            tmrupdate.Interval = 1000;
            // 
            // ContextMenuStrip1
            // 
            ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { CopyToolStripMenuItem, DeleteRowToolStripMenuItem, RemoveDuplicatesToolStripMenuItem });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new System.Drawing.Size(175, 70);
            // 
            // CopyToolStripMenuItem
            // 
            CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            CopyToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            CopyToolStripMenuItem.Text = "Copy to clipboard";
            // 
            // DeleteRowToolStripMenuItem
            // 
            DeleteRowToolStripMenuItem.Name = "DeleteRowToolStripMenuItem";
            DeleteRowToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            DeleteRowToolStripMenuItem.Text = "Delete Row";
            // 
            // RemoveDuplicatesToolStripMenuItem
            // 
            RemoveDuplicatesToolStripMenuItem.Name = "RemoveDuplicatesToolStripMenuItem";
            RemoveDuplicatesToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            RemoveDuplicatesToolStripMenuItem.Text = "Remove Duplicates";
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1099, 633);
            Controls.Add(SplitContainer1);
            Controls.Add(StatusStrip1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            Text = "SEO Power Suite - Backlink Checker";
            StatusStrip1.ResumeLayout(false);
            StatusStrip1.PerformLayout();
            SplitContainer1.Panel1.ResumeLayout(false);
            SplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SplitContainer1).EndInit();
            SplitContainer1.ResumeLayout(false);
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)threadnobar).EndInit();
            ((System.ComponentModel.ISupportInitialize)DataGridView1).EndInit();
            TabPage2.ResumeLayout(false);
            TabPage2.PerformLayout();
            ContextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
