/*
 * Checks UploadOperationLogic's static helpers without forms or services: region number to name
 * lookup, per-city service URL dictionaries, drawing file name parsing and password hashing. Each
 * test stands alone and depends only on configuration.
 */
using System.Collections.Generic;
using UploadOperationLogic;
using Xunit;

namespace UploadOperationLogic.Tests
{
    public class LibraryRulesTests
    {
        [Fact]
        public void CityAndProvinceNamesComeFromTheConfiguredNumbers()
        {
            // Province 500000 maps to 重庆市 and city 500100 to 重庆.
            UserInfo user = new UserInfo();
            user.ProvinceNum = "500000";
            user.CityNum = "500100";
            Assert.Equal("重庆", user.CityName);
            Assert.Equal("重庆市", user.ProvinceName);

            string strMsg = string.Empty;
            // An unknown number gives an empty name and reports the number in strMsg.
            Assert.Equal(string.Empty, belralinConfig.GetProvinceOrCityNameByNum("999999", ref strMsg));
            Assert.Contains("999999", strMsg);
        }

        [Fact]
        public void WebServiceUrlsCarryTheUploadToolKeysAndAreAFreshDictionaryPerCall()
        {
            Dictionary<string, string> dic = belralinConfig.BELRALIN_WebServiceUrl("济南");
            foreach (string key in new string[] { "FILEURL", "DATAURL", "UPDATEURL", "EIURL", "MaterialFileMaxSize" })
            {
                Assert.False(string.IsNullOrEmpty(dic[key]), key);
            }
            // CensorPrjInfoForm adds these three to the dictionary it gets
            dic.Add("Key", "1");
            dic.Add("DesignCode", "2");
            dic.Add("PrjState", "1");
            // Keys added to one result do not appear in a second call, so each call builds its own
            // dictionary.
            Assert.False(belralinConfig.BELRALIN_WebServiceUrl("济南").ContainsKey("Key"));
        }

        [Fact]
        public void DrawingFileNameIsNumberThenName()
        {
            string strName = string.Empty, strNum = string.Empty;
            // The text is split at the first underscore, so 'JS-01_一层平面图_修改' gives the number
            // JS-01 and the name 一层平面图_修改.
            FileUpDownloadHelper.AnalysisDrawingFileName("JS-01_一层平面图_修改", ref strName, ref strNum);
            Assert.Equal("JS-01", strNum);
            Assert.Equal("一层平面图_修改", strName);

            // With no underscore the whole text becomes the name and the number is cleared,
            // overwriting the previous call's values.
            FileUpDownloadHelper.AnalysisDrawingFileName("总平面图", ref strName, ref strNum);
            Assert.Equal("总平面图", strName);
            Assert.Equal(string.Empty, strNum);
        }

        [Fact]
        public void PasswordHashIsLowerCaseHexOfUtf8Md5()
        {
            Assert.Equal("16d7a4fca7442dda3ad93c9a726597e4", GlobalFun.MD5Encrypt("test1234"));
            // The non-ASCII input makes the expected hash depend on the text being encoded as
            // UTF-8.
            Assert.Equal("a8105204604a0b11e916f3879aae3b0b", GlobalFun.MD5Encrypt("密码"));
        }
    }
}
