/*
 * Keeps the application's settings in one XML file, read and written through a single in-memory
 * XmlDocument. The root element holds the web service address and screen captions. Its first child
 * holds shared settings such as the last selected index and the auto-login flag, and each CMS
 * entry is a child of that element, found by its Key attribute. The constructor creates the file
 * with a blank layout when it is absent and then loads it. Each Save method edits the tree and
 * then calls ReLoadXml, which writes the file and reloads it so xEle points at the fresh root.
 * Fetch methods read from the tree in memory, and key lookups return an empty string when nothing
 * matches.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace torveZa
{
    class clsXML
    {
        /// <summary>
        /// With the resolver set to null, loading does not fetch external resources such as a DTD
        /// referenced by the file.
        /// </summary>
        private XmlDocument xDoc=new XmlDocument() { XmlResolver = null };
        /// <summary>
        /// Root element of xDoc; it must be reassigned after each Load, which ReLoadXml does.
        /// </summary>
        private XmlElement xEle;
        /// <summary>
        /// Path of the settings file, read by the constructor and rewritten by every save.
        /// </summary>
        private String XmlFileName = "";
        GeneralSecurity Gs = new GeneralSecurity();
        //Constructor to create and intialise the XML instance

        public clsXML(string pVarFileName) 
    {			
        // Assigned before PrepareBlankFile runs, because that method writes to this path through
        // ReLoadXml.
        XmlFileName = pVarFileName;
        //First time for blank xml file - create a new blank xml file
        if (!System.IO.File.Exists(pVarFileName))
        {
            // Builds the blank layout in memory and writes it to disk, so the Load below finds a
            // file.
            PrepareBlankFile();
        }

        try
        {
            //If xml is currently opened - opening the file will cause exception and file not loaded.
            xDoc.Load(pVarFileName);
            


        }
        catch(XmlException)
        {
        }
        // Every lookup starts from this root; ChildNodes.Item(0) is its first child, the element
        // holding the shared settings and the CMS entries.
        xEle=xDoc.DocumentElement; 
    }
        /// <summary>
        /// Joins the Key of each CMS entry, each followed by a pipe, so keys AB12 and CD34 give
        /// "AB12|CD34|". Trim does not remove the final pipe, so splitting the result on pipes
        /// yields an empty last piece. With no entries, the result is "".
        /// </summary>
        public string FetchKeys()
        {
            string strReturnedKey = "";

            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                strReturnedKey = strReturnedKey + xNode.Attributes.GetNamedItem("Key").Value.Trim() + "|";
            }

            if (strReturnedKey.Trim()!="") //If it is not blank return the keys
                return(strReturnedKey.Trim());
            else //If it is blank return a blank string
                return ("");

        }
       /// <summary>
       /// The blank layout stores Last_Selected_Index as an empty string, which returns 0. Any
       /// other value must parse as an Int16 (-32768 to 32767).
       /// </summary>
       public Int16 FetchLastIndex()
        {
            string strReturnValue = "";

            strReturnValue = xEle.ChildNodes.Item(0).Attributes.GetNamedItem("Last_Selected_Index").Value.Trim();

            if (strReturnValue.Trim() != "")
                return(Convert.ToInt16(strReturnValue));
            else
                return(0);
        }


        public string FetchCmsPointsPossible()
        {
            string strReturnValue = "";
           
            // GetNamedItem returns null for a missing attribute, and reading Value then throws;
            // the catch turns that into an empty string for files created without PointsPossible.
            try
            {
                strReturnValue = xEle.ChildNodes.Item(0).Attributes.GetNamedItem("PointsPossible").Value.Trim();
            }
            catch (Exception)
            {
                strReturnValue = "";
            }

            if (strReturnValue.Trim() != "")
                return (strReturnValue);
            else
                return ("");
        }

        public string FetchCmsCategory()
        {
            string strReturnValue = "";

            // Same fallback as for PointsPossible: a missing Category attribute yields an empty
            // string.
            try
            {
                strReturnValue = xEle.ChildNodes.Item(0).Attributes.GetNamedItem("Category").Value.Trim();
            }
            catch (Exception)
            {
                strReturnValue = "";
            }

            if (strReturnValue.Trim() != "")
                return (strReturnValue);
            else
                return ("");
        }





        /// <summary>
        /// Keys match ignoring case and surrounding spaces, and the first matching entry wins. The
        /// stored text goes through Html_Decode because SaveNewCMS stores Desc after Html_Encode.
        /// </summary>
        public string FetchDescription(String pVarStrKey)
        {
            string strReturnValue = "";

           

            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("Desc").Value.Trim();
                    break;
                }
            }

            // An unknown key leaves the value empty, and "" is returned without decoding.
            if (strReturnValue.Trim() != "")
                return (Gs.Html_Decode(strReturnValue.Trim()).Trim());
            else
                return ("");
        }


        /// <summary>
        /// wsURL is on the root element, not on a CMS entry, so the file holds one address.
        /// SaveNewCMS overwrites it each time an entry is added.
        /// </summary>
        public string FetchWebServiceURL()
        {
            string strReturnValue = "";

            try
            {
                strReturnValue = xEle.Attributes.GetNamedItem("wsURL").Value.Trim();
            }
            catch
            {
                strReturnValue = "";
            }

            return(strReturnValue.Trim());
        }


        /// <summary>
        /// Mirrors SaveUserName, which stores the name after Html_Encode. A name never saved is
        /// still the empty attribute written by SaveNewCMS, so "" is returned.
        /// </summary>
        public string FetchUserName(String pVarStrKey)
        {
            string strReturnValue = "";


            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("UserName").Value.Trim();
                    break;
                }
            }

            if (strReturnValue.Trim() != "")
                return (Gs.Html_Decode(strReturnValue.Trim()).Trim());
            else
                return ("");
        }

        /// <summary>
        /// Undoes SavePassword's steps in reverse: Base64 text to bytes, DPAPI unprotect for the
        /// current Windows user, UTF-8 decoding, then Html_Decode.
        /// </summary>
        public string FetchPassword(String pVarStrKey)
        {
            string strReturnValue = "";



            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("Pwd").Value.Trim();
                    break;
                }
            }

            if (strReturnValue.Trim() != "")
            {
                try
                {
                    // Unprotect with CurrentUser scope works only for the Windows account that
                    // protected the data. Otherwise it throws CryptographicException, and the
                    // catch below runs.
                    return (Gs.Html_Decode(Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(strReturnValue), null, DataProtectionScope.CurrentUser))));
                }
                catch (CryptographicException)
                {
                    //--- Saved only base64 encoded, before the password was protected ---
                    return (Gs.Html_Decode(Gs.base64Decode(strReturnValue)));
                }
            }
            else
                return ("");
        }

        /// <summary>
        /// The URL is returned as stored, with no decoding, because SaveNewCMS writes it only
        /// trimmed.
        /// </summary>
        public string FetchURL(String pVarStrKey)
        {
            string strReturnValue = "";



            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("URL").Value.Trim();
                    break;
                }
            }

            if (strReturnValue.Trim() != "")
                return (strReturnValue.Trim());
            else
                return ("");
        }


        /// <summary>
        /// Type is stored only trimmed by SaveNewCMS, so it is returned without decoding. An
        /// unknown key gives "".
        /// </summary>
        public string FetchCmsType(String pVarStrKey)
        {
            string strReturnValue = "";



            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("Type").Value.Trim();
                    break;
                }
            }

            if (strReturnValue.Trim() != "")
                return (strReturnValue.Trim());
            else
                return ("");
        }


        /// <summary>
        /// Overwrites the attribute that the blank layout creates, and ReLoadXml writes the change
        /// to disk at once.
        /// </summary>
        public void SaveLastSelectedIndex(Int16 pVarIntIndex)
        {
            xEle.ChildNodes.Item(0).Attributes.GetNamedItem("Last_Selected_Index").Value = Convert.ToString(pVarIntIndex);
            ReLoadXml();
        }

        /// <summary>
        /// SetNamedItem adds PointsPossible or replaces an existing attribute of that name, so this
        /// also works on files made without it.
        /// </summary>
        public void SaveCmsPointsPossible(string pVarStrValue)
        {
            XmlNode xNode=xDoc.CreateNode(XmlNodeType.Attribute,"PointsPossible","");
            xNode.Value=pVarStrValue;
            xEle.ChildNodes.Item(0).Attributes.SetNamedItem(xNode);
            ReLoadXml();
        }

        /// <summary>
        /// Same add-or-replace step as SaveCmsPointsPossible, for the Category attribute.
        /// </summary>
        public void SaveCmsCategory(string pVarStrValue)
        {
            XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "Category", "");
            xNode.Value = pVarStrValue;
            xEle.ChildNodes.Item(0).Attributes.SetNamedItem(xNode);
            ReLoadXml();
        }

        /// <summary>
        /// Load replaces the document's contents, so xEle is reassigned; otherwise it would keep
        /// pointing at the old, detached root. Every Save method ends here, so each change reaches
        /// disk immediately.
        /// </summary>
        private void ReLoadXml()
        {
            //Save the data and reload the xml
            xDoc.Save(this.XmlFileName);
            xDoc.Load(this.XmlFileName);
            xEle = xDoc.DocumentElement;
        }

        /// <summary>
        /// The password is trimmed, passed through Html_Encode, turned into UTF-8 bytes, protected
        /// with DPAPI for the current user and stored as Base64; FetchPassword reverses these
        /// steps. A blank password clears Pwd instead. An unknown key changes nothing, but the file
        /// is still rewritten.
        /// </summary>
        public void  SavePassword(String pVarStrKey,String pVarPwd)
        {
             foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    if (pVarPwd.Trim() != "")
                    {
                        xNode.Attributes.GetNamedItem("Pwd").Value = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Gs.Html_Encode(pVarPwd.Trim())), null, DataProtectionScope.CurrentUser));
                    }
                    else
                    {
                        xNode.Attributes.GetNamedItem("Pwd").Value = "";
                    }
                    break;
                }
            }

             ReLoadXml();


        }

        /// <summary>
        /// Uses the same case-insensitive key match as the readers. The name is trimmed and passed
        /// through Html_Encode before it is stored, and an unknown key leaves the tree unchanged.
        /// </summary>
        public void SaveUserName(String pVarStrKey, String pVarUserName)
        {
           
            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    xNode.Attributes.GetNamedItem("UserName").Value = Gs.Html_Encode(pVarUserName.Trim()).Trim();
                    break;
                }
            }

            ReLoadXml();
        }

        /// <summary>
        /// Returns the entry's UploadFileName as SaveNewCMS wrote it, trimmed; an unknown key gives
        /// "".
        /// </summary>
        public string FetchUploadFileName(String pVarStrKey)
        {
            string strReturnValue = "";



            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("UploadFileName").Value.Trim();
                    break;
                }
            }

            if (strReturnValue.Trim() != "")
                return (strReturnValue.Trim());
            else
                return ("");
        }


        /// <summary>
        /// Returns the entry's RosterFileName as stored, trimmed; an unknown key gives "".
        /// </summary>
        public string FetchRosterFileName(String pVarStrKey)
        {
            string strReturnValue = "";



            foreach (XmlNode xNode in xEle.ChildNodes.Item(0).ChildNodes)
            {
                if (pVarStrKey.Trim().ToUpper() == xNode.Attributes.GetNamedItem("Key").Value.Trim().ToUpper())
                {
                    strReturnValue = xNode.Attributes.GetNamedItem("RosterFileName").Value.Trim();
                    break;
                }
            }

            if (strReturnValue.Trim() != "")
                return (strReturnValue.Trim());
            else
                return ("");
        }

        /// <summary>
        /// Builds a CMS element with a new key, the given type, description, URL and file names,
        /// plus empty UserName and Pwd that SaveUserName and SavePassword fill in later. It appends
        /// the element under the shared settings element and stores the web service address on the
        /// root.
        /// </summary>
        public void SaveNewCMS(String pVarURL, String pVarCmsType, String pVarCmsDesc, String pVarRosterFileName,String pVarUploadFileName, String pVarWsURL)
        {
           
            
           XmlNode xNode;
           XmlNode xAttr;
           // The key is four characters of the GUID text starting at index 1, uppercased; for
           // example, "3f2504e0-..." gives "F250".
           string strKey = System.Guid.NewGuid().ToString().Substring(1, 4).Trim().ToUpper();

           // If the file has been removed since construction, the blank layout is rebuilt in
           // memory and written, and the new entry is added to that tree.
           if (!System.IO.File.Exists(this.XmlFileName))
           {
               PrepareBlankFile();
           }
         

           xNode = xDoc.CreateNode(XmlNodeType.Element, "CMS", "");
           
           
           xAttr = xDoc.CreateNode(XmlNodeType.Attribute, "Key", "");
           xAttr.Value = strKey.Trim();
           xNode.Attributes.SetNamedItem(xAttr);

           xAttr = xDoc.CreateAttribute("Type");
           xAttr.Value = pVarCmsType.Trim();
           xNode.Attributes.SetNamedItem(xAttr);


           xAttr = xDoc.CreateAttribute("Desc");
           // Only Desc goes through Html_Encode, and FetchDescription decodes it; URL and file
           // names are stored only trimmed.
           xAttr.Value = Gs.Html_Encode(pVarCmsDesc.Trim());
           xNode.Attributes.SetNamedItem(xAttr);

           xAttr = xDoc.CreateAttribute("UserName");
           xAttr.Value="";
           xNode.Attributes.SetNamedItem(xAttr);

           xAttr = xDoc.CreateAttribute("Pwd");
           xAttr.Value="";
           xNode.Attributes.SetNamedItem(xAttr);

           xAttr = xDoc.CreateAttribute("URL");
           xAttr.Value = pVarURL.Trim();
           xNode.Attributes.SetNamedItem(xAttr);

           xAttr = xDoc.CreateAttribute("RosterFileName");
           xAttr.Value = pVarRosterFileName.Trim();
           xNode.Attributes.SetNamedItem(xAttr);

           xAttr = xDoc.CreateAttribute("UploadFileName");
           xAttr.Value = pVarUploadFileName.Trim();
           xNode.Attributes.SetNamedItem(xAttr);
          
           //Append the new CMS to the Tree
           xEle.ChildNodes.Item(0).AppendChild(xNode);

           // wsURL sits on the root, so adding any entry replaces the single address shared by all
           // entries.
           xAttr = xDoc.CreateAttribute("wsURL");
           xAttr.Value = pVarWsURL.Trim();
           xEle.Attributes.SetNamedItem(xAttr);
          
           //Save the data and reload the xml
           ReLoadXml();



        }

        /// <summary>
        /// Creates a CmsRoot with wsURL and wsNameSpace, plus one CmsInfo child with empty shared
        /// settings and AutoLogin set to False. LoadXml replaces whatever xDoc held, and ReLoadXml
        /// then writes it to XmlFileName, so that field must be set first.
        /// </summary>
        private void PrepareBlankFile()
        {
            //First time for blank xml file - create a new blank xml file
            string strXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
            
            strXml += "<CmsRoot wsURL=\"\" wsNameSpace=\"http://tempuri.org/\">";
            strXml += @"<CmsInfo PointsPossible="""" Category="""" Last_Selected_Index="""" Last_Used="""" AutoLogin=""False""/>";
            strXml += @" </CmsRoot>";

            xDoc.LoadXml(strXml);
            ReLoadXml();
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True" or "False" in any letter case, which is the form
        /// SaveAutoLogin writes. A blank value returns false; any other text throws
        /// FormatException.
        /// </summary>
        public Boolean FetchAutoLogin()
        {
            string strReturnValue = "";

            strReturnValue = xEle.ChildNodes.Item(0).Attributes.GetNamedItem("AutoLogin").Value.Trim();

            if (strReturnValue.Trim() != "")
                return (Convert.ToBoolean(strReturnValue));
            else
                return (false);
            
        }

        /// <summary>
        /// Creates AutoLogin if the file lacks it instead of relying on the blank layout.
        /// Convert.ToString of the flag writes "True" or "False".
        /// </summary>
        public void  SaveAutoLogin(Boolean pVarVal)
        {
            if (xEle.ChildNodes.Item(0).Attributes.GetNamedItem("AutoLogin") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "AutoLogin", "");
                xNode.Value = Convert.ToString(pVarVal);
                xEle.ChildNodes.Item(0).Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.ChildNodes.Item(0).Attributes.GetNamedItem("AutoLogin").Value = Convert.ToString(pVarVal);
            }
                
            ReLoadXml();
        }

        /// <summary>
        /// SelectedCourse is not part of the blank layout, so it is created the first time it is
        /// saved.
        /// </summary>
        public void SaveSelectedCourseIdx(int pVarCourseIdx)
        {
            if (xEle.ChildNodes.Item(0).Attributes.GetNamedItem("SelectedCourse") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "SelectedCourse", "");
                xNode.Value = Convert.ToString(pVarCourseIdx);
                xEle.ChildNodes.Item(0).Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.ChildNodes.Item(0).Attributes.GetNamedItem("SelectedCourse").Value = Convert.ToString(pVarCourseIdx);
            }

            ReLoadXml();
        }

        /// <summary>
        /// -1 means no course index has been saved. A stored value is parsed as an Int16, so it
        /// must lie between -32768 and 32767.
        /// </summary>
        public int FetchSelectedCourseIdx()
        {
            if (xEle.ChildNodes.Item(0).Attributes.GetNamedItem("SelectedCourse") != null)
                return (Convert.ToInt16 (xEle.ChildNodes.Item(0).Attributes.GetNamedItem("SelectedCourse").Value));
            else
                return (-1);
        }

        /// <summary>
        /// Captions live on the root element. Each is trimmed and passed through Html_Encode before
        /// it is stored, and the attribute is created the first time it is saved.
        /// </summary>
        public void SaveSystemCaption(string pVarStrValue)
        {
            if (xEle.Attributes.GetNamedItem("SystemCaption") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "SystemCaption", "");
                xNode.Value = Gs.Html_Encode(pVarStrValue.Trim());
                xEle.Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.Attributes.GetNamedItem("SystemCaption").Value = Gs.Html_Encode(pVarStrValue.Trim());
            }

            ReLoadXml();
        }

        /// <summary>
        /// Same pattern as SaveSystemCaption, stored under the URLCaption attribute, which
        /// FetchCampusURLCaption reads.
        /// </summary>
        public void SaveCampusURLCaption(string pVarStrValue)
        {
            if (xEle.Attributes.GetNamedItem("URLCaption") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "URLCaption", "");
                xNode.Value = Gs.Html_Encode(pVarStrValue.Trim());
                xEle.Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.Attributes.GetNamedItem("URLCaption").Value = Gs.Html_Encode(pVarStrValue.Trim());
            }

            ReLoadXml();
        }
        public void SaveUserNameCaption(string pVarStrValue)
        {
            if (xEle.Attributes.GetNamedItem("UserNameCaption") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "UserNameCaption", "");
                xNode.Value = Gs.Html_Encode(pVarStrValue.Trim());
                xEle.Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.Attributes.GetNamedItem("UserNameCaption").Value = Gs.Html_Encode(pVarStrValue.Trim());
            }

            ReLoadXml();
        }
        public void SavePasswordCaption(string pVarStrValue)
        {
            if (xEle.Attributes.GetNamedItem("PasswordCaption") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "PasswordCaption", "");
                xNode.Value = Gs.Html_Encode(pVarStrValue.Trim());
                xEle.Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.Attributes.GetNamedItem("PasswordCaption").Value = Gs.Html_Encode(pVarStrValue.Trim());
            }

            ReLoadXml();
        }

        public void SaveCourseCaption(string pVarStrValue)
        {
            if (xEle.Attributes.GetNamedItem("CourseCaption") == null)
            {
                XmlNode xNode = xDoc.CreateNode(XmlNodeType.Attribute, "CourseCaption", "");
                xNode.Value = Gs.Html_Encode(pVarStrValue.Trim());
                xEle.Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.Attributes.GetNamedItem("CourseCaption").Value = Gs.Html_Encode(pVarStrValue.Trim());
            }

            ReLoadXml();
        }


        /// <summary>
        /// Joins the lines with pipes into one WelcomeCaption attribute. No pipe is added while the
        /// text so far is blank, so leading blank lines are lost: {"", "Hi", "", "Bye"} becomes
        /// "Hi||Bye".
        /// </summary>
        public void SaveWelcomeMessage(String[] pVarStrLines)
        {
            XmlNode xNode;

            String tmpData="";

            foreach (string str in pVarStrLines)
            {
                if (tmpData.Trim() == "")
                    tmpData = tmpData + str.Trim();
                else
                    tmpData = tmpData + "|" + str.Trim();
            }


            if (xEle.Attributes.GetNamedItem("WelcomeCaption") == null)
            {
                xNode = xDoc.CreateNode(XmlNodeType.Attribute, "WelcomeCaption", "");
                xNode.Value = Gs.Html_Encode(tmpData.Trim());
                xEle.Attributes.SetNamedItem(xNode);
            }
            else
            {
                xEle.Attributes.GetNamedItem("WelcomeCaption").Value = Gs.Html_Encode(tmpData.Trim());
            }

            ReLoadXml();
        }

        /// <summary>
        /// Decodes, then splits on pipes, so "Hi||Bye" returns three lines with an empty middle
        /// one. With no attribute, it still returns a one-element array holding "", so the result
        /// never has zero lines.
        /// </summary>
        public String[] FetchWelcomeCaption()
        {
            if (xEle.Attributes.GetNamedItem("WelcomeCaption") == null)
            {
                String[] tmpVal = new string[1];

                tmpVal[0] = "";

                return (tmpVal);
            }
            else
            {
                return(Gs.Html_Decode(xEle.Attributes.GetNamedItem("WelcomeCaption").Value.Trim()).Split('|'));
            }
        }

        /// <summary>
        /// Caption readers return "" when the attribute has never been saved, and otherwise the
        /// decoded, trimmed text written by the matching Save method.
        /// </summary>
        public string FetchSystemCaption()
        {
            if (xEle.Attributes.GetNamedItem("SystemCaption") == null)
            {
                return ("");
            }
            else
            {
                return (Gs.Html_Decode(xEle.Attributes.GetNamedItem("SystemCaption").Value.Trim()));
            }
        }

        public string FetchCampusURLCaption()
        {
            if (xEle.Attributes.GetNamedItem("URLCaption") == null)
            {
                return ("");
            }
            else
            {
                return (Gs.Html_Decode(xEle.Attributes.GetNamedItem("URLCaption").Value.Trim()));
            }
        }
        public string FetchUserNameCaption()
        {
            if (xEle.Attributes.GetNamedItem("UserNameCaption") == null)
            {
                return ("");
            }
            else
            {
                return (Gs.Html_Decode(xEle.Attributes.GetNamedItem("UserNameCaption").Value.Trim()));
            }
        }
        public string FetchPasswordCaption()
        {
            if (xEle.Attributes.GetNamedItem("PasswordCaption") == null)
            {
                return ("");
            }
            else
            {
                return (Gs.Html_Decode(xEle.Attributes.GetNamedItem("PasswordCaption").Value.Trim()));
            }
        }

        public string FetchCourseCaption()
        {
            if (xEle.Attributes.GetNamedItem("CourseCaption") == null)
            {
                return ("");
            }
            else
            {
                return (Gs.Html_Decode(xEle.Attributes.GetNamedItem("CourseCaption").Value.Trim()));
            }
        }
    }
}
