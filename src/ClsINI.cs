/*
 * Sets one key=value pair in an INI file by reading every line into memory, replacing the matching
 * key line in the named section or inserting a new one, then rewriting the whole file. Names match
 * case-insensitively after trimming; a missing section is appended at the end of the file.
 */
using System.Collections.Generic;
using System.IO;

namespace torveZa
{
    //--- Writes key=value pairs into the sections of an INI file ---
    class ClsINI
    {
        private string strPath = "";

        public ClsINI(string pVarPath)
        {
            strPath = pVarPath;
        }

        public void IniWriteValue(string pVarSection, string pVarKey, string pVarValue)
        {
            List<string> lstLines = new List<string>();
            int intSection = -1;
            int intInsertAt = -1;

            if (File.Exists(strPath))
            {
                lstLines.AddRange(File.ReadAllLines(strPath));
            }

            for (int intIdx = 0; intIdx < lstLines.Count; intIdx++)
            {
                string strLine = lstLines[intIdx].Trim();
                if (strLine.StartsWith("["))
                {
                    // The next header ends the target section, so only the first matching section
                    // is searched.
                    if (intSection >= 0)
                    {
                        break;
                    }
                    if (strLine.ToUpper() == "[" + pVarSection.Trim().ToUpper() + "]")
                    {
                        intSection = intIdx;
                        intInsertAt = intIdx + 1;
                    }
                }
                else if (intSection >= 0 && strLine != "")
                {
                    // Non-blank lines move the insert point, so "[A]", "k=1", "", "[B]" gets a new
                    // "j=2" at index 2, before the blank line.
                    intInsertAt = intIdx + 1;
                    if (strLine.Split('=')[0].Trim().ToUpper() == pVarKey.Trim().ToUpper())
                    {
                        lstLines[intIdx] = pVarKey + "=" + pVarValue;
                        File.WriteAllLines(strPath, lstLines.ToArray());
                        return;
                    }
                }
            }

            if (intSection < 0)
            {
                lstLines.Add("[" + pVarSection + "]");
                intInsertAt = lstLines.Count;
            }
            lstLines.Insert(intInsertAt, pVarKey + "=" + pVarValue);
            File.WriteAllLines(strPath, lstLines.ToArray());
        }
    }
}
