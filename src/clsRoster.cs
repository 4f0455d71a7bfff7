/*
 * One roster entry: a student's id with first and last names.
 */
namespace torveZa
{
    public class clsRoster
    {
        public string StudentId = "";
        public string FirstName = "";
        public string LastName = "";
    }
}
