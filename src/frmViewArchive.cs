/*
 * Lets the user open an archived report from a grid, by button or by double-click. The file's text
 * and name go into the shared global fields, and the form closes with OK for its caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace torveZa
{
    public partial class frmViewArchive : Form
    {
        public frmViewArchive()
        {
            InitializeComponent();
        }

        private void cmdView_Click(object sender, EventArgs e)
        {
            if (Grid.CurrentRow != null)
            {
                ViewReport(Grid.CurrentRow.Index);
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click gives row index -1.
            if (e.RowIndex >= 0)
            {
                ViewReport(e.RowIndex);
            }
        }

        //--- Makes the chosen report the current one; ShowReport re-saves it under the same name ---
        private void ViewReport(int pVarRowIdx)
        {
            FileInfo objReportFile = new FileInfo(Grid.Rows[pVarRowIdx].Cells[clsGlobalDeclarations.aFileName].Value.ToString());

            clsGlobalDeclarations.strErrorReport = File.ReadAllText(objReportFile.FullName);
            // Strips "Error_" by length, e.g. "Error_abc.txt" gives "abc.txt".
            clsGlobalDeclarations.strErrorReportName = objReportFile.Name.Substring("Error_".Length);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
