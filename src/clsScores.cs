/*
 * One score: a student id, the course name and a decimal score.
 */
namespace torveZa
{
    public class clsScores
    {
        public string StudentID = "";
        public string CourseName = "";
        public decimal Score = 0;
    }
}
