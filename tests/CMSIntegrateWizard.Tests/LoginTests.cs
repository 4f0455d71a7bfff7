/*
 * Drives the login form through the test harness and checks what each kind of login leaves behind:
 * a successful one, a refused one, a first-time setup and an automatic one. The checks cover the
 * course list on the gradebook form, the course ids joined in the static clsGlobalDeclarations,
 * which form is visible, and what the settings file holds. Each test opens a Wizard in a using
 * block, so the harness is disposed even when an assertion fails. The assertions read the globals
 * right after the login, because the login writes its results there rather than returning them.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace torveZa.Tests
{
    //--- The start: frmLogin with its setup and auto-login ---
    public class LoginTests
    {
        /// <summary>
        /// Both course names reach the course box in their order. The ids are expected as one
        /// comma-separated string in the same order as the names.
        /// </summary>
        [Fact]
        public void ALoginThroughTheWebServiceBringsTheCoursesWithTheirIds()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.Login("BB91");

                Assert.Equal(new[] { "Biology 101", "Chemistry 201" }, objGradeBook.CmbCourse.Items.Cast<string>());
                Assert.Equal("BIO101,CHEM201", clsGlobalDeclarations.CourseID);
                Assert.True(objGradeBook.Visible);
                // Only the ending of the checkbox text is fixed, so any prefix the form adds is
                // accepted.
                Assert.EndsWith("Export to BB91 campus", objGradeBook.chkAutoChange.Text);
                // The login form must be hidden, not closed: exactly one instance is still open
                // after the gradebook form appears.
                Assert.False(Application.OpenForms.OfType<frmLogin>().Single().Visible);
            }
        }

        /// <summary>
        /// The same login through the plug-in path, run once for each CMS type listed. A different
        /// user brings a one-course list, so the id string holds no comma.
        /// </summary>
        [Theory]
        [InlineData("Sakai")]
        [InlineData("Moodle")]
        public void ALoginThroughTheTalrivioPlugInBringsTheCourses(string pVarCmsType)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.Login(pVarCmsType, "instructor2", "secret2");

                Assert.Equal(new[] { "Physics 110" }, objGradeBook.CmbCourse.Items.Cast<string>());
                Assert.Equal("PHYS110", clsGlobalDeclarations.CourseID);
            }
        }

        /// <summary>
        /// Each row pairs a refused login with its expected message. An empty password is caught
        /// before any call, while a wrong password on either CMS type returns the CMS error text.
        /// </summary>
        [Theory]
        [InlineData("BB91", "", "Please enter")]
        [InlineData("BB91", "wrong", "Error Returned from CMS: Invalid user name or password")]
        [InlineData("Sakai", "wrong", "Error Returned from CMS: Invalid user name or password")]
        public void ARefusedLoginStaysOnTheLogin(string pVarCmsType, string pVarPassword, string pVarMessage)
        {
            using (Wizard objWizard = new Wizard())
            {
                // A null return means no gradebook form was reached, and exactly one message must
                // have been recorded.
                Assert.Null(objWizard.Login(pVarCmsType, "instructor1", pVarPassword));

                Assert.Contains(pVarMessage, objWizard.lstMessages.Single());
                // After a refusal the login form is still the visible one, so the user can try
                // again.
                Assert.True(Application.OpenForms.OfType<frmLogin>().Single().Visible);
            }
        }

        /// <summary>
        /// With no CMS saved, the login form opens on its setup panel. Saving switches it to the
        /// login panel, and the new CMS can be used at once.
        /// </summary>
        [Fact]
        public void SetupOnAnEmptyFileLeadsToAWorkingLogin()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmLogin objLogin = new frmLogin();
                objLogin.Show();
                Assert.True(Wizard.Get<Panel>(objLogin, "pnlSetup").Visible);

                Wizard.Get<TextBox>(objLogin, "txtCmsDesc").Text = "Campus Angel";
                Wizard.Get<ComboBox>(objLogin, "cmbCmsType").SelectedItem = "Angel7.2";
                // strBaseUrl ends in a slash, since the web-service address is appended to it
                // directly. Trimming the slash here and later comparing CMSAddress to the
                // untrimmed value checks that the slash is put back.
                Wizard.Get<TextBox>(objLogin, "txtCmsUrl").Text = objWizard.strBaseUrl.TrimEnd('/');
                Wizard.Get<TextBox>(objLogin, "txtRosterFileName").Text = "Roster.csv";
                Wizard.Get<TextBox>(objLogin, "txtUploadFileName").Text = "UploadFile.csv";
                Wizard.Get<TextBox>(objLogin, "txtWebServiceUrl").Text = objWizard.strBaseUrl + "LMSServices.asmx";
                Wizard.Get<TextBox>(objLogin, "txtUserNameCaption").Text = "Campus login";
                Wizard.Get<TextBox>(objLogin, "txtCourseCaption").Text = "Your section";
                // Two lines are entered, so the read-back shows the welcome text is stored as
                // separate lines rather than one string.
                Wizard.Get<TextBox>(objLogin, "txtWelcomeMessage").Lines = new[] { "Welcome", "to Angel" };
                objWizard.Click(objLogin, "cmdSaveSetup");

                Assert.True(Wizard.Get<Panel>(objLogin, "pnlLogin").Visible);
                // After saving, the new description is the chosen CMS, and the saved user-name
                // caption replaces the label text.
                Assert.Equal("Campus Angel", Wizard.Get<ComboBox>(objLogin, "cmbCms").Text);
                Assert.Equal("Campus login", Wizard.Get<Label>(objLogin, "lblUserName").Text);
                Assert.Equal(new[] { "Welcome", "to Angel" }, new clsXML(objWizard.SettingsFile).FetchWelcomeCaption());

                Wizard.Get<TextBox>(objLogin, "txtUserName").Text = "instructor1";
                // The '&' is a character that XML escapes; the login is expected to succeed with
                // it all the same.
                Wizard.Get<TextBox>(objLogin, "txtPassword").Text = "secret&1";
                objWizard.Click(objLogin, "cmdLogin");

                frmGradeBook objGradeBook = Application.OpenForms.OfType<frmGradeBook>().Single();
                // The course caption saved during setup reaches the gradebook form's course label.
                Assert.Equal("Your section", Wizard.Get<Label>(objGradeBook, "lblCourse").Text);
                Assert.Equal(2, objGradeBook.CmbCourse.Items.Count);
                Assert.Equal(objWizard.strBaseUrl, clsGlobalDeclarations.CMSAddress);
            }
        }

        /// <summary>
        /// A first login with the box ticked stores auto-login. A new login form then logs in with
        /// no input, and ticking reset on the gradebook clears the stored flag.
        /// </summary>
        [Fact]
        public void AutoLoginLogsInAtStartUntilItIsReset()
        {
            using (Wizard objWizard = new Wizard())
            {
                // The CMS is saved straight into the settings file with an empty web-service
                // address, so the login form does not open on setup.
                new clsXML(objWizard.SettingsFile).SaveNewCMS(objWizard.strBaseUrl, "Moodle", "Moodle campus", "Roster.csv", "UploadFile.csv", "");
                frmLogin objFirst = new frmLogin();
                objFirst.Show();
                Wizard.Get<TextBox>(objFirst, "txtUserName").Text = "instructor1";
                Wizard.Get<TextBox>(objFirst, "txtPassword").Text = "secret&1";
                Wizard.Get<CheckBox>(objFirst, "chkAutoLogin").Checked = true;
                objWizard.Click(objFirst, "cmdLogin");
                // All forms are closed here, so the later Single() finds only the gradebook form
                // that the second login form opens.
                Wizard.CloseForms();

                frmLogin objNext = new frmLogin();
                // Messages are pumped after Show, so start-up work the form queues has run before
                // the check that a gradebook form opened.
                objWizard.Run(() => { objNext.Show(); Application.DoEvents(); });
                frmGradeBook objGradeBook = Application.OpenForms.OfType<frmGradeBook>().Single();
                Assert.Equal(2, objGradeBook.CmbCourse.Items.Count);
                Assert.True(objGradeBook.chkResetAutoLogin.Visible);

                // Setting CheckState must write the change to the settings file immediately,
                // because a fresh clsXML reads the flag back as false.
                objGradeBook.chkResetAutoLogin.CheckState = CheckState.Checked;
                Assert.False(new clsXML(objWizard.SettingsFile).FetchAutoLogin());
            }
        }
    }
}
