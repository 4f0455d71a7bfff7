/*
 * Imports clicker remote ids for the selected course. cmdImport_Click reads Remoteid.csv from the
 * chosen session data folder into sRemotes, then calls FetchStudentEnrolment, so the file is
 * always loaded before enrolment is matched against it. FetchStudentEnrolment gets the course
 * roster from the CMS: a Sakai or Moodle REST endpoint, or otherwise the SOAP web service. It
 * pairs each student with their remote ids through FetchRemoteID and registers every id with that
 * same back end. Failed registrations are collected in errorReport and shown in a grid dialog;
 * otherwise a message box reports success or no match. All work runs synchronously in the click
 * handler, with labels and progress bars repainted by hand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Xml;
using System.Web.Services;
using System.Windows.Forms;
using System.Configuration;
using System.Web.Security;
using System.Text;
using System.Security.Cryptography;
using System.Linq;
using System.Net.Mail;
using torveZa.LMS_Web_Service;

namespace torveZa
{
    public class frmImportRemoteId : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;

        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblSessionDataPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.Button cmdLocate;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar Pb;

        /// <summary>
        /// Supplies the encrypt/decrypt and HTML encode/decode helpers used for config credentials,
        /// web-service arguments and roster attributes.
        /// </summary>
        private GeneralSecurity Gs = new GeneralSecurity();
        private System.Windows.Forms.Button cmdExit1;
        private System.Windows.Forms.ProgressBar PbC;
        private System.Windows.Forms.Button cmdQuit;
        /// <summary>
        /// One entry per enrolled student, filled in roster order during the first phase of
        /// FetchStudentEnrolment. It has a fixed 10000 slots, and any slot after the last student
        /// stays null and is skipped.
        /// </summary>
        private clsRemoteUpload[] rUpload;
        /// <summary>
        /// Non-empty lines of Remoteid.csv with carriage returns and double quotes removed.
        /// FetchRemoteID reads the first field as a remote id and the second as the student's
        /// unique id.
        /// </summary>
        private string[] sRemotes;
        /// <summary>
        /// One entry per remote id whose registration failed, listed in the error dialog.
        /// </summary>
        private clsRemoteUpload[] errorReport;
        /// <summary>
        /// Index of the next free slot in errorReport, advanced after each failure is recorded.
        /// </summary>
        private int iCountErrorReport;
        public frmImportRemoteId()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Defaults the folder to the SessionData subfolder of the application folder when it
            // exists, else leaves it blank until the user picks one.
            if (System.IO.Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\SessionData") == true)
            {
                lblSessionDataPath.Text = clsGlobalDeclarations.AppFolderPath + "\\SessionData";
            }
            else
            {
                lblSessionDataPath.Text = "";
            }

            // Clears the designer placeholder text.
            lblStatus.Text = "";
            // Both Exit buttons, one per tab, share a single handler that closes the form.
            cmdQuit.Click += new EventHandler(cmdExit1_Click);
            cmdExit1.Click += new EventHandler(cmdExit1_Click);
            cmdImport.Click += new EventHandler(cmdImport_Click);
            cmdLocate.Click += new EventHandler(cmdLocate_Click);
            // The student progress bar stays hidden until enrolment has been received.
            Pb.Visible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer cleanup; components is only non-null when the designer added
            // container-owned components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportRemoteId));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cmdQuit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.PbC = new System.Windows.Forms.ProgressBar();
            this.cmdExit1 = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.Pb = new System.Windows.Forms.ProgressBar();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdLocate = new System.Windows.Forms.Button();
            this.lblSessionDataPath = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(441, 384);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.OldLace;
            this.tabPage1.Controls.Add(this.cmdQuit);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(433, 353);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Welcome";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cmdQuit
            // 
            this.cmdQuit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdQuit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdQuit.Location = new System.Drawing.Point(356, 316);
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(69, 29);
            this.cmdQuit.TabIndex = 1;
            this.cmdQuit.Text = "Exit";
            this.cmdQuit.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(427, 347);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.OldLace;
            this.tabPage2.Controls.Add(this.PbC);
            this.tabPage2.Controls.Add(this.cmdExit1);
            this.tabPage2.Controls.Add(this.lblStatus);
            this.tabPage2.Controls.Add(this.Pb);
            this.tabPage2.Controls.Add(this.cmdImport);
            this.tabPage2.Controls.Add(this.cmdLocate);
            this.tabPage2.Controls.Add(this.lblSessionDataPath);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Location = new System.Drawing.Point(4, 27);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(433, 353);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Import";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // PbC
            // 
            this.PbC.BackColor = System.Drawing.Color.AntiqueWhite;
            this.PbC.ForeColor = System.Drawing.Color.Navy;
            this.PbC.Location = new System.Drawing.Point(12, 174);
            this.PbC.Name = "PbC";
            this.PbC.Size = new System.Drawing.Size(407, 19);
            this.PbC.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.PbC.TabIndex = 20;
            this.PbC.Visible = false;
            // 
            // cmdExit1
            // 
            this.cmdExit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExit1.AutoSize = true;
            this.cmdExit1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdExit1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdExit1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdExit1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cmdExit1.Location = new System.Drawing.Point(355, 316);
            this.cmdExit1.Name = "cmdExit1";
            this.cmdExit1.Size = new System.Drawing.Size(70, 29);
            this.cmdExit1.TabIndex = 17;
            this.cmdExit1.Text = "&Exit";
            this.cmdExit1.UseVisualStyleBackColor = false;
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Location = new System.Drawing.Point(8, 250);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(411, 44);
            this.lblStatus.TabIndex = 19;
            this.lblStatus.Text = "label3";
            // 
            // Pb
            // 
            this.Pb.BackColor = System.Drawing.Color.AntiqueWhite;
            this.Pb.ForeColor = System.Drawing.Color.Navy;
            this.Pb.Location = new System.Drawing.Point(12, 211);
            this.Pb.Name = "Pb";
            this.Pb.Size = new System.Drawing.Size(407, 19);
            this.Pb.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.Pb.TabIndex = 18;
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdImport.AutoSize = true;
            this.cmdImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdImport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdImport.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cmdImport.Location = new System.Drawing.Point(3, 316);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(186, 29);
            this.cmdImport.TabIndex = 16;
            this.cmdImport.Text = "&Import Remote id(s)";
            this.cmdImport.UseVisualStyleBackColor = false;
            // 
            // cmdLocate
            // 
            this.cmdLocate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLocate.AutoSize = true;
            this.cmdLocate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.cmdLocate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdLocate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.cmdLocate.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.cmdLocate.Location = new System.Drawing.Point(387, 4);
            this.cmdLocate.Name = "cmdLocate";
            this.cmdLocate.Size = new System.Drawing.Size(38, 32);
            this.cmdLocate.TabIndex = 15;
            this.cmdLocate.Text = "...";
            this.cmdLocate.UseVisualStyleBackColor = false;
            // 
            // lblSessionDataPath
            // 
            this.lblSessionDataPath.Location = new System.Drawing.Point(8, 41);
            this.lblSessionDataPath.Name = "lblSessionDataPath";
            this.lblSessionDataPath.Size = new System.Drawing.Size(411, 104);
            this.lblSessionDataPath.TabIndex = 1;
            this.lblSessionDataPath.Text = "label3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Your session data folder:";
            // 
            // frmImportRemoteId
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(441, 384);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportRemoteId";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Lets the user pick the folder; the label text is the path cmdImport_Click later reads
        /// from, and it changes only when the dialog returns OK.
        /// </summary>
        private void cmdLocate_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            FBD.Description = "Locate your session data folder";
            FBD.SelectedPath = clsGlobalDeclarations.AppFolderPath;
            if (FBD.ShowDialog() == DialogResult.OK)
            {
                lblSessionDataPath.Text = FBD.SelectedPath;
            }
        }
        private void cmdImport_Click(object sender, System.EventArgs e)
        {
            // The file name is fixed; only its folder is chosen by the user.
            FileInfo fl = new FileInfo(lblSessionDataPath.Text + "\\Remoteid.csv");
            StreamReader srImport;
            string sQ = "\"";
            if (fl.Exists)
            {
                srImport = fl.OpenText();
                sRemotes = srImport.ReadToEnd().Replace("\r", "").Replace(sQ, "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                srImport.Close();
                // A file with no non-blank lines ends the import silently, without contacting the
                // server.
                if (sRemotes.Length > 0)
                {
                    FetchStudentEnrolment();
                }
            }
            else
            {
                MessageBox.Show("Student(s) remote id information not found in the selected folder.","Remoteid.csv file not found",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Removes every '#' and left-pads with zeros to eight characters, so "#1234" becomes
        /// "00001234". Ids of eight or more characters are returned unchanged after the '#'
        /// removal.
        /// </summary>
        private string NormalizeRemoteForReading(string pVarRemoteId)
        {
            pVarRemoteId = pVarRemoteId.Replace("#", "");
            if (pVarRemoteId.Length < 8)
            {
                for (int i = pVarRemoteId.Length; i < 8; i++)
                {
                    pVarRemoteId = "0" + pVarRemoteId;
                }
                return pVarRemoteId;
            }
            else
            {
                return pVarRemoteId;
            }
        }

        /// <summary>
        /// Works in two phases. First it fetches the course roster and builds rUpload with each
        /// student's names, ids and matched remote ids. Then it sends one registration request per
        /// remote id, recording successes and failures on the entries and in errorReport. It
        /// finishes by showing the error grid or a summary message.
        /// </summary>
        private void FetchStudentEnrolment()
        {
            string resultStudentEnrolment = "";
            XmlDocument xmlResultStudentEnrolment = new XmlDocument();
            // Stops the XML parser from fetching external resources referenced by the server's
            // response.
            xmlResultStudentEnrolment.XmlResolver = null;
            XmlElement enrollElem;
            string studenId = "";
            int iTmpCount = 0;
            string uniqueStudentId = "";

            rUpload = new clsRemoteUpload[10000];
            LMSServices ws = new LMSServices();

            // Credentials are stored encrypted in the config file and decrypted through Gs.
            // PreAuthenticate makes the SOAP proxy send them with the first request instead of
            // waiting for a challenge.
            if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper().CompareTo("TRUE") == 0)
            {
                string newuname, newpaswd;
                newuname = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                newpaswd = ConfigurationSettings.AppSettings["AuthPwd"].Trim();
                //Decrypt User name and pasword for security purpose
                newuname = Gs.SimpleStringDecrypt(newuname);
                newpaswd = Gs.SimpleStringDecrypt(newpaswd);

                ws.Credentials = new System.Net.NetworkCredential(newuname, newpaswd);
                ws.PreAuthenticate = true;
            }

            // Set for every CMS type, though the proxy is only called in the branches that are
            // neither Sakai nor Moodle.
            ws.Url = clsGlobalDeclarations.strWebServiceURL.Trim();
            lblStatus.Text = "Fetching Enrollment from CMS server...";
            // Refresh is needed because the UI thread stays busy until the import ends; without it
            // the new text would not appear.
            lblStatus.Refresh();
            if (clsGlobalDeclarations.CmsType.ToUpper() == "SAKAI")
            {
                // The REST path is appended directly, so the configured CMS address must end with
                // '/'.
                string sakaiurl = clsGlobalDeclarations.CMSAddress.Trim();
                sakaiurl = sakaiurl + "talrivio/rest/students/" + clsGlobalDeclarations.strSelectedCourseID.Trim();
                resultStudentEnrolment = clsGlobalDeclarations.getCourses(sakaiurl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword);
            }
            else if (clsGlobalDeclarations.CmsType.ToUpper() == "MOODLE")
            {
                string moodleurl = clsGlobalDeclarations.CMSAddress.Trim();
                // Moodle's endpoint takes the login and password as URL-escaped query parameters
                // rather than HTTP credentials.
                moodleurl = moodleurl + "blocks/talrivio/rest.php/students/" + clsGlobalDeclarations.strSelectedCourseID.Trim() + "?_login=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSUserName.Trim()) + "&_password=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSPassword);
                resultStudentEnrolment = clsGlobalDeclarations.GetHttpRequest(moodleurl);
            }
            else
            {
                // For any other CMS type every argument is encrypted with SimpleStringEncrypt, and
                // the reply is decrypted before it is parsed.
                resultStudentEnrolment = ws.GetEnrolementForCourses(Gs.SimpleStringEncrypt(clsGlobalDeclarations.strSelectedCourseID.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSUserName.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSPassword.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress.Trim()));
                resultStudentEnrolment = Gs.SimpleStringDecrypt(resultStudentEnrolment);
            }
            // An empty reply skips the roster phase, leaving rUpload all null, so nothing is
            // registered and the final message reports no match.
            if (resultStudentEnrolment.Trim() != "")
            {
                xmlResultStudentEnrolment.LoadXml(resultStudentEnrolment.Trim());
                
                enrollElem = xmlResultStudentEnrolment.DocumentElement;
                Pb.Value = 0;
                // Two extra steps of headroom above the one increment per student made in the loop
                // below.
                Pb.Maximum = enrollElem.ChildNodes.Count + 2;
                Pb.Minimum = 0;
                Pb.Visible = true;
                this.Refresh();
                foreach (XmlNode clist in enrollElem.ChildNodes)
                {
                    uniqueStudentId = "";
                    // Attributes are tried in a fallback chain, because GetNamedItem returns null
                    // for a missing attribute and .Value then throws. Without uniqueid only id is
                    // read, then userid. If none exist, an error is shown and the whole import
                    // stops.
                    try
                    {
                        // The blnStartHTMLEncoding flag decides whether id attributes are
                        // HTML-decoded and trimmed or taken raw.
                        if (clsGlobalDeclarations.blnStartHTMLEncoding == true)
                        {
                            uniqueStudentId = Gs.Html_Decode(clist.Attributes.GetNamedItem("uniqueid").Value).Trim();
                        }
                        else
                        {
                            uniqueStudentId = clist.Attributes.GetNamedItem("uniqueid").Value;
                        }
                        if (clsGlobalDeclarations.blnStartHTMLEncoding == true)
                        {
                            studenId = Gs.Html_Decode(clist.Attributes.GetNamedItem("id").Value).Trim();
                        }
                        else
                        {
                            studenId = clist.Attributes.GetNamedItem("id").Value;
                        }
                    }
                    catch (Exception ee)
                    {
                        try
                        {
                            if (clsGlobalDeclarations.blnStartHTMLEncoding == true)
                            {
                                studenId = Gs.Html_Decode(clist.Attributes.GetNamedItem("id").Value).Trim();
                            }
                            else
                            {
                                studenId = clist.Attributes.GetNamedItem("id").Value;
                            }
                        }
                        catch (Exception te)
                        {
                            try
                            {
                                if (clsGlobalDeclarations.blnStartHTMLEncoding == true)
                                {
                                    studenId = Gs.Html_Decode(clist.Attributes.GetNamedItem("userid").Value).Trim();
                                }
                                else
                                {
                                    studenId = clist.Attributes.GetNamedItem("userid").Value;
                                }
                            }
                            catch (Exception te1)
                            {
                                try
                                {
                                    // When no errormessage element exists, Item(0) returns null
                                    // and the resulting exception falls to the catch below, which
                                    // shows the generic message.
                                    if (enrollElem.GetElementsByTagName("errormessage").Count >= 0)
                                    {
                                        MessageBox.Show(this, "Unable to read Enrolment: '" + enrollElem.GetElementsByTagName("errormessage").Item(0).InnerText.Trim() + "'", "Error Returned from CMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Unable to read enrolment information from CMS Server", "Enrolment Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                catch (Exception ej)
                                {
                                    MessageBox.Show("Unable to read enrolment information from CMS Server", "Enrolment Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // Abandons the whole run, so students already read in this loop
                                // are never registered.
                                return;
                            }
                        }
                    }

                    if (rUpload[iTmpCount] == null)
                    {
                        rUpload[iTmpCount] = new clsRemoteUpload();
                    }

                    // Students without a uniqueid are matched to the CSV by their CMS id instead.
                    if (uniqueStudentId.Trim() == "")
                    {
                        uniqueStudentId = studenId;
                    }
                    // Names are always HTML-decoded, whatever the encoding flag says.
                    rUpload[iTmpCount].FirstName = Gs.Html_Decode(clist.Attributes.GetNamedItem("firstname").Value).Trim();
                    rUpload[iTmpCount].LastName = Gs.Html_Decode(clist.Attributes.GetNamedItem("lastname").Value).Trim();
                    rUpload[iTmpCount].StudentId = studenId.Trim();
                    // Every CSV line whose second field matches this unique id contributes one id.
                    // The result is a comma-terminated list, or an empty string when nothing
                    // matches.
                    rUpload[iTmpCount].strRemoteID = FetchRemoteID(uniqueStudentId.Trim());
                    rUpload[iTmpCount].strUniqueID = uniqueStudentId.Trim();
                    iTmpCount++;
                    Pb.Value = Pb.Value + 1;
                }
            }
            // The second phase starts here: registering each matched remote id.
            Pb.Value = 0;
            lblStatus.Text = "";
            this.Refresh();
            lblStatus.Text = "Updating clicker registration.. This might take several minutes. Please be patient.";
            lblStatus.Refresh();
            // Pb advances once per student that has at least one remote id.
            Pb.Maximum = iTmpCount + 1;
            this.Refresh();
            string resultList = "";
            XmlDocument xmlResultList = new XmlDocument();
            xmlResultList.XmlResolver = null;
            bool bErrorOccured = false;
            errorReport = new clsRemoteUpload[100000];
            PbC.Visible = true;
            PbC.Value = 0;
            bool bUserUpdated = false;
            string UrlTOPost = "";
            string PostParams = "";
            // Iterates every slot; null slots beyond the last student are skipped.
            foreach (clsRemoteUpload r in rUpload)
            {
                if (r != null)
                {
                    // Students with no matching CSV line get no request and no error row.
                    if (r.strRemoteID.Trim() != "")
                    {
                        // The id list ends with a comma, so "00001234,00005678," splits into three
                        // pieces with upper bound 2, which equals the number of ids.
                        PbC.Maximum = r.strRemoteID.Split(',').GetUpperBound(0);
                        foreach (string remLst in r.strRemoteID.Split(','))
                        {
                            // Each normalized id has at least eight characters, so the only empty
                            // piece is the one after the trailing comma, and reaching it ends the
                            // loop.
                            if (remLst.Trim() != "")
                            {
                                if (clsGlobalDeclarations.CmsType.ToUpper() == "SAKAI")
                                {
                                    UrlTOPost = "";
                                    PostParams = "";
                                    UrlTOPost = clsGlobalDeclarations.CMSAddress.Trim() + "talrivio/rest/register/" + clsGlobalDeclarations.strSelectedCourseID;
                                    // Name and student id fields are HTML-encoded for the XML
                                    // attributes, while the CMS address and remote id are inserted
                                    // as they are.
                                    PostParams = "<Register><S FirstName=\"" + Gs.Html_Encode(r.FirstName.Trim()) + "\" LastName=\"" + Gs.Html_Encode(r.LastName.Trim()) + "\" StudentID=\"" + Gs.Html_Encode(r.StudentId.Trim()) + "\" URL=\"" + clsGlobalDeclarations.CMSAddress.Trim() + "\" ClickerID=\"" + remLst.Trim() + "\" Enabled=\"True\"></S></Register>";
                                    resultList = clsGlobalDeclarations.putData(UrlTOPost, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword, PostParams.Trim());
                                }
                                else if (clsGlobalDeclarations.CmsType.ToUpper() == "MOODLE")
                                {
                                    UrlTOPost = "";
                                    PostParams = "";
                                    UrlTOPost = clsGlobalDeclarations.CMSAddress.Trim() + "blocks/talrivio/rest.php/register/" + clsGlobalDeclarations.strSelectedCourseID + "?_login=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSUserName.Trim()) + "&_password=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSPassword);
                                    PostParams = "<Register><S FirstName=\"" + Gs.Html_Encode(r.FirstName.Trim()) + "\" LastName=\"" + Gs.Html_Encode(r.LastName.Trim()) + "\" StudentID=\"" + Gs.Html_Encode(r.StudentId.Trim()) + "\" URL=\"" + clsGlobalDeclarations.CMSAddress.Trim() + "\" ClickerID=\"" + remLst.Trim() + "\" Enabled=\"True\"></S></Register>";
                                    // Moodle receives the same XML body, posted as text/xml, with
                                    // credentials again in the query string.
                                    resultList = clsGlobalDeclarations.postToSakaiRaw(PostParams, UrlTOPost, "text/xml");
                                }
                                else
                                {
                                    // CmsType is passed through SimpleStringEncrypt twice, unlike
                                    // the other arguments.
                                    resultList = ws.RegisterForWindows(Gs.SimpleStringEncrypt(r.LastName.Trim()), Gs.SimpleStringEncrypt(r.FirstName.Trim()), Gs.SimpleStringEncrypt(r.StudentId.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress.Trim()), Gs.SimpleStringEncrypt(remLst.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.strSelectedCourseID.Trim()), Gs.SimpleStringEncrypt(Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType.Trim())));
                                    resultList = Gs.SimpleStringDecrypt(resultList);
                                }
                                // Set as soon as any request is sent, whatever its outcome. It
                                // only matters for choosing between the two messages at the end
                                // when no error occurred.
                                bUserUpdated = true;
                                try
                                {
                                    // LoadXml replaces the reused document's content. An empty or
                                    // malformed reply throws and is recorded by the catch below as
                                    // no response.
                                    xmlResultList.LoadXml(resultList);

                                    XmlElement resultElem = xmlResultList.DocumentElement;
                                    // A reply without a Status attribute counts as a failure.
                                    if (resultElem.Attributes.GetNamedItem("Status") != null)
                                    {
                                        // Status is compared case-insensitively after trimming;
                                        // the server's Message is kept even on success.
                                        if (resultElem.GetAttribute("Status").Trim().ToUpper() == "TRUE")
                                        {
                                            r.blnStatus = true;
                                            r.strError = resultElem.GetAttribute("Message").Trim();
                                        }
                                        else
                                        {
                                            bErrorOccured = true;
                                            r.blnStatus = false;
                                            r.strError = resultElem.GetAttribute("Message").Trim();
                                            // Failures are recorded per remote id, not per
                                            // student. The StudentId column holds the unique id
                                            // used for CSV matching, not the CMS id.
                                            if (errorReport[iCountErrorReport] == null)
                                            {
                                                errorReport[iCountErrorReport] = new clsRemoteUpload();
                                            }
                                            errorReport[iCountErrorReport].LastName = r.LastName;
                                            errorReport[iCountErrorReport].FirstName = r.FirstName;
                                            errorReport[iCountErrorReport].StudentId = r.strUniqueID.Trim();
                                            errorReport[iCountErrorReport].strError = resultElem.GetAttribute("Message").Trim();
                                            errorReport[iCountErrorReport].strRemoteID = remLst.Trim();
                                            iCountErrorReport = iCountErrorReport + 1;
                                        }
                                    }
                                    else
                                    {
                                        bErrorOccured = true;
                                        r.blnStatus = false;
                                        r.strError = "Unable to retrive enrolment information from server";
                                        if (errorReport[iCountErrorReport] == null)
                                        {
                                            errorReport[iCountErrorReport] = new clsRemoteUpload();
                                        }
                                        errorReport[iCountErrorReport].LastName = r.LastName;
                                        errorReport[iCountErrorReport].FirstName = r.FirstName;
                                        errorReport[iCountErrorReport].StudentId = r.strUniqueID.Trim();
                                        errorReport[iCountErrorReport].strError = r.strError.Trim();
                                        errorReport[iCountErrorReport].strRemoteID = remLst.Trim();
                                        iCountErrorReport = iCountErrorReport + 1;
                                    }
                                }
                                catch (Exception Ej)
                                {
                                    bErrorOccured = true;
                                    r.blnStatus = false;
                                    r.strError = "No response recieved from the CMS server";
                                    if (errorReport[iCountErrorReport] == null)
                                    {
                                        errorReport[iCountErrorReport] = new clsRemoteUpload();
                                    }
                                    errorReport[iCountErrorReport].LastName = r.LastName;
                                    errorReport[iCountErrorReport].FirstName = r.FirstName;
                                    errorReport[iCountErrorReport].StudentId = r.strUniqueID.Trim();
                                    errorReport[iCountErrorReport].strError = r.strError.Trim();
                                    errorReport[iCountErrorReport].strRemoteID = remLst.Trim();
                                    iCountErrorReport = iCountErrorReport + 1;
                                }
                                // PbC counts the ids sent for the current student.
                                PbC.Value = PbC.Value + 1;
                            }
                            else
                            {
                                break;
                            }
                        }
                        // Resets the per-id bar for the next student and advances the per-student
                        // bar.
                        PbC.Value = 0;
                        Pb.Value += 1;
                    }
                }
            }
            Pb.Value = 0;
            lblStatus.Text = "";
            this.Pb.Visible = false;
            PbC.Value = 0;
            PbC.Visible = false;
            this.Refresh();

            // Any single failure shows the error grid instead of the success message, even if
            // other ids were registered.
            if (bErrorOccured == true)
            {
                frmRemoteUploadErrors frmUploadErrors = new frmRemoteUploadErrors();
                foreach (clsRemoteUpload objError in errorReport)
                {
                    if (objError != null)
                    {
                        // Columns are filled in this order: last name, first name, unique id,
                        // remote id, message.
                        frmUploadErrors.gRemote.Rows.Add(new string[] { objError.LastName, objError.FirstName, objError.StudentId, objError.strRemoteID, objError.strError.Trim() });
                    }
                }
                frmUploadErrors.ShowDialog(this);
            }
            else
            {
                if (bUserUpdated == true)
                {
                    MessageBox.Show("Remotes updated sucessfully");
                }
                else
                {
                    MessageBox.Show("Remote Id information does not match with course Registration");
                }
            }
        }

        /// <summary>
        /// Scans every CSV line and keeps those with at least two comma-separated fields, both
        /// non-blank, whose second field equals the given id case-insensitively; extra fields are
        /// ignored. For example, lines "1234,jsmith" and "#99,JSmith" for "jsmith" yield
        /// "00001234,00000099,". The trailing comma survives Trim, and the registration loop relies
        /// on it.
        /// </summary>
        private string FetchRemoteID(string pVarStudentId)
        {
            string strRemoteIds = "";
            foreach (string remote in sRemotes)
            {
                if (remote.Trim() != "")
                {
                    if (remote.Split(',').Length > 1)
                    {
                        if (remote.Split(',')[0].Trim() != "" && remote.Split(',')[1].Trim() != "")
                        {
                            if (remote.Split(',')[1].Trim().ToUpper() == pVarStudentId.Trim().ToUpper())
                            {
                                strRemoteIds = strRemoteIds + NormalizeRemoteForReading((remote.Split(',')[0].Trim())) + ",";
                            }
                        }
                    }
                }
            }
            return strRemoteIds.Trim();
        }
        /// <summary>
        /// Shared by both Exit buttons.
        /// </summary>
        private void cmdExit1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
