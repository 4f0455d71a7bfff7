/*
 * One student's upload record: names and ids, plus a success flag and error text.
 */
namespace torveZa
{
    public class clsRemoteUpload
    {
        public string FirstName = "";
        public string LastName = "";
        public string StudentId = "";
        public string strUniqueID = "";
        public string strRemoteID = "";
        public string strError = "";
        public bool blnStatus = false;
    }
}
