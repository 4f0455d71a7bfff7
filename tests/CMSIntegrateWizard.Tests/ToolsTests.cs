/*
 * Covers the gradebook form's Tools menu and its quit button. Menu clicks go through Wizard.Run,
 * whose callback receives each dialog the click opens, so rows are read or buttons pressed while
 * that dialog is up. The exit test stands up an HttpListener on a free port in place of the web
 * service. It records the logout request and decrypts its fields with GeneralSecurity to check
 * them.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace torveZa.Tests
{
    //--- The Tools menu (registration report, remote id sync) and Exit ---
    public class ToolsTests
    {
        /// <summary>
        /// Opens the registration report from the menu and copies its grid rows while the dialog is
        /// open. The rows are returned after Run ends, and the result is null if no dialog reached
        /// the callback.
        /// </summary>
        private static string[][] RegistrationReport(Wizard pVarWizard, frmGradeBook pVarGradeBook)
        {
            string[][] aryRows = null;
            pVarWizard.Run(() => Wizard.Get<ToolStripMenuItem>(pVarGradeBook, "mnuRegistrationReport").PerformClick(), objForm =>
            {
                aryRows = GridRows(((frmRptRemoteRegistration)objForm).gRoster);
            });
            return aryRows;
        }

        private static string[][] GridRows(DataGridView pVarGrid)
        {
            // Each row becomes an array of its cell values cast to string, so an empty cell comes
            // back as null.
            return pVarGrid.Rows.Cast<DataGridViewRow>().Select(objRow => objRow.Cells.Cast<DataGridViewCell>().Select(objCell => (string)objCell.Value).ToArray()).ToArray();
        }

        [Theory]
        [InlineData("BB91")]
        [InlineData("Moodle")]
        public void TheRegistrationReportListsEachRegisteredStudentsClickers(string pVarCmsType)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);

                string[][] aryRows = RegistrationReport(objWizard, objGradeBook);

                // Two registered students: Ann with one clicker and Ben with two. Each clicker
                // fills an id and date pair, unused pairs stay null, and each row has ten columns.
                Assert.Equal(2, aryRows.Length);
                Assert.Equal(new[] { "Lee", "Ann", "s1001", "ann.lee@example.edu", "0A1B2C3D", "2026-09-01", null, null, null, null }, aryRows[0]);
                Assert.Equal(new[] { "Ortiz", "Ben", "s1002", "ben.ortiz@example.edu", "1B2C3D4E", "2026-09-02", "2C3D4E5F", "2026-09-10", null, null }, aryRows[1]);
            }
        }

        //--- Remoteid.csv: a new clicker for Cara, and for Ann one that Ben holds ---
        [Theory]
        [InlineData("Angel7.2")]
        [InlineData("Sakai")]
        [InlineData("Moodle")]
        public void SyncRegistersTheRemoteIdsAndListsTheRefusedOnes(string pVarCmsType)
        {
            using (Wizard objWizard = new Wizard())
            {
                frmGradeBook objGradeBook = objWizard.OpenCourse(pVarCmsType);
                // The fields are quoted: a new clicker for Cara, and one for Ann that Ben already
                // holds.
                File.WriteAllText(objWizard.CourseFile("SessionData/Remoteid.csv"), "\"#4C5D6E7F\",\"s1003\"\r\n\"#1B2C3D4E\",\"s1001\"\r\n");
                string[][] aryErrors = null;

                // The callback sees two dialogs. In the import dialog it picks the second tab,
                // runs the import and leaves. In the errors dialog it copies the grid.
                objWizard.Run(() => Wizard.Get<ToolStripMenuItem>(objGradeBook, "mnuImportRemote").PerformClick(), objForm =>
                {
                    if (objForm is frmRemoteUploadErrors)
                    {
                        aryErrors = GridRows(((frmRemoteUploadErrors)objForm).gRemote);
                        return;
                    }
                    Wizard.Get<TabControl>(objForm, "tabControl1").SelectedIndex = 1;
                    Wizard.Get<Button>(objForm, "cmdImport").PerformClick();
                    Wizard.Get<Button>(objForm, "cmdExit1").PerformClick();
                });

                //--- Left by its Exit button, the dialog gives frmGradeBook its input back ---
                Assert.True(Wizard.TakesInput(objGradeBook));
                // Only Ann's row is refused: her name, id and the disputed clicker, with the
                // reason in the fifth column.
                Assert.Equal(new[] { "Lee", "Ann", "s1001", "1B2C3D4E" }, aryErrors.Single().Take(4));
                Assert.Contains("another student", aryErrors.Single()[4]);
                // Cara's clicker is registered with today's date, so the expected last row depends
                // on the day the test runs.
                Assert.Equal(new[] { "Smith", "Cara", "s1003", "cara.smith@example.edu", "4C5D6E7F", DateTime.Today.ToString("yyyy-MM-dd"), null, null, null, null },
                             RegistrationReport(objWizard, objGradeBook).Last());
            }
        }

        /// <summary>
        /// Exit must send one Logout SOAP call and leave no form visible.
        /// </summary>
        [Fact]
        public void ExitLogsOutOfTheWebServiceAndQuits()
        {
            using (Wizard objWizard = new Wizard())
            using (HttpListener objRecorder = new HttpListener())
            {
                frmGradeBook objGradeBook = objWizard.Login("BB91");
                // The listener takes the harness URL with its port swapped for a free one, so it
                // does not clash with the harness's own port.
                objRecorder.Prefixes.Add(objWizard.strBaseUrl.Replace(new Uri(objWizard.strBaseUrl).Port.ToString(), Wizard.FreePort().ToString()));
                objRecorder.Start();
                // Pointing the web-service global at the listener sends the logout there instead
                // of to the harness.
                clsGlobalDeclarations.strWebServiceURL = objRecorder.Prefixes.Single() + "LMSServices.asmx";
                string strSoapAction = "";
                string strRequest = "";
                // Only one request is accepted. The callback stores its SOAPAction header and
                // body, then answers with a Logout result of True.
                objRecorder.BeginGetContext(objResult =>
                {
                    HttpListenerContext objContext = objRecorder.EndGetContext(objResult);
                    strSoapAction = objContext.Request.Headers["SOAPAction"];
                    strRequest = new StreamReader(objContext.Request.InputStream).ReadToEnd();
                    byte[] aryAnswer = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><LogoutResponse xmlns=\"http://tempuri.org/\"><LogoutResult>True</LogoutResult></LogoutResponse></soap:Body></soap:Envelope>");
                    objContext.Response.ContentType = "text/xml; charset=utf-8";
                    objContext.Response.OutputStream.Write(aryAnswer, 0, aryAnswer.Length);
                    objContext.Response.Close();
                }, null);

                objWizard.Click(objGradeBook, "CmdQuit");
                //--- Application.Exit leaves a quit message behind: take it, so the next test's dialogs stay open ---
                Application.DoEvents();

                // The URL and type are sent encrypted, and SimpleStringDecrypt turns them back for
                // comparison.
                GeneralSecurity objSecurity = new GeneralSecurity();
                XmlDocument xRequest = new XmlDocument();
                xRequest.LoadXml(strRequest);
                Assert.Equal("\"http://tempuri.org/Logout\"", strSoapAction);
                Assert.Equal(objWizard.strBaseUrl, objSecurity.SimpleStringDecrypt(xRequest.GetElementsByTagName("sLmsUrl")[0].InnerText));
                Assert.Equal("BB91", objSecurity.SimpleStringDecrypt(xRequest.GetElementsByTagName("sLmsType")[0].InnerText));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), objForm => objForm.Visible);
            }
        }
    }
}
