/*
 * Checks the gradebook form's roster import. Each test opens a course on a CMS type, clicks the
 * download button, and then reads the course folder's roster, clicker-id and config files or the
 * single recorded message. The rows cover each type's roster layout and the download-only and
 * upload-only start modes set through the command-line global. They also cover declining an
 * overwrite, and a server error that must leave no roster behind.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace torveZa.Tests
{
    //--- Import Student Roster from CMS ---
    public class RosterTests
    {
        /// <summary>
        /// Import also merges the CMS's clicker ids into RemoteID.csv and records the CMS type in
        /// Config.csv. Both files are seeded first, so the merge and the replacement can be seen.
        /// </summary>
        [Fact]
        public void ImportWritesTheRosterTheClickerIdsAndTheCmsSetting()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse("BB91");
                // Config.csv starts with a generic CMS value and a language row. Afterwards only
                // the CMS row changes: its value and its third field, which becomes empty.
                File.WriteAllText(objWizard.CourseFile("SessionData/Config.csv"), "\"CMS\",\"GENERAL\",\" \"\r\n\"Language\",\"EN\",\" \"\r\n");
                //--- One id the CMS also has (without its leading zero), one of a student the CMS does not list ---
                File.WriteAllText(objWizard.CourseFile("SessionData/RemoteID.csv"), "#A1B2C3D,s1001\r\n#ABCDEF12,S9999\r\n");
                // This test ticks the box before the click and is the only one here that checks
                // Config.csv.
                objGradeBook.chkAutoChange.Checked = true;

                objWizard.Click(objGradeBook, "CmdDownloadGrade");

                // The message names the roster path under AppFolderPath, with a backslash between
                // the folder and the file.
                Assert.Equal("Download Successful: File written sucessfully in '" + clsGlobalDeclarations.AppFolderPath + "\\Roster.csv'", objWizard.lstMessages.Single());
                // Each row is 'Last,First (user) | id', then a 0 score and a trailing blank
                // column. The course name heads the score column.
                Assert.Equal("Last Name, First Name (User Name) | Student ID,Biology 101, \r\n" +
                             "Lee,Ann (s1001) | s1001,0, \r\nOrtiz,Ben (s1002) | s1002,0, \r\nSmith,Cara (s1003) | s1003,0, \r\nXu,Gus (u1004) | u1004,0, \r\n", File.ReadAllText(objWizard.CourseFile("Roster.csv")));
                // Trace: the seeded s1001 row is kept, and Ann's CMS id with its leading zero adds
                // no second row. Ben's two ids are added from the CMS. The unlisted S9999 row is
                // kept but comes back lower-cased as s9999.
                Assert.Equal(new[] { "#A1B2C3D,s1001", "#1B2C3D4E,s1002", "#2C3D4E5F,s1002", "#ABCDEF12,s9999" }, File.ReadAllLines(objWizard.CourseFile("SessionData/RemoteID.csv")));
                Assert.Equal(new[] { "\"CMS\",\"BB91\",\"\"", "\"Language\",\"EN\",\" \"" }, File.ReadAllLines(objWizard.CourseFile("SessionData/Config.csv")));
            }
        }

        /// <summary>
        /// Each CMS type writes its own header, row shape and line ending. Only the start of the
        /// file is compared, and finding Cara shows that the rest of the roster followed.
        /// </summary>
        [Theory]
        [InlineData("Angel7.2", "Name,User ID,Biology 101, \r\n\"Lee,Ann\",s1001 ,0 , \r\n")]
        [InlineData("Sakai", "Student ID,Student Name,Biology 101, \ns1001,\"Lee,Ann\",0,\n")]
        [InlineData("Moodle", "First Name \t Surname \t Email address ,Biology 101,\nAnn\tLee\ts1001,0,\n")]
        [InlineData("WebCTVista", "Last Name,First Name,User ID,Biology 101,\r\nLee,Ann,s1001,0,\r\n")]
        public void EachCmsTypeHasItsRosterLayout(string pVarCmsType, string pVarRosterStart)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);

                objWizard.Click(objGradeBook, "CmdDownloadGrade");

                string strRoster = File.ReadAllText(objWizard.CourseFile("Roster.csv"));
                Assert.StartsWith(pVarRosterStart, strRoster);
                Assert.Contains("Cara", strRoster);
                // With no RemoteID.csv seeded, the CMS's clicker ids (one for Ann, two for Ben)
                // make exactly three lines.
                Assert.Equal(3, File.ReadAllLines(objWizard.CourseFile("SessionData/RemoteID.csv")).Length);
            }
        }

        /// <summary>
        /// DOWNLOAD in the command-line global disables the export button and changes the success
        /// message to ask for a restart.
        /// </summary>
        [Fact]
        public void StartedWithDownloadOnlyImportIsEnabledAndItAsksToRestartIgrader()
        {
            using (Wizard objWizard = new Wizard())
            {
                // The mode is set before the course is opened, so the gradebook form starts in it.
                clsGlobalDeclarations.strCommandLineArg = "DOWNLOAD";
                frmGradeBook objGradeBook = objWizard.OpenCourse("Sakai");
                Assert.False(Wizard.Get<Button>(objGradeBook, "cmdUploadGrade").Enabled);

                objWizard.Click(objGradeBook, "CmdDownloadGrade");

                Assert.StartsWith("Download Complete: Your course roster was saved in ", objWizard.lstMessages.Single());
                Assert.EndsWith("You must re-start i>grader in order to view the new course roster.", objWizard.lstMessages.Single());
            }
        }

        [Fact]
        public void StartedWithUploadOnlyExportIsEnabled()
        {
            using (Wizard objWizard = new Wizard())
            {
                // Lower case here, against upper case in the download test, shows the mode is
                // matched without regard to case.
                clsGlobalDeclarations.strCommandLineArg = "upload";
                frmGradeBook objGradeBook = objWizard.OpenCourse("BB91");

                Assert.True(Wizard.Get<Button>(objGradeBook, "cmdUploadGrade").Enabled);
                Assert.False(Wizard.Get<Button>(objGradeBook, "CmdDownloadGrade").Enabled);
            }
        }

        /// <summary>
        /// Answering No to the overwrite confirmation must leave the existing roster untouched.
        /// </summary>
        [Fact]
        public void AnExistingRosterIsKeptWhenTheOverwriteIsDeclined()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse("WebCTVista");
                File.WriteAllText(objWizard.CourseFile("Roster.csv"), "mine");

                // The extra argument is the answer given to the dialog that the click raises.
                objWizard.Click(objGradeBook, "CmdDownloadGrade", DialogResult.No);

                Assert.StartsWith("Confirm Overwrite: ", objWizard.lstMessages.Single());
                Assert.Equal("mine", File.ReadAllText(objWizard.CourseFile("Roster.csv")));
            }
        }

        /// <summary>
        /// Changing the password after login makes the roster request fail. The server's text is
        /// quoted inside the message, and no roster file is created.
        /// </summary>
        [Theory]
        [InlineData("Angel6.3")]
        [InlineData("Sakai")]
        public void TheServersErrorMessageIsShownAndNoRosterWritten(string pVarCmsType)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);
                clsGlobalDeclarations.CMSPassword = "changed";

                objWizard.Click(objGradeBook, "CmdDownloadGrade");

                Assert.Equal("Error Returned from CMS: Unable to read Enrolment: 'Invalid user name or password'", objWizard.lstMessages.Single());
                Assert.False(File.Exists(objWizard.CourseFile("Roster.csv")));
            }
        }
    }
}
