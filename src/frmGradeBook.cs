/*
 * Moves student rosters from a course management system into a local roster file, and moves scores
 * from a local CSV back to that system. The constructor allocates four 100000-slot arrays and
 * reads CMS_Wizard.XML. Download fetches enrolment XML and feeds each student through SaveScores
 * and StoreRemoteID. It then writes the roster file from those arrays, merges remote ids into
 * RemoteID.csv, and calls ResetData. Upload turns a CSV into coursegradebook XML, replaces its
 * student ids with CMS ids, and posts it. Every array uses the same rule: entries are filled front
 * to back, and the first empty slot marks the end.
 */
#region using section ...
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Net;
using System.Configuration;
using torveZa.LMS_Web_Service;
#endregion


namespace torveZa
{
    public partial class frmGradeBook : System.Windows.Forms.Form
    {
        #region "Variable Section..."

        /// <summary>
        /// Roster slots are filled in order by SaveScores. The first slot whose StudentId is blank
        /// marks the end, so SaveScores, GetStudentInfo and the roster-writing loop all stop their
        /// scans there.
        /// </summary>
        public clsRoster[] StudentRoster = new clsRoster[100000];
        /// <summary>
        /// Holds one entry per student and course pair, with its score. SaveScores and
        /// GetStudentScores both scan from slot 0 and treat the first slot with a blank StudentID
        /// as the end of the data.
        /// </summary>
        public clsScores[] GradeBook = new clsScores[100000];
        /// <summary>
        /// Holds the distinct course names in the order they were first seen. Each name becomes one
        /// column of the roster file through GetCourseName and GetStudentScores, and an empty
        /// string marks the end.
        /// </summary>
        public string[] StudentCourse = new string[100000];
        /// <summary>
        /// Holds pairs of remote id and student id. StoreRemoteID appends pairs taken from the
        /// enrolment, and SaveRemoteId merges these with the pairs already in RemoteID.csv before
        /// rewriting that file.
        /// </summary>
        public clsRemote[] CmsRemoteID = new clsRemote[100000];
        private GeneralSecurity Gs = new GeneralSecurity();
        /// <summary>
        /// StoreRemoteID sets this to true only when it appends a new pair. The download handler
        /// checks it, clears it, and only then calls SaveRemoteId.
        /// </summary>
        bool blnFoundRemoteID = false;        
        /// <summary>
        /// The enrolment XML fetched during an upload is kept in a field so that the error report
        /// form receives the same enrolment that was used to swap student ids.
        /// </summary>
        string sUploadEnrolment = "";
        private ToolTip TT1;
        private ToolTip TT2;
        /// <summary>
        /// Read by GetPointsPossible and GetCategory. It is rebuilt after the default settings
        /// dialog closes, so values saved in that dialog reach the next upload.
        /// </summary>
        private clsXML readXml;
        #endregion

        #region " Constructors / Destructors "


