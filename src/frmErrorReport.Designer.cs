namespace torveZa
{
    partial class frmErrorReport 
    {

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("New score less than existing data in CMS");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Student(s) not enrolled in CMS");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Other (Misc Error(s))");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("CMS", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmErrorReport));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lvTabular = new System.Windows.Forms.ListView();
            this.colSrNo = new System.Windows.Forms.ColumnHeader();
            this.colErrorMessage = new System.Windows.Forms.ColumnHeader();
            this.colStudentId = new System.Windows.Forms.ColumnHeader();
            this.colSession = new System.Windows.Forms.ColumnHeader();
            this.colScore = new System.Windows.Forms.ColumnHeader();
            this.colCourseID = new System.Windows.Forms.ColumnHeader();
            this.MnuTabularView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuArchive = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Tv = new System.Windows.Forms.TreeView();
            this.lvCatg = new System.Windows.Forms.ListView();
            this.colSerial = new System.Windows.Forms.ColumnHeader();
            this.colUserId = new System.Windows.Forms.ColumnHeader();
            this.colQuiz = new System.Windows.Forms.ColumnHeader();
            this.colScr = new System.Windows.Forms.ColumnHeader();
            this.MnuCatgView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExcelCatg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTextCatg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCSVCatg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuExportOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.CmdExit = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.MnuTabularView.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.MnuCatgView.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(6, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(810, 596);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.OldLace;
            this.tabPage1.Controls.Add(this.lvTabular);
            this.tabPage1.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new System.Drawing.Point(4, 30);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(802, 562);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Transmission Discrepancies";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lvTabular
            // 
            this.lvTabular.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvTabular.BackColor = System.Drawing.Color.OldLace;
            this.lvTabular.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSrNo,
            this.colErrorMessage,
            this.colStudentId,
            this.colSession,
            this.colScore,
            this.colCourseID});
            this.lvTabular.ContextMenuStrip = this.MnuTabularView;
            this.lvTabular.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTabular.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvTabular.HotTracking = true;
            this.lvTabular.HoverSelection = true;
            this.lvTabular.Location = new System.Drawing.Point(3, 3);
            this.lvTabular.Name = "lvTabular";
            this.lvTabular.ShowItemToolTips = true;
            this.lvTabular.Size = new System.Drawing.Size(796, 556);
            this.lvTabular.TabIndex = 0;
            this.lvTabular.UseCompatibleStateImageBehavior = false;
            this.lvTabular.View = System.Windows.Forms.View.Details;
            // 
            // colSrNo
            // 
            this.colSrNo.Text = "#";
            this.colSrNo.Width = 50;
            // 
            // colErrorMessage
            // 
            this.colErrorMessage.Text = "Type of problem";
            this.colErrorMessage.Width = 200;
            // 
            // colStudentId
            // 
            this.colStudentId.Text = "Student ID";
            this.colStudentId.Width = 100;
            // 
            // colSession
            // 
            this.colSession.Text = "Session(s) affected";
            this.colSession.Width = 150;
            // 
            // colScore
            // 
            this.colScore.Text = "Student Score(s)";
            this.colScore.Width = 127;
            // 
            // colCourseID
            // 
            this.colCourseID.Text = "CMS Course Affected ";
            this.colCourseID.Width = 162;
            // 
            // MnuTabularView
            // 
            this.MnuTabularView.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MnuTabularView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportExcel,
            this.MnuText,
            this.mnuCSV,
            this.toolStripSeparator1,
            this.mnuArchive});
            this.MnuTabularView.Name = "MnuTabularView";
            this.MnuTabularView.OwnerItem = this.mnuExportOptions;
            this.MnuTabularView.Size = new System.Drawing.Size(308, 98);
            // 
            // mnuExportExcel
            // 
            this.mnuExportExcel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuExportExcel.Name = "mnuExportExcel";
            this.mnuExportExcel.Size = new System.Drawing.Size(307, 22);
            this.mnuExportExcel.Text = "Export to Excel (*.XLS)";
            // 
            // MnuText
            // 
            this.MnuText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MnuText.Name = "MnuText";
            this.MnuText.Size = new System.Drawing.Size(307, 22);
            this.MnuText.Text = "Export To Text (*.txt) [TAB Seperated]";
            // 
            // mnuCSV
            // 
            this.mnuCSV.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCSV.Name = "mnuCSV";
            this.mnuCSV.Size = new System.Drawing.Size(307, 22);
            this.mnuCSV.Text = "Export to CSV (*.csv)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(304, 6);
            // 
            // mnuArchive
            // 
            this.mnuArchive.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuArchive.Name = "mnuArchive";
            this.mnuArchive.Size = new System.Drawing.Size(307, 22);
            this.mnuArchive.Text = "View Previous Error(s)";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.OldLace;
            this.tabPage2.Controls.Add(this.splitContainer1);
            this.tabPage2.Location = new System.Drawing.Point(4, 30);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(802, 562);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Categorized View";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.LightSalmon;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.Tv);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvCatg);
            this.splitContainer1.Size = new System.Drawing.Size(796, 556);
            this.splitContainer1.SplitterDistance = 265;
            this.splitContainer1.TabIndex = 0;
            // 
            // Tv
            // 
            this.Tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tv.HotTracking = true;
            this.Tv.Location = new System.Drawing.Point(0, 0);
            this.Tv.Name = "Tv";
            treeNode1.Name = "NodeScore";
            treeNode1.Tag = "Scoreupdateerrors";
            treeNode1.Text = "New score less than existing data in CMS";
            treeNode2.Name = "NodeStudent";
            treeNode2.Tag = "Userdoesnotexisterrors";
            treeNode2.Text = "Student(s) not enrolled in CMS";
            treeNode3.Name = "NodeOthers";
            treeNode3.Text = "Other (Misc Error(s))";
            treeNode4.Name = "ErrRoot";
            treeNode4.Text = "CMS";
            this.Tv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4});
            this.Tv.Size = new System.Drawing.Size(261, 552);
            this.Tv.TabIndex = 0;
            this.Tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Tv_AfterSelect);
            // 
            // lvCatg
            // 
            this.lvCatg.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvCatg.BackColor = System.Drawing.Color.OldLace;
            this.lvCatg.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSerial,
            this.colUserId,
            this.colQuiz,
            this.colScr});
            this.lvCatg.ContextMenuStrip = this.MnuCatgView;
            this.lvCatg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCatg.HotTracking = true;
            this.lvCatg.HoverSelection = true;
            this.lvCatg.Location = new System.Drawing.Point(0, 0);
            this.lvCatg.Name = "lvCatg";
            this.lvCatg.ShowItemToolTips = true;
            this.lvCatg.Size = new System.Drawing.Size(523, 552);
            this.lvCatg.TabIndex = 1;
            this.lvCatg.UseCompatibleStateImageBehavior = false;
            this.lvCatg.View = System.Windows.Forms.View.Details;
            // 
            // colSerial
            // 
            this.colSerial.Text = "Serial";
            this.colSerial.Width = 55;
            // 
            // colUserId
            // 
            this.colUserId.Text = "Student Id";
            this.colUserId.Width = 107;
            // 
            // colQuiz
            // 
            this.colQuiz.Text = "Session";
            this.colQuiz.Width = 130;
            // 
            // colScr
            // 
            this.colScr.Text = "Score";
            this.colScr.Width = 71;
            // 
            // MnuCatgView
            // 
            this.MnuCatgView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExcelCatg,
            this.mnuTextCatg,
            this.mnuCSVCatg});
            this.MnuCatgView.Name = "MnuCatgView";
            this.MnuCatgView.Size = new System.Drawing.Size(272, 70);
            // 
            // mnuExcelCatg
            // 
            this.mnuExcelCatg.Name = "mnuExcelCatg";
            this.mnuExcelCatg.Size = new System.Drawing.Size(271, 22);
            this.mnuExcelCatg.Text = "Export to excel (*.xls)";
            // 
            // mnuTextCatg
            // 
            this.mnuTextCatg.Name = "mnuTextCatg";
            this.mnuTextCatg.Size = new System.Drawing.Size(271, 22);
            this.mnuTextCatg.Text = "Export to text (*.txt) [TAB Seperated]";
            // 
            // mnuCSVCatg
            // 
            this.mnuCSVCatg.Name = "mnuCSVCatg";
            this.mnuCSVCatg.Size = new System.Drawing.Size(271, 22);
            this.mnuCSVCatg.Text = "Export to CSV (*.CSV)";
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExportOptions});
            this.mnuMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(818, 24);
            this.mnuMain.TabIndex = 2;
            this.mnuMain.Text = "mnuMain";
            // 
            // mnuExportOptions
            // 
            this.mnuExportOptions.DropDown = this.MnuTabularView;
            this.mnuExportOptions.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuExportOptions.Name = "mnuExportOptions";
            this.mnuExportOptions.Size = new System.Drawing.Size(103, 20);
            this.mnuExportOptions.Text = "Export Options";
            // 
            // CmdExit
            // 
            this.CmdExit.AutoSize = true;
            this.CmdExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CmdExit.CausesValidation = false;
            this.CmdExit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.CmdExit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.CmdExit.Location = new System.Drawing.Point(756, 627);
            this.CmdExit.Name = "CmdExit";
            this.CmdExit.Size = new System.Drawing.Size(56, 31);
            this.CmdExit.TabIndex = 6;
            this.CmdExit.Text = "&Exit";
            this.CmdExit.UseVisualStyleBackColor = false;
            // 
            // frmErrorReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(818, 661);
            this.Controls.Add(this.CmdExit);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrorReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transmission Report";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.MnuTabularView.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.MnuCatgView.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView lvTabular;
        private System.Windows.Forms.ColumnHeader colSrNo;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ColumnHeader colErrorMessage;
        private System.Windows.Forms.ColumnHeader colStudentId;
        private System.Windows.Forms.ColumnHeader colSession;
        private System.Windows.Forms.ColumnHeader colScore;
        private System.Windows.Forms.ColumnHeader colCourseID;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView Tv;
        private System.Windows.Forms.ListView lvCatg;
        private System.Windows.Forms.ColumnHeader colSerial;
        private System.Windows.Forms.ColumnHeader colUserId;
        private System.Windows.Forms.ColumnHeader colQuiz;
        private System.Windows.Forms.ColumnHeader colScr;
        private System.Windows.Forms.ContextMenuStrip MnuTabularView;
        private System.Windows.Forms.ToolStripMenuItem mnuExportExcel;
        private System.Windows.Forms.ToolStripMenuItem MnuText;
        private System.Windows.Forms.ToolStripMenuItem mnuCSV;
        private System.Windows.Forms.ContextMenuStrip MnuCatgView;
        private System.Windows.Forms.ToolStripMenuItem mnuExcelCatg;
        private System.Windows.Forms.ToolStripMenuItem mnuTextCatg;
        private System.Windows.Forms.ToolStripMenuItem mnuCSVCatg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuArchive;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuExportOptions;
        private System.Windows.Forms.Button CmdExit;

    }
}
