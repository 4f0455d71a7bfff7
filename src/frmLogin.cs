/*
 * Handles login and first-time setup for the wizard, reading captions and the configured CMS list
 * from CMS_Wizard.XML through clsXML. The form has two panels: setup appends a new CMS and saves
 * captions, and login picks a CMS and fetches its courses. cmbCms and lstCmsKeys are filled side
 * by side, so a combo index always finds its key. DoLogin copies the chosen CMS and credentials
 * into clsGlobalDeclarations, fetches the course list by one of three routes, fills frmGradeBook's
 * course list, saves the login, then hides this form. The shared flag blnShowSetup tells
 * frmLogin_Shown whether auto login may run.
 */
#region using section ...
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Xml;
using torveZa.LMS_Web_Service;
#endregion


namespace torveZa
{
    public partial class frmLogin : Form
    {
        #region "Variable Section..."

        //--- Captions used where CMS_Wizard.XML leaves them blank ---
        private const string strDefaultSystemCaption = "CMS Integrate Wizard";
        private const string strDefaultCampusURLCaption = "CMS URL";
        private const string strDefaultUserNameCaption = "User name";
        private const string strDefaultPasswordCaption = "Password";
        private const string strDefaultWelcomeCaption = "Welcome to the CMS Integrate Wizard";

        /// <summary>
        /// Used only in the web-service branch of DoLogin, around the GetCourseList call.
        /// </summary>
        private GeneralSecurity Gs = new GeneralSecurity();
        /// <summary>
        /// Created once in the constructor and used for every settings read and write in this form.
        /// </summary>
        private clsXML xmlSettings;
        //--- Keys of the CMSes, in the order of cmbCms ---
        private List<string> lstCmsKeys = new List<string>();
        //--- The wizard's main form once logged in ---
        private frmGradeBook objGradeBook;

        #endregion

        #region " Constructors "

        public frmLogin()
        {
            InitializeComponent();

            // The settings file sits under strAppAbsPath. It must be opened before ShowCaptions
            // and LoadCmsList, which both read from it.
            xmlSettings = new clsXML(clsGlobalDeclarations.strAppAbsPath + "\\CMS_Wizard.XML");

            ShowCaptions();
            LoadCmsList();
            // Only the checkbox is restored here. Whether login actually runs is decided later in
            // frmLogin_Shown.
            chkAutoLogin.Checked = xmlSettings.FetchAutoLogin();

            //--- Nothing to log in to yet: start with the setup ---
            if (cmbCms.Items.Count == 0)
            {
                // Setting the shared flag also blocks auto login in frmLogin_Shown, so nothing is
                // tried against an empty list.
                clsGlobalDeclarations.blnShowSetup = true;
            }
            ShowSetup(clsGlobalDeclarations.blnShowSetup);
        }

        #endregion

        #region " Event Handlers "

        private void frmLogin_Shown(object sender, EventArgs e)
        {
            //--- Auto login with the saved credentials of the last CMS ---
            if (!clsGlobalDeclarations.blnShowSetup && xmlSettings.FetchAutoLogin() && txtUserName.Text.Trim() != "" && txtPassword.Text.Trim() != "")
            {
                // Runs once the form is on screen. Refresh paints it before DoLogin blocks the UI
                // thread on the network fetch.
                this.Refresh();
                DoLogin();
            }
        }

        /// <summary>
        /// Shows the URL and saved credentials for the chosen CMS, looking up its key by the same
        /// index in lstCmsKeys.
        /// </summary>
        private void cmbCms_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strKey = "";

            // SelectedIndex is -1 when nothing is chosen, for example after the Items.Clear in
            // LoadCmsList. Indexing lstCmsKeys with -1 would throw.
            if (cmbCms.SelectedIndex < 0)
            {
                return;
            }

            strKey = lstCmsKeys[cmbCms.SelectedIndex];
            lblSelectedUrl.Text = xmlSettings.FetchURL(strKey);
            txtUserName.Text = xmlSettings.FetchUserName(strKey);
            txtPassword.Text = xmlSettings.FetchPassword(strKey);
        }

        private void cmdLogin_Click(object sender, EventArgs e)
        {
            DoLogin();
        }

        private void cmdSetup_Click(object sender, EventArgs e)
        {
            ShowSetup(true);
        }

        private void cmdCancelSetup_Click(object sender, EventArgs e)
        {
            ShowSetup(false);
        }

