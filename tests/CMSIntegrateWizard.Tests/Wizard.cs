using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using torveZa.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace torveZa.Tests
{
    //--- One test's world: a fresh settings file in the program's folder, a fresh course folder
    //--- (with SessionData) and a fresh stand-in on a free loopback port ---
    public class Wizard : IDisposable
    {
        public readonly string strBaseUrl;
        public readonly string strCourseFolder = Path.Combine(Path.GetTempPath(), "course_" + Guid.NewGuid().ToString("N"));
        public readonly List<string> lstMessages = new List<string>();
        private readonly LmsStandIn objStandIn;

        //--- Mono, in the test host's second AppDomain, swaps in its web configuration system the first time
        //--- System.Web is used (a web-service proxy, HttpUtility), and that one does not read this domain's
        //--- .config as the program's own domain does: put a client configuration system back ---
        static Wizard()
        {
            // Creating and disposing a proxy makes Mono swap in its web configuration system now,
            // so the client one set on the next line is not replaced by a later first use of
            // System.Web.
            new LMS_Web_Service.LMSServices().Dispose();
            // The constructor is non-public, hence the true argument; this sets a private static
            // field, so it is done once per domain in the static constructor.
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
        }

        public Wizard()
        {
            // Clears settings left by an earlier run, since they sit in the program's folder, not
            // the per-test course folder.
            DeleteProgramFiles();
            Directory.CreateDirectory(Path.Combine(strCourseFolder, "SessionData"));
            // These are statics shared by every test, so each test resets them; parallel runs are
            // disabled for this reason.
            clsGlobalDeclarations.AppFolderPath = strCourseFolder;
            clsGlobalDeclarations.blnShowSetup = false;
            clsGlobalDeclarations.strCommandLineArg = "";
            clsGlobalDeclarations.strRosterColSeperator = ",";
            clsGlobalDeclarations.strRosterRowSeperator = "\r\n";
            clsGlobalDeclarations.strErrorReport = "";

            int intPort = FreePort();
            objStandIn = new LmsStandIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.xml"));
            objStandIn.Start("127.0.0.1", intPort);
            strBaseUrl = "http://127.0.0.1:" + intPort + "/";
        }

        public static int FreePort()
        {
            TcpListener objPort = new TcpListener(IPAddress.Loopback, 0);
            objPort.Start();
            int intPort = ((IPEndPoint)objPort.LocalEndpoint).Port;
            objPort.Stop();
            return intPort;
        }

        public string SettingsFile
        {
            get { return Path.Combine(clsGlobalDeclarations.strAppAbsPath, "CMS_Wizard.XML"); }
        }

        public string CourseFile(string pVarName)
        {
            return Path.Combine(strCourseFolder, pVarName);
        }

        public void Dispose()
        {
            CloseForms();
            objStandIn.Stop();
            Directory.Delete(strCourseFolder, true);
            DeleteProgramFiles();
        }

        public static void CloseForms()
        {
            // Copied because disposing a form removes it from Application.OpenForms.
            foreach (Form objForm in new ArrayList(Application.OpenForms))
            {
                objForm.Dispose();
            }
        }

        private static void DeleteProgramFiles()
        {
            File.Delete(Path.Combine(clsGlobalDeclarations.strAppAbsPath, "CMS_Wizard.XML"));
            File.Delete(Path.Combine(clsGlobalDeclarations.strAppAbsPath, "CMS.INI"));
        }

        //--- Saves a CMS of that type at the stand-in and logs in through frmLogin, as the program starts ---
        public frmGradeBook Login(string pVarCmsType, string pVarUserName = "instructor1", string pVarPassword = "secret&1")
        {
            new clsXML(SettingsFile).SaveNewCMS(strBaseUrl, pVarCmsType, pVarCmsType + " campus", "Roster.csv", "UploadFile.csv", strBaseUrl + "LMSServices.asmx");
            frmLogin objLogin = new frmLogin();
            objLogin.Show();
            Get<TextBox>(objLogin, "txtUserName").Text = pVarUserName;
            Get<TextBox>(objLogin, "txtPassword").Text = pVarPassword;
            Run(() => Get<Button>(objLogin, "cmdLogin").PerformClick());
            // Null when login opened no grade book; throws if more than one is open.
            return Application.OpenForms.OfType<frmGradeBook>().SingleOrDefault();
        }

        //--- Logs in and picks the first course (Biology 101) ---
        public frmGradeBook OpenCourse(string pVarCmsType)
        {
            frmGradeBook objGradeBook = Login(pVarCmsType);
            objGradeBook.CmbCourse.SelectedIndex = 0;
            return objGradeBook;
        }

        public void Click(Form pVarForm, string pVarButton, params DialogResult[] pVarAnswers)
        {
            Run(() => Get<Button>(pVarForm, pVarButton).PerformClick(), pVarAnswers);
        }

        //--- Runs pVarAction; answers each message box it shows with the next answer (OK when none is left),
        //--- recording "caption: text", and hands each other modal form to pVarOnForm before closing it ---
        public void Run(Action pVarAction, Action<Form> pVarOnForm, params DialogResult[] pVarAnswers)
        {
            Queue<DialogResult> objAnswers = new Queue<DialogResult>(pVarAnswers);
            // Forms already open before the action are left untouched.
            HashSet<Form> objSeen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer objTimer = new Timer { Interval = 50 };
            objTimer.Tick += (sender, e) =>
            {
                // Copied because closing a form changes Application.OpenForms while it is being
                // walked.
                foreach (Form objForm in new ArrayList(Application.OpenForms))
                {
                    // Each new visible modal form is handled once, on the first tick that sees it.
                    if (objSeen.Contains(objForm) || !objForm.Visible || !objForm.Modal)
                    {
                        continue;
                    }
                    objSeen.Add(objForm);
                    // Only message box forms have this field, which holds their text.
                    FieldInfo objText = objForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (objText != null)
                    {
                        lstMessages.Add(objForm.Text + ": " + objText.GetValue(objForm));
                        // Answers are used in the order the message boxes appear; once they run
                        // out, each gets OK.
                        objForm.DialogResult = (objAnswers.Count > 0) ? objAnswers.Dequeue() : DialogResult.OK;
                        objForm.Close();
                    }
                    else
                    {
                        //--- Out of the tick, so that the timer answers the dialogs this form opens in turn ---
                        Form objDialog = objForm;
                        // Deferred with BeginInvoke so this tick returns and the timer keeps
                        // firing while pVarOnForm runs and the form opens dialogs of its own.
                        objDialog.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (pVarOnForm != null)
                            {
                                pVarOnForm(objDialog);
                            }
                            objDialog.Close();
                        }));
                    }
                }
            };
            objTimer.Start();
            try
            {
                // The action may block in a modal loop; the timer still ticks there because that
                // loop pumps this thread's messages.
                pVarAction();
            }
            finally
            {
                // In finally, so a throwing action cannot leave the timer answering dialogs in a
                // later test.
                objTimer.Dispose();
            }
        }

        public void Run(Action pVarAction, params DialogResult[] pVarAnswers)
        {
            Run(pVarAction, null, pVarAnswers);
        }

        //--- Whether the window system lets the form take input: a modal dialog disables the other forms while it runs ---
        public static bool TakesInput(Form pVarForm)
        {
            return (bool)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("IsEnabled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { pVarForm.Handle });
        }

        //--- A private field (control) of a form ---
        public static T Get<T>(object pVarOwner, string pVarName)
        {
            // Throws when no field has that name or its type is not T.
            return (T)pVarOwner.GetType().GetField(pVarName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(pVarOwner);
        }

        //--- A private method of the program ---
        public static object Call(object pVarOwner, string pVarName, params object[] pVarArgs)
        {
            return pVarOwner.GetType().GetMethod(pVarName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(pVarOwner, pVarArgs);
        }
    }
}
