/*
 * Calls the remote LMS service over SOAP. Each public method packs its arguments into an object
 * array and hands them, with the operation's name, to the inherited Invoke. Invoke posts the
 * request synchronously and returns the reply values, the first of which is the operation's string
 * result. The class adds no fields of its own, and every call sends the LMS type and address again
 * rather than keeping them between calls.
 */
namespace torveZa.LMS_Web_Service {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks>
    /// Client of the LMS web service (LMSServices.asmx); every argument and result travels through SimpleStringEncrypt.
    /// </remarks>
    [System.Web.Services.WebServiceBindingAttribute(Name="LMSServicesSoap", Namespace="http://tempuri.org/")]
    public partial class LMSServices : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCourseList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCourseList(string sUserName, string sPassword, string sLmsType, string sLmsUrl) {
            // The array order must match this method's parameter list, because Invoke serializes
            // the values by position against the signature it finds by the operation name. A SOAP
            // fault from the service is thrown here as a SoapException.
            object[] results = this.Invoke("GetCourseList", new object[] {
                        sUserName,
                        sPassword,
                        sLmsType,
                        sLmsUrl});
            // The reply carries one value, the string return, so only index 0 is read.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEnrolementForCourses", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetEnrolementForCourses(string sCourseId, string sUserName, string sPassword, string sLmsType, string sLmsUrl) {
            // The course id comes first, ahead of the credentials, unlike GetCourseList; keep the
            // array in step with the signature.
            object[] results = this.Invoke("GetEnrolementForCourses", new object[] {
                        sCourseId,
                        sUserName,
                        sPassword,
                        sLmsType,
                        sLmsUrl});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PostGradeBookForCourse", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PostGradeBookForCourse(string sGradeBook, string sUserName, string sPassword, string sLmsType, string sLmsUrl) {
            // The whole grade book travels as one string argument, placed before the credentials.
            object[] results = this.Invoke("PostGradeBookForCourse", new object[] {
                        sGradeBook,
                        sUserName,
                        sPassword,
                        sLmsType,
                        sLmsUrl});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterForWindows", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterForWindows(string sLastName, string sFirstName, string sStudentId, string sLmsUrl, string sClickerId, string sCourseId, string sLmsType) {
            // Unlike the other operations, no credentials are sent, the LMS address sits in the
            // middle and the type comes last. Reordering the array would pass values to the wrong
            // parameters.
            object[] results = this.Invoke("RegisterForWindows", new object[] {
                        sLastName,
                        sFirstName,
                        sStudentId,
                        sLmsUrl,
                        sClickerId,
                        sCourseId,
                        sLmsType});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Logout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Logout(string sLmsUrl, string sLmsType) {
            // Only the LMS address and type are sent, address first.
            object[] results = this.Invoke("Logout", new object[] {
                        sLmsUrl,
                        sLmsType});
            return ((string)(results[0]));
        }
    }
}
