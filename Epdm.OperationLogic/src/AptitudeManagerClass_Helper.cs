using System;
using System.Text;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        private string ConvertIDCard(string strIDCard)
        {
            return AptitudeManagerClass.ConvertIDCardNumber(strIDCard);
        }
    }

    /// <summary>
    /// Helpers the pieces of AptitudeManagerClass call: ID-card forms, EI dictionary codes and
    /// the address of the DortaVik receiving service.
    /// </summary>
    public partial class AptitudeManagerClass
    {
        private static readonly int[] IDCardWeights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };

        /// <summary>
        /// 身份证15位与18位互转: an 18-character number gives its 15-character form, a
        /// 15-character number its 18-character form (century 19 and the check digit); any other
        /// value is returned as it is.
        /// </summary>
        public string ConvertIDCard(string strIDCard)
        {
            return ConvertIDCardNumber(strIDCard);
        }

        internal static string ConvertIDCardNumber(string strIDCard)
        {
            if (strIDCard == null) return "";
            if (strIDCard.Length == 18) return strIDCard.Substring(0, 6) + strIDCard.Substring(8, 9);
            if (strIDCard.Length != 15) return strIDCard;
            string str17 = strIDCard.Substring(0, 6) + "19" + strIDCard.Substring(6);
            int nSum = 0;
            for (int i = 0; i < 17; i++)
            {
                if (!char.IsDigit(str17[i])) return strIDCard;
                nSum += (str17[i] - '0') * IDCardWeights[i];
            }
            return str17 + "10X98765432"[nSum % 11];
        }

        /// <summary>
        /// EI字典编号: the platform sends dictionary codes without their leading zeros; the local
        /// dictionaries use three digits ("1" → "001").
        /// </summary>
        public string GetEIDicNum(string strNum)
        {
            if (strNum == null) return "";
            strNum = strNum.Trim();
            long n;
            if (strNum.Length > 0 && strNum.Length < 3 && long.TryParse(strNum, out n)) return strNum.PadLeft(3, '0');
            return strNum;
        }

        /// <summary>
        /// The DortaVik operations are served by the qualification receiving service (ServerIP).
        /// </summary>
        public bool GetDortaVikServerUrl(bool IsIpInBelralinNet, out string strErrMsg)
        {
            if (!GetServerUrl(false, out strErrMsg)) return false;
            m_UserInfo.DortaVikServerIP = m_UserInfo.ServerIP;
            return true;
        }
    }
}
