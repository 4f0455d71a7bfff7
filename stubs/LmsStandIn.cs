//--- Stand-in for two servers the CMS Integrate Wizard talks to and that cannot be had here:
//---   1. the vendor's LMS web service (SOAP, LMSServices.asmx; used for Blackboard, WebCT Vista and Angel),
//---   2. the CMS side of the talrivio REST plug-in (Sakai: talrivio/rest/, Moodle: blocks/talrivio/rest.php/).
//--- It is for running and testing the program here; it is NOT the real servers and does only what the
//--- program needs. Every answer is computed from the data file held in memory: posted scores and
//--- registered clickers change that state (nothing is written back to the file).
//--- Run: mono LmsStandIn.exe <address> <port> [datafile]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace torveZa.StandIn
{
    public class LmsStandIn
    {
        private const string strSoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string strServiceNs = "http://tempuri.org/";
        private const string strBadLogin = "Invalid user name or password";

        //--- The order of the sections in a gradebook error answer ---
        private static readonly string[] aryErrorSections = { "Scoreupdateerrors", "Userdoesnotexisterrors", "PointsPossibleupdateerrors", "PointsPossiblePosterrors", "Genericerrors" };

        private readonly object objLock = new object();
        private readonly XmlDocument xData;
        private readonly GeneralSecurity Gs = new GeneralSecurity();
        private HttpListener objListener;

        public LmsStandIn(string pVarDataFile)
        {
            xData = ReadXml(File.ReadAllText(pVarDataFile));
        }

        static void Main(string[] args)
        {
            int intPort = 0;
            if (args.Length < 2 || args.Length > 3 || !int.TryParse(args[1], out intPort))
            {
                Console.Error.WriteLine("Usage: mono LmsStandIn.exe <address> <port> [datafile]");
                Environment.Exit(2);
            }
            string strDataFile = (args.Length > 2) ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.xml");

            LmsStandIn objServer = new LmsStandIn(strDataFile);
            objServer.Start(args[0], intPort);
            string strBase = "http://" + args[0] + ":" + intPort + "/";
            Console.WriteLine("LMS stand-in listening on " + strBase + " (SOAP: " + strBase + "LMSServices.asmx, Sakai: " + strBase + "talrivio/rest/, Moodle: " + strBase + "blocks/talrivio/rest.php/)");
            Console.Out.Flush();

            //--- Enter stops it; without a console (stdin closed) it serves until killed ---
            if (Console.ReadLine() == null)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            objServer.Stop();
        }

        #region "Listener"

        public void Start(string pVarAddress, int pVarPort)
        {
            objListener = new HttpListener();
            objListener.Prefixes.Add("http://" + pVarAddress + ":" + pVarPort + "/");
            objListener.Start();

            Thread objThread = new Thread(Listen);
            objThread.IsBackground = true;
            objThread.Start(objListener);
        }

        public void Stop()
        {
            if (objListener != null)
            {
                objListener.Close();
                objListener = null;
            }
        }

        private void Listen(object pVarListener)
        {
            HttpListener objHttp = (HttpListener)pVarListener;
            while (true)
            {
                HttpListenerContext objContext;
                try
                {
                    objContext = objHttp.GetContext();
                }
                catch (Exception)
                {
                    //--- The listener was stopped ---
                    return;
                }
                ThreadPool.QueueUserWorkItem(Serve, objContext);
            }
        }

        private void Serve(object pVarContext)
        {
            HttpListenerContext objContext = (HttpListenerContext)pVarContext;
            HttpListenerRequest objRequest = objContext.Request;
            int intStatus = 200;
            string strAnswer;
            try
            {
                string strBody;
                using (StreamReader objReader = new StreamReader(objRequest.InputStream, Encoding.UTF8))
                {
                    strBody = objReader.ReadToEnd();
                }

                lock (objLock)
                {
                    if (objRequest.Url.AbsolutePath.EndsWith("/LMSServices.asmx", StringComparison.OrdinalIgnoreCase))
                    {
                        if (objRequest.HttpMethod.ToUpperInvariant() == "POST")
                        {
                            strAnswer = ServeSoap(strBody, out intStatus);
                        }
                        else
                        {
                            intStatus = 405;
                            strAnswer = null;
                        }
                    }
                    else
                    {
                        strAnswer = ServeRest(objRequest, strBody, out intStatus);
                    }
                }
            }
            catch (Exception objEx)
            {
                intStatus = 500;
                strAnswer = ErrorMessageXml(objEx.Message);
            }

            try
            {
                byte[] aryAnswer = Encoding.UTF8.GetBytes(strAnswer ?? (intStatus == 404 ? "Not found" : "Method not allowed"));
                objContext.Response.StatusCode = intStatus;
                objContext.Response.ContentType = (strAnswer != null) ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
                if (intStatus == 401)
                {
                    objContext.Response.AddHeader("WWW-Authenticate", "Basic realm=\"talrivio\"");
                }
                objContext.Response.ContentLength64 = aryAnswer.Length;
                objContext.Response.OutputStream.Write(aryAnswer, 0, aryAnswer.Length);
                objContext.Response.Close();
            }
            catch (Exception)
            {
                //--- The client went away ---
            }
        }

        #endregion

        #region "SOAP: LMSServices.asmx"

        //--- Every argument arrives SimpleStringEncrypt'ed and every result goes back so ---
        private string ServeSoap(string pVarBody, out int intStatus)
        {
            intStatus = 200;
            string strMethod = "";
            Dictionary<string, string> objArgs = new Dictionary<string, string>();
            try
            {
                XmlNodeList xBodies = ReadXml(pVarBody).GetElementsByTagName("Body", strSoapNs);
                XmlElement xMethod = (xBodies.Count > 0) ? FirstElement(xBodies[0]) : null;
                if (xMethod != null)
                {
                    strMethod = xMethod.LocalName;
                    foreach (XmlNode xArg in xMethod.ChildNodes)
                    {
                        if (xArg is XmlElement)
                        {
                            objArgs[xArg.LocalName] = Gs.SimpleStringDecrypt(xArg.InnerText);
                        }
                    }
                }
            }
            catch (XmlException)
            {
                strMethod = "";
            }

            string strResult;
            switch (strMethod)
            {
                case "GetCourseList":
                    strResult = CoursesXml(FindInstructor(Arg(objArgs, "sUserName"), Arg(objArgs, "sPassword")));
                    break;
                case "GetEnrolementForCourses":
                    strResult = StudentsXml(FindInstructor(Arg(objArgs, "sUserName"), Arg(objArgs, "sPassword")), Arg(objArgs, "sCourseId"));
                    break;
                case "PostGradeBookForCourse":
                    XmlElement xInstructor = FindInstructor(Arg(objArgs, "sUserName"), Arg(objArgs, "sPassword"));
                    strResult = (xInstructor == null) ? ResponseMessageXml(strBadLogin) : ApplyGradeBook(xInstructor, Arg(objArgs, "sGradeBook"), null);
                    break;
                case "RegisterForWindows":
                    //--- sLmsType arrives encrypted twice; one data set serves every LMS type, so it is not read ---
                    strResult = Register(FindCourse(xData.DocumentElement, Arg(objArgs, "sCourseId")), Arg(objArgs, "sStudentId"), Arg(objArgs, "sClickerId"));
                    break;
                case "Logout":
                    strResult = "True";
                    break;
                default:
                    intStatus = 500;
                    return SoapXml(null, (strMethod == "") ? "Not a SOAP request" : "Unknown method: " + strMethod);
            }
            return SoapXml(strMethod, Gs.SimpleStringEncrypt(strResult));
        }

        //--- The response envelope of pVarMethod, or a fault when pVarMethod is null ---
        private static string SoapXml(string pVarMethod, string pVarText)
        {
            StringBuilder sbXml = new StringBuilder();
            XmlWriterSettings objSettings = new XmlWriterSettings();
            objSettings.OmitXmlDeclaration = true;
            objSettings.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter objWriter = XmlWriter.Create(sbXml, objSettings))
            {
                objWriter.WriteStartElement("soap", "Envelope", strSoapNs);
                objWriter.WriteStartElement("soap", "Body", strSoapNs);
                if (pVarMethod != null)
                {
                    objWriter.WriteStartElement(pVarMethod + "Response", strServiceNs);
                    objWriter.WriteElementString(pVarMethod + "Result", strServiceNs, pVarText);
                }
                else
                {
                    objWriter.WriteStartElement("soap", "Fault", strSoapNs);
                    objWriter.WriteElementString("faultcode", "soap:Client");
                    objWriter.WriteElementString("faultstring", pVarText);
                }
                objWriter.WriteEndDocument();
            }
            return sbXml.ToString();
        }

        private static string Arg(Dictionary<string, string> pVarArgs, string pVarName)
        {
            string strValue;
            return pVarArgs.TryGetValue(pVarName, out strValue) ? strValue : "";
        }

        #endregion

        #region "REST: talrivio plug-in"

        private string ServeRest(HttpListenerRequest pVarRequest, string pVarBody, out int intStatus)
        {
            intStatus = 200;

            //--- Sakai: <base>talrivio/rest/..., Moodle: <base>blocks/talrivio/rest.php/... ---
            string strPath = pVarRequest.Url.AbsolutePath;
            string strRoute = null;
            foreach (string strMarker in new string[] { "/talrivio/rest/", "/blocks/talrivio/rest.php/" })
            {
                int intIdx = strPath.IndexOf(strMarker, StringComparison.OrdinalIgnoreCase);
                if (intIdx >= 0)
                {
                    strRoute = strPath.Substring(intIdx + strMarker.Length).Trim('/');
                    break;
                }
            }
            if (strRoute == null)
            {
                intStatus = 404;
                return null;
            }

            int intSlash = strRoute.IndexOf('/');
            string strResource = ((intSlash < 0) ? strRoute : strRoute.Substring(0, intSlash)).ToLowerInvariant();
            string strCourseId = (intSlash < 0) ? "" : Uri.UnescapeDataString(strRoute.Substring(intSlash + 1));
            string strMethod = pVarRequest.HttpMethod.ToUpperInvariant();
            bool blnRead = (strMethod == "GET");
            bool blnWrite = (strMethod == "PUT" || strMethod == "POST");
            XmlElement xInstructor = RestInstructor(pVarRequest);

            if ((strResource == "courses" && strCourseId == "") || (strResource == "students" && strCourseId != ""))
            {
                if (!blnRead)
                {
                    intStatus = 405;
                    return null;
                }
                if (xInstructor == null)
                {
                    intStatus = 401;
                }
                return (strResource == "courses") ? CoursesXml(xInstructor) : StudentsXml(xInstructor, strCourseId);
            }
            if ((strResource == "gradebook" || strResource == "register") && strCourseId != "")
            {
                if (!blnWrite)
                {
                    intStatus = 405;
                    return null;
                }
                if (xInstructor == null)
                {
                    intStatus = 401;
                    return (strResource == "gradebook") ? ResponseMessageXml(strBadLogin) : RegisterXml(false, strBadLogin);
                }
                if (strResource == "register")
                {
                    return RegisterRest(xInstructor, strCourseId, pVarBody);
                }
                string strErrors = ApplyGradeBook(xInstructor, pVarBody, strCourseId);
                return (strErrors == "") ? "TRUE" : strErrors;
            }

            intStatus = 404;
            return null;
        }

        //--- The instructor of the basic auth header or of _login / _password in the query string ---
        private XmlElement RestInstructor(HttpListenerRequest pVarRequest)
        {
            string strAuth = pVarRequest.Headers["Authorization"];
            if (strAuth != null && strAuth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    string strPair = Encoding.UTF8.GetString(Convert.FromBase64String(strAuth.Substring(6).Trim()));
                    int intColon = strPair.IndexOf(':');
                    XmlElement xInstructor = (intColon < 0) ? null : FindInstructor(strPair.Substring(0, intColon), strPair.Substring(intColon + 1));
                    if (xInstructor != null)
                    {
                        return xInstructor;
                    }
                }
                catch (FormatException)
                {
                    //--- Not base64: try the query string ---
                }
            }
            NameValueCollection objQuery = HttpUtility.ParseQueryString(pVarRequest.Url.Query);
            return FindInstructor(objQuery["_login"], objQuery["_password"]);
        }

        //--- Body: <Register><S FirstName=".." LastName=".." StudentID=".." URL=".." ClickerID=".." Enabled="True"></S></Register> ---
        private string RegisterRest(XmlElement pVarInstructor, string pVarCourseId, string pVarBody)
        {
            XmlElement xStudent;
            try
            {
                XmlNodeList xList = ReadXml(pVarBody).GetElementsByTagName("S");
                xStudent = (xList.Count > 0) ? (XmlElement)xList[0] : null;
            }
            catch (XmlException)
            {
                return RegisterXml(false, "The request is not readable XML");
            }
            if (xStudent == null)
            {
                return RegisterXml(false, "The request names no student");
            }
            return Register(FindCourse(pVarInstructor, pVarCourseId), xStudent.GetAttribute("StudentID"), xStudent.GetAttribute("ClickerID"));
        }

        #endregion

        #region "Answers computed from the state"

        private string CoursesXml(XmlElement pVarInstructor)
        {
            if (pVarInstructor == null)
            {
                return ErrorMessageXml(strBadLogin);
            }
            XmlDocument xOut = new XmlDocument();
            XmlElement xRoot = AddElement(xOut, "courses");
            foreach (XmlElement xCourse in pVarInstructor.GetElementsByTagName("course"))
            {
                AddElement(xRoot, "course", "id", xCourse.GetAttribute("id"), "name", xCourse.GetAttribute("name"));
            }
            return xOut.OuterXml;
        }

        private string StudentsXml(XmlElement pVarInstructor, string pVarCourseId)
        {
            if (pVarInstructor == null)
            {
                return ErrorMessageXml(strBadLogin);
            }
            XmlElement xCourse = FindCourse(pVarInstructor, pVarCourseId);
            if (xCourse == null)
            {
                return ErrorMessageXml("Course not found");
            }

            XmlDocument xOut = new XmlDocument();
            XmlElement xRoot = AddElement(xOut, "students");
            foreach (XmlElement xStudent in xCourse.GetElementsByTagName("student"))
            {
                List<string> lstClickers = new List<string>();
                List<string> lstDates = new List<string>();
                foreach (XmlElement xClicker in xStudent.GetElementsByTagName("clicker"))
                {
                    lstClickers.Add(xClicker.GetAttribute("id"));
                    lstDates.Add(xClicker.GetAttribute("whenadded"));
                }
                AddElement(xRoot, "student", "uniqueid", xStudent.HasAttribute("uniqueid") ? xStudent.GetAttribute("uniqueid") : null, "id", xStudent.GetAttribute("id"),
                    "firstname", xStudent.GetAttribute("firstname"), "lastname", xStudent.GetAttribute("lastname"),
                    "emailid", xStudent.GetAttribute("emailid"), "clickerid", string.Join(",", lstClickers), "whenadded", string.Join(",", lstDates));
            }
            return xOut.OuterXml;
        }

        //--- Applies a <coursegradebook courseid=".."><user id=".."><lineitem name pointspossible score/>..</user>..</coursegradebook>;
        //--- returns "" when everything went in, else the errors xml. pVarRouteCourse is the course of a REST address (or null) ---
        private string ApplyGradeBook(XmlElement pVarInstructor, string pVarGradeBook, string pVarRouteCourse)
        {
            XmlElement xBook;
            try
            {
                xBook = ReadXml(pVarGradeBook).DocumentElement;
            }
            catch (XmlException objEx)
            {
                return GenericErrorXml(pVarRouteCourse ?? "", "The gradebook is not readable XML: " + objEx.Message);
            }

            string strCourseId = xBook.GetAttribute("courseid").Trim();
            if (strCourseId == "" && pVarRouteCourse != null)
            {
                strCourseId = pVarRouteCourse.Trim();
            }
            if (xBook.LocalName != "coursegradebook")
            {
                return GenericErrorXml(strCourseId, "The gradebook is not a coursegradebook");
            }
            if (pVarRouteCourse != null && !SameId(strCourseId, pVarRouteCourse))
            {
                return GenericErrorXml(strCourseId, "The gradebook is for course " + strCourseId + ", not for " + pVarRouteCourse.Trim());
            }
            XmlElement xCourse = FindCourse(pVarInstructor, strCourseId);
            if (xCourse == null)
            {
                return GenericErrorXml(strCourseId, "Course not found: " + strCourseId);
            }

            XmlDocument xOut = new XmlDocument();
            XmlElement xErrors = AddElement(xOut, "errors", "courseid", strCourseId);
            Dictionary<string, XmlElement> objSections = new Dictionary<string, XmlElement>();
            foreach (string strSection in aryErrorSections)
            {
                objSections[strSection] = xOut.CreateElement(strSection);
            }
            Dictionary<string, XmlElement> objErrorUsers = new Dictionary<string, XmlElement>();

            foreach (XmlElement xUser in xBook.GetElementsByTagName("user"))
            {
                string strUserId = xUser.GetAttribute("id").Trim();
                XmlElement xStudent = FindChild(xCourse, "student", "id", strUserId);
                if (xStudent == null)
                {
                    ErrorUser(objSections["Userdoesnotexisterrors"], objErrorUsers, strUserId);
                    continue;
                }
                foreach (XmlElement xItem in xUser.GetElementsByTagName("lineitem"))
                {
                    string strName = xItem.GetAttribute("name").Trim();
                    string strPoints = xItem.GetAttribute("pointspossible").Trim();
                    string strScore = xItem.GetAttribute("score").Trim();
                    decimal decPoints, decScore;
                    if (!ToNumber(strPoints, out decPoints) || !ToNumber(strScore, out decScore))
                    {
                        AddElement(objSections["Genericerrors"], "error").InnerText = "Score '" + strScore + "' or points possible '" + strPoints + "' of '" + strName + "' for user " + strUserId + " is not a number";
                        continue;
                    }

                    XmlElement xStored = null;
                    foreach (XmlElement xScore in xCourse.GetElementsByTagName("score"))
                    {
                        if (SameId(xScore.GetAttribute("student"), xStudent.GetAttribute("id")) && xScore.GetAttribute("name").Trim() == strName)
                        {
                            xStored = xScore;
                            break;
                        }
                    }
                    decimal decStoredPoints = 0, decStoredScore = 0;
                    bool blnStored = (xStored != null);
                    if (blnStored)
                    {
                        ToNumber(xStored.GetAttribute("pointspossible"), out decStoredPoints);
                        ToNumber(xStored.GetAttribute("score"), out decStoredScore);
                    }

                    string strSection = null;
                    if (decScore > decPoints)
                    {
                        strSection = "PointsPossibleupdateerrors";
                    }
                    else if (blnStored && decStoredPoints > decPoints)
                    {
                        strSection = "PointsPossiblePosterrors";
                    }
                    else if (blnStored && decStoredScore > decScore)
                    {
                        strSection = "Scoreupdateerrors";
                    }
                    if (strSection != null)
                    {
                        AddElement(ErrorUser(objSections[strSection], objErrorUsers, strUserId), "lineitem", "name", strName, "score", strScore);
                        continue;
                    }

                    if (xStored == null)
                    {
                        xStored = AddElement(xCourse, "score", "student", xStudent.GetAttribute("id"), "name", strName);
                    }
                    xStored.SetAttribute("pointspossible", strPoints);
                    xStored.SetAttribute("score", strScore);
                }
            }

            foreach (string strSection in aryErrorSections)
            {
                if (objSections[strSection].HasChildNodes)
                {
                    xErrors.AppendChild(objSections[strSection]);
                }
            }
            return xErrors.HasChildNodes ? xOut.OuterXml : "";
        }

        //--- The <user id=".."/> of pVarUserId in a section, added once ---
        private static XmlElement ErrorUser(XmlElement pVarSection, Dictionary<string, XmlElement> pVarUsers, string pVarUserId)
        {
            string strKey = pVarSection.Name + "|" + pVarUserId.ToUpperInvariant();
            XmlElement xUser;
            if (!pVarUsers.TryGetValue(strKey, out xUser))
            {
                xUser = AddElement(pVarSection, "user", "id", pVarUserId);
                pVarUsers[strKey] = xUser;
            }
            return xUser;
        }

        //--- Adds a clicker (8 hex digits) to a student (CMS id) of a course, dated today ---
        private string Register(XmlElement pVarCourse, string pVarStudentId, string pVarClickerId)
        {
            if (pVarCourse == null)
            {
                return RegisterXml(false, "Course not found");
            }
            XmlElement xStudent = FindChild(pVarCourse, "student", "id", pVarStudentId);
            if (xStudent == null)
            {
                return RegisterXml(false, "Student " + pVarStudentId.Trim() + " is not enrolled in course " + pVarCourse.GetAttribute("id"));
            }

            string strClicker = pVarClickerId.Trim().ToUpperInvariant();
            bool blnHex = (strClicker.Length == 8);
            foreach (char chrDigit in strClicker)
            {
                blnHex = blnHex && Uri.IsHexDigit(chrDigit);
            }
            if (!blnHex)
            {
                return RegisterXml(false, "Clicker ID '" + strClicker + "' is not 8 hexadecimal digits");
            }

            foreach (XmlElement xClicker in pVarCourse.GetElementsByTagName("clicker"))
            {
                if (xClicker.GetAttribute("id").Trim().ToUpperInvariant() == strClicker)
                {
                    if (xClicker.ParentNode == xStudent)
                    {
                        return RegisterXml(true, "Clicker " + strClicker + " is already registered to this student");
                    }
                    return RegisterXml(false, "Clicker " + strClicker + " is registered to another student of the course");
                }
            }
            AddElement(xStudent, "clicker", "id", strClicker, "whenadded", DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            return RegisterXml(true, "Clicker registered");
        }

        #endregion

        #region "Helpers"

        private XmlElement FindInstructor(string pVarUserName, string pVarPassword)
        {
            if (pVarUserName == null || pVarPassword == null)
            {
                return null;
            }
            XmlElement xInstructor = FindChild(xData.DocumentElement, "instructor", "username", pVarUserName);
            return (xInstructor != null && xInstructor.GetAttribute("password") == pVarPassword) ? xInstructor : null;
        }

        //--- A course of an instructor, or of any instructor when pVarScope is the document element ---
        private static XmlElement FindCourse(XmlElement pVarScope, string pVarCourseId)
        {
            foreach (XmlElement xCourse in pVarScope.GetElementsByTagName("course"))
            {
                if (SameId(xCourse.GetAttribute("id"), pVarCourseId))
                {
                    return xCourse;
                }
            }
            return null;
        }

        private static XmlElement FindChild(XmlElement pVarParent, string pVarName, string pVarAttribute, string pVarValue)
        {
            foreach (XmlNode xChild in pVarParent.ChildNodes)
            {
                if (xChild is XmlElement && xChild.Name == pVarName && SameId(((XmlElement)xChild).GetAttribute(pVarAttribute), pVarValue))
                {
                    return (XmlElement)xChild;
                }
            }
            return null;
        }

        private static bool SameId(string pVarId1, string pVarId2)
        {
            return string.Equals((pVarId1 ?? "").Trim(), (pVarId2 ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool ToNumber(string pVarText, out decimal decValue)
        {
            return decimal.TryParse((pVarText ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out decValue);
        }

        private static XmlElement FirstElement(XmlNode pVarParent)
        {
            foreach (XmlNode xChild in pVarParent.ChildNodes)
            {
                if (xChild is XmlElement)
                {
                    return (XmlElement)xChild;
                }
            }
            return null;
        }

        //--- Reads xml leniently (surrounding whitespace), without DTDs, keeping the text exactly ---
        private static XmlDocument ReadXml(string pVarText)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.PreserveWhitespace = true;
            using (XmlTextReader objReader = new XmlTextReader(new StringReader((pVarText ?? "").Trim().TrimStart('\uFEFF'))))
            {
                objReader.DtdProcessing = DtdProcessing.Prohibit;
                objReader.XmlResolver = null;
                xDoc.Load(objReader);
            }
            return xDoc;
        }

        //--- Adds an element with attribute name/value pairs to a document or an element ---
        private static XmlElement AddElement(XmlNode pVarParent, string pVarName, params string[] pVarAttributes)
        {
            XmlDocument xDoc = (pVarParent as XmlDocument) ?? pVarParent.OwnerDocument;
            XmlElement xElement = xDoc.CreateElement(pVarName);
            //--- An attribute without a value (null) is left out ---
            for (int intIdx = 0; intIdx + 1 < pVarAttributes.Length; intIdx += 2)
            {
                if (pVarAttributes[intIdx + 1] != null)
                {
                    xElement.SetAttribute(pVarAttributes[intIdx], pVarAttributes[intIdx + 1]);
                }
            }
            pVarParent.AppendChild(xElement);
            return xElement;
        }

        private static string ErrorMessageXml(string pVarMessage)
        {
            XmlDocument xOut = new XmlDocument();
            AddElement(AddElement(xOut, "errors"), "errormessage").InnerText = pVarMessage;
            return xOut.OuterXml;
        }

        private static string ResponseMessageXml(string pVarMessage)
        {
            XmlDocument xOut = new XmlDocument();
            AddElement(AddElement(xOut, "response"), "message").InnerText = pVarMessage;
            return xOut.OuterXml;
        }

        private static string GenericErrorXml(string pVarCourseId, string pVarMessage)
        {
            XmlDocument xOut = new XmlDocument();
            AddElement(AddElement(AddElement(xOut, "errors", "courseid", pVarCourseId), "Genericerrors"), "error").InnerText = pVarMessage;
            return xOut.OuterXml;
        }

        private static string RegisterXml(bool pVarStatus, string pVarMessage)
        {
            XmlDocument xOut = new XmlDocument();
            AddElement(xOut, "Register", "Status", pVarStatus ? "True" : "False", "Message", pVarMessage);
            return xOut.OuterXml;
        }

        #endregion
    }
}
