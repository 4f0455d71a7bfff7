/*
 * Holds one named setting as a key and its text value.
 */
namespace torveZa
{
    public class clsConfigData
    {
        public string KeyName = "";
        public string KeyValue = "";
    }
}