        /// <summary>
        /// The order matters here: InitializeComponent must run before any control is touched, and
        /// the service URL is stored globally before any handler can build an LMSServices client
        /// from it.
        /// </summary>
        public frmGradeBook(string pVarWebServiceURL)
        {

            int intIdx = 0;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Built from CMS_Wizard.XML next to the executable. The file's existence is only
            // checked further down, when the course caption is read.
            readXml = new clsXML(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML");
            
            // At construction every slot is null, so this pass creates 100000 clsRoster objects
            // and sets the matching StudentCourse entry to "". Later scans can then call Trim on
            // every slot without a null check.
            for (intIdx = 0; intIdx <= StudentRoster.GetUpperBound(0); intIdx++)
            {
                if (StudentRoster[intIdx] == null)
                {
                    StudentRoster[intIdx] = new clsRoster();
                    StudentCourse[intIdx] = "";
                }
            }
            // Same pre-filling for the grade book, so GetStudentScores can read StudentID from any
            // slot it reaches.
            for (intIdx = 0; intIdx <= GradeBook.GetUpperBound(0); intIdx++)
            {
                if (GradeBook[intIdx] == null)
                {
                    GradeBook[intIdx] = new clsScores();
                }
            }

            // Every LMSServices client built in this form takes its Url from this global, so it
            // must be set before the first handler runs.
            clsGlobalDeclarations.strWebServiceURL = pVarWebServiceURL.Trim();
            
            //--- Set defaults ---
            CmdDownloadGrade.Enabled = false;
            // Both transfer buttons stay disabled until CmbCourse_SelectedIndexChanged sees a real
            // selection, which keeps SelectedIndex from being -1 when CourseID is indexed.
            cmdUploadGrade.Enabled = false;
            mnuTools.Visible = false;
            lblMsg.Text = "";

            // These handlers are attached here in code, not in the designer file. The FormClosing
            // handler is what stops the window's close box from ending the program.
            this.FormClosing += new FormClosingEventHandler(frmGradeBook_FormClosing);
            chkResetAutoLogin.CheckStateChanged += new EventHandler(chkResetAutoLogin_CheckStateChanged);
            mnuImportRemote.Click += new EventHandler(mnuImportRemote_Click);
            mnuRegistrationReport.Click += new EventHandler(mnuRegistrationReport_Click);
            mnuDefault.Click += new EventHandler(mnuDefault_Click);
            //--- Read Button Visibility from Config File
            if (ConfigurationSettings.AppSettings["HideExportGradesButton"].Trim().ToUpper() == "TRUE")
            {
                // The HideExportGradesButton setting is compared without regard to case, so "true"
                // and "TRUE" both hide the upload button. Any other value leaves it as the
                // designer set it.
                cmdUploadGrade.Visible = false;
            }

            //--- Load Course Information ---
            if (File.Exists(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML"))
            {
                // The caption from the XML replaces the designer's label text only when it is not
                // blank after trimming.
                clsXML xmlCredentials = new clsXML(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML");                
                if (xmlCredentials.FetchCourseCaption().Trim() != "")
                {
                    lblCourse.Text = xmlCredentials.FetchCourseCaption().Trim();
                }
            } 
            else
            {
                MessageBox.Show("There was an error creating the config file; The application will now quit", "Cms Integrate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit does not leave the constructor, so the remaining lines below
                // still run before the message loop ends.
                Application.Exit();
            }
           
            //--- Set advanced tools visibility
            mnuTools.Enabled = false;
            // The menu ends up visible but disabled, with a prompt in its text.
            // CmbCourse_SelectedIndexChanged enables it and drops the prompt once a course is
            // picked.
            mnuTools.Visible = true;
            mnuTools.Text = "Advanced Tools {Please select your course}";
            mnuDefault.Visible = true;

        }

        /// <summary>
        /// Returns the folder of the running executable. CMS_Wizard.XML is always looked up here,
        /// while the roster, session and upload files use clsGlobalDeclarations.AppFolderPath
        /// instead.
        /// </summary>
        private string GetAbsoluteApplicationPath()
        {
            System.IO.FileInfo objFile = new System.IO.FileInfo(Application.ExecutablePath.Trim());

            return objFile.DirectoryName;
        }

        #endregion
        
        #region " Event Handlers "

        /// <summary>
        /// Shows the default settings dialog modally, then rebuilds readXml so the changed settings
        /// are used by later uploads.
        /// </summary>
        private void mnuDefault_Click(System.Object sender, System.EventArgs e)
        {
            //--- Default Settings
            frmDefault frmDefaultButton = new frmDefault();
            frmDefaultButton.ShowDialog(this);
            readXml = new clsXML(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML");
        }

        /// <summary>
        /// Builds a registration report for the selected course. It fetches enrolment XML by the
        /// same three paths as the download handler. Each student node with remote ids becomes one
        /// or more grid rows in frmRptRemoteRegistration, which is then shown modally.
        /// </summary>
        private void mnuRegistrationReport_Click(System.Object sender, System.EventArgs e)
        {
            string xmlResponse = "";
               XmlDocument objXML = new XmlDocument();
            XmlElement objRoot;

            string strStudentID = "";
            frmRptRemoteRegistration frmRegistrationReport;
            string strFirstName = "";
            string strLastName= "";
            string[] aryRemoteIds;
            string strEmailId = "";

            string[] aryRowValues = { "", "", "", "" };

            char[] cColDelim = { ',' };
            // CourseID holds a comma-separated list that runs parallel to the combo items, so the
            // combo's SelectedIndex picks the matching id. This menu is only enabled after a
            // selection, which keeps the index from being -1.
            string[] aryCourseIds = clsGlobalDeclarations.CourseID.Split(cColDelim);

            clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();


            LMSServices objWs = new LMSServices();
            string strUserName = "";
            string strPassword = "";
            // When AuthFlag is TRUE, the service user and password are read from the app settings,
            // passed through Gs.SimpleStringDecrypt, and set as pre-authenticated network
            // credentials. The same block appears in every method here that builds an LMSServices
            // client.
            if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper() == "TRUE")
            {
                strUserName = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                strPassword = ConfigurationSettings.AppSettings["AuthPwd"].Trim();

                strUserName = Gs.SimpleStringDecrypt(strUserName);
                strPassword = Gs.SimpleStringDecrypt(strPassword);
                objWs.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                objWs.PreAuthenticate = true;
            }

            objWs.Url = clsGlobalDeclarations.strWebServiceURL.Trim();

            // Refresh forces the message to paint before the blocking network call below holds the
            // UI thread.
            lblMsg.Text = "Fetching Enrollment from CMS Server..";
            this.Refresh();

            // The CmsType value picks the transport. "SAKAI" goes through getCourses with separate
            // credentials, "MOODLE" through a plain GET carrying the credentials in the query
            // string, and any other type through the LMSServices web method.
            if (clsGlobalDeclarations.CmsType.ToUpper() == "SAKAI")
            {
                string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                // The path is appended directly to CMSAddress, so the stored address must end with
                // a path separator for the URL to be valid.
                strCmsUrl = strCmsUrl + "talrivio/rest/students/" + aryCourseIds[CmbCourse.SelectedIndex].Trim() + "?";
                
                xmlResponse = clsGlobalDeclarations.getCourses(strCmsUrl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword);
            } else if(clsGlobalDeclarations.CmsType.ToUpper() == "MOODLE")
            {
                string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                // EscapeDataString keeps characters such as '&' or '=' in the user name or
                // password from breaking the query string.
                strCmsUrl = strCmsUrl + "blocks/talrivio/rest.php/students/" + aryCourseIds[CmbCourse.SelectedIndex].Trim() + "?"
                             + "_login=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSUserName.Trim()) + "&_password=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSPassword);

                xmlResponse = clsGlobalDeclarations.GetHttpRequest(strCmsUrl);
                
            } 
            else
            {
                // Every argument passes through Gs.SimpleStringEncrypt, and the reply is passed
                // through Gs.SimpleStringDecrypt before it is parsed as XML.
                xmlResponse = objWs.GetEnrolementForCourses(Gs.SimpleStringEncrypt(clsGlobalDeclarations.strSelectedCourseID.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSUserName.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSPassword.Trim()),Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress.Trim()));
                xmlResponse = Gs.SimpleStringDecrypt(xmlResponse);
            } 
            //---Check results ----
            if (xmlResponse.Trim() != "")
            {
                // Trimming matters because LoadXml rejects any whitespace before an XML
                // declaration.
                objXML.LoadXml(xmlResponse.Trim());
                objRoot = objXML.DocumentElement;
                
                lblMsg.Text = "";
                this.Refresh();
                
                frmRegistrationReport = new frmRptRemoteRegistration();
                
                // Each child of the root element is one student. The student id is looked for in
                // the attributes uniqueid, then id, then userid. A missing attribute makes
                // GetNamedItem return null, and reading its Value throws, which moves the code to
                // the next attribute name.
                foreach (XmlNode objNode in objRoot.ChildNodes)
                {
                    try
                    {
                        // blnStartHTMLEncoding decides whether attribute values pass through
                        // Gs.Html_Decode before use. The same switch controls the download
                        // handler.
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            strStudentID = Gs.Html_Decode(objNode.Attributes.GetNamedItem("uniqueid").Value).Trim();
                        }
                        else
                        {
                            strStudentID = objNode.Attributes.GetNamedItem("uniqueid").Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            if (clsGlobalDeclarations.blnStartHTMLEncoding)
                            {
                                strStudentID = Gs.Html_Decode(objNode.Attributes.GetNamedItem("id").Value).Trim();                                
                            }
                            else
                            {
                                strStudentID = objNode.Attributes.GetNamedItem("id").Value;
                            }
                        }
                        catch (Exception ex1)
                        {
                            //--- Check for error messages ---                        
                            try
                            {

                                if (clsGlobalDeclarations.blnStartHTMLEncoding)
                                {
                                    strStudentID = Gs.Html_Decode(objNode.Attributes.GetNamedItem("userid").Value).Trim();
                                }
                                else
                                {
                                    strStudentID = objNode.Attributes.GetNamedItem("userid").Value;
                                }


                            }
                            catch (Exception ex2)
                            {
                                try
                                {
                                    // When none of the three id attributes exists, the node is
                                    // treated as an error reply. If the root holds an errormessage
                                    // element, its text is shown. If it does not, Item(0) is null,
                                    // reading InnerText throws, and the inner catch shows the
                                    // generic message.
                                    if (objRoot.GetElementsByTagName("errormessage").Count > -1)
                                    {
                                        MessageBox.Show(this, "Unable to read Enrolment: '" + objRoot.GetElementsByTagName("errormessage").Item(0).InnerText.Trim() + "'", "Error Returned from CMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Unable to read enrolment information from CMS Server", "Enrolment Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                catch (Exception ex3)
                                {
                                    MessageBox.Show("Unable to read enrolment information from CMS Server", "Enrolment Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // Returning here drops the whole report, including any rows
                                // already added for earlier students.
                                return;

                            }
                        }
                    }
                    // strStudentID is declared outside the loop, so a node whose id attribute is
                    // present but blank is skipped here rather than reusing a stale value.
                    if (strStudentID.Trim() != "")
                    {
                        strFirstName = "";
                        strLastName = "";
                        strEmailId = "";
                        // lastname and firstname are read without a null check and always pass
                        // through Html_Decode, whatever the encoding flag says, so every student
                        // node must carry both attributes.
                        strLastName = Gs.Html_Decode(objNode.Attributes.GetNamedItem("lastname").Value).Trim();
                        strFirstName = Gs.Html_Decode(objNode.Attributes.GetNamedItem("firstname").Value).Trim();

                        // emailid is optional; when it is missing the email column stays blank.
                        if (objNode.Attributes.GetNamedItem("emailid") != null)
                        {
                            strEmailId = objNode.Attributes.GetNamedItem("emailid").Value.Trim();
                        }
                        
                        // A whenadded attribute marks a registration that has dates. When both
                        // whenadded and clickerid are non-blank, one row per student is added and
                        // up to three remote ids go into the cell pairs 4/5, 6/7 and 8/9.
                        if (objNode.Attributes.GetNamedItem("whenadded") != null)
                        {
                            if (objNode.Attributes.GetNamedItem("whenadded").Value.Trim() != "" && objNode.Attributes.GetNamedItem("clickerid").Value.Trim() != "")
                            {
                                aryRowValues = new string[] {strLastName,strFirstName,strStudentID,strEmailId};
                                frmRegistrationReport.gRoster.Rows.Add(aryRowValues);

                                // clickerid may hold several comma-separated ids. They are split
                                // after decoding, so an encoded comma still counts as a separator.
                                aryRemoteIds = Gs.Html_Decode(objNode.Attributes.GetNamedItem("clickerid").Value.Trim()).Split(cColDelim);

                                for (int idx = 0; idx <= aryRemoteIds.GetUpperBound(0); idx++)
                                {
                                    string strWhenAdded = "";
                                    try
                                    {
                                        // Dates are split by comma in parallel with the ids.
                                        // Example: clickerid "A1,B2" with whenadded "d1" gives id
                                        // A1 the date d1; for idx 1 the split has no second
                                        // element, the IndexOutOfRangeException is caught, and B2
                                        // gets a blank date.
                                        strWhenAdded = Gs.Html_Decode(objNode.Attributes.GetNamedItem("whenadded").Value.Trim()).Split(cColDelim)[idx].Trim();
                                    }
                                    catch
                                    {
                                        strWhenAdded = "";
                                    }

                                    if (idx == 0)
                                    {
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[4].Value = aryRemoteIds[idx].Trim();
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[5].Value = strWhenAdded;
                                    }
                                    else if (idx == 1)
                                    {
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[6].Value = aryRemoteIds[idx].Trim();
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[7].Value = strWhenAdded;
                                    }
                                    else if (idx >= 2)
                                    {
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count - 1].Cells[8].Value = aryRemoteIds[idx].Trim();
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count - 1].Cells[9].Value = strWhenAdded;
                                        // The grid has room for three remote ids per row, so the
                                        // loop stops after the third and later ids are not shown.
                                        break;
                                    }
                                }
                            }
                            else if (objNode.Attributes.GetNamedItem("clickerid").Value.Trim() != "")
                            {
                                aryRemoteIds = Gs.Html_Decode(objNode.Attributes.GetNamedItem("clickerid").Value.Trim()).Split(cColDelim);
                                aryRowValues = new string[]{strLastName,strFirstName,strStudentID,strEmailId};
                                frmRegistrationReport.gRoster.Rows.Add(aryRowValues);
                                
                                for (int idx = 0; idx <= aryRemoteIds.GetUpperBound(0); idx++)
                                {
                                    string strWhenAdded = "";
                                    
                                    if (idx == 0)
                                    {
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[4].Value = aryRemoteIds[idx].Trim();
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[5].Value = strWhenAdded;
                                    }
                                    else if (idx == 1)
                                    {
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[6].Value = aryRemoteIds[idx].Trim();
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count-1].Cells[7].Value = strWhenAdded;
                                    }
                                    else if (idx >= 2)
                                    {
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count - 1].Cells[8].Value = aryRemoteIds[idx].Trim();
                                        frmRegistrationReport.gRoster.Rows[frmRegistrationReport.gRoster.Rows.Count - 1].Cells[9].Value = strWhenAdded;
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {


                            // When there is no whenadded attribute at all, each remote id gets its
                            // own six-value row, so a student with two ids appears on two rows.
                            if (objNode.Attributes.GetNamedItem("clickerid").Value.Trim() != "")
                            {
                                aryRemoteIds = Gs.Html_Decode(objNode.Attributes.GetNamedItem("clickerid").Value.Trim()).Split(cColDelim);
                                for (int idx = 0; idx <= aryRemoteIds.GetUpperBound(0); idx++)
                                {
                                    string strWhenAdded = "";
                                    
                                    aryRowValues = new string[]{strLastName,strFirstName,strStudentID,strEmailId,aryRemoteIds[idx].Trim(),strWhenAdded.Trim()};
                                    frmRegistrationReport.gRoster.Rows.Add(aryRowValues);
                                }
                            }
                        }
                    }
                }
                // The first pass sizes columns to all cells. The second pass re-sizes them to the
                // displayed cells only.
                frmRegistrationReport.gRoster.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                frmRegistrationReport.gRoster.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);

                // Shown modally with this form as owner, so the user must close the report before
                // returning to this window.
                frmRegistrationReport.ShowDialog(this);
                
            } else
            {
                MessageBox.Show("No enrolment found for the selected course", "Enrolment not found", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
        }

        /// <summary>
        /// Stores the selected course id and description in the shared globals before opening
        /// frmImportRemoteId modally. The menu item is only enabled after a course is selected, so
        /// SelectedIndex is not -1 here.
        /// </summary>
        private void mnuImportRemote_Click(System.Object sender, System.EventArgs e)
        {
            char[] cColDelim = { ',' };

            string[] aryCourseIds;
            frmImportRemoteId objForm = new frmImportRemoteId();
            aryCourseIds = clsGlobalDeclarations.CourseID.Split(cColDelim);

            clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();
            clsGlobalDeclarations.strSelectedCourseDesc = CmbCourse.Text.Trim();

            
            objForm.ShowDialog();
        }
        
        /// <summary>
        /// When the box is checked, SaveAutoLogin(false) is written to CMS_Wizard.XML under
        /// strAppAbsPath, if that file exists, and the box is then hidden so it cannot be unchecked
        /// again.
        /// </summary>
        private void chkResetAutoLogin_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (chkResetAutoLogin.Checked == true)
            {
                if (File.Exists(clsGlobalDeclarations.strAppAbsPath + "\\CMS_Wizard.XML"))
                {
                    clsXML xmlCredentials = new clsXML(clsGlobalDeclarations.strAppAbsPath + "\\CMS_Wizard.XML");
                    xmlCredentials.SaveAutoLogin(false);
                }

                chkResetAutoLogin.Visible = false;
            }
        }

        /// <summary>
        /// Cancels closing only when the user closes the window. Application.Exit reports
        /// ApplicationExitCall as its reason, so the Exit button can still end the program.
        /// </summary>
        private void frmGradeBook_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        
        /// <summary>
        /// Strips leading '0' characters from a remote id. Example: "00A12" stops the loop at index
        /// 2 and returns "A12". For "000" or "", Substring is called past the end and throws, and
        /// the catch returns the input unchanged.
        /// </summary>
        private string RemoveLeadingZeros(string pVarRemoteId)
        {

            int intItems = 0;
            int intCount = pVarRemoteId.Length;
            string strRetRemoteId = "";
            try
            {
                // The loop bound includes Length itself. That is how an all-zero id reaches the
                // exception path, which keeps the zeros.
                for (intItems = 0; intItems <= intCount; intItems++)
                {
                    if (pVarRemoteId.Substring(intItems,1).Trim() == "0")
                    {
                    }
                    else
                    {
                        break;
                    }
                }

                strRetRemoteId = pVarRemoteId.Substring(intItems, intCount - intItems).Trim();
            }
            catch (Exception ex)
            {
                strRetRemoteId = pVarRemoteId;
            }
            

            return strRetRemoteId;
        }

        /// <summary>
        /// Merges RemoteID.csv under SessionData into CmsRemoteID, which already holds the pairs
        /// stored during this download. It then deletes the file and writes every pair back. A
        /// failure while reading or deleting shows the message and returns before the rewrite.
        /// </summary>
        private void SaveRemoteId()
        {
            StreamReader objStreamReader;
            StreamWriter objSw;
            FileInfo objFilePath;
            try
            {
                string strFileName = "";
                string strData = "";

                int RemoteIdCol = 0;
                int StudentIdCol = 1;
               
                char[] cColDelim = {','};
                

                // Each line of this file has the form "#REMOTEID,studentid", which is the form
                // written at the end of this method.
                strFileName = clsGlobalDeclarations.AppFolderPath + "\\SessionData\\RemoteID.csv";
                if (File.Exists(strFileName))
                {
                    objStreamReader = new StreamReader(strFileName);
                    try
                    {
                        while (objStreamReader.EndOfStream == false)
                        {
                            strData = objStreamReader.ReadLine();
                            if (strData.Trim() != "")
                            {
                                // Column 0 holds the remote id, with '#' removed and made upper
                                // case. Column 1 holds the student id.
                                string[] aryData = strData.Split(cColDelim);
                                // Each file line is appended at the first free slot, unless the
                                // same student already has the same remote id. The stored id is
                                // compared after leading zeros are stripped, so a stored "00AB"
                                // matches a file entry "AB".
                                for (int intIdx = 0; intIdx <= CmsRemoteID.GetUpperBound(0); intIdx++)
                                {
                                    if (CmsRemoteID[intIdx] == null)
                                    {
                                        CmsRemoteID[intIdx] = new clsRemote();
                                    }
                                    if (CmsRemoteID[intIdx].StudentID.Trim() == "")
                                    {
                                        CmsRemoteID[intIdx].RemoteID = aryData[RemoteIdCol].Replace("#", "").Trim().ToUpper();
                                        CmsRemoteID[intIdx].StudentID = aryData[StudentIdCol].Trim();
                                        break;
                                    }
                                    else if (CmsRemoteID[intIdx].StudentID.Trim().ToUpper() == aryData[StudentIdCol].Trim().ToUpper() && RemoveLeadingZeros(CmsRemoteID[intIdx].RemoteID.Trim().ToUpper()).Trim().ToUpper() == aryData[RemoteIdCol].Replace("#", "").Trim().ToUpper())
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // The reader must be closed before File.Delete, because an open handle on
                        // the file makes the delete fail on Windows.
                        objStreamReader.Close();
                        objStreamReader.Dispose();
                    
                        try
                        {
                            File.Delete(strFileName);
                        }
                        catch (DirectoryNotFoundException dirNotEx)
                        {
                            MessageBox.Show(dirNotEx.Message);
                            // Returning on any delete failure leaves the old file in place and
                            // skips the rewrite below.
                            return;
                        }
                        catch (IOException IoEx)
                        {
                            MessageBox.Show(IoEx.Message);
                            return;
                        }
                        catch (ArgumentException argEx)
                        {
                            MessageBox.Show(argEx.Message);
                            return;
                        }
                        catch (UnauthorizedAccessException uaccessEx)
                        {
                            MessageBox.Show(uaccessEx.Message);
                            return;
                        }
                        catch (NotSupportedException notSupportEx)
                        {
                            MessageBox.Show(notSupportEx.Message);
                            return;
                        }
                    }
                    catch (ObjectDisposedException objDisposedEx)
                    {
                        MessageBox.Show(objDisposedEx.Message);
                        objStreamReader.Close();
                        objStreamReader.Dispose();
                        return;
                    }
                    catch (DirectoryNotFoundException dirNotEx)
                    {
                        MessageBox.Show(dirNotEx.Message);
                        objStreamReader.Close();
                        objStreamReader.Dispose();
                        return;
                    }
                    catch (IOException IoEx)
                    {
                        MessageBox.Show(IoEx.Message);
                        objStreamReader.Close();
                        objStreamReader.Dispose();
                        return;
                    }
                    catch (ArgumentException argEx)
                    {
                        MessageBox.Show(argEx.Message);
                        objStreamReader.Close();
                        objStreamReader.Dispose();
                        return;
                    }
                    

                }
                //-------------------------------
                //--- remove duplicates
                //-------------------------------

                int intRetPosition = 0;
                clsRemote[] aryDuplicates;
                aryDuplicates = new clsRemote[CmsRemoteID.GetUpperBound(0) + 1];
                foreach (clsRemote objRecord in CmsRemoteID)
                {
                    if (objRecord != null)
                    {
                        if (objRecord.RemoteID.Trim() != "" && objRecord.RemoteID.Trim() != "")
                        {
                            //--- Look for duplicate remote ids in the list registered 
                            //---- This will normalize the data --------------------
                            foreach (clsRemote objRecSearch in CmsRemoteID)
                            {
                                if (objRecSearch != null)
                                {
                                    if (objRecSearch.RemoteID.Trim() != "" && objRecSearch.StudentID.Trim() != "")
                                    {
                                        if (objRecord.RemoteID.Trim().ToUpper() == objRecSearch.RemoteID.Trim().ToUpper() && objRecord.StudentID.Trim().ToUpper() != objRecSearch.StudentID.Trim().ToUpper())
                                        {
                                            if (aryDuplicates[intRetPosition] == null)
                                            {
                                                aryDuplicates[intRetPosition] = new clsRemote();
                                            }

                                            aryDuplicates[intRetPosition].StudentID = objRecSearch.StudentID.Trim().ToUpper();
                                            aryDuplicates[intRetPosition].RemoteID = objRecSearch.RemoteID.Trim().ToUpper();
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }

                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }

                }

                //-------------------------------
                //--- Write to file (Checks for blank rows ---
                //-------------------------------
                objFilePath = new FileInfo(strFileName);
                // CreateText creates the file or truncates it. Writing stops at the first null
                // slot or the first pair with a blank field.
                objSw = objFilePath.CreateText();
                for (int intIdx = 0; intIdx <= CmsRemoteID.GetUpperBound(0); intIdx++)
                {
                    if (CmsRemoteID[intIdx] != null)
                    {
                        if (CmsRemoteID[intIdx].StudentID.Trim() != "" && CmsRemoteID[intIdx].RemoteID.Trim() != "")
                        {
                            try
                            {
                                // Example: RemoteID "00ab12" with StudentID "S100" is written as
                                // "#AB12,s100". Leading zeros are stripped, the remote id is upper
                                // case and the student id lower case.
                                objSw.WriteLine("#" + RemoveLeadingZeros(CmsRemoteID[intIdx].RemoteID.Trim().ToUpper()) + "," + CmsRemoteID[intIdx].StudentID.Trim().ToLower());
                            }
                            catch (FormatException formatEx)
                            {
                                MessageBox.Show(formatEx.Message);
                                objSw.Close();
                                objSw.Dispose();
                                return;
                            }
                            catch (ObjectDisposedException objDisposedEx)
                            {
                                MessageBox.Show(objDisposedEx.Message);
                                objSw.Close();
                                objSw.Dispose();
                                return;
                            }
                            catch (ArgumentNullException argNullEx)
                            {
                                MessageBox.Show(argNullEx.Message);
                                objSw.Close();
                                objSw.Dispose();
                                return;
                            }
                            catch (IOException IoEx)
                            {
                                MessageBox.Show(IoEx.Message);
                                objSw.Close();
                                objSw.Dispose();
                                return;
                            }
                        }
                        else if (CmsRemoteID[intIdx].StudentID.Trim() == "" || CmsRemoteID[intIdx].RemoteID.Trim() == "")
                        {
                            break;
                        }
                    } 
                    else
                    {
                        break;
                    }
                }
                objSw.Close();
                objSw.Dispose();
                objFilePath = null;
            } 
            catch (ObjectDisposedException objDisposedEx)
            {
                MessageBox.Show(objDisposedEx.Message);
            }
            catch (NotSupportedException notSupportEx)
            {
                MessageBox.Show(notSupportEx.Message);
            }
            catch (IOException IoEx)
            {
                MessageBox.Show(IoEx.Message);
            }
            

        }

        /// <summary>
        /// Writes the auto-login reset if needed and calls the web service Logout for any CMS type
        /// other than SAKAI or MOODLE. It then ends the program, the only path that FormClosing
        /// does not cancel.
        /// </summary>
        private void CmdQuit_Click(System.Object sender, System.EventArgs e)
        {
            CheckResetAutoLogin();

                LMSServices objWs = new LMSServices();
                objWs.Url = clsGlobalDeclarations.strWebServiceURL.Trim();


                string isLoggedOut = "";
                string strUserName = "";
                string strPassword = "";
                if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper() == "TRUE")
                {
                    strUserName = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                    strPassword = ConfigurationSettings.AppSettings["AuthPwd"].Trim();

                    strUserName = Gs.SimpleStringDecrypt(strUserName);
                    strPassword = Gs.SimpleStringDecrypt(strPassword);
                    objWs.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                    objWs.PreAuthenticate = true;
                }
                // The REST paths for SAKAI and MOODLE open no service session, so only the web
                // service types are sent a logout.
                if (clsGlobalDeclarations.CmsType.ToLower().Trim() != "sakai" && clsGlobalDeclarations.CmsType.ToLower().Trim() != "moodle")
                {
                    isLoggedOut = objWs.Logout(Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType));
                }
                

                Application.Exit();
                
            
        }

        /// <summary>
        /// Writes AutoLogin=False under ROOT in CMS.INI inside AppFolderPath. It acts only while
        /// the checkbox is both checked and visible.
        /// </summary>
        private void CheckResetAutoLogin()
        {
            if (chkResetAutoLogin.Checked == true && chkResetAutoLogin.Visible == true)
            {
                ClsINI objIni = new ClsINI(clsGlobalDeclarations.AppFolderPath + "\\CMS.INI");

                objIni.IniWriteValue("ROOT", "AutoLogin", "False");
            }
        }

        /// <summary>
        /// Download flow: fetch enrolment XML for the selected course and store each student
        /// through SaveScores and StoreRemoteID. Then build a header and rows in the layout chosen
        /// by CmsType, write the roster file, optionally merge remote ids and update Config.csv,
        /// and clear the arrays.
        /// </summary>
        private void CmdDownloadGrade_Click(System.Object sender, System.EventArgs e)
        {
            string strData = "";
            XmlDocument xDocResponse, xDocReformat;
            XmlElement xReformat;

            string strStudentID = "";
            
            strData = "";

            CheckResetAutoLogin();

            // Without a selected course nothing happens at all, not even ResetData.
            if (CmbCourse.SelectedItem != null)
            {
                // Stores the selected index in CMS_Wizard.XML so that CheckSelectedCourse can
                // select the same course on the next start.
                SaveSelectedCourse();
                string[] aryCourseIds = clsGlobalDeclarations.CourseID.Split(',');

                LMSServices objWs = new LMSServices();
            
                string strUserName = "";
                string strPassword = "";
                if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper() == "TRUE")
                {
                    strUserName = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                    strPassword = ConfigurationSettings.AppSettings["AuthPwd"].Trim();

                    strUserName = Gs.SimpleStringDecrypt(strUserName);
                    strPassword = Gs.SimpleStringDecrypt(strPassword);
                    objWs.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                    objWs.PreAuthenticate = true;
                }


                // These globals are set before any fetch so that other forms reading them see the
                // course in use.
                clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();
                clsGlobalDeclarations.strSelectedCourseDesc = CmbCourse.Text.Trim();

            
            
                //--- Come what may; set the destination url from the web service ---
                objWs.Url = clsGlobalDeclarations.strWebServiceURL.Trim();

                
                // The message is refreshed twice around the label's own Refresh so it is painted
                // before the long call below blocks the UI thread.
                lblMsg.Visible = true;
                lblMsg.Text = "Downloading roster from CMS server... This might take several minutes depending on the size of the roster and your connection speed. Please be patient";
                this.Refresh();
                lblMsg.Refresh();
                this.Refresh();


                string xmlResponse = "";
                if (clsGlobalDeclarations.CmsType.ToUpper() == "SAKAI")
                {
                    string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                    strCmsUrl = strCmsUrl + "talrivio/rest/students/" + aryCourseIds[CmbCourse.SelectedIndex].Trim() + "?";

                    xmlResponse = clsGlobalDeclarations.getCourses(strCmsUrl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword);
                }
                else if (clsGlobalDeclarations.CmsType.ToUpper() == "MOODLE")
                {
                    string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                    strCmsUrl = strCmsUrl + "blocks/talrivio/rest.php/students/" + aryCourseIds[CmbCourse.SelectedIndex].Trim() + "?"
                                 + "_login=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSUserName.Trim()) + "&_password=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSPassword);

                    xmlResponse = clsGlobalDeclarations.GetHttpRequest(strCmsUrl);
                }
                else
                {
                    //--- 900000 millisec = 900 secs = 15 mins
                    objWs.Timeout = 900000;
                    // The 15-minute timeout is set only on this web service path. The REST paths
                    // use whatever getCourses and GetHttpRequest apply.
                    xmlResponse = objWs.GetEnrolementForCourses(Gs.SimpleStringEncrypt(aryCourseIds[CmbCourse.SelectedIndex].Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSUserName.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSPassword.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType.Trim()), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress.Trim()));
                    xmlResponse = Gs.SimpleStringDecrypt(xmlResponse);
                }


                lblMsg.Text = "";
                this.Refresh();
                Pb.Style = ProgressBarStyle.Continuous;
                // The bar is hidden here; this handler never advances it.
                Pb.Visible = false;
                this.Refresh();
                Pb.Refresh();
                
                xDocResponse = new XmlDocument();
                xDocReformat = new XmlDocument();
                
                // With PreserveWhitespace off, whitespace-only nodes between elements are dropped,
                // so ChildNodes below holds only the student elements and other non-whitespace
                // nodes.
                xDocResponse.PreserveWhitespace = false;

                //--- Check for the actual response ---
                if (xmlResponse.Trim() != "")
                {
                    //--- Load the xml from the web service ---
                    xDocResponse.LoadXml(xmlResponse.Trim());                                        

                    //--- Get a handle for the root element of the document created from the server ---
                    xReformat = xDocResponse.DocumentElement;
                    
                    //--- Loop through the list of students ---
                    foreach (XmlNode objStudent in xReformat.ChildNodes)
                    {
                        // The same uniqueid, id, userid fallback as the registration report. A
                        // node with none of them ends the whole download after the error message,
                        // before any file is written.
                        try
                        {
                            if (clsGlobalDeclarations.blnStartHTMLEncoding)
                            {
                                strStudentID = Gs.Html_Decode(objStudent.Attributes.GetNamedItem("uniqueid").Value).Trim();
                            }
                            else
                            {
                                strStudentID = objStudent.Attributes.GetNamedItem("uniqueid").Value;
                            }
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                if (clsGlobalDeclarations.blnStartHTMLEncoding)
                                {
                                    strStudentID = Gs.Html_Decode(objStudent.Attributes.GetNamedItem("id").Value).Trim();
                                }
                                else
                                {
                                    strStudentID = objStudent.Attributes.GetNamedItem("id").Value;
                                }
                            }
                            catch (Exception ex1)
                            {
                                //--- Check for error messages ---
                                try
                                {

                                    if (clsGlobalDeclarations.blnStartHTMLEncoding)
                                    {
                                        strStudentID = Gs.Html_Decode(objStudent.Attributes.GetNamedItem("userid").Value).Trim();
                                    }
                                    else
                                    {
                                        strStudentID = objStudent.Attributes.GetNamedItem("userid").Value;
                                    }


                                }
                                catch (Exception ex2)
                                {
                                    try
                                    {
                                        if (xReformat.GetElementsByTagName("errormessage").Count > -1)
                                        {
                                            MessageBox.Show(this, "Unable to read Enrolment: '" + xReformat.GetElementsByTagName("errormessage").Item(0).InnerText.Trim() + "'", "Error Returned from CMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        else
                                        {
                                            MessageBox.Show("Unable to read enrolment information from CMS Server", "Enrolment Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    catch (Exception ex3)
                                    {
                                        MessageBox.Show("Unable to read enrolment information from CMS Server", "Enrolment Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    return;

                                }
                            }
                        }


                        //--- Process the xml into a datastrucutre format
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            // strData collects one delimited line per student. Below, only whether
                            // it is non-empty decides if a roster file is written; the file rows
                            // come from the arrays.
                            strData = strData + strStudentID.Trim() + clsGlobalDeclarations.strRosterColSeperator + Gs.Html_Decode(objStudent.Attributes.GetNamedItem("firstname").Value).Trim() + clsGlobalDeclarations.strRosterColSeperator + Gs.Html_Decode(objStudent.Attributes.GetNamedItem("lastname").Value).Trim() + clsGlobalDeclarations.strRosterColSeperator + "0" + clsGlobalDeclarations.strRosterColSeperator + CmbCourse.Text.Trim() + clsGlobalDeclarations.strRosterRowSeperator;
                        }
                        else
                        {
                            strData = strData + strStudentID.Trim() + clsGlobalDeclarations.strRosterColSeperator + objStudent.Attributes.GetNamedItem("firstname").Value + clsGlobalDeclarations.strRosterColSeperator + objStudent.Attributes.GetNamedItem("lastname").Value + clsGlobalDeclarations.strRosterColSeperator + "0" + clsGlobalDeclarations.strRosterColSeperator + CmbCourse.Text.Trim() + clsGlobalDeclarations.strRosterRowSeperator;
                        }
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            // Each student is stored with score 0 under the combo's text as course
                            // name, so a single download gives the roster one course column.
                            SaveScores(strStudentID.Trim(), Gs.Html_Decode(objStudent.Attributes.GetNamedItem("firstname").Value.Trim()).Trim(), Gs.Html_Decode(objStudent.Attributes.GetNamedItem("lastname").Value.Trim()).Trim(), CmbCourse.Text.Trim(), 0);
                        }
                        else
                        {
                            SaveScores(strStudentID.Trim(), objStudent.Attributes.GetNamedItem("firstname").Value.Trim(), objStudent.Attributes.GetNamedItem("lastname").Value.Trim(), CmbCourse.Text.Trim(), 0);
                        }

                        //--- Save remote id (from the CMS enrolment to the remote id list)
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            // The clickerid attribute is read without a null check and may hold a
                            // comma list, which StoreRemoteID splits.
                            StoreRemoteID(Gs.Html_Decode(objStudent.Attributes.GetNamedItem("clickerid").Value.Trim()).Trim(), strStudentID.Trim());
                        }
                        else
                        {
                            StoreRemoteID(objStudent.Attributes.GetNamedItem("clickerid").Value.Trim(), strStudentID.Trim());
                        }
                    }
                }
                            
                if (strData.Trim() != "")
                {

                    // The first two letters of CmsType pick the layout, for example "angel7.2"
                    // gives "AN". This also changes the shared separators, and the new values stay
                    // in force for later downloads in the same run.
                    string strHeader = "";
                    string strRowData = "";

                    //--- We are formatting spreadsheet rows ---
                    switch (clsGlobalDeclarations.CmsType.Trim().ToUpper().Substring(0, 2))
                    {
                        case "BB":
                            // The "BB" layout ends every row with a space before CRLF.
                            clsGlobalDeclarations.strRosterRowSeperator = " \r\n";
                            strHeader = strHeader + "Last Name, First Name (User Name) | Student ID" + clsGlobalDeclarations.strRosterColSeperator + GetCourseName() + clsGlobalDeclarations.strRosterRowSeperator;
                            break;
                        case "MO":
                            clsGlobalDeclarations.strRosterRowSeperator = "\n";
                            strHeader = strHeader + "First Name " + '\t' + " Surname " + '\t' + " Email address " + clsGlobalDeclarations.strRosterColSeperator + GetCourseName() + clsGlobalDeclarations.strRosterRowSeperator;
                            break;
                        case "AN":
                            clsGlobalDeclarations.strRosterRowSeperator = "\n";
                            strHeader = strHeader + "Name,User ID," + GetCourseName() + " \r\n";
                            // For "AN" the header is built with literal commas and CRLF before the
                            // separators change, so only the data rows use " ," between fields.
                            clsGlobalDeclarations.strRosterColSeperator = " ,";
                            clsGlobalDeclarations.strRosterRowSeperator = " \r\n";
                            break;
                        case "SA":
                            clsGlobalDeclarations.strRosterRowSeperator = "\n";
                            // For "SA" the header uses "\n" as row end; the column separator then
                            // becomes a plain comma for the rows.
                            strHeader = strHeader + "Student ID,Student Name," + GetCourseName() + " " + clsGlobalDeclarations.strRosterRowSeperator;
                            clsGlobalDeclarations.strRosterColSeperator = ",";
                            break;
                        default:

                            // Any other CMS type keeps the separators it already had.
                            strHeader = strHeader + "Last Name,First Name,User ID" + clsGlobalDeclarations.strRosterColSeperator + GetCourseName() + clsGlobalDeclarations.strRosterRowSeperator;
                            break;

                    }

                    //--- Get Roster Information ---
                    for (int intIdx = 0; intIdx <= StudentRoster.GetUpperBound(0); intIdx++)
                    {
                        // Rows are emitted in roster order until the first blank StudentId.
                        // Example for the default layout with column separator C, row separator R
                        // and one course: "Last,First,S1" C "0" C R.
                        if (StudentRoster[intIdx] == null)
                        {
                            StudentRoster[intIdx] = new clsRoster();
                        }

                        if (StudentRoster[intIdx].StudentId.Trim() != "")
                        {
                            // GetStudentInfo gives the name and id fields for the layout. Each
                            // course in StudentCourse then adds that student's score and one more
                            // separator.
                            strRowData = strRowData + GetStudentInfo(StudentRoster[intIdx].StudentId) + clsGlobalDeclarations.strRosterColSeperator;

                            //--- Get Grades ---
                            for (int intInnerIdx = 0; intInnerIdx <= StudentCourse.GetUpperBound(0); intInnerIdx++)
                            {
                                if (StudentCourse[intInnerIdx] == null)
                                {
                                    StudentCourse[intInnerIdx] = "";
                                }
                                if (StudentCourse[intInnerIdx].Trim() != "")
                                {
                                    strRowData = strRowData + GetStudentScores(StudentRoster[intIdx].StudentId, StudentCourse[intInnerIdx]) + clsGlobalDeclarations.strRosterColSeperator;
                                }
                            }
                            strRowData = strRowData + clsGlobalDeclarations.strRosterRowSeperator;
                        }
                        else
                        {
                            break;
                        }
                    }


                    //--- Write file  ---
                    try
                    {

                        string strFileName = "";

                        // The file name comes from the shared strRosterFileName and is placed
                        // directly in AppFolderPath.
                        strFileName = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.strRosterFileName;

                        FileInfo objFilePath = new FileInfo(strFileName);
                        
                        if (objFilePath.Exists == true)
                        {
                            string strOverwriteMessage = "Your previous roster file '" + clsGlobalDeclarations.strRosterFileName.Trim() + "' Already Exists in your application folder, Do you want to overwrite?";
                            // Choosing No returns at once, leaving the existing file unchanged.
                            if (MessageBox.Show(strOverwriteMessage.Trim(), "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                try
                                {
                                    // A failed delete only shows its message. CreateText below
                                    // truncates an existing file anyway.
                                    objFilePath.Delete();
                                }
                                catch (System.Security.SecurityException secEx)
                                {
                                    MessageBox.Show(secEx.Message);
                                }
                                catch (IOException IOEx)
                                {
                                    MessageBox.Show(IOEx.Message);
                                }
                                catch (UnauthorizedAccessException uaccessEx)
                                {
                                    MessageBox.Show(uaccessEx.Message);
                                }

                                
                            }
                            else
                            {
                                return;
                            }


                        }
                        
                        // The header and all rows go out in one Write, so the file is replaced in
                        // a single pass.
                        StreamWriter objStreamWriter = objFilePath.CreateText();
                        objStreamWriter.Write(strHeader + strRowData);
                        
                        objStreamWriter.Close();
                        objStreamWriter.Dispose();
                        objFilePath = null;

                        //--- Save RemoteIDs ---
                        if (blnFoundRemoteID == true)
                        {
                            // The flag is cleared before saving, and SaveRemoteId runs only when
                            // the SessionData folder already exists; this handler never creates
                            // it.
                            blnFoundRemoteID = false;
                            if (System.IO.Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\SessionData"))
                            {
                                SaveRemoteId();
                            }
                        }

                        if (chkAutoChange.Checked == true)
                        {
                            // FetchConfigCmsSetting maps CmsType to the name stored in Config.csv,
                            // and ChangeConfig rewrites the CMS line with it.
                            clsGlobalDeclarations.strTalrivioExportOption = FetchConfigCmsSetting();
                            ChangeConfig();                           
                        }

                        if (clsGlobalDeclarations.strCommandLineArg.Trim().ToUpper() == "DOWNLOAD")
                        {
                            // In DOWNLOAD mode the message names the roster path through the
                            // placeholder replacement.
                            string strMsgDesc = "Your course roster was saved in [filename path]. You must re-start i>grader in order to view the new course roster.";
                            MessageBox.Show(this, strMsgDesc.Replace("[filename path]", strFileName), "Download Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("File written sucessfully in '" + strFileName + "'", "Download Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }


                    }
                    catch (ObjectDisposedException objDisposedEx)
                    {
                        MessageBox.Show(objDisposedEx.Message);
                    }
                    catch (NotSupportedException notSupportEx)
                    {
                        MessageBox.Show(notSupportEx.Message);
                    }
                    catch (IOException IoEx)
                    {
                        MessageBox.Show(IoEx.Message);
                    }
                    
                }
                else
                {
                    // This also covers the case where the response was blank, because strData
                    // stays empty.
                    MessageBox.Show("No Students enrolled in the selected course", "Course not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // New arrays are put in place after every attempt with a selected course,
                // including those where a file error was caught above.
                ResetData();
            }

        }

        

        /// <summary>
        /// Splits a comma list of remote ids and appends each non-blank id for the student at the
        /// first free slot. A pair already present (ignoring case) is skipped. Example: "ab1, CD2"
        /// for S1 adds (S1, AB1) and (S1, CD2) and sets blnFoundRemoteID.
        /// </summary>
        private void StoreRemoteID(string pVarRemoteID, string pVarStudentID)
        {
            int intRetPosition = 0;
            char[] charColDelim = { ',' };

            if (pVarRemoteID.Trim() != "")
            {
                string[] aryRemoteIds = pVarRemoteID.Split(charColDelim);
                for (int intIds = 0; intIds <= aryRemoteIds.GetUpperBound(0); intIds++)
                {
                    if (aryRemoteIds[intIds].Trim() != "")
                    {
                        for (intRetPosition = 0; intRetPosition <= CmsRemoteID.GetUpperBound(0); intRetPosition++)
                        {
                            if (CmsRemoteID[intRetPosition] == null)
                            {
                                CmsRemoteID[intRetPosition] = new clsRemote();
                            }
                            if (CmsRemoteID[intRetPosition].StudentID.Trim() == "")
                            {
                                CmsRemoteID[intRetPosition].StudentID = pVarStudentID;
                                CmsRemoteID[intRetPosition].RemoteID = aryRemoteIds[intIds].Trim().ToUpper();
                                blnFoundRemoteID = true;
                                break;
                            }
                            else if (CmsRemoteID[intRetPosition].StudentID.Trim().ToUpper() == pVarStudentID.Trim().ToUpper() && CmsRemoteID[intRetPosition].RemoteID.Trim().ToUpper() == aryRemoteIds[intIds].Trim().ToUpper())
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the score of the first entry matching both student and course, ignoring case. A
        /// scan that reaches the first blank slot returns "0". The empty string comes back only if
        /// all 100000 slots are full and none match.
        /// </summary>
        private string GetStudentScores(string pVarStID, string pVarStCourseName)
        {
            string strRetValue = "";
            for (int intIdx = 0; intIdx <= GradeBook.GetUpperBound(0); intIdx++)
            {
                if (GradeBook[intIdx].StudentID.Trim().ToUpper() == pVarStID.Trim().ToUpper() && GradeBook[intIdx].CourseName.Trim().ToUpper() == pVarStCourseName.Trim().ToUpper())
                {
                    // Score is a decimal, so 0 is written as "0" and 7.5 as "7.5", using the
                    // current culture's decimal separator.
                    strRetValue = GradeBook[intIdx].Score.ToString();
                    break;
                }
                else if (GradeBook[intIdx].StudentID.Trim().ToUpper() == "")
                {
                    //--- Should never come into this block ---
                    strRetValue = "0";
                    break;
                }
            }
            return strRetValue;
        }

        /// <summary>
        /// Formats one student's leading fields for the layout picked by the first two letters of
        /// CmsType. Examples: "BB" gives "Last,First (S1) | S1", "AN" gives "\"Last,First\",S1",
        /// "SA" gives "S1,\"Last,First\"", and any other type gives "Last,First,S1".
        /// </summary>
        private string GetStudentInfo(string pVarStudId)
        {
            string strRetValue = "";
            
            for (int intIdx = 0; intIdx <= StudentRoster.GetUpperBound(0); intIdx++)
            {
                if (pVarStudId.Trim().ToUpper() == StudentRoster[intIdx].StudentId.Trim().ToUpper())
                {
                    switch (clsGlobalDeclarations.CmsType.Trim().ToUpper().Substring(0, 2))
                    {
                        case "BB":
                            strRetValue = StudentRoster[intIdx].LastName.Trim() + "," + StudentRoster[intIdx].FirstName.Trim() + " (" + StudentRoster[intIdx].StudentId.Trim() + ") | " + StudentRoster[intIdx].StudentId.Trim();
                            break;
                        case "MO":
                            // The "MO" layout separates fields with tab characters, matching the
                            // tab-delimited header built for it.
                            strRetValue = StudentRoster[intIdx].FirstName.Trim() + '\t' + StudentRoster[intIdx].LastName.Trim() + '\t' + StudentRoster[intIdx].StudentId.Trim();
                            break;
                        case "AN":
                            strRetValue = '"' + StudentRoster[intIdx].LastName.Trim() + "," + StudentRoster[intIdx].FirstName.Trim() + "\"" + "," + StudentRoster[intIdx].StudentId.Trim();
                            break;
                        case "SA":
                            strRetValue = StudentRoster[intIdx].StudentId.Trim() + "," + '"' + StudentRoster[intIdx].LastName.Trim() + "," + StudentRoster[intIdx].FirstName.Trim() + '"';
                            break;
                        default:
                            strRetValue = StudentRoster[intIdx].LastName.Trim() + "," + StudentRoster[intIdx].FirstName.Trim() + "," + StudentRoster[intIdx].StudentId.Trim();
                            break;
                    }
                    break;
                }
                else if (StudentRoster[intIdx].StudentId.Trim() == "")
                {
                    strRetValue = "";
                    break;
                }


            }
            return strRetValue;
        }
        
        /// <summary>
        /// Joins the course names in StudentCourse, each followed by the column separator. Example:
        /// courses "A" and "B" with separator "," give "A,B,". It stops at the first empty name.
        /// </summary>
        private string GetCourseName()
        {
            string strRetValue = "";

            for (int intIdx = 0; intIdx <= StudentCourse.GetUpperBound(0); intIdx++)
            {
                if (StudentCourse[intIdx] == null)
                {
                    StudentCourse[intIdx] = "";
                }
                if (StudentCourse[intIdx].Trim() != "")
                {
                    strRetValue = strRetValue + StudentCourse[intIdx].Trim() + clsGlobalDeclarations.strRosterColSeperator;
                }
                else
                {
                    break;
                }
            }
            return strRetValue;
        }

        /// <summary>
        /// Performs three upserts that share the first-empty-slot rule. The roster is keyed by
        /// student id and a repeat only updates the names. The grade book is keyed by student and
        /// course and a repeat replaces the score. The course list gains a name only when that name
        /// is new, ignoring case.
        /// </summary>
        private void SaveScores(string pVarStrStudentID, string pVarStrFirstName, string pVarStrLastName, string pVarStrCourseName, decimal pVarScore)
        {
            //--- Roster --
            for (int intIdx = 0; intIdx <= StudentRoster.GetUpperBound(0); intIdx++)
            {
                if (StudentRoster[intIdx] == null)
                {
                    StudentRoster[intIdx] = new clsRoster();
                }
                if (StudentRoster[intIdx].StudentId.Trim().ToUpper() == pVarStrStudentID.Trim().ToUpper())
                {
                    StudentRoster[intIdx].FirstName = pVarStrFirstName.Trim();
                    StudentRoster[intIdx].LastName = pVarStrLastName.Trim();
                    break;
                }
                else if (StudentRoster[intIdx].StudentId.Trim() == "")
                {                    
                    StudentRoster[intIdx].StudentId = pVarStrStudentID.Trim();
                    StudentRoster[intIdx].FirstName = pVarStrFirstName.Trim();
                    StudentRoster[intIdx].LastName = pVarStrLastName.Trim();
                    break;
                }
            }
            
            //--- Grade book --
            for (int intIdx = 0; intIdx <= GradeBook.GetUpperBound(0); intIdx++)
            {
                if (GradeBook[intIdx] == null)
                {
                    GradeBook[intIdx] = new clsScores();
                }
                if (GradeBook[intIdx].StudentID.Trim().ToUpper() == pVarStrStudentID.Trim().ToUpper() && GradeBook[intIdx].CourseName.Trim().ToUpper() == pVarStrCourseName.Trim().ToUpper())
                {
                    GradeBook[intIdx].Score = pVarScore;
                    break;
                }
                else if (GradeBook[intIdx].StudentID.Trim() == "")
                {
                    GradeBook[intIdx].StudentID = pVarStrStudentID.Trim();
                    GradeBook[intIdx].CourseName = pVarStrCourseName.Trim();
                    GradeBook[intIdx].Score = pVarScore;
                    break;
                }
            }
            
            //--- Courses (Colums) ---
            for (int intIdx = 0; intIdx <= StudentCourse.GetUpperBound(0); intIdx++)
            {
                if (StudentCourse[intIdx] == null)
                {
                    StudentCourse[intIdx] = "";
                }
                // An exact "" test marks the free slot here, while the else branch compares
                // trimmed, upper-cased names.
                if (StudentCourse[intIdx] == "")
                {
                    StudentCourse[intIdx] = pVarStrCourseName.Trim();
                    break;
                }
                else if (StudentCourse[intIdx].Trim().ToUpper() == pVarStrCourseName.Trim().ToUpper())
                {
                    break;
                }
            }
            
        }

        /// <summary>
        /// Counts every line of the file, header included, for use as the progress bar maximum.
        /// When an IOException occurs, such as the file being locked by another program, the user
        /// sees a message and the count reached so far, normally 0, is returned.
        /// </summary>
        private int GetTotalRowsInFile(string pVarStrFileName)
        {
            int intRetValue = 0;
            
            FileInfo objSourceCSVFile = new FileInfo(pVarStrFileName);

            try
            {
                var objSr = objSourceCSVFile.OpenText();

                if (objSr.EndOfStream == false)
                {
                    while(objSr.EndOfStream == false)
                    { 
                        intRetValue = intRetValue + 1;
                        objSr.ReadLine();
                    }
                }
                objSr.Close();
                objSr.Dispose();

                return intRetValue; 
            }
            catch (IOException IOEx)
            {
                string strErrMsg = "";
                strErrMsg = "The upload file is already open (with write access by another program \\ user). \n\r  Please close the file before attempting to upload scores to CMS \n\r ";
                MessageBox.Show(this ,strErrMsg,"Unable to upload data to CMS", MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

            return intRetValue;
            
        }

        /// <summary>
        /// Finds where the score columns begin: one past a TOTAL or CUMULATIVE header, otherwise
        /// one past the user id column, otherwise for the bb types one past a header containing
        /// STUDENT ID. Example: "Last,First,username,Total,Q1" gives 4. Returns -1 when no rule
        /// matches.
        /// </summary>
        private int FetchStartIndex(string[] pVarStrHeader)
        {
            int intRetValue = -1;

            for (int intIdx=0;intIdx<= pVarStrHeader.GetUpperBound(0);intIdx ++)
            {
                if (pVarStrHeader[intIdx].Replace("\"","").Trim().ToUpper() == "TOTAL" || pVarStrHeader[intIdx].Replace("\"","").Trim().ToUpper() == "CUMULATIVE")
                {
                    intRetValue = intIdx + 1;
                    break;
                }
            }
            if (intRetValue <= -1)
            {
                string strColName = "";

                if (clsGlobalDeclarations.CmsType.ToLower().Trim() == "sakai")
                {
                    // For SAKAI the column compared is "Student Name", which sits after the id in
                    // the "SA" layout written by GetStudentInfo.
                    strColName = "Student Name";   
                }
                else
                {
                    strColName = FetchUserIdColumnName().Trim().ToUpper();
                }

                for (int intIdx = 0; intIdx <= pVarStrHeader.GetUpperBound(0); intIdx++)
                {
                    if (pVarStrHeader[intIdx].Replace("\"", "").Trim().ToUpper() == strColName.Trim().ToUpper())
                    {
                        intRetValue = intIdx + 1;
                        break;
                    }
                }
            }
            
            //--- To handle BB data ---
            if (intRetValue <= -1)
            {
                switch (clsGlobalDeclarations.CmsType.ToLower().Trim())
                {
                    case "bb60" :
                    case "bb63" :
                    case "bb70" :
                    case "bb91" :
                        for (int intIdx = 0; intIdx <= pVarStrHeader.GetUpperBound(0); intIdx++)
                        {
                            // IndexOf must be greater than 0, so the phrase has to appear after
                            // the start of the header cell; a cell that begins with it does not
                            // match.
                            if (pVarStrHeader[intIdx].Replace("\"", "").Trim().ToUpper().IndexOf("Student Id".Trim().ToUpper()) > 0)
                            {
                                intRetValue = intIdx + 1;
                                break;
                            }
                        }
                    break;                  
                }
            }

            return intRetValue;
        }

        /// <summary>
        /// Maps CmsType to the header text of the user id column. Matching is done after
        /// upper-casing, so only the letters of these names matter, not their case.
        /// </summary>
        private string FetchUserIdColumnName()
        {
            string strRetValue = "";
            switch (clsGlobalDeclarations.CmsType.ToLower().Trim())
            {
                case "bb60":
                    strRetValue = "username";
                    break;
                case "bb63":
                    strRetValue = "username";
                    break;
                case "bb70":
                    strRetValue = "username";
                    break;
                case "bb91":
                    strRetValue = "username";
                    break;
                case "webctvista":
                    strRetValue = "User Id";
                    break;
                case "angel6.3":
                    strRetValue = "User Id";
                    break;
                case "angel7.2":
                    strRetValue = "User Id";
                    break;
                case "moodle":
                    strRetValue = "id number";
                    break;
                case "sakai":
                    strRetValue = "Student ID";
                    break;
                default:
                    strRetValue = "Student Id";
                    break;

            }
            
            return strRetValue.Trim();
        }

        /// <summary>
        /// Returns the index of the column whose header equals the user id column name, or 0 when
        /// none matches. For the angel types one is added: a quoted "Last,First" value in the rows
        /// splits into two fields, which pushes every later field one place to the right.
        /// </summary>
        private int FetchUserIdColumnIndex(string[] pVarStrHeader)
        {
            int intRetValue = 0;
            string strColName = "";
            
            strColName = FetchUserIdColumnName().Trim().ToUpper();

            for (int intIdx=0; intIdx <= pVarStrHeader.GetUpperBound(0);intIdx ++)
            {
                if (pVarStrHeader[intIdx].Trim().ToUpper().Replace("\"","") == strColName.ToUpper())
                {
                    intRetValue = intIdx;
                    break;
                }
            }
            
            //--- To handle Angel 6 3 ---

            switch (clsGlobalDeclarations.CmsType.ToLower().Trim())
            {
                case "angel6.3" :
                    return intRetValue + 1;
                case "angel7.2" :
                    return intRetValue + 1;
            }

            return intRetValue;
        }

        
        
        /// <summary>
        /// Reads the score CSV and builds a coursegradebook XML string with one user element per
        /// data row and one lineitem per non-blank score cell. It archives a copy under Uploaded
        /// and returns the string, or "" when the header is unusable or reading fails.
        /// </summary>
        private string FormatGradeBookForUpload(string pVarStrFileName, string pVarCourseID)
        {
            FileInfo objSourceCSVFile;
            StreamReader objSr = null;
            StreamWriter objSw;
            string strData = "";
            string[] aryHeader;
            string[] aryRowData;
            string[] arrLineItemNames;
            char[] arrDelim;
            int intNoOfRows = 0;
            string strStudentID = "";
            int intIndexStart = -1;
            int intIdxUserId = -1;
            string strGrades = "";
            string sData = "";
            int intScoreCol = 0;



            
            // Both buttons are disabled while the file is processed. cmdUploadGrade_Click enables
            // them again after posting.
            CmdDownloadGrade.Enabled = false;
            cmdUploadGrade.Enabled = false;
            this.Refresh();

            intNoOfRows = GetTotalRowsInFile(pVarStrFileName);
            
            Pb.Visible = true;
            // The maximum is the line count plus one, so the header line and every data row can
            // each move the bar without passing the maximum.
            Pb.Maximum = intNoOfRows + 1;
            Pb.Value = 0;
            Pb.Minimum = 0;
            
            //--- Open the upload file ---
            objSourceCSVFile = new FileInfo(pVarStrFileName);
            try
            {
                objSr = objSourceCSVFile.OpenText();
                if (objSr.EndOfStream == false)
                {

                    //--- Create the root element ---
                    strGrades += "<?xml version=" + '"' + "1.0" + '"' + " encoding=" + '"' + "utf-8" + '"' + "?> \n\r";
                    // The declaration and root tag go into strGrades, not sData, so they are
                    // carried into sData together with the first user element.
                    if (clsGlobalDeclarations.blnStartHTMLEncoding)
                    {
                        strGrades += "<coursegradebook courseid=" + '"' + Gs.Html_Encode(pVarCourseID.Trim()) + '"' + "> \n\r";
                    }
                    else
                    {
                        strGrades += "<coursegradebook courseid=" + '"' + pVarCourseID.Trim() + '"' + "> \r\n";
                    }


                    //--- Read Data ---
                    strData = objSr.ReadLine();

                    //--- Split the header into an array ---
                    switch (clsGlobalDeclarations.CmsType.Trim().ToLower())
                    {
                        // MOODLE files are tab-delimited; every other type is split on commas.
                        case "moodle" :
                            arrDelim = new char[] { '\t' };
                            break;
                        default:
                            arrDelim  = new char[] { ',' };
                            break;
                    }
                    
                    aryHeader = strData.Split(arrDelim);
                    intIndexStart = FetchStartIndex(aryHeader);
                    intIdxUserId = FetchUserIdColumnIndex(aryHeader);
                    // Returning here still runs the finally block, which closes the reader and
                    // hides the progress bar.
                    if (intIndexStart < 0)
                    {
                        MessageBox.Show("The first row of the upload file has no Total, Cumulative or student id column", "Unable to Read CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return "";
                    }
                    
                    intScoreCol = 0;                    
                    // Both arrays have one slot fewer than the header has cells. That is enough,
                    // because the start index is at least 1, so at most Length-1 score columns are
                    // copied.
                    arrLineItemNames = new string[aryHeader.GetUpperBound(0)];
                    
                    //--- Load the array with and decompose the aryHeader pointsPossible ---
                    string[] arrPointsPossible;
                    arrPointsPossible = new string[aryHeader.GetUpperBound(0)];
                    
                    for(int intIdx = intIndexStart; intIdx <= aryHeader.GetUpperBound(0); intIdx ++)
                    {
                        arrLineItemNames[intScoreCol] = aryHeader[intIdx].Trim();
                        // A header cell may carry its points possible after a '|'. Example: "Quiz
                        // 1|10" gives the name "Quiz 1" and points "10". A cell without '|' gets
                        // "" and falls back to GetPointsPossible later.
                        if(arrLineItemNames[intScoreCol].IndexOf("|") >= 0)
                        {
                            arrPointsPossible[intScoreCol] = arrLineItemNames[intScoreCol].Substring(arrLineItemNames[intScoreCol].IndexOf("|") + 1,(arrLineItemNames[intScoreCol].Length) - (arrLineItemNames[intScoreCol].IndexOf("|") + 1));
                            arrLineItemNames[intScoreCol] = arrLineItemNames[intScoreCol].Substring(0,arrLineItemNames[intScoreCol].IndexOf("|"));
                        } else
                        {
                            arrPointsPossible[intScoreCol] = "";
                        }
                        
                        intScoreCol ++;
                    }


                    string strQuote = "";
                    // For these types the row fields are shifted one place right compared with the
                    // header, because a quoted "Last,First" value splits in two. Only the row
                    // start index moves; the line item names keep the header positions.
                    switch (clsGlobalDeclarations.CmsType.Trim().ToLower())
                    {
                        case "angel6.3":
                            intIndexStart = intIndexStart + 1;
                            break;
                        case "angel7.2":
                            intIndexStart = intIndexStart + 1;
                            break;
                        case "sakai":
                            intIndexStart = intIndexStart + 1;
                            break;
                    }


                    while (objSr.EndOfStream == false)
                    {

                        //--- Format the xml ---
                        intScoreCol = 0;

                        // The bar wraps back to 0 when it reaches its maximum instead of passing
                        // it, which would throw.
                        if (Pb.Value < Pb.Maximum)
                        {
                            Pb.Value = Pb.Value + 1;
                            lblMsg.Text = "Processing Data....";
                        }
                        else
                        {
                            Pb.Value = 0;
                            lblMsg.Text = "";
                        }

                        Pb.Refresh();
                        this.Refresh();
                        strData = "";
                        strData = objSr.ReadLine();
                        // Blank lines produce no user element, but they have already moved the
                        // progress bar.
                        if (strData.Trim() == "")
                        {
                            continue;
                        }
                        aryRowData = strData.Split(arrDelim);
                        strQuote = "\"";

                        // The "BB" roster layout puts the id in parentheses. Example: the row
                        // "Last,First (S1) | S1" splits so that field 1 is "First (S1) | S1"; from
                        // "(" it becomes "(S1) | S1", and Substring(1, 2) yields "S1".
                        if (aryRowData[1].IndexOf(") |") > 0 && intIdxUserId == 0)
                        {
                            int intIdxTemp = aryRowData[1].IndexOf("(");
                            strStudentID = aryRowData[1].Substring(intIdxTemp);
                            intIdxTemp = strStudentID.IndexOf(")") - 1;
                            strStudentID = strStudentID.Substring(1, intIdxTemp);
                        }
                        else
                        {
                            strStudentID = aryRowData[intIdxUserId].Trim().Replace(strQuote, "");
                        }
                        
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            strGrades += "<user id=" + '"' + Gs.Html_Encode(strStudentID) + '"' + " usertype=" + '"' + Gs.Html_Encode("S") + '"' + ">";
                        }
                        else
                        {
                            strGrades += "<user id=" + '"' + strStudentID + '"' + " usertype=" + '"' + "S" + '"' + ">";
                        }


                        // intScoreCol moves forward for every cell, blank or not, so each score
                        // stays paired with the line item name of its own column.
                        for (int intIdx = intIndexStart; intIdx <= aryRowData.GetUpperBound(0); intIdx++)
                        {
                            try
                            {
                                if (aryRowData[intIdx].Trim().Replace("\"", "").Trim() != "")
                                {
                                    strGrades = strGrades + "<lineitem name=\"";
                                    strGrades = strGrades + Gs.Html_Encode(arrLineItemNames[intScoreCol].Replace(strQuote, "").Trim()) + "\"";
                                    // Points possible come from the header when it had a '|' part,
                                    // otherwise from GetPointsPossible. The type comes from
                                    // GetCategory for every line item.
                                    strGrades = strGrades + " pointspossible=" + '"' + Gs.Html_Encode(((arrPointsPossible[intScoreCol].Length > 0) ? arrPointsPossible[intScoreCol] : GetPointsPossible())) + '"';
                                    strGrades = strGrades + " type=\"";
                                    strGrades = strGrades + Gs.Html_Encode(GetCategory()) + "\"";
                                    strGrades = strGrades + " score=\"";
                                    // The score text goes in with quotes removed but without
                                    // Html_Encode, unlike the name, points and type.
                                    strGrades = strGrades + aryRowData[intIdx].Trim().Replace("\"", "").Trim() + '"' + "/>";
                                }
                            }
                            catch (FormatException ex1)
                            {
                                // If a FormatException occurs while building the line item, the
                                // same element is written with a score of "0".
                                if (aryRowData[intIdx].Trim().Replace("\"", "").Trim() != "")
                                {
                                    strGrades = strGrades + "<lineitem name=" + '"' + Gs.Html_Encode(arrLineItemNames[intScoreCol].Replace(strQuote, "").Trim()) + '"' + " pointspossible=" + '"' + Gs.Html_Encode(((arrPointsPossible[intScoreCol].Length > 0) ? arrPointsPossible[intScoreCol] : GetPointsPossible())) + '"' + " type=" + '"' + Gs.Html_Encode(GetCategory()) + '"' + " score=" + '"' + Gs.Html_Encode("0") + '"' + "/>";
                                }
                            }
                            intScoreCol = intScoreCol + 1;
                        }

                        
                        strGrades += "</user>";

                        // Each finished user element is appended to sData and strGrades is
                        // cleared, so the declaration appears only once, ahead of the first user.
                        sData += strGrades;

                        strGrades = "";
                    }


                    //--- Close the xml ---
                    sData += "</coursegradebook>";

                    //--- Check for Uploaded folder existence in the user folder
                    if (!System.IO.Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded"))
                    {
                        System.IO.Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded");
                    }
                    // The archive goes into Uploaded under a subfolder named after CmsDescription,
                    // and both folders are created when missing.
                    if (!System.IO.Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\" + clsGlobalDeclarations.CmsDescription))
                    {
                        System.IO.Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\" + clsGlobalDeclarations.CmsDescription);
                    }


                    //--- Close the reader ---
                    objSr.Close();
                    lblMsg.Text = "";
                    Pb.Visible = false;


                    //--- Archive the upload file ---
                    clsGlobalDeclarations.strErrorReportName = "UploadFile_" + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Second.ToString() + System.DateTime.Now.Millisecond.ToString() + ".xml";
                    // The name stored in strErrorReportName joins month, day, year, hour, minute,
                    // second and millisecond without zero padding, and the archived XML is written
                    // under it.
                    objSourceCSVFile = new FileInfo(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\" + clsGlobalDeclarations.CmsDescription + "\\" + clsGlobalDeclarations.strErrorReportName);

                    objSw = objSourceCSVFile.CreateText();

                    objSw.Write(sData);

                    objSw.Close();
                    objSw.Dispose();
                    
                    //--- Close the stream reader ---
                    objSr.Dispose();

                    //--- Collect the garbage ---
                    GC.Collect();
                }
            }
            catch (IOException IoEx)
            {
                // An IOException or OutOfMemoryException returns "", which makes the caller skip
                // posting.
                lblMsg.Text = "";
                Pb.Visible = false;
                this.Refresh();
                MessageBox.Show(IoEx.Message, "Unable to Read CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
                sData = "";
            }
            catch (OutOfMemoryException outOfMemEx)
            {
                lblMsg.Text = "";
                Pb.Visible = false;
                this.Refresh();
                MessageBox.Show(outOfMemEx.Message, "Unable to Read CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
                sData = "";
            }
            finally
            {
                // Closing again in finally is harmless for a StreamReader and also covers the
                // early return and both catch paths.
                if (objSr != null)
                {
                    objSr.Close();
                }
                lblMsg.Text = "";
                Pb.Visible = false;
                this.Refresh();
            }

            
            return sData;
            


        }

        private string GetPointsPossible()
        {
            // A non-blank points value in CMS_Wizard.XML wins. Otherwise the AngelPointsPossible
            // app setting is used for every CMS type.
            if (readXml.FetchCmsPointsPossible().Trim() != "")
            {
                return readXml.FetchCmsPointsPossible().Trim();
            }
            else
            {
                return ConfigurationSettings.AppSettings["AngelPointsPossible"].Trim();
            }
        }

        private string GetCategory()
        {
            // "Text" is both the starting value and what any exception falls back to, including a
            // CmsType shorter than two characters or a missing app setting.
            string strRetValue  = "Text";

            try
            {
                // MOODLE ("MO") falls back to the MoodleCategory setting and every other type to
                // AngelCategory. Both settings pass through Gs.Html_Decode, while the XML value is
                // used as it is.
                switch (clsGlobalDeclarations.CmsType.Trim().ToUpper().Substring(0, 2))
                {
                    case "MO" :
                        if (readXml.FetchCmsCategory().Trim() != "")
                        {
                            strRetValue = readXml.FetchCmsCategory().Trim();
                        }
                        else
                        {
                            strRetValue = Gs.Html_Decode(ConfigurationSettings.AppSettings["MoodleCategory"].ToString());
                        }
                        break;
                    default:
                        if (readXml.FetchCmsCategory().Trim() != "")
                        {
                            strRetValue = readXml.FetchCmsCategory().Trim();
                        }
                        else
                        {
                            strRetValue = Gs.Html_Decode(ConfigurationSettings.AppSettings["AngelCategory"].ToString());
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                strRetValue = "Text";
            }


            return strRetValue;
        }

        /// <summary>
        /// A selection turns on the buttons that match the command-line mode: DOWNLOAD enables only
        /// download, UPLOAD only upload, and any other mode both. It also enables the tools menu
        /// and restores its plain caption.
        /// </summary>
        private void CmbCourse_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            
            // An index of -1, such as when the combo is cleared, leaves the buttons and the menu
            // as they were.
            if (CmbCourse.SelectedIndex >= 0)
            {
                
                if (clsGlobalDeclarations.strCommandLineArg.Trim().ToUpper() == "DOWNLOAD")
                {
                    cmdUploadGrade.Enabled = false;
                    CmdDownloadGrade.Enabled = true;
                }
                else if(clsGlobalDeclarations.strCommandLineArg.Trim().ToUpper() == "UPLOAD")
                {
                    cmdUploadGrade.Enabled = true;
                    CmdDownloadGrade.Enabled = false;                    
                }
                else
                {
                    cmdUploadGrade.Enabled = true;
                    CmdDownloadGrade.Enabled = true;
                }

                mnuImportRemote.Enabled = true;

                mnuTools.Text = "Advanced Tools";
                mnuTools.Enabled = true;
            }


        }

        /// <summary>
        /// Upload flow: find the score CSV, build the gradebook XML, and post it by the path that
        /// fits CmsType. The outcome is then shown as a message, an error report, or a success
        /// message that also moves the CSV into Uploaded\Csv. Both buttons are enabled again at the
        /// end.
        /// </summary>
        private void cmdUploadGrade_Click(System.Object sender, System.EventArgs e)
        {
            
            string[] aryCourseIds;
            string strGradebook = "";
            string strUploadFile = "";

            CheckResetAutoLogin();

            
            SaveSelectedCourse();
            char[] cColDelim = { ',' };
            aryCourseIds = clsGlobalDeclarations.CourseID.Split(cColDelim);
            // SelectedItem is read without a null check. The button is only enabled after a
            // selection, so it holds the chosen course here.
            clsGlobalDeclarations.strSelectedCourseDesc = CmbCourse.SelectedItem.ToString();



            // With no configured file name the user picks the CSV in a dialog. Otherwise the named
            // file is looked for in AppFolderPath, and the dialog is offered only if it is
            // missing.
            if (clsGlobalDeclarations.strUploadFileName.Trim() == "")
            {
                FileOpen.CheckFileExists = true;
                FileOpen.CheckPathExists = true;
                FileOpen.Multiselect = false;
                FileOpen.RestoreDirectory = true;
                FileOpen.FileName = "";
                FileOpen.InitialDirectory = clsGlobalDeclarations.AppFolderPath;
                if (FileOpen.ShowDialog(this) == DialogResult.OK)
                {
                    strUploadFile = FileOpen.FileName;
                } else
                {
                    strUploadFile = "";
                }
            }
            else
            {
                //--- Chedck for the upload file existence in the current folder ---
                if (File.Exists(clsGlobalDeclarations.AppFolderPath.Trim() + "\\" + clsGlobalDeclarations.strUploadFileName.Trim()) == false)
                {
                    // The message tells the user how to produce the missing score file; answering
                    // No cancels the upload.
                    string strMsg = "";
                    strMsg = "We cannot locate your i>grader score file, " + clsGlobalDeclarations.strUploadFileName.Trim() + ", within your course folder. \n\r" + "In order to upload your students’ scores to your course management system, \n\r" + "the " + clsGlobalDeclarations.strUploadFileName.Trim() + " file must be housed in your course folder. To create the " + clsGlobalDeclarations.strUploadFileName.Trim() + ", \n\r" + "simply export relevant sessions from the main i>grader screen. \n\r \n\r" + "Note: You can export multiple sessions or one session (via i>grader). \n\r" + "See accompanying documentation for more information or contact us at support@vendor.example.";


                    if (MessageBox.Show(this, strMsg, "Confirm Relocate", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        FileOpen.CheckFileExists = true;
                        FileOpen.CheckPathExists = true;
                        FileOpen.Multiselect = false;
                        FileOpen.RestoreDirectory = true;
                        FileOpen.FileName = "";
                        FileOpen.InitialDirectory = clsGlobalDeclarations.AppFolderPath;
                        if (FileOpen.ShowDialog(this) == DialogResult.OK)
                        {
                            strUploadFile = FileOpen.FileName;
                        } else
                        {
                            strUploadFile = "";
                        }
                    }
                    else
                    {
                        strUploadFile = "";
                    }
                }
                else
                {
                    strUploadFile = clsGlobalDeclarations.AppFolderPath.Trim() + "\\" + clsGlobalDeclarations.strUploadFileName.Trim();
                }
            }
            
            if (strUploadFile.Trim() != "")
            {

                if (strUploadFile.Trim() != "")
                {

                    //--- Extract the grade book contents and push it to the server ---
                    strGradebook = FormatGradeBookForUpload(strUploadFile.Trim(), aryCourseIds[CmbCourse.SelectedIndex].Trim());


                    // FormatGradeBookForUpload returns "" on any failure, which skips posting and
                    // goes straight to re-enabling the buttons.
                    if (strGradebook.Trim() != "")
                    {
                        //--- Post data ---
                        lblMsg.Text = "Uploading data to CMS server... This might take several minutes depending on the amount of data and your connection speed.  Please be patient. ";
                        // Both the form and the label are refreshed so the waiting message paints
                        // before the blocking post below.
                        this.Refresh();
                        lblMsg.Refresh();
                        
                        // For SAKAI the enrolment is fetched first so SwapStudentIds can replace
                        // each user id with the CMS id, and the result goes to putData. A "TRUE"
                        // reply becomes "", which the checks below treat as success.
                        if (clsGlobalDeclarations.CmsType.ToLower().Trim() == "sakai")
                        {
                            string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                            strCmsUrl = strCmsUrl + "talrivio/rest/students/" + aryCourseIds[CmbCourse.SelectedIndex].Trim() + "?";

                            // The enrolment is kept in sUploadEnrolment because the error report
                            // below is given the same text.
                            sUploadEnrolment = clsGlobalDeclarations.getCourses(strCmsUrl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword);

                            strGradebook = SwapStudentIds(strGradebook, sUploadEnrolment);

                            strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                            strCmsUrl = strCmsUrl + "talrivio/rest/gradebook/" + aryCourseIds[CmbCourse.SelectedIndex].Trim();
                            strGradebook = clsGlobalDeclarations.putData(strCmsUrl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword, strGradebook);
                            if (strGradebook.Trim().ToUpper() == "TRUE")
                            {
                                strGradebook = "";
                            }

                        }
                        else if (clsGlobalDeclarations.CmsType.ToLower().Trim() == "moodle")
                        {
                            // MOODLE follows the same fetch, swap and put steps as SAKAI, with its
                            // own block path. Here getCourses gets a URL without credentials in
                            // the query string.
                            string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                            strCmsUrl = strCmsUrl + "blocks/talrivio/rest.php/students/" + aryCourseIds[CmbCourse.SelectedIndex].Trim() + "?";

                            sUploadEnrolment = clsGlobalDeclarations.getCourses(strCmsUrl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword);
                            strGradebook = SwapStudentIds(strGradebook, sUploadEnrolment);
                            
                            strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();
                            strCmsUrl = strCmsUrl + "blocks/talrivio/rest.php/gradebook/" + aryCourseIds[CmbCourse.SelectedIndex].Trim();

                            strGradebook = clsGlobalDeclarations.putData(strCmsUrl, clsGlobalDeclarations.CMSUserName.Trim(), clsGlobalDeclarations.CMSPassword, strGradebook);
                            if (strGradebook.Trim().ToUpper() == "TRUE")
                            {
                                strGradebook = "";
                            }

                        }
                        else
                        {
                            // Other types post through the web service. PostGrades_Lms returns ""
                            // or the service reply on success, an errors XML when problems were
                            // reported, or "Error" after an exception it has already shown.
                            strGradebook = PostGrades_Lms(strGradebook, Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSUserName), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSPassword), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress));
                        }

                        lblMsg.Text = "";
                        this.Refresh();
                        lblMsg.Refresh();

                        //--- Archive and monitor errors ---
                        if (!System.IO.Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded"))
                        {
                            // Uploaded\Csv is made ready for the archived CSV, even when the
                            // outcome below turns out to be a failure.
                            System.IO.Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded");
                        }
                        if (!System.IO.Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Csv"))
                        {
                            System.IO.Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Csv");
                        }

                        // A reply that is neither empty nor "Error" is first read as XML with a
                        // message child and shown under the title "Authentication Failed". If that
                        // fails, because the reply is not XML or has no message node, it is handed
                        // to the error report form.
                        if (strGradebook.Trim() != "" && strGradebook.Trim().ToUpper() != "ERROR")
                        {


                            try
                            {
                                XmlDocument objXML = new XmlDocument();
                                objXML.LoadXml(strGradebook);
                                XmlElement objRoot = objXML.DocumentElement;

                                MessageBox.Show(objRoot.SelectSingleNode("message").InnerText.Trim(), "Authentication Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            catch (Exception ex)
                            {
                                // The report reads these globals, so they are set before
                                // frmErrorReport is built.
                                clsGlobalDeclarations.strErrorReport = strGradebook.Trim();
                                clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();
                                clsGlobalDeclarations.strSelectedCourseDesc = CmbCourse.Text.Trim();
                                frmErrorReport objErrorReport = new frmErrorReport();
                                objErrorReport.ShowReport(CmbCourse.Text.Trim(), sUploadEnrolment.Trim());

                                if (clsGlobalDeclarations.CmsDescription.Trim() != "")
                                {
                                    objErrorReport.Text = "Transmission Report" + "   " + "[Connected to : " + clsGlobalDeclarations.CmsDescription + "]";
                                }

                                // Shown modeless with this form as owner, so the rest of this
                                // handler finishes while the report stays open.
                                objErrorReport.Show(this);
                            }
                        }
                        else
                        {
                            // An empty result means success. "Error" was already reported by
                            // PostGrades_Lms, so nothing more is shown for it.
                            if (strGradebook.Trim().ToUpper() != "ERROR")
                            {
                                MessageBox.Show("Grade(s) uploaded sucessfully to CMS server", "CMS Integrate Wizard");


                                if (File.Exists(strUploadFile.Trim()) == true)
                                {
                                    // DateTime.Now.ToString() is made file-safe by turning ':',
                                    // '.', '/', '\\' and spaces into '_'. The configured upload
                                    // file name is appended, even when the file was picked in the
                                    // dialog.
                                    string strTargetFile = clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Csv\\" + System.DateTime.Now.ToString().Replace(":", "_").Replace(".", "_").Replace("/", "_").Replace("\\", "_").Replace(" ", "_") + "_" + clsGlobalDeclarations.strUploadFileName.Trim();
                                    File.Move(strUploadFile.Trim(), strTargetFile.Trim());
                                }
                            }
                        }
                    }
                }
            }

            // Download comes back on in every mode except UPLOAD, and upload is always enabled
            // again.
            CmdDownloadGrade.Enabled = (clsGlobalDeclarations.strCommandLineArg.Trim().ToUpper() != "UPLOAD");
            cmdUploadGrade.Enabled = true;
            this.Refresh();

        }

        
        private void writeToURL(System.Net.WebRequest request, string data)
        {
            byte[] bytes = null;

            // Encoding.ASCII turns every non-ASCII character into '?', so the body length equals
            // the string length.
            bytes = System.Text.Encoding.ASCII.GetBytes(data);
            // ContentLength has to be set before GetRequestStream is called; after that the
            // request headers can no longer change.
            request.ContentLength = bytes.Length;

            System.IO.Stream requestStream = request.GetRequestStream();
            requestStream.Write(bytes, 0, bytes.Length);
            requestStream.Close();
        }

        private string retrieveFromURL(ref System.Net.WebRequest request)
        {
            string ret = "";

          
            
            try
            {
               


                // A success response is read to the end and returned as text.
                System.Net.WebResponse response = request.GetResponse();


                System.IO.Stream resStream = response.GetResponseStream();
                System.IO.StreamReader reader = new System.IO.StreamReader(resStream);
                ret = reader.ReadToEnd();

            } catch (System.Net.WebException ex)
            {
                // When the server answers with an error status, the WebException carries that
                // response. Its body is read, shown to the user, and returned as the result.
                System.Net.WebResponse resp = ex.Response;

                try
                {
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)resp;

                    //Create a reader to read the response.
                    using (System.IO.Stream resStream = resp.GetResponseStream())
                    {
                        // The error body is returned to the caller as well as shown, so callers
                        // see the server's error text rather than an empty string.
                        ret = new StreamReader(resStream).ReadToEnd();
                      

                        MessageBox.Show(this,ret, "Error uploading data to the server");

                    }
                }
                finally
                {
                    if (resp != null)
                    {
                        ((IDisposable)resp).Dispose();
                    }
                }

            }

            return ret;
        }

        /// <summary>
        /// Posts a gradebook XML string to the MOODLE gradebook path for the selected course, with
        /// escaped credentials in the query string. A null body is sent with a content length of 0.
        /// </summary>
        private string PostGradesMoodle(string sGrades)
        {   
            //--- POST THE UPDATED FILE TO THE URL 
            //--- 1. CREATE THE URL
            
            string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();

            //--- Get the course id ---
            string[] aryCourseIds = clsGlobalDeclarations.CourseID.Split(',');
            // Also updates the shared selected course id as a side effect.
            clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();

            strCmsUrl = strCmsUrl + "blocks/talrivio/rest.php/gradebook/" + clsGlobalDeclarations.strSelectedCourseID + "?"
                         + "_login=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSUserName.Trim()) + "&_password=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSPassword);
            
            
            

            System.Net.WebRequest request = System.Net.WebRequest.Create(strCmsUrl);

            request.Method = "POST";
            request.ContentType = "text/xml";


            if (!(sGrades == null))
            {
                writeToURL(request, sGrades);
            }
            else
            {
                request.ContentLength = 0;
            }



            // The result is the response body, or the error body after it has been shown by
            // retrieveFromURL.
            return retrieveFromURL(ref request);
        }
        
        /// <summary>
        /// Posts a gradebook XML string to the SAKAI gradebook path for the selected course. It
        /// differs from PostGradesMoodle only in the path and in carrying no credentials in the
        /// URL.
        /// </summary>
        private string PostGradesSakai(string sGrades)
        {
            //--- POST THE UPDATED FILE TO THE URL 
            //--- 1. CREATE THE URL

            string strCmsUrl = clsGlobalDeclarations.CMSAddress.Trim();

            //--- Get the course id ---
            string[] aryCourseIds = clsGlobalDeclarations.CourseID.Split(',');
            clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();

            strCmsUrl = strCmsUrl + "talrivio/rest/gradebook/" + clsGlobalDeclarations.strSelectedCourseID;

            System.Net.WebRequest request = System.Net.WebRequest.Create(strCmsUrl);

            request.Method = "POST";
            request.ContentType = "text/xml";


            if (!(sGrades == null))
            {
                writeToURL(request, sGrades);
            }
            else
            {
                request.ContentLength = 0;
            }



            return retrieveFromURL(ref request);
        }

        private string PostGrades(string sGrades, string sUserName, string sPassword, string sLmsType, string sLmsUrl, string pVarCourseID)
        {
            // Posts the gradebook one user at a time. Each user element is wrapped in a copy of
            // the declaration and the coursegradebook tag. The error sections of every reply are
            // joined into one errors document for the course, which is returned; the result is ""
            // when there are no user elements.
            string strXmlStart = "";
            XmlDocument sDocReformat = new XmlDocument();
            XmlElement xReformat;
            XmlNodeList xNodes;

            string sGradesWs = "";
            string strRetVal = "";
            string strPostedBackBBScoreUpdateError = "";
            string strPostedBackBbUserDoesNotExist = "";
            string strPostedBackGenericError = "";
            string strErrXml = "";


            LMSServices objWs = new LMSServices();
            string strUserName = "";
            string strPassword = "";
            if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper() == "TRUE")
            {
                strUserName = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                strPassword = ConfigurationSettings.AppSettings["AuthPwd"].Trim();

                strUserName = Gs.SimpleStringDecrypt(strUserName);
                strPassword = Gs.SimpleStringDecrypt(strPassword);
                objWs.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                objWs.PreAuthenticate = true;
            }

            //--- 900000 millisec = 900 secs = 15 mins
            objWs.Timeout = 900000;

            // The 15-minute timeout applies to each PostGradeBookForCourse call in the loop, not
            // to the whole batch.
            objWs.Url = clsGlobalDeclarations.strWebServiceURL.Trim();

            //--- Build the header of each posted grade book ---
            strXmlStart = strXmlStart + "<?xml version=" + '"' + "1.0" + '"' + " encoding=" + '"' + "utf-8" + '"' + "?> \r\n";
            // The root tag is rebuilt from pVarCourseID rather than copied from sGrades, so every
            // posted piece names the same course.
            if (clsGlobalDeclarations.blnStartHTMLEncoding)
            {
                strXmlStart = strXmlStart + "<coursegradebook courseid=" + '"' + Gs.Html_Encode(pVarCourseID.Trim()) + '"' + ">";
            }
            else
            {
                strXmlStart = strXmlStart + "<coursegradebook courseid=" + '"' + pVarCourseID.Trim() + '"' + ">";
            }

            // sGrades must be well-formed XML; LoadXml throws on anything else, and this method
            // does not catch it.
            sDocReformat.LoadXml(sGrades);
            xReformat = sDocReformat.DocumentElement;
            xNodes = xReformat.GetElementsByTagName("user");

            if (xNodes.Count > 0)
            {
                Pb.Value = 0;
                Pb.Visible = true;
                Pb.Maximum = xNodes.Count + 1;

                //--- Post the grades of each user separately ---
                for (int intIdx = 0; intIdx <= xNodes.Count - 1; intIdx++)
                {
                    sGradesWs = "";
                    sGradesWs = strXmlStart + xNodes.Item(intIdx).OuterXml + "</coursegradebook>";

                    // The wrapped user XML passes through SimpleStringEncrypt, while the
                    // credentials and the CMS type and URL are passed on as the caller supplied
                    // them.
                    strRetVal = Gs.SimpleStringDecrypt(objWs.PostGradeBookForCourse(Gs.SimpleStringEncrypt(sGradesWs), sUserName, sPassword, sLmsType, sLmsUrl));

                    //--- Parse for errors ---
                    if (strRetVal.IndexOf("Scoreupdateerrors") != -1)
                        strPostedBackBBScoreUpdateError = strPostedBackBBScoreUpdateError + strRetVal.Substring(strRetVal.IndexOf("<Scoreupdateerrors>") + "<Scoreupdateerrors>".Length, (strRetVal.IndexOf("</Scoreupdateerrors>") - (strRetVal.IndexOf("<Scoreupdateerrors>") + "<Scoreupdateerrors>".Length))).Trim();

                    // Each section is cut out between its opening and closing tags. Example: a
                    // reply containing "<Userdoesnotexisterrors>u9</Userdoesnotexisterrors>" adds
                    // "u9".
                    if (strRetVal.IndexOf("Userdoesnotexisterrors") != -1)
                        strPostedBackBbUserDoesNotExist = strPostedBackBbUserDoesNotExist + strRetVal.Substring(strRetVal.IndexOf("<Userdoesnotexisterrors>") + "<Userdoesnotexisterrors>".Length, (strRetVal.IndexOf("</Userdoesnotexisterrors>") - (strRetVal.IndexOf("<Userdoesnotexisterrors>") + "<Userdoesnotexisterrors>".Length))).Trim();

                    // A Genericerrors section clears the score-update and missing-user text
                    // gathered so far. Any later reply can still add new text to them.
                    if (strRetVal.IndexOf("Genericerrors") != -1)
                    {
                        strPostedBackGenericError = strPostedBackGenericError + strRetVal.Substring(strRetVal.IndexOf("<Genericerrors>") + "<Genericerrors>".Length, (strRetVal.IndexOf("</Genericerrors>") - (strRetVal.IndexOf("<Genericerrors>") + "<Genericerrors>".Length))).Trim();
                        //--- If the data cannot be posted then mute the error that preceded this one ------
                        strPostedBackBBScoreUpdateError = "";
                        strPostedBackBbUserDoesNotExist = "";
                    }

                    // This test only wraps when the value is already past the maximum, which the
                    // Maximum of Count + 1 keeps from happening during the loop.
                    if (Pb.Value > Pb.Maximum)
                    {
                        Pb.Value = 0;
                    }
                    else
                    {
                        Pb.Value = Pb.Value + 1;
                    }

                    this.Refresh();
                    Pb.Refresh();
                }

                // The errors document is built even when all three sections are empty, so any
                // non-empty gradebook returns at least an empty errors element.
                strErrXml = "<?xml version=" + '"' + "1.0" + '"' + " encoding=" + '"' + "utf-8" + '"' + "?>" + "<errors courseid=" + '"' + pVarCourseID + '"' + ">";

                if (strPostedBackBBScoreUpdateError.Trim() != "")
                    strErrXml = strErrXml + "<Scoreupdateerrors>" + strPostedBackBBScoreUpdateError + "</Scoreupdateerrors>";

                if (strPostedBackBbUserDoesNotExist.Trim() != "")
                    strErrXml = strErrXml + "<Userdoesnotexisterrors>" + strPostedBackBbUserDoesNotExist + "</Userdoesnotexisterrors>";

                if (strPostedBackGenericError.Trim() != "")
                    strErrXml = strErrXml + "<Genericerrors>" + strPostedBackGenericError + "</Genericerrors>";

                strErrXml = strErrXml + "</errors>";
            }

            return strErrXml;
        }

        /// <summary>
        /// For each user element with an id, finds the enrolment student whose uniqueid equals that
        /// id, ignoring case. The id is replaced with that student's userid, or with its id
        /// attribute when it has no userid. Example: user id "s1" with a student uniqueid="S1"
        /// userid="42" becomes id "42"; unmatched users keep their ids.
        /// </summary>
        private string SwapStudentIds(string pVarGrades, string pVarEnrolment)
        {
            XmlDocument xDocEnrolment = new XmlDocument();
            XmlDocument xDocGrades = new XmlDocument();
            string strIdAttribute = "userid";
            XmlElement xEnrolmentRoot, xGradesRoot;

            xDocEnrolment.LoadXml(pVarEnrolment);
            xDocGrades.LoadXml(pVarGrades);
            xEnrolmentRoot = xDocEnrolment.DocumentElement;
            xGradesRoot = xDocGrades.DocumentElement;

            //--- Replace the unique id of each user with the id known to the CMS ---
            foreach (XmlNode objUser in xGradesRoot.ChildNodes)
            {
                // Only direct children of the gradebook root are visited, which are the user
                // elements built by FormatGradeBookForUpload.
                if (objUser.Attributes.GetNamedItem("id") != null)
                {
                    foreach (XmlNode objStudent in xEnrolmentRoot.ChildNodes)
                    {
                        strIdAttribute = "userid";
                        if (objStudent.Attributes.GetNamedItem(strIdAttribute) == null)
                        {
                            strIdAttribute = "id";
                        }
                        if (objStudent.Attributes.GetNamedItem(strIdAttribute) != null && objStudent.Attributes.GetNamedItem("uniqueid") != null)
                        {
                            if (objStudent.Attributes.GetNamedItem("uniqueid").Value.Trim().ToUpper() == objUser.Attributes.GetNamedItem("id").Value.Trim().ToUpper())
                            {
                                // The first match ends the inner search, so when several students
                                // share a uniqueid the earliest one in the enrolment wins.
                                objUser.Attributes.GetNamedItem("id").Value = objStudent.Attributes.GetNamedItem(strIdAttribute).Value.Trim();
                                break;
                            }
                        }
                    }
                }
            }

            // The result is re-serialized by XmlDocument, so its declaration and spacing can
            // differ from the text that came in. PostGrades_Lms later cuts strings from it by
            // searching for "<user" and "courseid=".
            return xDocGrades.OuterXml.Trim();
        }

        private void frmGradeBook_Load(System.Object sender, System.EventArgs e)
        {

            // TT2 is only created here and is configured each time the mouse enters the course
            // combo.
            TT1 = new ToolTip();
            TT2 = new ToolTip();
            TT1.IsBalloon = true;
            TT1.ToolTipIcon = ToolTipIcon.Info;
            TT1.ShowAlways = true;

            TT1.BackColor = Color.OldLace;

            TT1.ForeColor = Color.SteelBlue;
            TT1.AutoPopDelay = 30000;
            TT1.InitialDelay = 2000;
            TT1.ReshowDelay = 2000;
            TT1.UseAnimation = true;
            TT1.Active = true;
            // Balloon tips show for 30 seconds after a two-second delay and use the window title
            // as their heading.
            TT1.ToolTipTitle = this.Text;

            string strToolTipDesc = "";
            strToolTipDesc = "Through this function, you can transfer your student roster directly from your \n\rcourse management system into i>grader. Your students may also register their i>clickers directly \n\rwithin your CMS. So, your students’ names, user IDs, and clicker ID information (assuming they’ve \n\rregistered) will be imported into i>grader.";
            TT1.SetToolTip(CmdDownloadGrade, strToolTipDesc);

            strToolTipDesc = "Through this function, you can upload your students’ polling data/scores from \n\ri>grader directly into your course management system.\n\r \n\r \n\rTo do this, take the following steps:\n\r1.From the i>grader main screen, choose which sessions you want to export \n\r  (or you may export all scores for the term). \n\r2.Select either “Export Selected Sessions” or “Export All Sessions.” \n\r3.Your students’ data will be saved in your course folder (as Uploadfile.csv). \n\r4.When you select “Export i>clicker Polling Data” from this wizard, the Uploadfile.csv \n\r  scores will automatically be uploaded into your course management system.";
            TT1.SetToolTip(cmdUploadGrade, strToolTipDesc);

            
            // Restoring the saved course raises SelectedIndexChanged, so the buttons are enabled
            // before the user does anything.
            CheckSelectedCourse();
            // The DropDown handler is attached after the restore; it only affects how wide the
            // list opens.
            CmbCourse.DropDown += new EventHandler(CmbCourse_DropDown);

        }

        /// <summary>
        /// Widens the drop-down list to fit its longest item, adding the scrollbar width when there
        /// are more items than MaxDropDownItems. The list never shrinks below its current width.
        /// </summary>
        private void CmbCourse_DropDown(object sender, EventArgs e)
        {
            ComboBox senderComboBox = (ComboBox)sender;
            int width = senderComboBox.DropDownWidth;
            Graphics g = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            int vertScrollBarWidth =
                (senderComboBox.Items.Count > senderComboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            // The foreach casts every item to string, so the combo must only hold strings for this
            // handler to work.
            foreach (string s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            // The width is kept on the control, so each later opening starts from the widest value
            // measured so far.
            senderComboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Rewrites Config.csv under SessionData so that its CMS line holds
        /// strTalrivioExportOption. The file is read whole, carriage returns are removed, and it is
        /// split on rowDelim. The first line whose first field is CMS is replaced, and the file is
        /// recreated from the non-blank lines. Nothing happens when the file is missing.
        /// </summary>
        private void ChangeConfig()
        {
            FileInfo objConfigCsvPath;
            string strConfigData = "";
            string strDesc = "";

            //--- Change config ---
            if (System.IO.File.Exists(clsGlobalDeclarations.AppFolderPath + "\\SessionData\\Config.csv"))
            {
                // The reader is closed before the file is deleted and recreated below.
                objConfigCsvPath = new FileInfo(clsGlobalDeclarations.AppFolderPath + "\\SessionData\\Config.csv");
                var objSr = objConfigCsvPath.OpenText();
                strConfigData = objSr.ReadToEnd();
                objSr.Close();
                objSr.Dispose();
                string[] arrData = new string[strConfigData.Split(clsGlobalDeclarations.rowDelim).GetUpperBound(0)];
                strConfigData = strConfigData.Replace("\r", "");
                arrData = strConfigData.Split(clsGlobalDeclarations.rowDelim);
                for (int intIdx = 0; intIdx <= arrData.GetUpperBound(0); intIdx++)
                {
                    if (arrData[intIdx] != "")
                    {
                        strDesc = "";
                        strDesc = arrData[intIdx].Replace("\"", "");
                        // Quotes are removed before the split, so both "CMS" and CMS as a first
                        // field match, ignoring case.
                        if (strDesc.Split(clsGlobalDeclarations.colDelim, StringSplitOptions.RemoveEmptyEntries)[0].ToUpper() == "CMS")
                        {
                            // The new line has the form "CMS","<option>","" with all three fields
                            // quoted and the last one empty.
                            arrData[intIdx] = '"' + "CMS" + '"' + "," + '"' + clsGlobalDeclarations.strTalrivioExportOption.Trim() + '"' + "," + '"' + "" + '"';
                            break;
                        }
                    }
                }
                objConfigCsvPath = new FileInfo(clsGlobalDeclarations.AppFolderPath + "\\SessionData\\Config.csv");
                if (objConfigCsvPath.Exists)
                {
                    // The old file is deleted before CreateText, so only the rebuilt lines remain.
                    objConfigCsvPath.Delete();
                }
                var objSw = objConfigCsvPath.CreateText();

                foreach (string strLine in arrData)
                {
                    // Blank lines, including the one left by a trailing line break, are dropped
                    // from the rewritten file.
                    if (strLine.Trim() != "")
                    {
                        objSw.WriteLine(strLine.Trim());
                    }
                }

                objSw.Close();
                objSw.Dispose();
            }
        }

        /// <summary>
        /// Puts empty arrays in place so the next download starts from nothing. The new slots are
        /// null, and SaveScores, StoreRemoteID and the roster loop create objects in them when they
        /// need them.
        /// </summary>
        private void ResetData()
        {
            StudentRoster = null;
            GradeBook = null;
            StudentCourse = null;
            CmsRemoteID = null;


            StudentRoster = new clsRoster[100000];
            GradeBook = new clsScores[100000];
            StudentCourse = new string[100000];
            CmsRemoteID = new clsRemote[100000];
        }

        /// <summary>
        /// Maps CmsType to the name kept in Config.csv. Example: "bb63" gives "BB73", the two angel
        /// types give "ANGEL", and any unlisted type gives "GENERAL".
        /// </summary>
        private string FetchConfigCmsSetting()
        {
            switch (clsGlobalDeclarations.CmsType.Trim().ToUpper())
            {
                case "ANGEL6.3":
                    return "ANGEL";
                case "ANGEL7.2":
                    return "ANGEL";
                case "BB60":                    
                    return "BB73";
                case "BB63":
                    return "BB73";
                case "BB70":
                    return "BB73";
                case "BB91":
                    return "BB91";
                case "WEBCTVISTA":
                    return "WEB CT V";
                case "MOODLE":
                    return "MOODLE";
                default:
                    return "GENERAL";
            }
        }

        /// <summary>
        /// Reads Config.csv as key and value pairs with quotes removed. When the CMS value differs
        /// from FetchConfigCmsSetting and the user agrees, the file is moved to a timestamped
        /// backup and written again with the new CMS value. Every line is written in the form
        /// "key","value"," ".
        /// </summary>
        private void CheckConfigSettings()
        {
            FileInfo objCsvPath;
            StreamReader objStreamReader;
            string strData = "";
            int intConfigIdx = 0;

            // Holds up to 10000 config lines, filled in order from index 0.
            clsConfigData[] aryConfigData = new clsConfigData[10000];
            string strQuote = "\"";

            string strMsg = "";
            strMsg = "According to your i>clicker Settings/Preferences (in the Registration/Export tab), you have selected \n\r" + "a course management system (CMS) that is different from '" + clsGlobalDeclarations.CmsDescription.Trim() + "' \n\r" + "Would you want CMS Integrate Wizard to automatically update your course management settings to \n\r" + "'" + clsGlobalDeclarations.CmsDescription.Trim() + "' in i>clicker?";

            objCsvPath = new FileInfo(clsGlobalDeclarations.AppFolderPath + "\\SessionData\\Config.csv");
            
            if (objCsvPath.Exists)
            {
                objStreamReader = objCsvPath.OpenText();
                while (!(objStreamReader.EndOfStream))
                {
                    strData = "";
                    // Each line needs at least two colDelim-separated fields; the second split
                    // index throws on a line with only one.
                    strData = objStreamReader.ReadLine().Replace(strQuote, "");
                    if (strData.Trim() != "")
                    {
                        if (aryConfigData[intConfigIdx] == null)
                        {
                            aryConfigData[intConfigIdx] = new clsConfigData();
                        }
                        aryConfigData[intConfigIdx].KeyName = strData.Split(clsGlobalDeclarations.colDelim)[0].Trim();
                        aryConfigData[intConfigIdx].KeyValue = strData.Split(clsGlobalDeclarations.colDelim)[1].Trim();

                        intConfigIdx = intConfigIdx + 1;
                    }
                }

                objStreamReader.Close();
                //--- Check the CMS setting
                if (intConfigIdx > 0)
                {
                    for (intConfigIdx = 0; intConfigIdx <= aryConfigData.GetUpperBound(0); intConfigIdx++)
                    {
                        if (aryConfigData[intConfigIdx] != null)
                        {
                            if (aryConfigData[intConfigIdx].KeyName.Trim().ToUpper() == "CMS")
                            {
                                // The stored value is compared upper-cased against the mapped
                                // name. Example: a stored "bb73" matches a CmsType of "BB70".
                                if (aryConfigData[intConfigIdx].KeyValue.Trim().ToUpper() != this.FetchConfigCmsSetting().Trim())
                                {
                                    if (MessageBox.Show(strMsg, "Confirm Config", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        aryConfigData[intConfigIdx].KeyValue = this.FetchConfigCmsSetting().Trim();
                                        // MoveTo renames the original file to the backup name, so
                                        // the delete check below finds nothing and CreateText
                                        // writes a new file.
                                        objCsvPath.MoveTo(clsGlobalDeclarations.AppFolderPath + "\\SessionData\\Config_backup_" + (DateTime.Now.Month.ToString()) + (DateTime.Now.Day.ToString()) + (DateTime.Now.Year.ToString()) + (DateTime.Now.Hour.ToString()) + (DateTime.Now.Minute.ToString()) + (DateTime.Now.Second.ToString()) + ".csv");
                                        objCsvPath = new FileInfo(clsGlobalDeclarations.AppFolderPath + "\\SessionData\\Config.csv");

                                        //--- Delete file ---
                                        if (objCsvPath.Exists)
                                        {
                                            objCsvPath.Delete();
                                        }

                                        var objSw = objCsvPath.CreateText();
                                        foreach(clsConfigData objLine in aryConfigData)
                                        {
                                            if (objLine != null) 
                                            {
                                                // Each key keeps its value except CMS, which was
                                                // updated above, and every line gets a third field
                                                // holding a single space.
                                                strData = strQuote + objLine.KeyName.Trim() + strQuote + "," + strQuote + objLine.KeyValue.Trim() + strQuote + "," + strQuote + " " + strQuote;
                                                objSw.WriteLine(strData);
                                            }
                                        }


                                        objSw.Close();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SaveSelectedCourse()
        {
            // The index is saved only when CMS_Wizard.XML exists next to the executable; otherwise
            // the selection is not remembered.
            if (File.Exists(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML"))
            {
                clsXML xmlCredentials = new clsXML(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML");
                xmlCredentials.SaveSelectedCourseIdx(CmbCourse.SelectedIndex);
            }
        }

        private void CheckSelectedCourse()
        {
            //--- Load Course Information ---
            if (File.Exists(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML"))
            {
                clsXML xmlCredentials = new clsXML(GetAbsoluteApplicationPath() + "\\CMS_Wizard.XML");                
                // The stored index is used only when it is not -1 and is a valid item position, so
                // a course list that shrank since the last run selects nothing.
                int intSelectedCourseIdx = xmlCredentials.FetchSelectedCourseIdx();
                //--- Auto select the course in the drop downs' ---

                if ((intSelectedCourseIdx != -1) && ((CmbCourse.Items.Count - 1) >= intSelectedCourseIdx) && CmbCourse.Items.Count >= 0)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which enables the buttons
                    // and the tools menu.
                    CmbCourse.SelectedIndex = intSelectedCourseIdx;
                }
            }
        }


        /// <summary>
        /// Post Grades through the LMS web service
        /// </summary>
        private string PostGrades_Lms(string sGrades, string sUserName, string sPassword, string sLmsType, string sLmsUrl)
        {
            // Fetches the enrolment through the web service, swaps the grade ids for CMS ids, and
            // posts the gradebook. A gradebook of 50000 characters or fewer is posted in one call.
            // Larger ones are cut into pieces at user boundaries, each wrapped in the original
            // header, and the errors from all replies are gathered into one report.
            string strRetVal = "";            
            string sGradesWs = "";
            string strPostedBackBBScoreUpdateError = "";
            string strPostedBackBbUserDoesNotExist = "";
            string strPostedBackGenericError = "";
            string strErrXml = "";

            LMSServices objWs = new LMSServices();

            string strUserName = "";
            string strPassword = "";
            if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper() == "TRUE")
            {
                strUserName = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                strPassword = ConfigurationSettings.AppSettings["AuthPwd"].Trim();

                strUserName = Gs.SimpleStringDecrypt(strUserName);
                strPassword = Gs.SimpleStringDecrypt(strPassword);
                objWs.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                objWs.PreAuthenticate = true;
            }
            
            //--- Get the course id ---
            string[] aryCourseIds = clsGlobalDeclarations.CourseID.Split(',');
            // The selected course id is also written to the shared global as a side effect.
            clsGlobalDeclarations.strSelectedCourseID = aryCourseIds[CmbCourse.SelectedIndex].Trim();


            objWs.Url = clsGlobalDeclarations.strWebServiceURL.Trim();

            //--- 900000 millisec = 900 secs = 15 mins
            objWs.Timeout = 900000;
            // The credentials and CMS values passed in by the caller go to the service unchanged;
            // only the course id is passed through SimpleStringEncrypt here.
            sUploadEnrolment = Gs.SimpleStringDecrypt(objWs.GetEnrolementForCourses(Gs.SimpleStringEncrypt(clsGlobalDeclarations.strSelectedCourseID.Trim()), sUserName, sPassword, sLmsType, sLmsUrl));

            //--- Swap student ids ---
            sGrades = SwapStudentIds(sGrades, sUploadEnrolment);



            
            strErrXml = "";
            // The length is measured after the ids are swapped, because swapping can change the
            // size of the XML.
            int intDataLength = sGrades.Length;
            int intDataChunkSize = 50000;


            // Example: a 120000-character gradebook takes the chunked path, and the progress
            // maximum is 120000 / 50000 + 1 = 3.
            if (intDataLength > intDataChunkSize)
            {
                try
                {
                    //--- Split the grade book into chunks and post each chunk to the web service --
                    string strGradeBook;
                    // The course id is read back out of the text so the final errors element can
                    // name it.
                    string strCourseId;
                    string strErrReportXml = "";
                    
                    strGradeBook = sGrades;
                    // The offset of 10 skips the nine characters of courseid= plus the opening
                    // quote. Example: courseid="C7"> gives "C7" after the cut at the next quote.
                    strCourseId = sGrades.Substring(sGrades.IndexOf("courseid=") + 10);
                    strCourseId = strCourseId.Substring(0, strCourseId.IndexOf("\""));

                    // Everything before the first user element is the declaration and the opening
                    // coursegradebook tag, which wraps every piece that is sent.
                    string strXmlStart = sGrades.Substring(0, sGrades.IndexOf("<user"));

                    //--- Keep only the user elements of the grade book ---
                    strGradeBook = strGradeBook.Substring(strGradeBook.IndexOf("<user"), strGradeBook.LastIndexOf("</user>") + 7 - strGradeBook.IndexOf("<user"));

                    // The error text accumulators start empty for this run.
                    strPostedBackBBScoreUpdateError = "";
                    strPostedBackBbUserDoesNotExist = "";
                    strPostedBackGenericError = "";
                    strErrXml = "";



                    string sGradesTemp = "";
                    Pb.Value = 0;
                    Pb.Visible = true;
                    // The maximum only estimates the number of pieces; the bar wraps to 0 if it is
                    // reached.
                    Pb.Maximum = (intDataLength / intDataChunkSize) + 1;

                    // The loop ends when the remaining text is under 50000 characters and has been
                    // sent, or when a reply carries Genericerrors.
                    while (true)
                    {
                        // The last piece is sent whole, and both of its branches leave the loop
                        // after its errors are recorded.
                        if (strGradeBook.Length < intDataChunkSize)
                        {
                            sGrades = strGradeBook;
                            sGrades = strXmlStart + sGrades + "</coursegradebook>";

                            //--- Call the web service and get the returned value ---
                            sGradesWs = Gs.SimpleStringEncrypt(sGrades);

                            strRetVal = Gs.SimpleStringDecrypt(objWs.PostGradeBookForCourse(sGradesWs, sUserName, sPassword, sLmsType, sLmsUrl));

                            if (Pb.Value >= Pb.Maximum)
                            {
                                Pb.Value = 0;
                            }
                            else
                            {
                                Pb.Value = Pb.Value + 1;
                            }

                            this.Refresh();
                            Pb.Refresh();

                            //--- Parse for errors ---
                            if (strRetVal.IndexOf("Scoreupdateerrors") != -1)
                                strPostedBackBBScoreUpdateError = strPostedBackBBScoreUpdateError + strRetVal.Substring(strRetVal.IndexOf("<Scoreupdateerrors>") + "<Scoreupdateerrors>".Length, (strRetVal.IndexOf("</Scoreupdateerrors>") - (strRetVal.IndexOf("<Scoreupdateerrors>") + "<Scoreupdateerrors>".Length))).Trim();

                            if (strRetVal.IndexOf("Userdoesnotexisterrors") != -1)
                                strPostedBackBbUserDoesNotExist = strPostedBackBbUserDoesNotExist + strRetVal.Substring(strRetVal.IndexOf("<Userdoesnotexisterrors>") + "<Userdoesnotexisterrors>".Length, (strRetVal.IndexOf("</Userdoesnotexisterrors>") - (strRetVal.IndexOf("<Userdoesnotexisterrors>") + "<Userdoesnotexisterrors>".Length))).Trim();

                            if (strRetVal.IndexOf("Genericerrors") != -1)
                            {
                                strPostedBackGenericError = strPostedBackGenericError + strRetVal.Substring(strRetVal.IndexOf("<Genericerrors>") + "<Genericerrors>".Length, (strRetVal.IndexOf("</Genericerrors>") - (strRetVal.IndexOf("<Genericerrors>") + "<Genericerrors>".Length))).Trim();
                                //--- If the data cannot be posted then mute the error that preceded this one ------
                                strPostedBackBBScoreUpdateError = "";
                                strPostedBackBbUserDoesNotExist = "";
                                break;
                            }
                            break;
                        }

                        // A window of 50000 characters is cut back to its last complete user
                        // element. The partial element after that point goes to the front of the
                        // remaining text, so no user is split between two posts.
                        sGradesTemp = strGradeBook.Substring(0, intDataChunkSize);
                        strGradeBook = strGradeBook.Substring(intDataChunkSize);
                        // "</user>" is 7 characters long, so +7 keeps the closing tag inside the
                        // piece being sent.
                        strGradeBook = sGradesTemp.Substring(sGradesTemp.LastIndexOf("</user>") + 7) + strGradeBook;
                        sGradesTemp = sGradesTemp.Substring(0, sGradesTemp.LastIndexOf("</user>") + 7);
                        sGradesTemp = strXmlStart + sGradesTemp + "</coursegradebook>";

                        if (Pb.Value >= Pb.Maximum)
                        {
                            Pb.Value = 0;
                        }
                        else
                        {
                            Pb.Value = Pb.Value + 1;
                        }

                        this.Refresh();
                        Pb.Refresh();

                        //--- Call the web service and get the returned value ---                                                 
                        sGradesWs = Gs.SimpleStringEncrypt(sGradesTemp);
                        
                        
                        // Each piece gets its own reply, and only the error sections of every
                        // reply are kept in the accumulators.
                        strRetVal = Gs.SimpleStringDecrypt(objWs.PostGradeBookForCourse(sGradesWs, sUserName, sPassword, sLmsType, sLmsUrl));




                        //--- Parse for errors ---
                        if (strRetVal.IndexOf("Scoreupdateerrors") != -1) 
                        strPostedBackBBScoreUpdateError = strPostedBackBBScoreUpdateError + strRetVal.Substring(strRetVal.IndexOf("<Scoreupdateerrors>") + "<Scoreupdateerrors>".Length, (strRetVal.IndexOf("</Scoreupdateerrors>") - (strRetVal.IndexOf("<Scoreupdateerrors>") + "<Scoreupdateerrors>".Length))).Trim();

                        // Missing-user errors from every piece are joined without separators, in
                        // the order the pieces were sent.
                        if (strRetVal.IndexOf("Userdoesnotexisterrors") != -1)
                            strPostedBackBbUserDoesNotExist = strPostedBackBbUserDoesNotExist + strRetVal.Substring(strRetVal.IndexOf("<Userdoesnotexisterrors>") + "<Userdoesnotexisterrors>".Length, (strRetVal.IndexOf("</Userdoesnotexisterrors>") - (strRetVal.IndexOf("<Userdoesnotexisterrors>") + "<Userdoesnotexisterrors>".Length))).Trim();

                        // Genericerrors ends the upload: the remaining pieces are not sent, and
                        // the errors gathered so far for scores and users are cleared.
                        if (strRetVal.IndexOf("Genericerrors") != -1)
                        {
                            strPostedBackGenericError = strPostedBackGenericError + strRetVal.Substring(strRetVal.IndexOf("<Genericerrors>") + "<Genericerrors>".Length, (strRetVal.IndexOf("</Genericerrors>") - (strRetVal.IndexOf("<Genericerrors>") + "<Genericerrors>".Length))).Trim();
                            //--- If the data cannot be posted then mute the error that preceded this one ------
                            strPostedBackBBScoreUpdateError = "";
                            strPostedBackBbUserDoesNotExist = "";
                            break;
                        }
                    }
                    //--- end of grade book -----
                    Pb.Visible = false;
                    // The bar is hidden once posting stops, before the report is assembled.
                    Pb.Refresh();
                    this.Refresh();
                    strErrReportXml = "";

                    if (strPostedBackBBScoreUpdateError.Trim() != "")
                        strErrXml = strErrXml + "<Scoreupdateerrors>" + strPostedBackBBScoreUpdateError + "</Scoreupdateerrors>";

                    if (strPostedBackBbUserDoesNotExist.Trim() != "")
                        strErrXml = strErrXml + "<Userdoesnotexisterrors>" + strPostedBackBbUserDoesNotExist + "</Userdoesnotexisterrors>";

                    if (strPostedBackGenericError.Trim() != "")
                        strErrXml = strErrXml + "<Genericerrors>" + strPostedBackGenericError + "</Genericerrors>";

                    // An errors document is built only when at least one section collected text,
                    // and it names the course id read from the gradebook.
                    if (strErrXml.Trim() != "")
                    {
                        strErrReportXml = strErrReportXml + "<?xml version=" + '"' + "1.0" + '"' + " encoding=" + '"' + "utf-8" + '"' + "?>" +
                                                    "<errors courseid=" + '"' + strCourseId + '"' + ">";
                        strErrReportXml = strErrReportXml + strErrXml;
                        strErrReportXml = strErrReportXml + "</errors>";
                        
                    }

                    // When no error sections were collected, the raw reply of the last post is
                    // returned, so an empty reply still means success to the caller.
                    if ((strErrReportXml.Trim() == "" && strRetVal.Trim() != ""))
                    {
                        strErrReportXml = strRetVal;
                    }

                    strRetVal = strErrReportXml;
                }
                catch (Exception ex)
                {
                    Pb.Visible = false;
                    MessageBox.Show(this, ex.Message, "Unable to Complete data upload", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // "Error" is the marker cmdUploadGrade_Click checks to suppress both the
                    // report and the success message, since the exception was already shown here.
                    strRetVal = "Error";
                }
            }
            else
            {
                // A small gradebook is sent in a single call, and the decrypted reply is returned
                // as it is.
                try
                {
                    //--- Get posted back includes posted back success (Uploaded Grades) ---                    
                    strRetVal = objWs.PostGradeBookForCourse(Gs.SimpleStringEncrypt(sGrades), sUserName, sPassword, sLmsType, sLmsUrl);
                    strRetVal = Gs.SimpleStringDecrypt(strRetVal);
                }
                catch (Exception ex)
                {
                    Pb.Visible = false;
                    MessageBox.Show(this, ex.Message, "Unable to Complete data upload", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    strRetVal = "Error";
                }
            }
            //--- End of chunked data post ---
            return strRetVal;
        }
        
        //---Added for display Course Label In Textbox
        private void CmbCourse_MouseEnter(object sender, System.EventArgs e)
        {
            // The tooltip shows the full text of the selected course, which may be wider than the
            // combo itself. Nothing is shown while no course is selected.
            if (CmbCourse.Text.Trim() != "")
            {
                TT2.IsBalloon = true;
                TT2.ToolTipIcon = ToolTipIcon.Info;
                TT2.ShowAlways = true;
                TT2.BackColor = Color.OldLace;

                TT2.ForeColor = Color.SteelBlue;
                TT2.AutoPopDelay = 30000;
                TT2.InitialDelay = 2000;
                TT2.ReshowDelay = 2000;
                TT2.UseAnimation = true;
                TT2.Active = true;
                TT2.ToolTipTitle = this.Text;

                TT2.SetToolTip(CmbCourse, CmbCourse.Text.Trim());
            }
        }
        //---End of display Course Label


        private void CmbCourse_MouseLeave(object sender, System.EventArgs e)
        {            
        }

        #endregion



    }

}