        private void cmdSaveSetup_Click(object sender, EventArgs e)
        {
            string strCmsType = "";

            // With no type chosen an empty type is saved. DoLogin then sends that CMS down the
            // web-service branch, because "" matches neither SAKAI nor MOODLE.
            if (cmbCmsType.SelectedItem != null)
            {
                strCmsType = cmbCmsType.SelectedItem.ToString();
            }

            // Values are trimmed but not checked, so blank fields are passed on as empty strings.
            xmlSettings.SaveNewCMS(txtCmsUrl.Text.Trim(), strCmsType, txtCmsDesc.Text.Trim(), txtRosterFileName.Text.Trim(), txtUploadFileName.Text.Trim(), txtWebServiceUrl.Text.Trim());

            // Captions are saved untrimmed. ShowCaptions trims them for display and falls back to
            // the defaults when they are blank.
            xmlSettings.SaveSystemCaption(txtSystemCaption.Text);
            xmlSettings.SaveCampusURLCaption(txtCampusUrlCaption.Text);
            xmlSettings.SaveUserNameCaption(txtUserNameCaption.Text);
            xmlSettings.SavePasswordCaption(txtPasswordCaption.Text);
            xmlSettings.SaveCourseCaption(txtCourseCaption.Text);
            // Saving the Lines array keeps the line breaks. ShowCaptions joins them back with
            // Environment.NewLine.
            xmlSettings.SaveWelcomeMessage(txtWelcomeMessage.Lines);

            //--- The new CMS is the last one in the file ---
            ShowCaptions();
            // LoadCmsList first selects the saved last index, and the next line overrides that.
            LoadCmsList();
            // If the list is somehow still empty, Count - 1 is -1, which leaves nothing selected
            // rather than throwing.
            cmbCms.SelectedIndex = cmbCms.Items.Count - 1;

            ShowSetup(false);
        }

        #endregion

        #region " Internal methods "

        /// <summary>
        /// Each label shows its stored caption trimmed, or the default when that is blank. For
        /// example, a stored user name caption of "  " displays as "User name".
        /// </summary>
        private void ShowCaptions()
        {
            string strWelcome = "";

            this.Text = (xmlSettings.FetchSystemCaption().Trim() != "") ? xmlSettings.FetchSystemCaption().Trim() : strDefaultSystemCaption;
            lblCampusUrl.Text = (xmlSettings.FetchCampusURLCaption().Trim() != "") ? xmlSettings.FetchCampusURLCaption().Trim() : strDefaultCampusURLCaption;
            lblUserName.Text = (xmlSettings.FetchUserNameCaption().Trim() != "") ? xmlSettings.FetchUserNameCaption().Trim() : strDefaultUserNameCaption;
            lblPassword.Text = (xmlSettings.FetchPasswordCaption().Trim() != "") ? xmlSettings.FetchPasswordCaption().Trim() : strDefaultPasswordCaption;

            // Joining and then trimming means a welcome made only of blank lines counts as empty
            // and gets the default.
            strWelcome = String.Join(Environment.NewLine, xmlSettings.FetchWelcomeCaption()).Trim();
            lblWelcome.Text = (strWelcome != "") ? strWelcome : strDefaultWelcomeCaption;
        }

        /// <summary>
        /// Rebuilds both lists from the pipe-separated key string, then restores the last used
        /// selection.
        /// </summary>
        private void LoadCmsList()
        {
            int intLastIndex = 0;

            lstCmsKeys.Clear();
            cmbCms.Items.Clear();
            // Keys "a|b|" give two entries. The empty piece after the last pipe is skipped by the
            // check below.
            foreach (string strKey in xmlSettings.FetchKeys().Split('|'))
            {
                if (strKey.Trim() != "")
                {
                    lstCmsKeys.Add(strKey.Trim());
                    // The combo shows descriptions while lstCmsKeys keeps the keys, so two CMSes
                    // with the same description still map to different keys.
                    cmbCms.Items.Add(xmlSettings.FetchDescription(strKey.Trim()));
                }
            }

            if (cmbCms.Items.Count > 0)
            {
                intLastIndex = xmlSettings.FetchLastIndex();
                // A stored index outside the list, such as 5 with three entries or -1, falls back
                // to the first CMS.
                if (intLastIndex < 0 || intLastIndex >= cmbCms.Items.Count)
                {
                    intLastIndex = 0;
                }
                cmbCms.SelectedIndex = intLastIndex;
            }
        }

