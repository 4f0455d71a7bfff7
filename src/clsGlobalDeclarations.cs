/*
 * Keeps the program's shared state in static fields that the forms read and set: the program
 * folder, the command-line mode, connected-CMS settings, the selected course, file delimiters, the
 * current error report and the archive grid columns. The four HTTP helpers all run through
 * SendRequest and differ only in method, optional Basic credentials and optional body. Every
 * failure comes back as reply text rather than as an exception, so callers must inspect what they
 * get.
 */
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Windows.Forms;

namespace torveZa
{
    static class clsGlobalDeclarations
    {
        #region "Application"

        //--- The program's folder; the course folder it works in ---
        public static string strAppAbsPath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Static initializers run in declaration order, so this must stay below strAppAbsPath or
        /// it would copy null.
        /// </summary>
        public static string AppFolderPath = strAppAbsPath;

        //--- DOWNLOAD or UPLOAD when i>grader starts the wizard ---
        public static string strCommandLineArg = (Environment.GetCommandLineArgs().Length > 1) ? Environment.GetCommandLineArgs()[1] : "";

        public static bool blnShowSetup = false;
        public static bool blnStartHTMLEncoding = true;

        #endregion

        #region "Connected CMS"

        public static string CmsType = "";
        public static string CmsDescription = "";
        public static string CMSAddress = "";
        public static string CMSUserName = "";
        public static string CMSPassword = "";
        public static string strWebServiceURL = "";
        public static string strRosterFileName = "";
        public static string strUploadFileName = "";
        public static string strTalrivioExportOption = "";

        #endregion

        #region "Courses"

        //--- Course ids joined by ',' in the order of the course list ---
        public static string CourseID = "";
        public static string strSelectedCourseID = "";
        public static string strSelectedCourseDesc = "";

        #endregion

        #region "Files"

        public static string strRosterColSeperator = ",";
        public static string strRosterRowSeperator = "\r\n";
        /// <summary>
        /// Splitting on '\n' alone leaves a trailing '\r' on rows of a "\r\n" file, e.g. "a,b\r\nc"
        /// gives "a,b\r" and "c", so rows need trimming.
        /// </summary>
        public static char[] rowDelim = { '\n' };
        public static char[] colDelim = { ',' };

        public static string strErrorReport = "";
        public static string strErrorReportName = "";

        //--- Columns of the archived transmission reports grid ---
        public static int aSerial = 0;
        public static int aParticulars = 1;
        public static int aDateTime = 2;
        public static int aCmsDesc = 3;
        public static int aFileName = 4;

        #endregion

        #region "Http requests to the talrivio plug-in"

        public static string getCourses(string pVarUrl, string pVarUserName, string pVarPassword)
        {
            return SendRequest(pVarUrl, "GET", pVarUserName, pVarPassword, null, "");
        }

        public static string GetHttpRequest(string pVarUrl)
        {
            return SendRequest(pVarUrl, "GET", null, null, null, "");
        }

        public static string putData(string pVarUrl, string pVarUserName, string pVarPassword, string pVarData)
        {
            return SendRequest(pVarUrl, "PUT", pVarUserName, pVarPassword, pVarData, "text/xml");
        }

        public static string postToSakaiRaw(string pVarData, string pVarUrl, string pVarContentType)
        {
            // Posts with the caller's content type but no credentials.
            return SendRequest(pVarUrl, "POST", null, null, pVarData, pVarContentType);
        }

        //--- Sends the request and returns the response text; a failed request returns the server's
        //--- answer, or an error xml of its own (errormessage for the enrolment callers, message for the upload)
        private static string SendRequest(string pVarUrl, string pVarMethod, string pVarUserName, string pVarPassword, string pVarData, string pVarContentType)
        {
            try
            {
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(pVarUrl);
                objRequest.Method = pVarMethod;
                // Only a null user name skips the header; an empty one still sends credentials.
                // User "a" with password "b" becomes "Basic YTpi", which goes out with the first
                // request rather than after a 401 challenge.
                if (pVarUserName != null)
                {
                    objRequest.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(pVarUserName + ":" + pVarPassword));
                }
                if (pVarData != null)
                {
                    byte[] aryData = Encoding.UTF8.GetBytes(pVarData);
                    objRequest.ContentType = pVarContentType;
                    // ContentLength must be set before the request stream opens, and it counts
                    // UTF-8 bytes rather than characters: "é" counts as 2.
                    objRequest.ContentLength = aryData.Length;
                    using (Stream objStream = objRequest.GetRequestStream())
                    {
                        objStream.Write(aryData, 0, aryData.Length);
                    }
                }
                using (WebResponse objResponse = objRequest.GetResponse())
                {
                    return new StreamReader(objResponse.GetResponseStream()).ReadToEnd();
                }
            }
            catch (Exception objEx)
            {
                WebException objWebEx = objEx as WebException;
                // GetResponse throws WebException on error status codes. A non-blank body from the
                // server is returned unchanged, exactly like a success reply; a blank body falls
                // through to the built error xml.
                if (objWebEx != null && objWebEx.Response != null)
                {
                    using (WebResponse objResponse = objWebEx.Response)
                    {
                        string strAnswer = new StreamReader(objResponse.GetResponseStream()).ReadToEnd();
                        if (strAnswer.Trim() != "")
                        {
                            return strAnswer;
                        }
                    }
                }
                // Also reached for any other failure, such as a malformed URL rejected by
                // WebRequest.Create. Escape turns <, >, &, quotes and apostrophes into entities so
                // the message fits inside the XML.
                string strMessage = SecurityElement.Escape(objEx.Message);
                return "<errors><errormessage>" + strMessage + "</errormessage><message>" + strMessage + "</message></errors>";
            }
        }

        #endregion
    }
}
