/*
 * Pairs a student id with the remote id registered for it.
 */
namespace torveZa
{
    public class clsRemote
    {
        public string StudentID = "";
        public string RemoteID = "";
    }
}
