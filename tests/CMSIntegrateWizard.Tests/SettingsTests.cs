/*
 * Exercises clsXML against a throwaway settings file, with no form or harness. A CMS saved with
 * SaveNewCMS must read back field by field through its key. A saved password must read back
 * through its encoding, and an older plain base64 value must still decode.
 */
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace torveZa.Tests
{
    //--- The settings file jobs: CMS_Wizard.XML through clsXML ---
    public class SettingsTests : System.IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named file in the temp folder. xUnit creates a new
        /// instance for every test and calls Dispose afterwards, which deletes the file.
        /// </summary>
        private readonly string strFile = Path.Combine(Path.GetTempPath(), "CMS_Wizard_" + System.Guid.NewGuid().ToString("N") + ".XML");

        public void Dispose()
        {
            File.Delete(strFile);
        }

        [Fact]
        public void ACmsSavedWithSaveNewCmsReadsBack()
        {
            // The description holds '<', '>' and '&', so reading it back proves the XML escaping
            // round-trips.
            new clsXML(strFile).SaveNewCMS("http://cms.example.edu/", "Angel7.2", "Campus <Angel> & Co", "Roster.csv", "UploadFile.csv", "http://ws.example.edu/LMSServices.asmx");

            clsXML xmlSettings = new clsXML(strFile);
            // FetchKeys joins the keys with '|'. Empty entries are dropped, so a single remaining
            // key shows that exactly one CMS was stored.
            string[] aryKeys = xmlSettings.FetchKeys().Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Single(aryKeys);
            Assert.Equal("Campus <Angel> & Co", xmlSettings.FetchDescription(aryKeys[0]));
            Assert.Equal("Angel7.2", xmlSettings.FetchCmsType(aryKeys[0]));
            Assert.Equal("http://cms.example.edu/", xmlSettings.FetchURL(aryKeys[0]));
            Assert.Equal("Roster.csv", xmlSettings.FetchRosterFileName(aryKeys[0]));
            Assert.Equal("UploadFile.csv", xmlSettings.FetchUploadFileName(aryKeys[0]));
            Assert.Equal("http://ws.example.edu/LMSServices.asmx", xmlSettings.FetchWebServiceURL());
        }

        [Fact]
        public void ASavedPasswordReadsBackThroughItsEncoding()
        {
            clsXML xmlSettings = new clsXML(strFile);
            xmlSettings.SaveNewCMS("http://cms.example.edu/", "Sakai", "Sakai", "Roster.csv", "UploadFile.csv", "");
            // Here the first piece is taken without dropping empties, which relies on the only key
            // coming first.
            string strKey = xmlSettings.FetchKeys().Split('|')[0];

            xmlSettings.SavePassword(strKey, "p&ss <wörd>");

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(strFile);
            string strStored = xDoc.SelectSingleNode("//CMS").Attributes["Pwd"].Value;
            // Once base64-decoded, the stored attribute must not hold the XML-escaped password, so
            // it is not kept as plain base64 text.
            Assert.DoesNotContain("p&amp;ss", Encoding.UTF8.GetString(System.Convert.FromBase64String(strStored)));
            Assert.Equal("p&ss <wörd>", new clsXML(strFile).FetchPassword(strKey));

            //--- A password saved only base64 encoded, before it was protected, still reads back ---
            xDoc.SelectSingleNode("//CMS").Attributes["Pwd"].Value = System.Convert.ToBase64String(Encoding.UTF8.GetBytes("saved &amp; before"));
            // The attribute is overwritten with base64 of already-escaped text, and reading it
            // back must give '&' unescaped.
            xDoc.Save(strFile);
            Assert.Equal("saved & before", new clsXML(strFile).FetchPassword(strKey));
        }
    }
}
