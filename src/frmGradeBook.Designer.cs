using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace torveZa
{
    partial class frmGradeBook
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGradeBook));
            this.lblCourse = new System.Windows.Forms.Label();
            this.CmbCourse = new System.Windows.Forms.ComboBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.Pb = new System.Windows.Forms.ProgressBar();
            this.CmdQuit = new System.Windows.Forms.Button();
            this.cmdUploadGrade = new System.Windows.Forms.Button();
            this.CmdDownloadGrade = new System.Windows.Forms.Button();
            this.FileOpen = new System.Windows.Forms.OpenFileDialog();
            this.chkResetAutoLogin = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chkAutoChange = new System.Windows.Forms.CheckBox();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImportRemote = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegistrationReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDefault = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCourse
            // 
            this.lblCourse.AutoSize = true;
            this.lblCourse.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourse.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCourse.Location = new System.Drawing.Point(9, 79);
            this.lblCourse.Name = "lblCourse";
            this.lblCourse.Size = new System.Drawing.Size(199, 18);
            this.lblCourse.TabIndex = 0;
            this.lblCourse.Text = "Select your Course or Section";
            // 
            // CmbCourse
            // 
            this.CmbCourse.BackColor = System.Drawing.Color.OldLace;
            this.CmbCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbCourse.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmbCourse.FormattingEnabled = true;
            this.CmbCourse.Location = new System.Drawing.Point(235, 74);
            this.CmbCourse.Name = "CmbCourse";
            this.CmbCourse.Size = new System.Drawing.Size(460, 27);
            this.CmbCourse.TabIndex = 1;
            this.CmbCourse.SelectedIndexChanged += new System.EventHandler(this.CmbCourse_SelectedIndexChanged);
            this.CmbCourse.MouseEnter += new System.EventHandler(this.CmbCourse_MouseEnter);
            this.CmbCourse.MouseLeave += new System.EventHandler(this.CmbCourse_MouseLeave);
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMsg.Location = new System.Drawing.Point(12, 140);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(683, 42);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "Downloading Data From CMS server... This might take several minutes depending on" +
                " the amount of data and your connection speed.  Please be patient. ";
            // 
            // Pb
            // 
            this.Pb.ForeColor = System.Drawing.Color.RoyalBlue;
            this.Pb.Location = new System.Drawing.Point(12, 197);
            this.Pb.Name = "Pb";
            this.Pb.Size = new System.Drawing.Size(683, 16);
            this.Pb.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.Pb.TabIndex = 3;
            this.Pb.Visible = false;
            // 
            // CmdQuit
            // 
            this.CmdQuit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CmdQuit.AutoSize = true;
            this.CmdQuit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CmdQuit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdQuit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.CmdQuit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.CmdQuit.Location = new System.Drawing.Point(632, 220);
            this.CmdQuit.Name = "CmdQuit";
            this.CmdQuit.Size = new System.Drawing.Size(63, 29);
            this.CmdQuit.TabIndex = 14;
            this.CmdQuit.Text = "&Exit";
            this.CmdQuit.UseVisualStyleBackColor = false;
            this.CmdQuit.Click += new System.EventHandler(this.CmdQuit_Click);
            // 
            // cmdUploadGrade
            // 
            this.cmdUploadGrade.AutoSize = true;
            this.cmdUploadGrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdUploadGrade.Enabled = false;
            this.cmdUploadGrade.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUploadGrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdUploadGrade.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cmdUploadGrade.Location = new System.Drawing.Point(297, 218);
            this.cmdUploadGrade.Name = "cmdUploadGrade";
            this.cmdUploadGrade.Size = new System.Drawing.Size(267, 31);
            this.cmdUploadGrade.TabIndex = 13;
            this.cmdUploadGrade.Text = "Export &i>clicker Scores To CMS";
            this.cmdUploadGrade.UseVisualStyleBackColor = false;
            this.cmdUploadGrade.Click += new System.EventHandler(this.cmdUploadGrade_Click);
            // 
            // CmdDownloadGrade
            // 
            this.CmdDownloadGrade.AutoSize = true;
            this.CmdDownloadGrade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.CmdDownloadGrade.Enabled = false;
            this.CmdDownloadGrade.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmdDownloadGrade.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.CmdDownloadGrade.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.CmdDownloadGrade.Location = new System.Drawing.Point(12, 218);
            this.CmdDownloadGrade.Name = "CmdDownloadGrade";
            this.CmdDownloadGrade.Size = new System.Drawing.Size(279, 31);
            this.CmdDownloadGrade.TabIndex = 12;
            this.CmdDownloadGrade.Text = "&Import Student Roster from CMS";
            this.CmdDownloadGrade.UseVisualStyleBackColor = false;
            this.CmdDownloadGrade.Click += new System.EventHandler(this.CmdDownloadGrade_Click);
            // 
            // FileOpen
            // 
            this.FileOpen.FileName = "openFileDialog1";
            // 
            // chkResetAutoLogin
            // 
            this.chkResetAutoLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkResetAutoLogin.AutoSize = true;
            this.chkResetAutoLogin.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkResetAutoLogin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkResetAutoLogin.Location = new System.Drawing.Point(553, 30);
            this.chkResetAutoLogin.Name = "chkResetAutoLogin";
            this.chkResetAutoLogin.Size = new System.Drawing.Size(142, 23);
            this.chkResetAutoLogin.TabIndex = 15;
            this.chkResetAutoLogin.Text = "Reset auto &login";
            this.chkResetAutoLogin.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(82, 46);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // chkAutoChange
            // 
            this.chkAutoChange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.chkAutoChange.Location = new System.Drawing.Point(16, 105);
            this.chkAutoChange.Name = "chkAutoChange";
            this.chkAutoChange.Size = new System.Drawing.Size(670, 32);
            this.chkAutoChange.TabIndex = 17;
            this.chkAutoChange.Text = "Automatically Change talrivio settings and preference of Regsitration and Export" +
                " to";
            this.chkAutoChange.UseVisualStyleBackColor = true;
            // 
            // menuMain
            // 
            this.menuMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTools});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(707, 24);
            this.menuMain.TabIndex = 18;
            this.menuMain.Text = "menuStrip1";
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImportRemote,
            this.mnuRegistrationReport,
            this.toolStripSeparator1,
            this.mnuDefault});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(44, 20);
            this.mnuTools.Text = "Tools";
            // 
            // mnuImportRemote
            // 
            this.mnuImportRemote.BackColor = System.Drawing.SystemColors.Control;
            this.mnuImportRemote.Enabled = false;
            this.mnuImportRemote.Name = "mnuImportRemote";
            this.mnuImportRemote.Size = new System.Drawing.Size(240, 22);
            this.mnuImportRemote.Text = "Sync your existing remote id(s)";
            // 
            // mnuRegistrationReport
            // 
            this.mnuRegistrationReport.Name = "mnuRegistrationReport";
            this.mnuRegistrationReport.Size = new System.Drawing.Size(240, 22);
            this.mnuRegistrationReport.Text = "View i>clicker registration report";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuDefault
            // 
            this.mnuDefault.Name = "mnuDefault";
            this.mnuDefault.Size = new System.Drawing.Size(240, 22);
            this.mnuDefault.Text = "Default Settings";
            // 
            // frmGradeBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(707, 259);
            this.Controls.Add(this.chkAutoChange);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkResetAutoLogin);
            this.Controls.Add(this.CmdQuit);
            this.Controls.Add(this.cmdUploadGrade);
            this.Controls.Add(this.CmdDownloadGrade);
            this.Controls.Add(this.Pb);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.CmbCourse);
            this.Controls.Add(this.lblCourse);
            this.Controls.Add(this.menuMain);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGradeBook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transfer Roster/Scores";
            this.Load += new System.EventHandler(this.frmGradeBook_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCourse;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ProgressBar Pb;
        private System.Windows.Forms.Button CmdQuit;
        private System.Windows.Forms.Button cmdUploadGrade;
        private System.Windows.Forms.Button CmdDownloadGrade;
        public System.Windows.Forms.ComboBox CmbCourse;
        private System.Windows.Forms.OpenFileDialog FileOpen;
        public System.Windows.Forms.CheckBox chkResetAutoLogin;
        private System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.CheckBox chkAutoChange;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuImportRemote;
        private System.Windows.Forms.ToolStripMenuItem mnuRegistrationReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuDefault;
    }
}
