using System;
using System.Text;
using System.Web;

namespace torveZa
{
    class GeneralSecurity
    {
        //--- Key of the simple string cipher ---
        private const string strCipherKey = "torveZa";

        public string Html_Encode(string pVarData)
        {
            return HttpUtility.HtmlEncode(pVarData);
        }

        public string Html_Decode(string pVarData)
        {
            return HttpUtility.HtmlDecode(pVarData);
        }

        public string base64Encode(string pVarData)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(pVarData));
        }

        public string base64Decode(string pVarData)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(pVarData));
        }

        public string SimpleStringEncrypt(string pVarData)
        {
            return ShiftString(pVarData, 1);
        }

        public string SimpleStringDecrypt(string pVarData)
        {
            return ShiftString(pVarData, -1);
        }

        //--- Shifts each printable character ('!' to '~') by the next key character, within that range;
        //--- spaces, line ends and other characters stay as they are and take no key character, so the
        //--- result stays plain printable text and survives line-end changes in transit
        private string ShiftString(string pVarData, int pVarDirection)
        {
            if (pVarData == null)
            {
                return "";
            }

            StringBuilder sbResult = new StringBuilder(pVarData.Length);
            int intKeyIdx = 0;
            foreach (char chrChar in pVarData)
            {
                char chrData = chrChar;
                if (chrData >= '!' && chrData <= '~')
                {
                    int intShift = pVarDirection * (strCipherKey[intKeyIdx++ % strCipherKey.Length] % 94);
                    chrData = (char)('!' + ((chrData - '!' + intShift + 94) % 94));
                }
                sbResult.Append(chrData);
            }
            return sbResult.ToString();
        }
    }
}