        //--- Shows the setup step (prefilled from the file) or the login ---
        private void ShowSetup(bool pVarBlnSetup)
        {
            // The shared flag is updated on every switch, so frmLogin_Shown always sees the
            // current mode.
            clsGlobalDeclarations.blnShowSetup = pVarBlnSetup;

            if (pVarBlnSetup)
            {
                // The new-CMS fields start empty each time setup opens. The web service URL and
                // captions are prefilled instead, since they are read without a CMS key.
                txtCmsDesc.Text = "";
                cmbCmsType.SelectedIndex = -1;
                txtCmsUrl.Text = "";
                txtRosterFileName.Text = "";
                txtUploadFileName.Text = "";
                txtWebServiceUrl.Text = xmlSettings.FetchWebServiceURL();

                txtSystemCaption.Text = xmlSettings.FetchSystemCaption();
                txtCampusUrlCaption.Text = xmlSettings.FetchCampusURLCaption();
                txtUserNameCaption.Text = xmlSettings.FetchUserNameCaption();
                txtPasswordCaption.Text = xmlSettings.FetchPasswordCaption();
                txtCourseCaption.Text = xmlSettings.FetchCourseCaption();
                txtWelcomeMessage.Lines = xmlSettings.FetchWelcomeCaption();

                // Cancel is only possible when there is a CMS to go back to. With an empty list
                // the user must save one.
                cmdCancelSetup.Enabled = (cmbCms.Items.Count > 0);
            }

            pnlLogin.Visible = !pVarBlnSetup;
            pnlSetup.Visible = pVarBlnSetup;
            // The form takes the size of the visible panel, and Enter triggers Save in setup or
            // Login otherwise.
            this.ClientSize = pVarBlnSetup ? pnlSetup.Size : pnlLogin.Size;
            this.AcceptButton = pVarBlnSetup ? cmdSaveSetup : cmdLogin;
        }

