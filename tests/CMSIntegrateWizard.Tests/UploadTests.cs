/*
 * Tests the gradebook form's score export and the transmission report it opens. Each test writes
 * an upload file in the CMS type's layout into the course folder and clicks the export button. It
 * then checks the recorded message, the report's rows, and what is left under Uploaded: the csv
 * copy, the archived gradebook XML and the report archive. A later upload in the same test meets
 * the scores stored by an earlier one, which is how refusals for lower scores are produced. The
 * last tests cover chunked posting and the defaults dialog.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace torveZa.Tests
{
    //--- Export i>clicker Scores To CMS, the transmission report and the default settings ---
    public class UploadTests
    {
        /// <summary>
        /// The newest report form is taken, because a second upload can open another report while
        /// the first is still open.
        /// </summary>
        private static frmErrorReport Report()
        {
            return Application.OpenForms.OfType<frmErrorReport>().Last();
        }

        private static string[] ReportRows(frmErrorReport pVarReport)
        {
            // The first column is skipped and the rest are joined with '|', so each row compares
            // as one string.
            return Wizard.Get<ListView>(pVarReport, "lvTabular").Items.Cast<ListViewItem>()
                .Select(objItem => string.Join("|", objItem.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(objSub => objSub.Text))).ToArray();
        }

        private static string ArchivedGradeBook(Wizard pVarWizard, string pVarCmsType)
        {
            // Reads the one archived gradebook XML in the type's campus folder; Single fails if
            // there is none or more than one.
            return File.ReadAllText(Directory.GetFiles(pVarWizard.CourseFile("Uploaded/" + pVarCmsType + " campus"), "UploadFile_*.xml").Single());
        }

        //--- Each type's upload file: Ann's Session 1 (stored 8 of 10) goes up to 9, Session 2 is new, with 10 points possible ---
        [Theory]
        [InlineData("BB91", "Last Name, First Name (User Name) | Student ID,Session 1,Session 2|10\r\nLee,Ann (s1001) | s1001,9,7\r\nOrtiz,Ben (s1002) | s1002,4,8\r\n")]
        [InlineData("Angel7.2", "Name,User ID,Session 1,Session 2|10\r\n\"Lee,Ann\",s1001,9,7\r\n\"Ortiz,Ben\",s1002,4,8\r\n")]
        [InlineData("Sakai", "Student ID,Student Name,Session 1,Session 2|10\r\ns1001,\"Lee,Ann\",9,7\r\ns1002,\"Ortiz,Ben\",4,8\r\n")]
        [InlineData("Moodle", "First name\tSurname\tID number\tSession 1\tSession 2|10\r\nAnn\tLee\ts1001\t9\t7\r\nBen\tOrtiz\ts1002\t4\t8\r\n")]
        [InlineData("WebCTVista", "Last Name,First Name,User Id,Session 1,Session 2|10\r\nLee,Ann,s1001,9,7\r\nOrtiz,Ben,s1002,4,8\r\n\r\n")]
        public void EachCmsTypesUploadFileIsPostedAndMovedToUploaded(string pVarCmsType, string pVarUploadFile)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);
                // The header's '|10' on Session 2 sets its points possible.
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), pVarUploadFile);

                objWizard.Click(objGradeBook, "cmdUploadGrade");

                Assert.Equal("CMS Integrate Wizard: Grade(s) uploaded sucessfully to CMS server", objWizard.lstMessages.Single());
                // On success the upload file leaves the course folder, and its text is copied
                // unchanged under Uploaded/Csv.
                Assert.False(File.Exists(objWizard.CourseFile("UploadFile.csv")));
                Assert.Equal(pVarUploadFile, File.ReadAllText(Directory.GetFiles(objWizard.CourseFile("Uploaded/Csv")).Single()));
                // Session 1 carries no '|' and goes up with 100 points possible, while Session 2
                // goes up with 10.
                Assert.Contains("<user id=\"s1002\" usertype=\"S\"><lineitem name=\"Session 1\" pointspossible=\"100\" type=\"Text\" score=\"4\"/>" +
                                "<lineitem name=\"Session 2\" pointspossible=\"10\" type=\"Text\" score=\"8\"/></user>", ArchivedGradeBook(objWizard, pVarCmsType));

                //--- The scores are stored under the CMS's ids: a lower one now comes back refused ---
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), pVarUploadFile.Replace("8", "1"));
                // Every '8' becomes '1', and only Ben's Session 2 holds an 8. That score drops
                // from 8 to 1 and is the single refusal.
                objWizard.Click(objGradeBook, "cmdUploadGrade");
                Assert.Equal(new[] { "Uploaded score less than existing score in CMS|s1002|Session 2|1|Biology 101" }, ReportRows(Report()));
            }
        }

        [Fact]
        public void RefusedScoresOpenTheTransmissionReportWhichExportsToXlsTxtAndCsv()
        {
            using (Wizard objWizard = new Wizard())
            {
                // One refused row of each kind: Ann's 6 on Session 1 is below her stored 8, her 7
                // on Session 2 exceeds the 5 points possible, and s9 is not enrolled.
                frmGradeBook objGradeBook = objWizard.OpenCourse("Angel6.3");
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), "Name,User ID,Session 1,Session 2|5\r\n\"Lee,Ann\",s1001,6,7\r\n\"Nobody,No\",s9,1,1\r\n");

                objWizard.Click(objGradeBook, "cmdUploadGrade");

                frmErrorReport objReport = Report();
                Assert.Equal("Transmission Report   [Connected to : Angel6.3 campus]", objReport.Text);
                Assert.Equal(new[] { "Uploaded score less than existing score in CMS|s1001|Session 1|6|Biology 101",
                                     "Uploaded score greater than points possible|s1001|Session 2|7|Biology 101",
                                     "Student(s) not enrolled in CMS|s9|||ID - BIO101; Desc - Biology 101" }, ReportRows(objReport));
                // With refusals the upload file stays in place, and exactly one report is
                // archived.
                Assert.True(File.Exists(objWizard.CourseFile("UploadFile.csv")));
                Assert.Single(Directory.GetFiles(objWizard.CourseFile("Uploaded/Transmission Reports/Angel6.3 campus")));

                // Each export runs under Run, so any dialog it opens is handled. The files land in
                // the course folder, named after the campus.
                objWizard.Run(() => Wizard.Get<ToolStripMenuItem>(objReport, "mnuExportExcel").PerformClick());
                objWizard.Run(() => Wizard.Get<ToolStripMenuItem>(objReport, "MnuText").PerformClick());
                objWizard.Run(() => Wizard.Get<ToolStripMenuItem>(objReport, "mnuCSV").PerformClick());

                // The xls and txt exports share this tab-separated text. The ids come out as u1001
                // rather than s1001, refused rows carry a trailing blank field, and the
                // not-enrolled row has no score.
                string strTabbed = "StudentID \tCourseID \tMessage from CMS Server \tScore \r\n" +
                                   "u1001 \tBIO101 \tUploaded score less than existing score in CMS \t6 \t \r\n" +
                                   "u1001 \tBIO101 \tUploaded score greater than points possible \t7 \t \r\n" +
                                   "s9 \tBIO101 \tStudent(s) not enrolled in CMS \r\n";
                Assert.Equal(strTabbed, File.ReadAllText(objWizard.CourseFile("Angel6.3 campus_ErrorReport.xls")));
                Assert.Equal(strTabbed, File.ReadAllText(objWizard.CourseFile("Angel6.3 campus_Error_Report.txt")));
                // The csv export shares those ids but words the lower-score row differently.
                Assert.Equal("StudentID,CourseID,Message from CMS Server,Score \r\n" +
                             "u1001,BIO101,New score less than existing data in CMS,6, \r\n" +
                             "u1001,BIO101,Uploaded score greater than points possible,7, \r\n" +
                             "s9,BIO101,Student(s) not enrolled in CMS \r\n", File.ReadAllText(objWizard.CourseFile("Angel6.3 campus_Error_Report.csv")));
                // Each of the three exports records a message with the same success prefix.
                Assert.All(objWizard.lstMessages, strMessage => Assert.StartsWith(": File written sucessfully...! ", strMessage));
            }
        }

        /// <summary>
        /// Two refused uploads each archive a report, and the archive dialog lists both. Viewing
        /// the first report refills the open report form with its rows.
        /// </summary>
        [Fact]
        public void APreviousReportIsListedAndReopenedInPlace()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse("BB70");
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), "Last Name, First Name (User Name) | Student ID,Session 1\r\nNobody,No (s8) | s8,1\r\n");
                objWizard.Click(objGradeBook, "cmdUploadGrade");
                string strFirst = Directory.GetFiles(objWizard.CourseFile("Uploaded/Transmission Reports/BB70 campus")).Single();
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), "Last Name, First Name (User Name) | Student ID,Session 1\r\nNobody,No (s9) | s9,1\r\n");
                objWizard.Click(objGradeBook, "cmdUploadGrade");
                frmErrorReport objReport = Report();
                Assert.Equal(new[] { "Student(s) not enrolled in CMS|s9|||ID - BIO101; Desc - Biology 101" }, ReportRows(objReport));

                string[] aryListed = null;
                objWizard.Run(() => Wizard.Get<ToolStripMenuItem>(objReport, "mnuArchive").PerformClick(), objForm =>
                {
                    DataGridView objGrid = ((frmViewArchive)objForm).Grid;
                    // The aFileName column holds full paths, so IndexOf finds the first archived
                    // file, which is made the current cell before View is pressed.
                    aryListed = objGrid.Rows.Cast<DataGridViewRow>().Select(objRow => objRow.Cells[clsGlobalDeclarations.aFileName].Value.ToString()).ToArray();
                    objGrid.CurrentCell = objGrid.Rows[System.Array.IndexOf(aryListed, strFirst)].Cells[0];
                    Wizard.Get<Button>(objForm, "cmdView").PerformClick();
                });

                Assert.Equal(2, aryListed.Length);
                Assert.Equal(new[] { "Student(s) not enrolled in CMS|s8|||ID - BIO101; Desc - Biology 101" }, ReportRows(objReport));
                string[] aryFiles = Directory.GetFiles(objWizard.CourseFile("Uploaded/Transmission Reports/BB70 campus"));
                Assert.Equal(2, aryFiles.Length);
                // The other archived file holds the second upload's student id in quotes.
                Assert.Contains("\"s9\"", File.ReadAllText(aryFiles.Single(strFile => strFile != strFirst)));
            }
        }

        /// <summary>
        /// In the first row no upload file exists and the relocate prompt is answered No. In the
        /// second, the header has no recognized id column. Neither case creates the Uploaded
        /// folder.
        /// </summary>
        [Theory]
        [InlineData("Sakai", null, "Confirm Relocate: We cannot locate your i>grader score file, UploadFile.csv, within your course folder.")]
        [InlineData("WebCTVista", "Last Name,First Name,Login,Session 1\r\nLee,Ann,s1001,9\r\n", "Unable to Read CSV: The first row of the upload file has no Total, Cumulative or student id column")]
        public void AMissingOrUnreadableUploadFileIsReportedAndNothingIsPosted(string pVarCmsType, string pVarUploadFile, string pVarMessage)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);
                // Null means no upload file is written at all.
                if (pVarUploadFile != null)
                {
                    File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), pVarUploadFile);
                }

                objWizard.Click(objGradeBook, "cmdUploadGrade", DialogResult.No);

                Assert.StartsWith(pVarMessage, objWizard.lstMessages.Single());
                Assert.False(Directory.Exists(objWizard.CourseFile("Uploaded")));
            }
        }

        /// <summary>
        /// A password changed after login makes the post fail authentication. The result is one
        /// message, no report, and the upload file kept.
        /// </summary>
        [Theory]
        [InlineData("BB63", "Last Name, First Name (User Name) | Student ID,Session 1\r\nLee,Ann (s1001) | s1001,9\r\n")]
        [InlineData("Moodle", "First name\tSurname\tID number\tSession 1\r\nAnn\tLee\ts1001\t9\r\n")]
        public void ARefusedGradebookPostShowsTheServersMessage(string pVarCmsType, string pVarUploadFile)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), pVarUploadFile);
                clsGlobalDeclarations.CMSPassword = "changed";

                objWizard.Click(objGradeBook, "cmdUploadGrade");

                Assert.Equal("Authentication Failed: Invalid user name or password", objWizard.lstMessages.Single());
                Assert.Empty(Application.OpenForms.OfType<frmErrorReport>());
                Assert.True(File.Exists(objWizard.CourseFile("UploadFile.csv")));
            }
        }

        /// <summary>
        /// 152 rows of five sessions take the archive past 50,000 characters. All 150 guests are
        /// refused in file order, so the report joins the errors of every chunk.
        /// </summary>
        [Fact]
        public void ALargeGradebookIsPostedInChunksAndTheirErrorsJoined()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse("WebCTVista");
                StringBuilder sbUpload = new StringBuilder("Last Name,First Name,User Id,Session 1,Session 2,Session 3,Session 4,Session 5\r\nLee,Ann,s1001,9,1,1,1,1\r\n");
                for (int intIdx = 0; intIdx < 150; intIdx++)
                {
                    sbUpload.Append("Guest,No,g" + intIdx + ",1,1,1,1,1\r\n");
                }
                sbUpload.Append("Ortiz,Ben,s1002,4,1,1,1,1\r\n");
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), sbUpload.ToString());

                objWizard.Click(objGradeBook, "cmdUploadGrade");

                Assert.True(ArchivedGradeBook(objWizard, "WebCTVista").Length > 50000);
                string[] aryRows = ReportRows(Report());
                Assert.Equal(150, aryRows.Length);
                Assert.Equal("Student(s) not enrolled in CMS|g0|||ID - BIO101; Desc - Biology 101", aryRows.First());
                Assert.Equal("Student(s) not enrolled in CMS|g149|||ID - BIO101; Desc - Biology 101", aryRows.Last());

                //--- Ann (first chunk) and Ben (last chunk) went in: lower scores for both are now refused ---
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), "Last Name,First Name,User Id,Session 1\r\nLee,Ann,s1001,2\r\nOrtiz,Ben,s1002,2\r\n");
                // Both students now send 2, below their earlier 9 and 4. Two refusals show that
                // the first and the last chunk were both stored.
                objWizard.Click(objGradeBook, "cmdUploadGrade");
                Assert.Equal(2, ReportRows(Report()).Length);
            }
        }

        //--- Three users of 30,000 characters each: a chunk holds one of them, so 90,000 characters take three chunks ---
        [Fact]
        public void AGradebookOfLargeUsersTakesMoreChunksThanItsLengthSuggests()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse("BB91");
                // Each user row carries 440 one-point scores under 440 quiz columns, and a single
                // success message means none were refused.
                string strScores = string.Concat(Enumerable.Repeat(",1", 440));
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), "Last Name, First Name (User Name) | Student ID" + string.Concat(Enumerable.Range(1, 440).Select(intIdx => ",Quiz " + intIdx)) +
                                  "\r\nLee,Ann (s1001) | s1001" + strScores + "\r\nOrtiz,Ben (s1002) | s1002" + strScores + "\r\nSmith,Cara (s1003) | s1003" + strScores + "\r\n");

                objWizard.Click(objGradeBook, "cmdUploadGrade");

                Assert.Equal("CMS Integrate Wizard: Grade(s) uploaded sucessfully to CMS server", objWizard.lstMessages.Single());
            }
        }

        /// <summary>
        /// Defaults saved in the dialog apply to the next upload. A column without '|' takes 25
        /// points possible, the '|5' column keeps 5, and every lineitem gets the saved category as
        /// its type.
        /// </summary>
        [Fact]
        public void SavedDefaultsReachTheNextUploadsLineitems()
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse("Moodle");
                File.WriteAllText(objWizard.CourseFile("UploadFile.csv"), "First name\tSurname\tID number\tQuiz 1\tQuiz 2|5\r\nBen\tOrtiz\ts1002\t20\t4\r\n");

                objWizard.Run(() => Wizard.Get<ToolStripMenuItem>(objGradeBook, "mnuDefault").PerformClick(), objForm =>
                {
                    Wizard.Get<TextBox>(objForm, "txtPointsPossible").Text = "25";
                    Wizard.Get<TextBox>(objForm, "txtCategory").Text = "Clicker";
                    Wizard.Get<Button>(objForm, "cmdSave").PerformClick();
                });
                objWizard.Click(objGradeBook, "cmdUploadGrade");

                Assert.Equal("CMS Integrate Wizard: Grade(s) uploaded sucessfully to CMS server", objWizard.lstMessages.Single());
                Assert.Contains("<lineitem name=\"Quiz 1\" pointspossible=\"25\" type=\"Clicker\" score=\"20\"/><lineitem name=\"Quiz 2\" pointspossible=\"5\" type=\"Clicker\" score=\"4\"/>", ArchivedGradeBook(objWizard, "Moodle"));
                // The points-possible default is also kept in the settings file.
                Assert.Equal("25", new clsXML(objWizard.SettingsFile).FetchCmsPointsPossible());
            }
        }
    }
}
