/*
 * Edits the points-possible and category settings kept in the XML settings file in the program
 * folder. The constructor loads both into text boxes, Save writes them back trimmed and closes,
 * and Close leaves the file untouched.
 */
using System;
using System.Windows.Forms;

namespace torveZa
{
    public partial class frmDefault : Form
    {
        private clsXML xmlSettings;

        public frmDefault()
        {
            InitializeComponent();

            xmlSettings = new clsXML(clsGlobalDeclarations.strAppAbsPath + "\\CMS_Wizard.XML");
            txtPointsPossible.Text = xmlSettings.FetchCmsPointsPossible();
            txtCategory.Text = xmlSettings.FetchCmsCategory();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            //--- Blank values let the upload fall back to the application settings ---
            xmlSettings.SaveCmsPointsPossible(txtPointsPossible.Text.Trim());
            xmlSettings.SaveCmsCategory(txtCategory.Text.Trim());
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
