/*
 * Fills a report window from the transmission error XML in clsGlobalDeclarations.strErrorReport
 * and lets the user export, browse saved reports and view errors by category. ShowReport is the
 * entry point. It parses the XML, keeps its root in ErrElement and appends one row per error to
 * lvTabular. It also saves a copy of the XML under AppFolderPath\Uploaded\Transmission
 * Reports\<CmsDescription> and enables the menu bar only when rows exist. The tabular export
 * handlers parse strErrorReport again and build delimited text through FormatDataforFile, while
 * the categorized handlers and Tv_AfterSelect read the ErrElement kept by ShowReport, so they
 * depend on it having run first. mnuArchive_Click lists the saved reports in frmViewArchive, then
 * resets the serial counter intSrNo and rebuilds the table by calling ShowReport again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace torveZa
{
    public partial class frmErrorReport : Form
    {
        #region Class Variables
        /// <summary>
        /// Root of the report last parsed by ShowReport; null until ShowReport has run with a
        /// non-empty report string, and read by the categorized export handlers and Tv_AfterSelect.
        /// </summary>
        XmlElement ErrElement;
        /// <summary>
        /// Running serial number for lvTabular rows, shared by every section ShowReport adds;
        /// ShowReport never resets it, only mnuArchive_Click does.
        /// </summary>
        int intSrNo = 0;
        /// <summary>
        /// Used only to pass student ids and generic error text through Html_Decode when
        /// clsGlobalDeclarations.blnStartHTMLEncoding is set.
        /// </summary>
        GeneralSecurity Gs = new GeneralSecurity();

        #endregion
        #region Public methods
       /// <summary>
       /// Builds the designer controls, then hides the categorized page and wires the menu and
       /// button handlers; both lists stay empty until a caller runs ShowReport.
       /// </summary>
       public frmErrorReport()
        {
                 
            // Must run first, because every statement below reaches controls it creates.
            InitializeComponent();

            // "tabPage2" is the Name the designer gives the categorized page, so only the tabular
            // page stays visible; the tree, lvCatg and their menu still exist and keep their
            // handlers.
            tabControl1.TabPages.RemoveByKey("tabPage2");

            // The designer already makes MnuTabularView the drop-down of the Export Options item;
            // this also shows it when the menu bar itself is right-clicked.
            mnuMain.ContextMenuStrip = MnuTabularView;

            //Tabular Menu Handlers.
            mnuExportExcel.Click += new EventHandler(mnuExportExcel_Click);
            MnuText.Click += new EventHandler(MnuText_Click);
            mnuCSV.Click += new EventHandler(mnuCSV_Click);

            //Catgorized Menu Handlers
            mnuExcelCatg.Click += new EventHandler(mnuExcelCatg_Click);
            mnuCSVCatg.Click += new EventHandler(mnuCSVCatg_Click);
            mnuTextCatg.Click += new EventHandler(mnuTextCatg_Click);
            // mnuArchive belongs to MnuTabularView, so it is reached both from the list's context
            // menu and from the Export Options drop-down.
            mnuArchive.Click += new EventHandler(mnuArchive_Click);
            CmdExit.Click += new EventHandler(CmdExit_Click);
        }

        /// <summary>
        /// Disposing the form closes it, so a caller holding a reference must not use it
        /// afterwards.
        /// </summary>
        private void CmdExit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }


        /// <summary>
        /// Does nothing until the archive folder exists, and ShowReport creates it the first time
        /// it backs up a non-empty report.
        /// </summary>
        public void mnuArchive_Click(object sender, EventArgs e)
        {
 
            if (Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports"))
            {

                frmViewArchive obj = new frmViewArchive();

                #region Backup to listview

                // Numbering runs on across all subfolders, so the third file found overall is
                // numbered 3 whichever folder holds it.
                int intRowNo = 1;
                DirectoryInfo AppDir = new DirectoryInfo(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports");
                // Only one level is scanned: each immediate subfolder, which ShowReport names
                // after clsGlobalDeclarations.CmsDescription.
                DirectoryInfo[] CmsDirs = AppDir.GetDirectories();
                
                foreach (DirectoryInfo CmsDir in CmsDirs)
                {
                    // Only files ending in .xml directly inside each subfolder are listed.
                    FileInfo[] Files = CmsDir.GetFiles("*.xml");

                    foreach (FileInfo ErFile in Files)
                    {
                        // The row just added is always the last one, so Count - 1 addresses it in
                        // each cell assignment below.
                        obj.Grid.Rows.Add();

                        obj.Grid.Rows[obj.Grid.Rows.Count - 1].Cells[clsGlobalDeclarations.aSerial].Value = intRowNo.ToString();
                        // Replace drops every ".xml" occurrence, matched case-sensitively, so
                        // "Error_Run1.xml" shows as "Error_Run1".
                        obj.Grid.Rows[obj.Grid.Rows.Count - 1].Cells[clsGlobalDeclarations.aParticulars].Value = ErFile.Name.Replace(".xml", "");
                        obj.Grid.Rows[obj.Grid.Rows.Count - 1].Cells[clsGlobalDeclarations.aDateTime].Value = ErFile.LastWriteTime.ToString();
                        obj.Grid.Rows[obj.Grid.Rows.Count - 1].Cells[clsGlobalDeclarations.aCmsDesc].Value = CmsDir.Name;
                        obj.Grid.Rows[obj.Grid.Rows.Count - 1].Cells[clsGlobalDeclarations.aFileName].Value = ErFile.FullName;

                        intRowNo++;
                    }
                }
 
                #endregion

                // Modal, so execution waits here until the viewer closes; the viewer is disposed
                // right after.
                obj.ShowDialog(this);                
                obj.Dispose(); 
                // The list is cleared and intSrNo zeroed before ShowReport because ShowReport only
                // appends, and the numbers would otherwise continue after the old rows.
                this.lvTabular.Items.Clear();

                intSrNo = 0;

                // The empty enrolment argument makes the score sections show student ids as
                // stored. ShowReport also parses strErrorReport again, replaces ErrElement and
                // writes the backup file again.
                ShowReport(clsGlobalDeclarations.strSelectedCourseDesc.Trim(), "");
            }
        }

        #region Menu export handlers


        #region Catgorized Menu handler

        /// <summary>
        /// Exports the category chosen in the tree as tab-separated text to a .txt file in
        /// AppFolderPath, named from clsGlobalDeclarations.CmsType.
        /// </summary>
        private void mnuTextCatg_Click(object sender, EventArgs e)
        {
            TreeNode Tn;

            // The header names four columns, but rows for students not enrolled carry only three
            // fields: id, course id and message.
            string strTabHead = "StudentID" + '\t' + "CourseID" + '\t' + "Message from CMS Server" + '\t' 
                              + "Score\r\n";
            string strTabData = "";

            Tn = Tv.SelectedNode;

            if (Tn != null)
            {
                // Nodes without a Tag, such as the CMS root and the Other node, match no case, so
                // nothing is written.
                if (Tn.Tag != null)
                {
                    switch (Tn.Tag.ToString().ToUpper().Trim())
                    {
                        case "USERDOESNOTEXISTERRORS" :

                            // Relies on ErrElement, which only ShowReport sets.
                            XmlNodeList Userdoesnotexisterrors = this.ErrElement.GetElementsByTagName("Userdoesnotexisterrors");

                            // A count of zero means the report has no section of this kind, and
                            // strTabData stays empty.
                            if (Userdoesnotexisterrors.Count > 0)
                            {
                                strTabData += FormatDataforFile("Userdoesnotexisterrors", "Student(s) not enrolled in CMS",
                                    Userdoesnotexisterrors, "\r\n", "\t");
                            }

                            break;

                        case "SCOREUPDATEERRORS":

                            XmlNodeList Scoreupdateerrors = this.ErrElement.GetElementsByTagName("Scoreupdateerrors");
                            if (Scoreupdateerrors.Count > 0)
                            {
                                strTabData += FormatDataforFile("Scoreupdateerrors", "Uploaded score less than existing score in CMS",
                                    Scoreupdateerrors, "\r\n", "\t");
                            }

                            break;

                        default : break;
                    }

                    // When the selected category has no entries, nothing is written and, unlike
                    // the tabular exports, no message is shown.
                    if (strTabData.Trim() != "")
                    {
                        strTabData = strTabHead + strTabData;

                        // The name uses CmsType, while the tabular exports use CmsDescription, so
                        // the two groups of exports write to different files.
                        string strFilePath = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.CmsType.Trim() + "_Error_Report.txt";
                
                        FileInfo AppFile = new FileInfo(strFilePath);
                        // Declining the prompt returns without writing; accepting deletes the old
                        // file before CreateText makes a new one.
                        if (AppFile.Exists)
                        {
                            if (MessageBox.Show("File already exists do you want to overwrite?", "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                AppFile.Delete();
                            }
                            else
                            { return; }
                        }

                        // CreateText opens a writer that writes UTF-8 text to the new file.
                        StreamWriter SW = AppFile.CreateText();

                        SW.Write(strTabData);
                        SW.Close();
                        AppFile = null;
                        MessageBox.Show("File written sucessfully...!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                   
                }

            }
        }

        /// <summary>
        /// Same flow as mnuTextCatg_Click, but with comma separators and a .csv extension; values
        /// are written without quotes.
        /// </summary>
        private void mnuCSVCatg_Click(object sender, EventArgs e)
        {
            TreeNode Tn;

            string strTabHead = "StudentID,CourseID,Message from CMS Server,Score\r\n";
            string strTabData = "";

            Tn = Tv.SelectedNode;

            if (Tn != null)
            {
                if (Tn.Tag != null)
                {
                    switch (Tn.Tag.ToString().ToUpper().Trim())
                    {
                        case "USERDOESNOTEXISTERRORS":

                            XmlNodeList Userdoesnotexisterrors = this.ErrElement.GetElementsByTagName("Userdoesnotexisterrors");

                            if (Userdoesnotexisterrors.Count > 0)
                            {
                                strTabData += FormatDataforFile("Userdoesnotexisterrors", "Student(s) not enrolled in CMS",
                                    Userdoesnotexisterrors, "\r\n", ",");
                            }

                            break;

                        case "SCOREUPDATEERRORS":

                            XmlNodeList Scoreupdateerrors = this.ErrElement.GetElementsByTagName("Scoreupdateerrors");
                            if (Scoreupdateerrors.Count > 0)
                            {
                                strTabData += FormatDataforFile("Scoreupdateerrors", "Uploaded score less than existing score in CMS",
                                    Scoreupdateerrors, "\r\n", ",");
                            }

                            break;

                        default: break;
                    }

                    if (strTabData.Trim() != "")
                    {
                        strTabData = strTabHead + strTabData;

                        string strFilePath = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.CmsType.Trim() + "_Error_Report.csv";

                        FileInfo AppFile = new FileInfo(strFilePath);
                        if (AppFile.Exists)
                        {
                            if (MessageBox.Show("File already exists do you want to overwrite?", "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                AppFile.Delete();
                            }
                            else
                            { return; }
                        }

                        StreamWriter SW = AppFile.CreateText();

                        SW.Write(strTabData);
                        SW.Close();
                        AppFile = null;
                        MessageBox.Show("File written sucessfully...!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }

            }
        }

        /// <summary>
        /// Same flow with tab separators, so the .xls file holds tab-separated text, not a binary
        /// workbook.
        /// </summary>
        private void mnuExcelCatg_Click(object sender, EventArgs e)
        {
            TreeNode Tn;

            string strTabHead = "StudentID" + '\t' + "CourseID" + '\t' + "Message from CMS Server" + '\t' 
                               + "Score\r\n";
            string strTabData = "";

            Tn = Tv.SelectedNode;

            if (Tn != null)
            {
                if (Tn.Tag != null)
                {
                    switch (Tn.Tag.ToString().ToUpper().Trim())
                    {
                        case "USERDOESNOTEXISTERRORS":

                            XmlNodeList Userdoesnotexisterrors = this.ErrElement.GetElementsByTagName("Userdoesnotexisterrors");

                            if (Userdoesnotexisterrors.Count > 0)
                            {
                                strTabData += FormatDataforFile("Userdoesnotexisterrors", "Student(s) not enrolled in CMS",
                                    Userdoesnotexisterrors, "\r\n", "\t");
                            }
                            break;


                        case "SCOREUPDATEERRORS":
                            XmlNodeList Scoreupdateerrors = this.ErrElement.GetElementsByTagName("Scoreupdateerrors");
                            if (Scoreupdateerrors.Count > 0)
                            {
                                strTabData += FormatDataforFile("Scoreupdateerrors", "Uploaded score less than existing score in CMS",
                                    Scoreupdateerrors, "\r\n", "\t");
                            }
                            break;

                        default: break;
                    }

                    if (strTabData.Trim() != "")
                    {
                        strTabData = strTabHead + strTabData;

                        // Differs from the text export's path only in its extension, so both files
                        // can exist side by side for one CMS type.
                        string strFilePath = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.CmsType.Trim() + "_Error_Report.xls";

                        FileInfo AppFile = new FileInfo(strFilePath);
                        if (AppFile.Exists)
                        {
                            if (MessageBox.Show("File already exists do you want to overwrite?", "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                AppFile.Delete();
                            }
                            else
                            { return; }
                        }

                        StreamWriter SW = AppFile.CreateText();

                        SW.Write(strTabData);
                        SW.Close();
                        AppFile = null;
                        MessageBox.Show("File written sucessfully...!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }

            }
        }

        #endregion

        /// <summary>
        /// Exports the sections of the current report, parsed fresh from
        /// clsGlobalDeclarations.strErrorReport rather than read from ErrElement, as
        /// comma-separated text.
        /// </summary>
        private void mnuCSV_Click(object sender, EventArgs e)
        {

            XmlDocument ErrorXMLDoc = new XmlDocument();
            XmlNodeList ErrorXMLNodes;
            string strHead = "StudentID,CourseID,Message from CMS Server,Score \r\n";
            string strTabData = "";
            
            // LoadXml throws on an empty or malformed string, and this handler does not catch the
            // exception.
            ErrorXMLDoc.LoadXml(clsGlobalDeclarations.strErrorReport.Trim());
            XmlElement root = ErrorXMLDoc.DocumentElement;

            // Sections are appended in a fixed order: score update errors, then points-possible
            // errors, then students not enrolled. Generic errors and PointsPossiblePosterrors
            // appear on screen but are not exported.
            ErrorXMLNodes = root.GetElementsByTagName("Scoreupdateerrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    // The first section assigns instead of appending, which gives the same result
                    // because strTabData is still empty here.
                    strTabData = FormatDataforFile("Scoreupdateerrors", "New score less than existing data in CMS", ErrorXMLNodes, " \r\n", ",");
                }
            }

            // The message given here replaces the section's own wording in every row.
            ErrorXMLNodes = root.GetElementsByTagName("PointsPossibleupdateerrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData += FormatDataforFile("PointsPossibleupdateerrors", "Uploaded score greater than points possible", ErrorXMLNodes, " \r\n", ",");
                }
            }
            ErrorXMLNodes = root.GetElementsByTagName("Userdoesnotexisterrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData += FormatDataforFile("Userdoesnotexisterrors", "Student(s) not enrolled in CMS", ErrorXMLNodes, " \r\n", ",");
                }
            }

            // Trim ignores trailing spaces and line breaks, so a report with only empty sections
            // gets the "No data" message.
            if (strTabData.Trim() != "")
            {
                strTabData = strHead + strTabData;

                // Named after CmsDescription, so each CMS gets its own export file and a later
                // export offers to overwrite it.
                string strFilePath = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.CmsDescription.Trim() + "_Error_Report.csv";
                
                FileInfo AppFile = new FileInfo(strFilePath);
                if (AppFile.Exists)
                {
                    if (MessageBox.Show("File already exists do you want to overwrite? \r\n"+ strFilePath.Trim(), "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        AppFile.Delete();
                    }
                    else
                    { return; }
                }

                StreamWriter SW = AppFile.CreateText();

                SW.Write(strTabData);
                SW.Close();
                AppFile = null;
                MessageBox.Show("File written sucessfully...! \r\nTo: " + strFilePath.Trim(), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Error writing to file: No data found to be exported", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Tab-separated counterpart of mnuCSV_Click; each column separator is a space followed by
        /// a tab, so values in the file carry a trailing space.
        /// </summary>
        private void MnuText_Click(object sender, EventArgs e)
        {

            XmlDocument ErrorXMLDoc = new XmlDocument();
            XmlNodeList ErrorXMLNodes;
            string strHead = "StudentID \tCourseID \tMessage from CMS Server \tScore \r\n";
            string strTabData = "";
            
            ErrorXMLDoc.LoadXml(clsGlobalDeclarations.strErrorReport.Trim());
            XmlElement root = ErrorXMLDoc.DocumentElement;

            ErrorXMLNodes = root.GetElementsByTagName("Scoreupdateerrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    // The score message wording differs from the CSV export's "New score less than
                    // existing data in CMS".
                    strTabData = FormatDataforFile("Scoreupdateerrors", "Uploaded score less than existing score in CMS", ErrorXMLNodes, " \r\n", " \t");
                }
            }

            ErrorXMLNodes = root.GetElementsByTagName("PointsPossibleupdateerrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData += FormatDataforFile("PointsPossibleupdateerrors", "Uploaded score greater than points possible", ErrorXMLNodes, " \r\n", " \t");
                }
            }

            ErrorXMLNodes = root.GetElementsByTagName("Userdoesnotexisterrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData += FormatDataforFile("Userdoesnotexisterrors", "Student(s) not enrolled in CMS", ErrorXMLNodes, " \r\n", " \t");
                }
            }

            if (strTabData.Trim() != "")
            {
                strTabData = strHead + strTabData;

                // The .txt extension keeps this file apart from the CSV export for the same CMS.
                string strFilePath = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.CmsDescription.Trim() + "_Error_Report.txt";
                
                FileInfo AppFile = new FileInfo(strFilePath);
                if (AppFile.Exists)
                {
                    if (MessageBox.Show("File already exists do you want to overwrite? \n\r" + strFilePath.Trim(), "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        AppFile.Delete();
                    }
                    else
                    { return; }
                }

                StreamWriter SW = AppFile.CreateText();

                SW.Write(strTabData);
                SW.Close();
                AppFile = null;
                MessageBox.Show("File written sucessfully...! \n\rTo: " + strFilePath.Trim(), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Error writing to file: No data found to be exported", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes the same tab-separated content as MnuText_Click, but to an .xls file.
        /// </summary>
        private void mnuExportExcel_Click(object sender, EventArgs e)
        {
            XmlDocument ErrorXMLDoc = new XmlDocument();
            XmlNodeList ErrorXMLNodes;
            string strHead = "StudentID \tCourseID \tMessage from CMS Server \tScore \r\n";
            string strTabData = "";
            
            ErrorXMLDoc.LoadXml(clsGlobalDeclarations.strErrorReport.Trim());
            XmlElement root = ErrorXMLDoc.DocumentElement;

            ErrorXMLNodes = root.GetElementsByTagName("Scoreupdateerrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData = FormatDataforFile("Scoreupdateerrors", "Uploaded score less than existing score in CMS", ErrorXMLNodes, " \r\n", " \t");
                }
            }

            ErrorXMLNodes = root.GetElementsByTagName("PointsPossibleupdateerrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData += FormatDataforFile("PointsPossibleupdateerrors", "Uploaded score greater than points possible", ErrorXMLNodes, " \r\n", " \t");
                }
            }

            ErrorXMLNodes = root.GetElementsByTagName("Userdoesnotexisterrors");
            if (ErrorXMLNodes != null)
            {
                if (ErrorXMLNodes.Count > 0)
                {
                    strTabData += FormatDataforFile("Userdoesnotexisterrors", "Student(s) not enrolled in CMS", ErrorXMLNodes, " \r\n", " \t");
                }
            }

            if (strTabData.Trim() != "")
            {
                strTabData = strHead + strTabData;

                // This file name has no underscore between "Error" and "Report", unlike the other
                // exports.
                string strFilePath = clsGlobalDeclarations.AppFolderPath + "\\" + clsGlobalDeclarations.CmsDescription.Trim() + "_ErrorReport.xls";
                
                FileInfo AppFile = new FileInfo(strFilePath);
                if (AppFile.Exists)
                {
                    if (MessageBox.Show("File already exists do you want to overwrite? \n\r" + strFilePath.Trim(), "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        AppFile.Delete();
                    }
                    else
                    { return; }
                }

                StreamWriter SW = AppFile.CreateText();

                SW.Write(strTabData);
                SW.Close();
                AppFile = null;
                MessageBox.Show("File written sucessfully...! \n\rTo: " + strFilePath.Trim(), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Error writing to file: No data found to be exported", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Turns the first element of pVarNodeList into delimited rows; only Item(0) is read, so
        /// later elements with the same tag are ignored. The course id comes from
        /// clsGlobalDeclarations.strSelectedCourseID, not from the XML.
        /// </summary>
        private string FormatDataforFile(string pVarTagName, string pVarErrorMessage, XmlNodeList pVarNodeList, string pVarRowSep, string pVarColSep)
        {
            string strVarResult = "";

            // Tag names match ignoring case and surrounding spaces; any other tag yields an empty
            // string.
            switch (pVarTagName.Trim().ToUpper())
            {
                case "SCOREUPDATEERRORS":

                    // Each child is a student with an "id" attribute, and each of its children a
                    // score entry with a "score" attribute; one row is written per score entry.
                    // For student "s1" with scores 5 and 7, course "C1", separators "," and
                    // "\r\n", the output is "s1,C1,msg,5,\r\ns1,C1,msg,7,\r\n".
                    foreach (XmlNode NodeSE in pVarNodeList.Item(0).ChildNodes)
                    {
                        foreach (XmlNode NodeSS in NodeSE.ChildNodes)
                        {
                            // If the "id" or "score" attribute is missing, GetNamedItem returns
                            // null and reading Value throws.
                            strVarResult += NodeSE.Attributes.GetNamedItem("id").Value.Trim() + pVarColSep;        //std Id
                            strVarResult += clsGlobalDeclarations.strSelectedCourseID.Trim() + pVarColSep;                   //course Id
                            strVarResult += pVarErrorMessage.Trim() + pVarColSep;                  //message
                            strVarResult += NodeSS.Attributes.GetNamedItem("score").Value.Trim() + pVarColSep;     //score
                            strVarResult += pVarRowSep;
                        }
                    }
                    break;

                // Uses the same row layout as score update errors, one row per score entry.
                case "POINTSPOSSIBLEUPDATEERRORS":

                    foreach (XmlNode NodeSE in pVarNodeList.Item(0).ChildNodes)
                    {
                        foreach (XmlNode NodeSS in NodeSE.ChildNodes)
                        {
                            strVarResult += NodeSE.Attributes.GetNamedItem("id").Value.Trim() + pVarColSep;        //std Id
                            strVarResult += clsGlobalDeclarations.strSelectedCourseID.Trim() + pVarColSep;                   //course Id
                            strVarResult += pVarErrorMessage.Trim() + pVarColSep;                  //message
                            strVarResult += NodeSS.Attributes.GetNamedItem("score").Value.Trim() + pVarColSep;     //score
                            strVarResult += pVarRowSep;
                        }
                    }
                    break;

                case "USERDOESNOTEXISTERRORS":
                    // One row per child, with no score field; the message is the last field and
                    // gets no trailing column separator.
                    foreach (XmlNode NodeUD in pVarNodeList.Item(0).ChildNodes)
                    {
                        strVarResult += NodeUD.Attributes.GetNamedItem("id").Value.Trim() + pVarColSep;            //std Id
                        strVarResult += clsGlobalDeclarations.strSelectedCourseID.Trim() + pVarColSep;                       //course Id
                        strVarResult += pVarErrorMessage.Trim();                                       //message
                        
                        strVarResult += pVarRowSep;
                    }
                    break;
            }

            // Output that is only whitespace becomes ""; otherwise the text is returned untrimmed,
            // with its trailing separators.
            if (strVarResult.Trim() != "")
            {
                return strVarResult;
            }
            else
            {
                return "";
            }
        }
        

        #endregion

        /// <summary>
        /// Appends to lvTabular and never clears it, so a caller that refreshes the list must clear
        /// it and reset intSrNo first, as mnuArchive_Click does. When pVarEnrol is not empty, it is
        /// an enrolment XML used to map student ids in the score sections.
        /// </summary>
        public void ShowReport(string pVarCourseDesc, string pVarEnrol)
        {

            // With an empty report, nothing is parsed or saved, ErrElement keeps its previous
            // value, and only the menu-enable step at the end runs.
            if (clsGlobalDeclarations.strErrorReport.Trim() != "")
            {
                XmlDocument ErrorXMLDoc;

                ErrorXMLDoc = new XmlDocument();
                ErrorXMLDoc.LoadXml(clsGlobalDeclarations.strErrorReport.Trim());

                // Kept so the categorized export handlers and Tv_AfterSelect can later read this
                // same report.
                ErrElement = ErrorXMLDoc.DocumentElement;

                // GetElementsByTagName searches all descendants of the root; a section is shown
                // only when a match exists, and only its first match is used.
                XmlNodeList ErrorXMLNodes = ErrElement.GetElementsByTagName("Scoreupdateerrors");
                if (ErrorXMLNodes.Count > 0)
                {
                    // Three sections share ShowReportDetailTabular and differ only in the message
                    // shown in each row.
                    ShowReportDetailTabular(ErrorXMLNodes, "Uploaded score less than existing score in CMS", pVarEnrol);
                }

                ErrorXMLNodes = ErrElement.GetElementsByTagName("PointsPossibleupdateerrors");
                if (ErrorXMLNodes.Count > 0)
                {
                    ShowReportDetailTabular(ErrorXMLNodes, "Uploaded score greater than points possible", pVarEnrol);
                }

                ErrorXMLNodes = ErrElement.GetElementsByTagName("PointsPossiblePosterrors");
                if (ErrorXMLNodes.Count > 0)
                {
                    ShowReportDetailTabular(ErrorXMLNodes, "Uploaded Points Possible less than existing points possible in CMS", pVarEnrol);
                }

                ErrorXMLNodes = ErrElement.GetElementsByTagName("Userdoesnotexisterrors");
                if (ErrorXMLNodes.Count > 0)
                {
                    // Slot 0 is never filled. Slots 1 to 5 hold the message, student id, session,
                    // score and course text, and are added after the serial number, which becomes
                    // the item text.
                    string[] strErrRes = new string[6];
                    foreach (XmlNode Nodeerr in ErrorXMLNodes.Item(0).ChildNodes)
                    {
                        // Continues the shared count, so these rows are numbered after any score
                        // rows added above.
                        intSrNo += 1;
                        strErrRes[1] = "Student(s) not enrolled in CMS";
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            // Unlike the score sections, ids here are never mapped through the
                            // enrolment data.
                            strErrRes[2] = Gs.Html_Decode(Nodeerr.Attributes.GetNamedItem("id").Value.Trim()).Trim();
                        }
                        else
                        {
                            strErrRes[2] = Nodeerr.Attributes.GetNamedItem("id").Value.Trim();
                        }

                        strErrRes[3] = "";
                        strErrRes[4] = "";
                        // The course text combines id and description, for example "ID - C1; Desc
                        // - Algebra", whereas the score sections show only the description.
                        strErrRes[5] = "ID - " + clsGlobalDeclarations.strSelectedCourseID.Trim() + "; Desc - " + pVarCourseDesc.Trim();

                        ListViewItem oLstItem = new ListViewItem(intSrNo.ToString());
                        oLstItem.SubItems.AddRange(strErrRes);
                        this.lvTabular.Items.Add(oLstItem);
                    }
                }

                //Generic errors
                ErrorXMLNodes = ErrElement.GetElementsByTagName("Genericerrors");
                if (ErrorXMLNodes.Count > 0)
                {
                    string[] strErrRes = new string[6];
                    // Each child's inner text becomes the message, and these rows have no student,
                    // session or score.
                    foreach (XmlNode Nodeerr in ErrorXMLNodes.Item(0).ChildNodes)
                    {
                        intSrNo += 1;
                        if (clsGlobalDeclarations.blnStartHTMLEncoding)
                        {
                            // Decoded only when clsGlobalDeclarations.blnStartHTMLEncoding is set,
                            // as for the not-enrolled ids.
                            strErrRes[1] = Gs.Html_Decode(Nodeerr.InnerText.Trim()).Trim();
                        }
                        else
                        {
                            strErrRes[1] = Nodeerr.InnerText.Trim();
                        }
                        

                        strErrRes[2] = "";
                        strErrRes[3] = "";
                        strErrRes[4] = "";
                        strErrRes[5] = "ID - " + clsGlobalDeclarations.strSelectedCourseID.Trim() + "; Desc - " + pVarCourseDesc.Trim();

                        ListViewItem oLstItem = new ListViewItem(intSrNo.ToString());
                        oLstItem.SubItems.AddRange(strErrRes);
                        this.lvTabular.Items.Add(oLstItem);
                    }
                }

                //----------Now Back up transmission result locally--------------
                if (!Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded"))
                {
                    // Each folder level is created only when it is missing, outermost first.
                    Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded");
                }

                if (!Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports"))
                {
                    Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports");
                }

                // The folder name uses CmsDescription untrimmed, so surrounding spaces become part
                // of the name.
                if (!Directory.Exists(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports\\" + clsGlobalDeclarations.CmsDescription))
                {
                    Directory.CreateDirectory(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports\\" + clsGlobalDeclarations.CmsDescription);
                }

                // Writes to "Error_" plus clsGlobalDeclarations.strErrorReportName, replacing any
                // file of that name; mnuArchive_Click lists only the *.xml files in these folders.
                ErrorXMLDoc.Save(clsGlobalDeclarations.AppFolderPath + "\\Uploaded\\Transmission Reports\\" + clsGlobalDeclarations.CmsDescription + "\\Error_"+
                    clsGlobalDeclarations.strErrorReportName);

            }   

            // The whole menu bar, and with it the export drop-down, is enabled only when at least
            // one row is listed.
            if (this.lvTabular.Items.Count > 0)
            {
                mnuMain.Enabled = true;
            }
            else
            {
                mnuMain.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the uniqueid of the first enrolment entry whose userid, or else whose id, equals
        /// pVarCompareID ignoring case and surrounding spaces; otherwise returns the trimmed
        /// pVarCompareID. For an entry with userid="AB" and uniqueid="42" and a compare id of "
        /// ab", the result is "42".
        /// </summary>
        private string SwapStudentIds(string pVarEnrolment,  string pVarCompareID)
        {
            XmlDocument oDoc = new XmlDocument();
            XmlElement nodeRoot;

            string strUniqueId = "";

            // The enrolment XML is parsed again on every call, once for each score row shown.
            oDoc.LoadXml(pVarEnrolment);
            nodeRoot = oDoc.DocumentElement;

            // Only direct children of the root are checked.
            foreach (XmlNode nodeStd in nodeRoot.ChildNodes)
            {
                // An entry that has both userid and uniqueid is compared on userid only and never
                // falls through to its id.
                if (nodeStd.Attributes.GetNamedItem("userid") != null && nodeStd.Attributes.GetNamedItem("uniqueid") != null)
                {
                    if (nodeStd.Attributes.GetNamedItem("userid").Value.Trim().ToUpper() == pVarCompareID.Trim().ToUpper())
                    {
                        strUniqueId = nodeStd.Attributes.GetNamedItem("uniqueid").Value.Trim();
                        break;
                    }
                }
                else if (nodeStd.Attributes.GetNamedItem("id") != null && nodeStd.Attributes.GetNamedItem("uniqueid") != null)
                {
                    if (nodeStd.Attributes.GetNamedItem("id").Value.Trim().ToUpper() == pVarCompareID.Trim().ToUpper())
                    {
                        strUniqueId = nodeStd.Attributes.GetNamedItem("uniqueid").Value.Trim();
                        break;
                    }
                }
            }

            // A match whose uniqueid is blank also falls back to the compare id.
            if(strUniqueId.Trim() == "")
            {
                strUniqueId = pVarCompareID.Trim();
            }
            return strUniqueId;
        }

        /// <summary>
        /// Adds one lvTabular row per score entry in the first matching section, continuing the
        /// shared intSrNo count.
        /// </summary>
        private void ShowReportDetailTabular(XmlNodeList pVarNodeList, string pVarStrErrorMessage, string pVarEnrol)
        {
            // One array is reused for every row, and slot 0 stays unset.
            string[] strErrRes = new string[6];
            foreach (XmlNode Nodeerr in pVarNodeList.Item(0).ChildNodes)
            {
                foreach (XmlNode NodeGbScoreS in Nodeerr.ChildNodes)
                {
                    intSrNo += 1;
                    strErrRes[1] = pVarStrErrorMessage.Trim();
                    // With enrolment data, the displayed id is the uniqueid mapped by
                    // SwapStudentIds; without it, the id as stored in the report.
                    if (pVarEnrol.Trim() != "")
                    {
                        strErrRes[2] = this.SwapStudentIds(pVarEnrol, Nodeerr.Attributes.GetNamedItem("id").Value.Trim());
                    }
                    else
                    {
                        strErrRes[2] = Nodeerr.Attributes.GetNamedItem("id").Value.Trim();
                    }



                    // Each score entry needs both "name" and "score" attributes; the name fills
                    // the session slot.
                    strErrRes[3] = NodeGbScoreS.Attributes.GetNamedItem("name").Value.Trim();
                    strErrRes[4] = NodeGbScoreS.Attributes.GetNamedItem("score").Value.Trim();
                    // Shows only the course description, not the course id.
                    strErrRes[5] = clsGlobalDeclarations.strSelectedCourseDesc.Trim() ;

                    ListViewItem oLstItem = new ListViewItem(intSrNo.ToString());
                    oLstItem.SubItems.AddRange(strErrRes);
                    this.lvTabular.Items.Add(oLstItem);
                }
            }

        }

        /// <summary>
        /// Fills lvCatg for one category; its serial restarts at 1 on every call because intStd is
        /// local.
        /// </summary>
        private void ShowReportDetailTreeView(XmlNodeList pVarNodeList, string pVarErrorType)
        {
            string[] strErrRes;

            int intStd = 0;
            // Five slots here: 1 student id, 2 session name, 3 score, 4 course description; slot 0
            // is left unset.
            strErrRes = new string[5];

            // Matched ignoring case; any other type leaves lvCatg unchanged.
            if (pVarErrorType.Trim().ToUpper() == "SCOREUPDATEERRORS")
            {
                foreach (XmlNode oScoreUpdateErrors in pVarNodeList.Item(0).ChildNodes)
                {
                    foreach (XmlNode oStudent in oScoreUpdateErrors.ChildNodes)
                    {
                        intStd += 1;

                        strErrRes[1] = oScoreUpdateErrors.Attributes.GetNamedItem("id").Value.Trim();
                        strErrRes[2] = oStudent.Attributes.GetNamedItem("name").Value.Trim();
                        strErrRes[3] = oStudent.Attributes.GetNamedItem("score").Value.Trim();
                        strErrRes[4] = clsGlobalDeclarations.strSelectedCourseDesc.Trim();

                        ListViewItem oLstItem = new ListViewItem(intStd.ToString());
                        oLstItem.SubItems.AddRange(strErrRes);
                        this.lvCatg.Items.Add(oLstItem);
                    }
                }
                
            }
            else if (pVarErrorType.Trim().ToUpper() == "USERDOESNOTEXISTERRORS")
            {
                // One row per not-enrolled student, with the session and score slots empty.
                foreach (XmlNode nodeUi in pVarNodeList.Item(0).ChildNodes)
                {
                    intStd += 1;

                    strErrRes[1] = nodeUi.Attributes.GetNamedItem("id").Value.Trim();
                    strErrRes[2] = "";
                    strErrRes[3] = "";
                    strErrRes[4] = clsGlobalDeclarations.strSelectedCourseDesc.Trim();

                    ListViewItem oLstItem = new ListViewItem(intStd.ToString());
                    oLstItem.SubItems.AddRange(strErrRes);
                    this.lvCatg.Items.Add(oLstItem);
                }
            }

        }

        /// <summary>
        /// Rebuilds lvCatg each time a tree node is selected, reading the ErrElement saved by
        /// ShowReport.
        /// </summary>
        private void Tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Cleared first, so selecting a node without a Tag, such as the CMS root or the Other
            // node, leaves the list empty.
            this.lvCatg.Items.Clear();

            if (e.Node.Tag != null)
            {
                switch (e.Node.Tag.ToString().ToUpper().Trim())
                {
                    case "USERDOESNOTEXISTERRORS":

                        XmlNodeList Userdoesnotexisterrors = this.ErrElement.GetElementsByTagName("Userdoesnotexisterrors");
                        // A category missing from the report is skipped, so the list stays empty
                        // for it.
                        if (Userdoesnotexisterrors.Count > 0)
                        {
                            ShowReportDetailTreeView(Userdoesnotexisterrors, "USERDOESNOTEXISTERRORS");
                        }

                        break;

                    case "SCOREUPDATEERRORS":

                        XmlNodeList Scoreupdateerrors = this.ErrElement.GetElementsByTagName("Scoreupdateerrors");
                        if (Scoreupdateerrors.Count > 0)
                        {
                            ShowReportDetailTreeView(Scoreupdateerrors, "SCOREUPDATEERRORS");
                        }

                        break;
                }
            }
        }
        #endregion
    }
}