        //--- Logs in to the selected CMS, fetches the courses and opens frmGradeBook; true on success ---
        private bool DoLogin()
        {
            string strKey = "";
            string strCmsUrl = "";
            string strResponse = "";
            XmlDocument xmlCourses = new XmlDocument();
            XmlNodeList objCourseNodes;
            string strCourseIDs = "";

            // Both validation failures return before any shared state is changed.
            if (cmbCms.SelectedIndex < 0)
            {
                MessageBox.Show(this, "Please select your course management system", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (txtUserName.Text.Trim() == "" || txtPassword.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please enter your " + lblUserName.Text + " and " + lblPassword.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            //--- The connected CMS, as the rest of the wizard reads it ---
            strKey = lstCmsKeys[cmbCms.SelectedIndex];
            // The rest of the wizard reads the connected CMS from these statics. They are set
            // before the fetch, so a failed login still leaves them updated.
            clsGlobalDeclarations.CmsType = xmlSettings.FetchCmsType(strKey);
            clsGlobalDeclarations.CmsDescription = xmlSettings.FetchDescription(strKey);
            clsGlobalDeclarations.CMSAddress = xmlSettings.FetchURL(strKey).Trim();
            // A single trailing slash is ensured so the relative paths appended below, such as
            // talrivio/rest/courses, join correctly.
            if (!clsGlobalDeclarations.CMSAddress.EndsWith("/"))
            {
                clsGlobalDeclarations.CMSAddress = clsGlobalDeclarations.CMSAddress + "/";
            }
            clsGlobalDeclarations.CMSUserName = txtUserName.Text.Trim();
            clsGlobalDeclarations.CMSPassword = txtPassword.Text.Trim();
            clsGlobalDeclarations.strRosterFileName = xmlSettings.FetchRosterFileName(strKey);
            clsGlobalDeclarations.strUploadFileName = xmlSettings.FetchUploadFileName(strKey);
            clsGlobalDeclarations.strWebServiceURL = xmlSettings.FetchWebServiceURL();

            //--- Fetch the instructor's courses ---
            this.Cursor = Cursors.WaitCursor;
            // The cursor is reset on both the failure path and the success path. Any exception
            // from the fetch or the parse becomes one message box and a false result.
            try
            {
                // The type is compared by upper-casing it. Any other value, including an empty
                // one, falls through to the web-service branch.
                if (clsGlobalDeclarations.CmsType.ToUpper() == "SAKAI")
                {
                    strCmsUrl = clsGlobalDeclarations.CMSAddress + "talrivio/rest/courses";
                    strResponse = clsGlobalDeclarations.getCourses(strCmsUrl, clsGlobalDeclarations.CMSUserName, clsGlobalDeclarations.CMSPassword);
                }
                else if (clsGlobalDeclarations.CmsType.ToUpper() == "MOODLE")
                {
                    // EscapeDataString encodes characters such as & and =, so a password like
                    // "a&b" stays one parameter value.
                    strCmsUrl = clsGlobalDeclarations.CMSAddress + "blocks/talrivio/rest.php/courses?_login=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSUserName) + "&_password=" + Uri.EscapeDataString(clsGlobalDeclarations.CMSPassword);
                    strResponse = clsGlobalDeclarations.GetHttpRequest(strCmsUrl);
                }
                else
                {
                    LMSServices objWs = new LMSServices();
                    string strUserName = "";
                    string strPassword = "";
                    // If the AuthFlag key is missing, the lookup returns null and Trim throws. The
                    // catch below then reports the error.
                    if (ConfigurationSettings.AppSettings["AuthFlag"].Trim().ToUpper() == "TRUE")
                    {
                        strUserName = ConfigurationSettings.AppSettings["AuthUser"].Trim();
                        strPassword = ConfigurationSettings.AppSettings["AuthPwd"].Trim();

                        strUserName = Gs.SimpleStringDecrypt(strUserName);
                        strPassword = Gs.SimpleStringDecrypt(strPassword);
                        objWs.Credentials = new System.Net.NetworkCredential(strUserName, strPassword);
                        objWs.PreAuthenticate = true;
                    }

                    // The service URL comes from the shared settings, while the CMS address
                    // travels as an argument to GetCourseList.
                    objWs.Url = clsGlobalDeclarations.strWebServiceURL.Trim();

                    strResponse = objWs.GetCourseList(Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSUserName), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSPassword), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CmsType), Gs.SimpleStringEncrypt(clsGlobalDeclarations.CMSAddress));
                    strResponse = Gs.SimpleStringDecrypt(strResponse);
                }

                // Every route must produce XML text here. A reply that is not XML throws and is
                // reported by the catch.
                xmlCourses.LoadXml(strResponse.Trim());
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            this.Cursor = Cursors.Default;

            //--- <errors><errormessage>…</errormessage></errors> ---
            if (xmlCourses.GetElementsByTagName("errormessage").Count > 0)
            {
                // Only the first error message is shown, and the login fails.
                MessageBox.Show(this, xmlCourses.GetElementsByTagName("errormessage").Item(0).InnerText.Trim(), "Error Returned from CMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            objCourseNodes = xmlCourses.GetElementsByTagName("course");
            // A well-formed reply with no course elements is reported as an empty result, not as
            // an error.
            if (objCourseNodes.Count == 0)
            {
                MessageBox.Show(this, "No courses were found for " + clsGlobalDeclarations.CMSUserName + " in " + clsGlobalDeclarations.CmsDescription, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            //--- Course names into the course list, their ids in the same order ---
            objGradeBook = new frmGradeBook(xmlSettings.FetchWebServiceURL());
            // Names and ids are added in the same order, so combo index i matches the i-th id. For
            // example, courses 10 "Bio" and 12 "Chem" give "10,12".
            foreach (XmlNode xNode in objCourseNodes)
            {
                if (strCourseIDs != "")
                {
                    strCourseIDs = strCourseIDs + ",";
                }
                // A course without an id attribute adds an empty string, which keeps the positions
                // aligned.
                strCourseIDs = strCourseIDs + ((XmlElement)xNode).GetAttribute("id").Trim();
                objGradeBook.CmbCourse.Items.Add(((XmlElement)xNode).GetAttribute("name").Trim());
            }
            clsGlobalDeclarations.CourseID = strCourseIDs;

            // The reset option only appears when auto login was chosen for this session.
            objGradeBook.chkResetAutoLogin.Visible = chkAutoLogin.Checked;
            objGradeBook.chkAutoChange.Text = objGradeBook.chkAutoChange.Text + " " + clsGlobalDeclarations.CmsDescription;

            //--- Remember the login for next time ---
            xmlSettings.SaveUserName(strKey, clsGlobalDeclarations.CMSUserName);
            // Credentials and choices are saved only after a successful fetch that returned at
            // least one course.
            xmlSettings.SavePassword(strKey, clsGlobalDeclarations.CMSPassword);
            xmlSettings.SaveLastSelectedIndex(Convert.ToInt16(cmbCms.SelectedIndex));
            xmlSettings.SaveAutoLogin(chkAutoLogin.Checked);

            // The login form is hidden, not closed, so it stays alive behind frmGradeBook.
            this.Hide();
            objGradeBook.Show();
            // Both callers shown, cmdLogin_Click and frmLogin_Shown, ignore this result.
            return true;
        }

        #endregion
    }
}
