/*
 * Checks company basic info and certificate logic against the shared database. It covers saving
 * and reading back basic info, saving a certificate and refusing a duplicate code, downloading
 * certificates from the server, the profile built for exchange, and changing a credit code and
 * notifying the authority.
 */
using System;
using System.Data;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Company info and certificates; credit-code change, kept here and sent to the authority.</summary>
    [Collection("epdmdb")]
    public class CorpTests
    {
        [Fact]
        public void CompanyInfoAndCertificateAreSavedAndReadBack()
        {
            Session.Fresh();
            string strErrMsg;
            CorpBasicInfoClass corp = new CorpBasicInfoClass();
            DataSet ds = corp.ReadCorpBasicInfoDataSet(out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            ds.Tables["tbCorpBasicInfo"].Rows[0]["LegalMan"] = "王五";
            Assert.True(corp.UpdateCorpBasicInfo(ds, out strErrMsg), strErrMsg);
            Assert.Equal("王五", corp.ReadCorpBasicInfoDataSet(out strErrMsg).Tables["tbCorpBasicInfo"].Rows[0]["LegalMan"]);

            CorpCertInfoClass cert = new CorpCertInfoClass();
            DataTable certs = cert.ReadCorpCertInfoDataSet("", out strErrMsg);
            Assert.True(certs != null, strErrMsg);
            DataTable list = cert.ReadCorpCertListInfoDataSet("-1", out strErrMsg);
            Assert.True(list != null, strErrMsg);
            DataRow dr = certs.NewRow();
            // CertNum -1 marks the row as a new certificate for SaveCorpCertInfo.
            dr["CertNum"] = -1;
            dr["CertTypeNum"] = "300";
            dr["CertCode"] = "A133000001";
            dr["TitleLevel"] = "001";
            dr["AwardDate"] = new DateTime(2015, 3, 1);
            dr["CertEffectDate"] = new DateTime(2030, 3, 1);
            dr["AwardDepart"] = "住房和城乡建设部";
            Assert.True(cert.SaveCorpCertInfo(dr, list, out strErrMsg), strErrMsg);
            DataTable read = cert.ReadCorpCertInfoDataSet("", out strErrMsg);
            Assert.Single(read.Rows);
            Assert.Equal("A133000001", read.Rows[0]["CertCode"]);
            // The read resolves type "300" to its name, so CertTypeName is not stored in the row
            // that was saved.
            Assert.Equal("工程设计", read.Rows[0]["CertTypeName"]);
            Assert.Equal(new DateTime(2030, 3, 1), read.Rows[0]["CertEffectDate"]);

            // The same code under the same certificate type is refused.
            DataRow dup = read.NewRow();
            // Copies every value of the saved certificate, then resets CertNum to -1 so the row is
            // saved as new with the same type and code.
            dup.ItemArray = read.Rows[0].ItemArray;
            dup["CertNum"] = -1;
            Assert.False(cert.SaveCorpCertInfo(dup, list, out strErrMsg));
            Assert.Equal("当前证书分类下的证书编号：A133000001 已经存在！", strErrMsg);

            // The certificate server's two certificates of the company are kept as survey certificates (200).
            Assert.True(cert.DownloadCorpCertInfo(out strErrMsg), strErrMsg);
            read = cert.ReadCorpCertInfoDataSet(" and tbCorpCertInfo.CertTypeNum='200'", out strErrMsg);
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal("B137000002", read.Select("CertCode='B137000002'")[0]["CertCode"]);
            Assert.Equal(new DateTime(2027, 12, 31), read.Select("CertCode='B137000003'")[0]["CertEffectDate"]);
            Assert.Equal("工程勘察", read.Rows[0]["CertTypeName"]);
            Assert.Equal("甲级", read.Rows[0]["TitleLevelName"]);
            Assert.Equal(3, cert.ReadCorpCertInfoDataSet("", out strErrMsg).Rows.Count);
        }

        [Fact]
        public void CertificateDownloadOfACompanyThePlatformHasNoCertificatesOfReportsTheServicesAnswer()
        {
            Session.Fresh();
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // The fixture company's download succeeds. Only after the new registration does the
            // download return false with the service's message.
            Assert.True(aptitude.DownLoadCorpCertInfo(out strErrMsg), strErrMsg);
            // A company registered online under a code the platform has not filed.
            Assert.True(new UserLoginClass().SaveRegInfo("120002", "87654321-0", "R120002", out strErrMsg), strErrMsg);
            Assert.False(aptitude.DownLoadCorpCertInfo(out strErrMsg));
            Assert.Equal("服务器上没有相关数据！", strErrMsg);
        }

        [Fact]
        public void ProfileForExchangeTakesTheTitleLevelOfTheCompanysCertificate()
        {
            Session.Fresh();
            string strErrMsg;
            CorpBasicInfoClass corp = new CorpBasicInfoClass();
            DataSet ds = corp.ReadCorpBasicInfoDataSet(out strErrMsg);
            ds.Tables["tbCorpBasicInfo"].Rows[0]["CertTypeNum"] = "300";
            // Basic info is given level "002", while the certificate saved below carries "001".
            ds.Tables["tbCorpBasicInfo"].Rows[0]["TitleLevel"] = "002";
            Assert.True(corp.UpdateCorpBasicInfo(ds, out strErrMsg), strErrMsg);
            // The company's design certificate is of the first level.
            CorpCertInfoClass cert = new CorpCertInfoClass();
            DataRow dr = cert.ReadCorpCertInfoDataSet("", out strErrMsg).NewRow();
            dr["CertNum"] = -1;
            dr["CertTypeNum"] = "300";
            dr["CertCode"] = "A133000001";
            dr["TitleLevel"] = "001";
            Assert.True(cert.SaveCorpCertInfo(dr, cert.ReadCorpCertListInfoDataSet("-1", out strErrMsg), out strErrMsg), strErrMsg);

            DataSet profile = corp.ReadCorpBasicInfoDataSetForP2p(out strErrMsg);
            Assert.True(profile != null, strErrMsg);
            // The profile shows "001", so its title level comes from the certificate, not from the
            // basic-info row.
            Assert.Equal("001", profile.Tables["tbP2pCorpBasicInfo"].Rows[0]["TitleLevelNum"]);
        }

        [Fact]
        public void CreditCodeChangeKeepsTheOldCode()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            Assert.True(new UserLoginClass().UpdateCreditCode("12345678-9", "91330100123456789X", out strErrMsg), strErrMsg);
            DataRow dr = new CorpBasicInfoClass().ReadCorpBasicInfoDataSet(out strErrMsg).Tables["tbCorpBasicInfo"].Rows[0];
            // After the change the row keeps both codes: CorpCode holds the new one and
            // OldCorpCode the one replaced.
            Assert.Equal("91330100123456789X", dr["CorpCode"]);
            Assert.Equal("12345678-9", dr["OldCorpCode"]);
            Session.Login("admin", "admin");
            // The UserInfo returned earlier by Fresh reports the new code after logging in again.
            Assert.Equal("91330100123456789X", userInfo.CorpCode);

            // The change is sent to the authority, which then answers to the new code.
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // Before the authority is told of the change, downloading basic info fails.
            Assert.False(aptitude.DownLoadCorpBasicInfo(out strErrMsg));
            CreditAlterService.CreditAlterService service;
            aptitude.GetCreditAlterService(out service);
            // The service is told the full code, the old and new codes and the company name. After
            // that the download succeeds.
            Assert.True(service.ChangCorpCode_Belralin(userInfo.FullCorpCode, "12345678-9", userInfo.CorpCode, userInfo.CorpName, out strErrMsg), strErrMsg);
            Assert.True(aptitude.DownLoadCorpBasicInfo(out strErrMsg), strErrMsg);
        }
    }
}
