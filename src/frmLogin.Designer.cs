namespace torveZa
{
    partial class frmLogin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblCms = new System.Windows.Forms.Label();
            this.cmbCms = new System.Windows.Forms.ComboBox();
            this.lblCampusUrl = new System.Windows.Forms.Label();
            this.lblSelectedUrl = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.cmdSetup = new System.Windows.Forms.Button();
            this.cmdLogin = new System.Windows.Forms.Button();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.lblSetupHeading = new System.Windows.Forms.Label();
            this.lblCmsDesc = new System.Windows.Forms.Label();
            this.txtCmsDesc = new System.Windows.Forms.TextBox();
            this.lblCmsType = new System.Windows.Forms.Label();
            this.cmbCmsType = new System.Windows.Forms.ComboBox();
            this.lblCmsUrl = new System.Windows.Forms.Label();
            this.txtCmsUrl = new System.Windows.Forms.TextBox();
            this.lblRosterFileName = new System.Windows.Forms.Label();
            this.txtRosterFileName = new System.Windows.Forms.TextBox();
            this.lblUploadFileName = new System.Windows.Forms.Label();
            this.txtUploadFileName = new System.Windows.Forms.TextBox();
            this.lblWebServiceUrl = new System.Windows.Forms.Label();
            this.txtWebServiceUrl = new System.Windows.Forms.TextBox();
            this.grpCaptions = new System.Windows.Forms.GroupBox();
            this.lblSystemCaption = new System.Windows.Forms.Label();
            this.txtSystemCaption = new System.Windows.Forms.TextBox();
            this.lblCampusUrlCaption = new System.Windows.Forms.Label();
            this.txtCampusUrlCaption = new System.Windows.Forms.TextBox();
            this.lblUserNameCaption = new System.Windows.Forms.Label();
            this.txtUserNameCaption = new System.Windows.Forms.TextBox();
            this.lblPasswordCaption = new System.Windows.Forms.Label();
            this.txtPasswordCaption = new System.Windows.Forms.TextBox();
            this.lblCourseCaption = new System.Windows.Forms.Label();
            this.txtCourseCaption = new System.Windows.Forms.TextBox();
            this.lblWelcomeMessage = new System.Windows.Forms.Label();
            this.txtWelcomeMessage = new System.Windows.Forms.TextBox();
            this.cmdSaveSetup = new System.Windows.Forms.Button();
            this.cmdCancelSetup = new System.Windows.Forms.Button();
            this.pnlLogin.SuspendLayout();
            this.pnlSetup.SuspendLayout();
            this.grpCaptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLogin
            // 
            this.pnlLogin.Controls.Add(this.lblWelcome);
            this.pnlLogin.Controls.Add(this.lblCms);
            this.pnlLogin.Controls.Add(this.cmbCms);
            this.pnlLogin.Controls.Add(this.lblCampusUrl);
            this.pnlLogin.Controls.Add(this.lblSelectedUrl);
            this.pnlLogin.Controls.Add(this.lblUserName);
            this.pnlLogin.Controls.Add(this.txtUserName);
            this.pnlLogin.Controls.Add(this.lblPassword);
            this.pnlLogin.Controls.Add(this.txtPassword);
            this.pnlLogin.Controls.Add(this.chkAutoLogin);
            this.pnlLogin.Controls.Add(this.cmdSetup);
            this.pnlLogin.Controls.Add(this.cmdLogin);
            this.pnlLogin.Location = new System.Drawing.Point(0, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(520, 300);
            this.pnlLogin.TabIndex = 0;
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblWelcome.Location = new System.Drawing.Point(12, 12);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(496, 60);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "Welcome to the CMS Integrate Wizard";
            // 
            // lblCms
            // 
            this.lblCms.AutoSize = true;
            this.lblCms.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCms.Location = new System.Drawing.Point(12, 87);
            this.lblCms.Name = "lblCms";
            this.lblCms.Size = new System.Drawing.Size(183, 18);
            this.lblCms.TabIndex = 1;
            this.lblCms.Text = "Course management system";
            // 
            // cmbCms
            // 
            this.cmbCms.BackColor = System.Drawing.Color.OldLace;
            this.cmbCms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCms.FormattingEnabled = true;
            this.cmbCms.Location = new System.Drawing.Point(220, 84);
            this.cmbCms.Name = "cmbCms";
            this.cmbCms.Size = new System.Drawing.Size(288, 26);
            this.cmbCms.TabIndex = 2;
            this.cmbCms.SelectedIndexChanged += new System.EventHandler(this.cmbCms_SelectedIndexChanged);
            // 
            // lblCampusUrl
            // 
            this.lblCampusUrl.AutoSize = true;
            this.lblCampusUrl.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCampusUrl.Location = new System.Drawing.Point(12, 123);
            this.lblCampusUrl.Name = "lblCampusUrl";
            this.lblCampusUrl.Size = new System.Drawing.Size(66, 18);
            this.lblCampusUrl.TabIndex = 3;
            this.lblCampusUrl.Text = "CMS URL";
            // 
            // lblSelectedUrl
            // 
            this.lblSelectedUrl.AutoEllipsis = true;
            this.lblSelectedUrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lblSelectedUrl.Location = new System.Drawing.Point(220, 123);
            this.lblSelectedUrl.Name = "lblSelectedUrl";
            this.lblSelectedUrl.Size = new System.Drawing.Size(288, 18);
            this.lblSelectedUrl.TabIndex = 4;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblUserName.Location = new System.Drawing.Point(12, 159);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(78, 18);
            this.lblUserName.TabIndex = 5;
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.BackColor = System.Drawing.Color.OldLace;
            this.txtUserName.Location = new System.Drawing.Point(220, 156);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(288, 26);
            this.txtUserName.TabIndex = 6;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblPassword.Location = new System.Drawing.Point(12, 195);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(73, 18);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.OldLace;
            this.txtPassword.Location = new System.Drawing.Point(220, 192);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(288, 26);
            this.txtPassword.TabIndex = 8;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkAutoLogin.Location = new System.Drawing.Point(220, 228);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(262, 22);
            this.chkAutoLogin.TabIndex = 9;
            this.chkAutoLogin.Text = "Automatically log me in next time";
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            // 
            // cmdSetup
            // 
            this.cmdSetup.AutoSize = true;
            this.cmdSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdSetup.Location = new System.Drawing.Point(12, 262);
            this.cmdSetup.Name = "cmdSetup";
            this.cmdSetup.Size = new System.Drawing.Size(100, 29);
            this.cmdSetup.TabIndex = 11;
            this.cmdSetup.Text = "&Add CMS...";
            this.cmdSetup.UseVisualStyleBackColor = false;
            this.cmdSetup.Click += new System.EventHandler(this.cmdSetup_Click);
            // 
            // cmdLogin
            // 
            this.cmdLogin.AutoSize = true;
            this.cmdLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdLogin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdLogin.Location = new System.Drawing.Point(418, 262);
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.Size = new System.Drawing.Size(90, 29);
            this.cmdLogin.TabIndex = 10;
            this.cmdLogin.Text = "&Login";
            this.cmdLogin.UseVisualStyleBackColor = false;
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            // 
            // pnlSetup
            // 
            this.pnlSetup.Controls.Add(this.lblSetupHeading);
            this.pnlSetup.Controls.Add(this.lblCmsDesc);
            this.pnlSetup.Controls.Add(this.txtCmsDesc);
            this.pnlSetup.Controls.Add(this.lblCmsType);
            this.pnlSetup.Controls.Add(this.cmbCmsType);
            this.pnlSetup.Controls.Add(this.lblCmsUrl);
            this.pnlSetup.Controls.Add(this.txtCmsUrl);
            this.pnlSetup.Controls.Add(this.lblRosterFileName);
            this.pnlSetup.Controls.Add(this.txtRosterFileName);
            this.pnlSetup.Controls.Add(this.lblUploadFileName);
            this.pnlSetup.Controls.Add(this.txtUploadFileName);
            this.pnlSetup.Controls.Add(this.lblWebServiceUrl);
            this.pnlSetup.Controls.Add(this.txtWebServiceUrl);
            this.pnlSetup.Controls.Add(this.grpCaptions);
            this.pnlSetup.Controls.Add(this.cmdSaveSetup);
            this.pnlSetup.Controls.Add(this.cmdCancelSetup);
            this.pnlSetup.Location = new System.Drawing.Point(0, 0);
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(560, 582);
            this.pnlSetup.TabIndex = 1;
            this.pnlSetup.Visible = false;
            // 
            // lblSetupHeading
            // 
            this.lblSetupHeading.AutoSize = true;
            this.lblSetupHeading.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSetupHeading.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblSetupHeading.Location = new System.Drawing.Point(12, 12);
            this.lblSetupHeading.Name = "lblSetupHeading";
            this.lblSetupHeading.Size = new System.Drawing.Size(262, 18);
            this.lblSetupHeading.TabIndex = 0;
            this.lblSetupHeading.Text = "Add a course management system";
            // 
            // lblCmsDesc
            // 
            this.lblCmsDesc.AutoSize = true;
            this.lblCmsDesc.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCmsDesc.Location = new System.Drawing.Point(12, 47);
            this.lblCmsDesc.Name = "lblCmsDesc";
            this.lblCmsDesc.Size = new System.Drawing.Size(83, 18);
            this.lblCmsDesc.TabIndex = 1;
            this.lblCmsDesc.Text = "Description";
            // 
            // txtCmsDesc
            // 
            this.txtCmsDesc.BackColor = System.Drawing.Color.OldLace;
            this.txtCmsDesc.Location = new System.Drawing.Point(220, 44);
            this.txtCmsDesc.Name = "txtCmsDesc";
            this.txtCmsDesc.Size = new System.Drawing.Size(328, 26);
            this.txtCmsDesc.TabIndex = 2;
            // 
            // lblCmsType
            // 
            this.lblCmsType.AutoSize = true;
            this.lblCmsType.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCmsType.Location = new System.Drawing.Point(12, 79);
            this.lblCmsType.Name = "lblCmsType";
            this.lblCmsType.Size = new System.Drawing.Size(69, 18);
            this.lblCmsType.TabIndex = 3;
            this.lblCmsType.Text = "CMS type";
            // 
            // cmbCmsType
            // 
            this.cmbCmsType.BackColor = System.Drawing.Color.OldLace;
            this.cmbCmsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCmsType.FormattingEnabled = true;
            this.cmbCmsType.Items.AddRange(new object[] {
            "BB60",
            "BB63",
            "BB70",
            "BB91",
            "WebCTVista",
            "Angel6.3",
            "Angel7.2",
            "Moodle",
            "Sakai"});
            this.cmbCmsType.Location = new System.Drawing.Point(220, 76);
            this.cmbCmsType.Name = "cmbCmsType";
            this.cmbCmsType.Size = new System.Drawing.Size(160, 26);
            this.cmbCmsType.TabIndex = 4;
            // 
            // lblCmsUrl
            // 
            this.lblCmsUrl.AutoSize = true;
            this.lblCmsUrl.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCmsUrl.Location = new System.Drawing.Point(12, 111);
            this.lblCmsUrl.Name = "lblCmsUrl";
            this.lblCmsUrl.Size = new System.Drawing.Size(66, 18);
            this.lblCmsUrl.TabIndex = 5;
            this.lblCmsUrl.Text = "CMS URL";
            // 
            // txtCmsUrl
            // 
            this.txtCmsUrl.BackColor = System.Drawing.Color.OldLace;
            this.txtCmsUrl.Location = new System.Drawing.Point(220, 108);
            this.txtCmsUrl.Name = "txtCmsUrl";
            this.txtCmsUrl.Size = new System.Drawing.Size(328, 26);
            this.txtCmsUrl.TabIndex = 6;
            // 
            // lblRosterFileName
            // 
            this.lblRosterFileName.AutoSize = true;
            this.lblRosterFileName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblRosterFileName.Location = new System.Drawing.Point(12, 143);
            this.lblRosterFileName.Name = "lblRosterFileName";
            this.lblRosterFileName.Size = new System.Drawing.Size(120, 18);
            this.lblRosterFileName.TabIndex = 7;
            this.lblRosterFileName.Text = "Roster file name";
            // 
            // txtRosterFileName
            // 
            this.txtRosterFileName.BackColor = System.Drawing.Color.OldLace;
            this.txtRosterFileName.Location = new System.Drawing.Point(220, 140);
            this.txtRosterFileName.Name = "txtRosterFileName";
            this.txtRosterFileName.Size = new System.Drawing.Size(328, 26);
            this.txtRosterFileName.TabIndex = 8;
            // 
            // lblUploadFileName
            // 
            this.lblUploadFileName.AutoSize = true;
            this.lblUploadFileName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblUploadFileName.Location = new System.Drawing.Point(12, 175);
            this.lblUploadFileName.Name = "lblUploadFileName";
            this.lblUploadFileName.Size = new System.Drawing.Size(124, 18);
            this.lblUploadFileName.TabIndex = 9;
            this.lblUploadFileName.Text = "Upload file name";
            // 
            // txtUploadFileName
            // 
            this.txtUploadFileName.BackColor = System.Drawing.Color.OldLace;
            this.txtUploadFileName.Location = new System.Drawing.Point(220, 172);
            this.txtUploadFileName.Name = "txtUploadFileName";
            this.txtUploadFileName.Size = new System.Drawing.Size(328, 26);
            this.txtUploadFileName.TabIndex = 10;
            // 
            // lblWebServiceUrl
            // 
            this.lblWebServiceUrl.AutoSize = true;
            this.lblWebServiceUrl.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblWebServiceUrl.Location = new System.Drawing.Point(12, 207);
            this.lblWebServiceUrl.Name = "lblWebServiceUrl";
            this.lblWebServiceUrl.Size = new System.Drawing.Size(120, 18);
            this.lblWebServiceUrl.TabIndex = 11;
            this.lblWebServiceUrl.Text = "Web service URL";
            // 
            // txtWebServiceUrl
            // 
            this.txtWebServiceUrl.BackColor = System.Drawing.Color.OldLace;
            this.txtWebServiceUrl.Location = new System.Drawing.Point(220, 204);
            this.txtWebServiceUrl.Name = "txtWebServiceUrl";
            this.txtWebServiceUrl.Size = new System.Drawing.Size(328, 26);
            this.txtWebServiceUrl.TabIndex = 12;
            // 
            // grpCaptions
            // 
            this.grpCaptions.Controls.Add(this.lblSystemCaption);
            this.grpCaptions.Controls.Add(this.txtSystemCaption);
            this.grpCaptions.Controls.Add(this.lblCampusUrlCaption);
            this.grpCaptions.Controls.Add(this.txtCampusUrlCaption);
            this.grpCaptions.Controls.Add(this.lblUserNameCaption);
            this.grpCaptions.Controls.Add(this.txtUserNameCaption);
            this.grpCaptions.Controls.Add(this.lblPasswordCaption);
            this.grpCaptions.Controls.Add(this.txtPasswordCaption);
            this.grpCaptions.Controls.Add(this.lblCourseCaption);
            this.grpCaptions.Controls.Add(this.txtCourseCaption);
            this.grpCaptions.Controls.Add(this.lblWelcomeMessage);
            this.grpCaptions.Controls.Add(this.txtWelcomeMessage);
            this.grpCaptions.ForeColor = System.Drawing.Color.MidnightBlue;
            this.grpCaptions.Location = new System.Drawing.Point(12, 242);
            this.grpCaptions.Name = "grpCaptions";
            this.grpCaptions.Size = new System.Drawing.Size(536, 290);
            this.grpCaptions.TabIndex = 13;
            this.grpCaptions.TabStop = false;
            this.grpCaptions.Text = "Captions";
            // 
            // lblSystemCaption
            // 
            this.lblSystemCaption.AutoSize = true;
            this.lblSystemCaption.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblSystemCaption.Location = new System.Drawing.Point(10, 29);
            this.lblSystemCaption.Name = "lblSystemCaption";
            this.lblSystemCaption.Size = new System.Drawing.Size(84, 18);
            this.lblSystemCaption.TabIndex = 0;
            this.lblSystemCaption.Text = "Login title";
            // 
            // txtSystemCaption
            // 
            this.txtSystemCaption.BackColor = System.Drawing.Color.OldLace;
            this.txtSystemCaption.Location = new System.Drawing.Point(208, 26);
            this.txtSystemCaption.Name = "txtSystemCaption";
            this.txtSystemCaption.Size = new System.Drawing.Size(318, 26);
            this.txtSystemCaption.TabIndex = 1;
            // 
            // lblCampusUrlCaption
            // 
            this.lblCampusUrlCaption.AutoSize = true;
            this.lblCampusUrlCaption.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCampusUrlCaption.Location = new System.Drawing.Point(10, 61);
            this.lblCampusUrlCaption.Name = "lblCampusUrlCaption";
            this.lblCampusUrlCaption.Size = new System.Drawing.Size(131, 18);
            this.lblCampusUrlCaption.TabIndex = 2;
            this.lblCampusUrlCaption.Text = "CMS URL caption";
            // 
            // txtCampusUrlCaption
            // 
            this.txtCampusUrlCaption.BackColor = System.Drawing.Color.OldLace;
            this.txtCampusUrlCaption.Location = new System.Drawing.Point(208, 58);
            this.txtCampusUrlCaption.Name = "txtCampusUrlCaption";
            this.txtCampusUrlCaption.Size = new System.Drawing.Size(318, 26);
            this.txtCampusUrlCaption.TabIndex = 3;
            // 
            // lblUserNameCaption
            // 
            this.lblUserNameCaption.AutoSize = true;
            this.lblUserNameCaption.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblUserNameCaption.Location = new System.Drawing.Point(10, 93);
            this.lblUserNameCaption.Name = "lblUserNameCaption";
            this.lblUserNameCaption.Size = new System.Drawing.Size(143, 18);
            this.lblUserNameCaption.TabIndex = 4;
            this.lblUserNameCaption.Text = "User name caption";
            // 
            // txtUserNameCaption
            // 
            this.txtUserNameCaption.BackColor = System.Drawing.Color.OldLace;
            this.txtUserNameCaption.Location = new System.Drawing.Point(208, 90);
            this.txtUserNameCaption.Name = "txtUserNameCaption";
            this.txtUserNameCaption.Size = new System.Drawing.Size(318, 26);
            this.txtUserNameCaption.TabIndex = 5;
            // 
            // lblPasswordCaption
            // 
            this.lblPasswordCaption.AutoSize = true;
            this.lblPasswordCaption.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblPasswordCaption.Location = new System.Drawing.Point(10, 125);
            this.lblPasswordCaption.Name = "lblPasswordCaption";
            this.lblPasswordCaption.Size = new System.Drawing.Size(138, 18);
            this.lblPasswordCaption.TabIndex = 6;
            this.lblPasswordCaption.Text = "Password caption";
            // 
            // txtPasswordCaption
            // 
            this.txtPasswordCaption.BackColor = System.Drawing.Color.OldLace;
            this.txtPasswordCaption.Location = new System.Drawing.Point(208, 122);
            this.txtPasswordCaption.Name = "txtPasswordCaption";
            this.txtPasswordCaption.Size = new System.Drawing.Size(318, 26);
            this.txtPasswordCaption.TabIndex = 7;
            // 
            // lblCourseCaption
            // 
            this.lblCourseCaption.AutoSize = true;
            this.lblCourseCaption.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCourseCaption.Location = new System.Drawing.Point(10, 157);
            this.lblCourseCaption.Name = "lblCourseCaption";
            this.lblCourseCaption.Size = new System.Drawing.Size(119, 18);
            this.lblCourseCaption.TabIndex = 8;
            this.lblCourseCaption.Text = "Course caption";
            // 
            // txtCourseCaption
            // 
            this.txtCourseCaption.BackColor = System.Drawing.Color.OldLace;
            this.txtCourseCaption.Location = new System.Drawing.Point(208, 154);
            this.txtCourseCaption.Name = "txtCourseCaption";
            this.txtCourseCaption.Size = new System.Drawing.Size(318, 26);
            this.txtCourseCaption.TabIndex = 9;
            // 
            // lblWelcomeMessage
            // 
            this.lblWelcomeMessage.AutoSize = true;
            this.lblWelcomeMessage.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblWelcomeMessage.Location = new System.Drawing.Point(10, 189);
            this.lblWelcomeMessage.Name = "lblWelcomeMessage";
            this.lblWelcomeMessage.Size = new System.Drawing.Size(134, 18);
            this.lblWelcomeMessage.TabIndex = 10;
            this.lblWelcomeMessage.Text = "Welcome message";
            // 
            // txtWelcomeMessage
            // 
            this.txtWelcomeMessage.AcceptsReturn = true;
            this.txtWelcomeMessage.BackColor = System.Drawing.Color.OldLace;
            this.txtWelcomeMessage.Location = new System.Drawing.Point(208, 186);
            this.txtWelcomeMessage.Multiline = true;
            this.txtWelcomeMessage.Name = "txtWelcomeMessage";
            this.txtWelcomeMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtWelcomeMessage.Size = new System.Drawing.Size(318, 92);
            this.txtWelcomeMessage.TabIndex = 11;
            // 
            // cmdSaveSetup
            // 
            this.cmdSaveSetup.AutoSize = true;
            this.cmdSaveSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdSaveSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdSaveSetup.Location = new System.Drawing.Point(382, 543);
            this.cmdSaveSetup.Name = "cmdSaveSetup";
            this.cmdSaveSetup.Size = new System.Drawing.Size(80, 29);
            this.cmdSaveSetup.TabIndex = 14;
            this.cmdSaveSetup.Text = "&Save";
            this.cmdSaveSetup.UseVisualStyleBackColor = false;
            this.cmdSaveSetup.Click += new System.EventHandler(this.cmdSaveSetup_Click);
            // 
            // cmdCancelSetup
            // 
            this.cmdCancelSetup.AutoSize = true;
            this.cmdCancelSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdCancelSetup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdCancelSetup.Location = new System.Drawing.Point(468, 543);
            this.cmdCancelSetup.Name = "cmdCancelSetup";
            this.cmdCancelSetup.Size = new System.Drawing.Size(80, 29);
            this.cmdCancelSetup.TabIndex = 15;
            this.cmdCancelSetup.Text = "&Cancel";
            this.cmdCancelSetup.UseVisualStyleBackColor = false;
            this.cmdCancelSetup.Click += new System.EventHandler(this.cmdCancelSetup_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.cmdLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.pnlLogin);
            this.Controls.Add(this.pnlSetup);
            this.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CMS Integrate Wizard";
            this.Shown += new System.EventHandler(this.frmLogin_Shown);
            this.pnlLogin.ResumeLayout(false);
            this.pnlLogin.PerformLayout();
            this.pnlSetup.ResumeLayout(false);
            this.pnlSetup.PerformLayout();
            this.grpCaptions.ResumeLayout(false);
            this.grpCaptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblCms;
        private System.Windows.Forms.ComboBox cmbCms;
        private System.Windows.Forms.Label lblCampusUrl;
        private System.Windows.Forms.Label lblSelectedUrl;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.CheckBox chkAutoLogin;
        private System.Windows.Forms.Button cmdSetup;
        private System.Windows.Forms.Button cmdLogin;
        private System.Windows.Forms.Panel pnlSetup;
        private System.Windows.Forms.Label lblSetupHeading;
        private System.Windows.Forms.Label lblCmsDesc;
        private System.Windows.Forms.TextBox txtCmsDesc;
        private System.Windows.Forms.Label lblCmsType;
        private System.Windows.Forms.ComboBox cmbCmsType;
        private System.Windows.Forms.Label lblCmsUrl;
        private System.Windows.Forms.TextBox txtCmsUrl;
        private System.Windows.Forms.Label lblRosterFileName;
        private System.Windows.Forms.TextBox txtRosterFileName;
        private System.Windows.Forms.Label lblUploadFileName;
        private System.Windows.Forms.TextBox txtUploadFileName;
        private System.Windows.Forms.Label lblWebServiceUrl;
        private System.Windows.Forms.TextBox txtWebServiceUrl;
        private System.Windows.Forms.GroupBox grpCaptions;
        private System.Windows.Forms.Label lblSystemCaption;
        private System.Windows.Forms.TextBox txtSystemCaption;
        private System.Windows.Forms.Label lblCampusUrlCaption;
        private System.Windows.Forms.TextBox txtCampusUrlCaption;
        private System.Windows.Forms.Label lblUserNameCaption;
        private System.Windows.Forms.TextBox txtUserNameCaption;
        private System.Windows.Forms.Label lblPasswordCaption;
        private System.Windows.Forms.TextBox txtPasswordCaption;
        private System.Windows.Forms.Label lblCourseCaption;
        private System.Windows.Forms.TextBox txtCourseCaption;
        private System.Windows.Forms.Label lblWelcomeMessage;
        private System.Windows.Forms.TextBox txtWelcomeMessage;
        private System.Windows.Forms.Button cmdSaveSetup;
        private System.Windows.Forms.Button cmdCancelSetup;
    }
}
