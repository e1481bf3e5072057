/*
 * Exercises the qualification-application logic against the shared database fixture. The helpers
 * read a template DataSet for number "-1", fill the fewest rows a save needs, and save with an
 * empty ID, returning the number the save writes back through its ref argument. Tests chain that
 * number into later steps: reads, the acceptance-office collection table, sends run through
 * Session, and certificate alterations. They then check what the database holds. The attachment
 * and photo tests write files under the temp folder and remove them afterwards. The download test
 * runs in its own collection: it files a company and staff, then reads them back into a fresh
 * session.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Qualification applications, their attachments and statement materials.</summary>
    [Collection("epdmdb")]
    public class AptitudeTests
    {
        /// <summary>
        /// Adds one tbAptitude row, one basic-info row and one tbAptitudeProject row for each name
        /// in projects, then saves. With no names the project table stays empty.
        /// ProjectsOfAnApplicationAreNumberedInTheirOrder passes three names and checks the SortNum
        /// each one gets.
        /// </summary>
        private static string SaveApplication(params string[] projects)
        {
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // Every test that starts a new record reads it by "-1". The returned tables supply the
            // columns filled below. A null result means the read failed, and the assert shows
            // strErrMsg as its message.
            DataSet ds = aptitude.ReadAptitudeDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["tbAptitude"].NewRow();
            dr["ATypeNum"] = "007";
            dr["Trade"] = "001";
            dr["TradeBoundNum"] = "001";
            dr["AppLevel"] = "001";
            dr["CertTypeNum"] = "001";
            dr["DeclareDate"] = DateTime.Today;
            ds.Tables["tbAptitude"].Rows.Add(dr);
            DataRow basic = ds.Tables["TBAPTITUDEBASICINFO"].NewRow();
            basic["APTITUDEKINDNUM"] = "001";
            ds.Tables["TBAPTITUDEBASICINFO"].Rows.Add(basic);
            foreach (string strProject in projects)
            {
                DataRow project = ds.Tables["tbAptitudeProject"].NewRow();
                project["opName"] = strProject;
                ds.Tables["tbAptitudeProject"].Rows.Add(project);
            }
            // The save receives strID as empty and writes the new record's number into it through
            // ref. That number is this helper's result.
            string strID = "";
            Assert.True(aptitude.SaveAptitudeUpload(ref strID, "资质首次申请", "", ds, out strErrMsg), strErrMsg);
            return strID;
        }

        /// <summary>
        /// Builds the integrated (YTH) application in the same way, with its own template read and
        /// save method and a single YTH_Aptitude row.
        /// </summary>
        private static string SaveIntegratedApplication()
        {
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            DataSet ds = aptitude.ReadYTHAptitudeDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["YTH_Aptitude"].NewRow();
            dr["ATypeNum"] = "001";
            dr["TradeTypeNum"] = "001";
            dr["ApplyLevelNum"] = "001";
            ds.Tables["YTH_Aptitude"].Rows.Add(dr);
            string strID = "";
            Assert.True(aptitude.SaveYTHAptitudeUpload(ref strID, "一体化资质申请", "", ds, out strErrMsg), strErrMsg);
            return strID;
        }

        /// <summary>The application's collection table for the acceptance office, as its form fills it.</summary>
        private static void SaveCollectionTable(string strID)
        {
            string strErrMsg;
            AptitudeManagerClass_SLB slb = new AptitudeManagerClass_SLB();
            DataSet ds = slb.SLB_CertShenQing_Read("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["SLB_TB_CORPSQINFO"].NewRow();
            dr["SQType"] = "1";
            dr["Zzlx"] = "1";
            dr["CorpName"] = "示例勘察设计院";
            dr["AreaID"] = "33";
            ds.Tables["SLB_TB_CORPSQINFO"].Rows.Add(dr);
            dr = ds.Tables["SLB_TB_SBCORPBASEINFO"].NewRow();
            dr["corpname"] = "示例勘察设计院";
            dr["orgid"] = "12345678-9";
            dr["regaddr"] = "浙江省杭州市示例路1号";
            ds.Tables["SLB_TB_SBCORPBASEINFO"].Rows.Add(dr);
            dr = ds.Tables["SLB_TB_SQFIRSTMANORG"].NewRow();
            dr["ManOrgName"] = "浙江省住房和城乡建设厅";
            ds.Tables["SLB_TB_SQFIRSTMANORG"].Rows.Add(dr);
            // The saved application is read back by its number. An empty YTH_aptitude table is
            // added to it before it goes to the check save alongside the collection-table DataSet.
            DataSet dsApplication = new AptitudeManagerClass().ReadAptitudeDataSet(strID, out strErrMsg);
            dsApplication.Tables.Add("YTH_aptitude");
            // The application number is passed as both of the first two arguments. Later tests
            // find the collection-table row in SLB_TB_CORPSQINFO by UpFileNum equal to that
            // number.
            Assert.True(slb.SaveAptitudeUpload_CheckAptitude(strID, strID, "001", ds, dsApplication, out strErrMsg), strErrMsg);
        }

        [Fact]
        public void ApplicationIsSavedAndSentBehindTheRegistrationCheck()
        {
            Session.Fresh();
            string strErrMsg;
            string strID = SaveApplication();
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // Reading back by the new number gives exactly one tbAptitude row, so the save stored
            // the record under the number it returned.
            Assert.Single(aptitude.ReadAptitudeDataSet(strID, out strErrMsg).Tables["tbAptitude"].Rows);
            // The registration-code check refuses (its algorithm is not here): a real run stops.
            Assert.False(aptitude.TestAptitudeIsUpload(strID, "0", DateTime.Now.ToString("yyyy-MM-dd"), 0, out strErrMsg));
            Assert.Equal("请确认企业组织机构代码、注册号、全国唯一编码输入正确！", strErrMsg);
            // The network send goes to the acceptance office first: not without its collection table.
            QEIDownLoadDataState state = Session.NewState();
            // With no collection table the send returns false. The state's rich-text box ends with
            // the two failure lines the logic appended, each followed by CRLF.
            Assert.False(aptitude.ReadAptitudeDataSetForUpload(1, Path.GetTempPath(), strID, "0", 0, 0, "", state));
            Assert.EndsWith("暂无资质证书申报数据，请重新生成！\r\n发送采集表到受理办失败！\r\n", state.UpdateRichTextBox.Text);

            // Once the collection table is saved, its company base-info row is in the database
            // with the registered address it was given.
            SaveCollectionTable(strID);
            DataSet saved = new DataSet();
            Session.Fill(saved, "SLB_TB_SBCORPBASEINFO", "select regaddr from SLB_TB_SBCORPBASEINFO");
            Assert.Equal("浙江省杭州市示例路1号", saved.Tables["SLB_TB_SBCORPBASEINFO"].Rows[0]["regaddr"]);
            // SendBoth is handed the upload as a lambda over send type, folder and state, and
            // supplies those values itself. Afterwards SendType reports the record's stored send
            // type as 网络发送.
            Session.SendBoth((iSendType, strDir, sendState) => aptitude.ReadAptitudeDataSetForUpload(iSendType, strDir, strID, "0", 0, 0, "", sendState));
            Assert.Equal("网络发送", Session.SendType(strID));
        }

        [Fact]
        public void SendingOneCollectionTableKeepsTheOtherApplicationsAcceptDate()
        {
            Session.Fresh();
            // Two applications, each with its own collection table, so each has a
            // SLB_TB_CORPSQINFO row of its own.
            string strFirst = SaveApplication(), strSecond = SaveApplication();
            SaveCollectionTable(strFirst);
            SaveCollectionTable(strSecond);
            QEIDownLoadDataState state = Session.NewState();
            // Only the first application is sent. The log text is the assert message, so a failure
            // shows what the logic reported.
            Assert.True(new AptitudeManagerClass_SLB().ReadAptitudeDataSetFor_Upload(1, Path.GetTempPath(), strFirst, "0", 1, null, state), state.UpdateRichTextBox.Text);
            DataSet ds = new DataSet();
            // long.Parse turns the second application's number into a numeric literal in the
            // filter. It throws if the number is not numeric.
            Session.Fill(ds, "SLB_TB_CORPSQINFO", "select AcceptDate from SLB_TB_CORPSQINFO where UpFileNum=" + long.Parse(strSecond));
            // The second application's accept date must still read as today after the first one is
            // sent.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(ds.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"]));
        }

        [Fact]
        public void CollectionTableWhoseBarCodeTheOfficeDoesNotKnowIsReportedAsNotSent()
        {
            Session.Fresh();
            string strID = SaveApplication();
            SaveCollectionTable(strID);
            // The application holds a bar code that the acceptance office did not issue.
            Session.Execute("update SLB_TB_CORPSQINFO set SQBarCode='SLB332000010100001' where UpFileNum=" + long.Parse(strID));
            QEIDownLoadDataState state = Session.NewState();
            // The upload returns false, and the log contains the office's bar-code-not-found
            // message.
            Assert.False(new AptitudeManagerClass_SLB().ReadAptitudeDataSetFor_Upload(1, Path.GetTempPath(), strID, "0", 1, null, state));
            Assert.Contains("发送受理办资质证书申报数据报错：条形码不存在！", state.UpdateRichTextBox.Text);
        }

        [Fact]
        public void ProjectsOfAnApplicationAreNumberedInTheirOrder()
        {
            Session.Fresh();
            string strErrMsg;
            string strID = SaveApplication("市民中心", "体育馆", "图书馆");
            DataTable projects = new AptitudeManagerClass().ReadAptitudeDataSet(strID, out strErrMsg).Tables["tbAptitudeProject"];
            // For each name, Select finds its project row and takes its SortNum. The expected
            // array pairs the first name with "1", so the numbers follow the order in which the
            // rows were added.
            Assert.Equal(new[] { "1", "2", "3" }, new[] { "市民中心", "体育馆", "图书馆" }.Select(strName => projects.Select("opName='" + strName + "'")[0]["SortNum"].ToString()));
        }

        [Fact]
        public void YTHApplicationSavedAgainKeepsItsFinanceAndPrints()
        {
            Session.Fresh();
            string strErrMsg, strBarCode;
            bool isSend;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            string strID = SaveIntegratedApplication();
            // A hand-built finance table with only the two columns this test needs, holding one
            // row for the saved number.
            DataTable finance = new DataTable();
            finance.Columns.Add("AptitudeNum");
            finance.Columns.Add("RegPrin");
            finance.Rows.Add(strID, "500");
            // The finance save returns 1 here. Its bar-code output is not checked.
            Assert.Equal(1, aptitude.SaveYTH_AptitudeFinance(strID, finance, out strBarCode));

            // Saved again, the record takes a new number; its finance goes with it.
            string strOldID = strID;
            // The YTH DataSet is read by the current number and saved straight back. strID is
            // overwritten with the number the second save assigns.
            Assert.True(aptitude.SaveYTHAptitudeUpload(ref strID, "一体化资质申请", "", aptitude.ReadYTHAptitudeDataSet(strID, out strErrMsg), out strErrMsg), strErrMsg);
            Assert.NotEqual(strOldID, strID);
            DataSet saved = new DataSet();
            // The finance row is looked up under the new number. Finding RegPrin "500" there means
            // it moved with the record.
            Session.Fill(saved, "YTH_AptitudeFinance", "select RegPrin from YTH_AptitudeFinance where AptitudeNum=" + long.Parse(strID));
            Assert.Equal("500", saved.Tables["YTH_AptitudeFinance"].Rows[0]["RegPrin"]);

            // The print read also reports isSend, which this test does not check. Each of the two
            // tables asserted holds one row.
            DataSet print = aptitude.ReadYTHAptitudeShowDataSet_Print(strID, out isSend, out strErrMsg);
            Assert.True(print != null, strErrMsg);
            Assert.Single(print.Tables["YTH_Aptitude"].Rows);
            Assert.Single(print.Tables["YTH_AptitudeBasicInfo"].Rows);
        }

        [Fact]
        public void IntegratedCertificateAlterationListsTheIntegratedApplications()
        {
            Session.Fresh();
            string strErrMsg;
            string strID = SaveIntegratedApplication();

            // The change form of kind 36 (integrated) offers the integrated application. Its area
            // dictionaries come from this database, not from an earlier run's cache.
            foreach (string strName in new[] { "TB_AREADEPT", "TB_ORGDIC" })
                File.Delete(Path.Combine(System.Windows.Forms.Application.StartupPath, "Report", strName + ".xml"));
            DataSet alteration = new SLB_CertBianGeng().SLB_CertBianGeng_ReadAptitudeDataSet("36", out strErrMsg);
            Assert.True(alteration != null, strErrMsg);
            // Exactly one upload row is offered, and its UpFileNum is the integrated application's
            // number.
            Assert.Single(alteration.Tables["tbUpfile"].Rows);
            Assert.Equal(strID, alteration.Tables["tbUpfile"].Rows[0]["UpFileNum"].ToString());
        }

        [Fact]
        public void CertificateAlterationSavedAgainOrDeletedKeepsTheOtherApplicationsContent()
        {
            Session.Fresh();
            string strErrMsg;
            SLB_CertBianGeng alteration = new SLB_CertBianGeng();
            // Two alteration applications of the same qualification type, each with one held
            // qualification and its content.
            Func<string> save = () =>
            {
                DataSet ds = alteration.SLB_CertBianGeng_ReadUpdateInfoDataSet("-1", out strErrMsg);
                Assert.True(ds != null, strErrMsg);
                DataRow dr = ds.Tables["SLB_TB_CORPSQINFO"].NewRow();
                dr["SQType"] = "30";
                dr["Zzlx"] = "1";
                dr["CorpName"] = "示例勘察设计院";
                ds.Tables["SLB_TB_CORPSQINFO"].Rows.Add(dr);
                dr = ds.Tables["SLB_tbCorpAptitudeInfo"].NewRow();
                // A fresh GUID per call. SQGUID below points the content row at this info row, so
                // each application's content is tied to its own held qualification.
                dr["Row_GUID"] = Guid.NewGuid().ToString();
                dr["zzlx"] = "1";
                dr["Aptitudecontent"] = "工程勘察专业类岩土工程甲级";
                ds.Tables["SLB_tbCorpAptitudeInfo"].Rows.Add(dr);
                DataRow content = ds.Tables["SLB_tbCorpAptitudeContent"].NewRow();
                content["SQGUID"] = dr["Row_GUID"];
                content["zzlx"] = "1";
                ds.Tables["SLB_tbCorpAptitudeContent"].Rows.Add(content);
                string strNum = "";
                // An empty strNum makes each call create a new application, and the lambda returns
                // its number.
                Assert.True(alteration.SaveAptitudeUpload_CheckAptitude(ref strNum, "资质证书变更", "1", ds, out strErrMsg), strErrMsg);
                return strNum;
            };
            string strFirst = save(), strSecond = save();

            // The first is opened and saved again, then deleted: the second's content stays.
            DataSet first = alteration.SLB_CertBianGeng_ReadUpdateInfoDataSet(strFirst, out strErrMsg);
            // Saved again from its own read-back. Through ref, strFirst then holds whatever number
            // the save leaves.
            Assert.True(alteration.SaveAptitudeUpload_CheckAptitude(ref strFirst, "资质证书变更", "1", first, out strErrMsg), strErrMsg);
            // After the re-save the first application still has one content row, not two, and the
            // second application's content is untouched.
            Assert.Single(alteration.SLB_CertBianGeng_ReadUpdateInfoDataSet(strFirst, out strErrMsg).Tables["SLB_tbCorpAptitudeContent"].Rows);
            Assert.Single(alteration.SLB_CertBianGeng_ReadUpdateInfoDataSet(strSecond, out strErrMsg).Tables["SLB_tbCorpAptitudeContent"].Rows);
            // Deleting the first application must leave the second one's content row in place.
            Assert.True(alteration.DeleteAptitudeUpload_CheckAptitude(strFirst, "1", out strErrMsg), strErrMsg);
            Assert.Single(alteration.SLB_CertBianGeng_ReadUpdateInfoDataSet(strSecond, out strErrMsg).Tables["SLB_tbCorpAptitudeContent"].Rows);
        }

        [Fact]
        public void AttachmentIsUploadedAndReadBack()
        {
            // The UserInfo returned by Fresh supplies the company code the attachment upload is
            // keyed by.
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            AptitudeAttachManage attach = new AptitudeAttachManage();
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("tbAptitudeAttachment");
            dt.Columns.Add("Guid");
            dt.Columns.Add("AttachName");
            // The attachment table has columns but no row for GUID g1 yet. The upload throws a
            // plain Exception whose message is checked exactly; Assert.Throws also demands that
            // exact type.
            Assert.Equal("上传附件为空", Assert.Throws<Exception>(() => attach.UpLoadOneAptitudeAttach(userInfo.FullCorpCode, "7", "g1", ds, new byte[] { 1 }, out strErrMsg)).Message);
            dt.Rows.Add("g1", "营业执照");
            // Once the row for g1 exists, the upload stores the three bytes. The reads below
            // return them by GUID and list the name under qualification "7".
            Assert.True(attach.UpLoadOneAptitudeAttach(userInfo.FullCorpCode, "7", "g1", ds, new byte[] { 1, 2, 3 }, out strErrMsg), strErrMsg);
            Assert.Equal(new byte[] { 1, 2, 3 }, attach.ReadAptitudeAttachDetails("", "g1"));
            Assert.Equal("营业执照", attach.ReadAptitudeAttachDataSet("", "7").Tables[0].Rows[0]["AttachName"]);

            // A statement material with its file, deleted together with the file.
            CsclManagerClass cscl = new CsclManagerClass();
            // One GUID identifies the statement record and the other its file. PublicGuid below
            // links the file row to the record.
            string strGuid = Guid.NewGuid().ToString(), strFileGuid = Guid.NewGuid().ToString();
            DataSet cs = cscl.GetCsclDataSet(strGuid, out strErrMsg);
            Assert.True(cs != null, strErrMsg);
            DataRow main = cs.Tables["PublicityResult"].NewRow();
            main["Guid"] = strGuid;
            cs.Tables["PublicityResult"].Rows.Add(main);
            DataRow file = cs.Tables["AttachmentFile"].NewRow();
            file["GUID"] = strFileGuid;
            file["PublicGuid"] = strGuid;
            file["FileName"] = "陈述材料.pdf";
            cs.Tables["AttachmentFile"].Rows.Add(file);
            // SaveAll takes the message by ref, so it must be assigned before the call.
            strErrMsg = "";
            Assert.True(cscl.SaveAll(cs, 1, ref strErrMsg), strErrMsg);
            Assert.Equal("陈述材料.pdf", cscl.GetCsclDataSet(strGuid, out strErrMsg).Tables["AttachmentFile"].Rows[0]["FileName"]);
            // The file is named by the file GUID inside a folder of its own, and that folder is
            // handed to DelCsInfo.
            string strDir = Path.Combine(Path.GetTempPath(), "epdm-cs-" + strGuid);
            Directory.CreateDirectory(strDir);
            File.WriteAllBytes(Path.Combine(strDir, strFileGuid), new byte[] { 1 });
            cscl.DelCsInfo(strGuid, strDir, ref strErrMsg);
            // DelCsInfo reports through a ref message. An empty message and the missing file show
            // the delete succeeded.
            Assert.Equal("", strErrMsg);
            Assert.False(File.Exists(Path.Combine(strDir, strFileGuid)));
            // Directory.Delete without recursion throws if anything is left, so this also checks
            // that the folder held nothing else.
            Directory.Delete(strDir);
        }

        [Fact]
        public void PersonsPhotoSavedForASecondQualificationKeepsTheFirstOnesFile()
        {
            Session.Fresh();
            string strErrMsg, strLeng;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("tbUserImage");
            foreach (string strName in new[] { "ImageType", "ImgIndex", "UserName", "IdCard" })
                dt.Columns.Add(strName);
            // UserImage is typed byte[] so the table can hold the serialized image.
            dt.Columns.Add("UserImage", typeof(byte[]));
            // The ID card photo as the form hands it over: the serialized image.
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new Bitmap(8, 8));
            // The row's type, index, name and ID card match the arguments given to
            // UpdateAptitudeUserImage below.
            dt.Rows.Add("1", "1", "钱七", "330106198502020017", ms.ToArray());
            string strDir = Path.Combine(Path.GetTempPath(), "epdm-photo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            try
            {
                // The same person's photo is saved for qualifications "7" and "8" into the same
                // folder.
                foreach (string strAptitudeNum in new[] { "7", "8" })
                    Assert.True(aptitude.UpdateAptitudeUserImage(ds, "1", "钱七", "330106198502020017", strAptitudeNum, strDir, out strLeng, out strErrMsg), strErrMsg);
                DataSet links = new DataSet();
                // Two link rows must exist, and each row's Guid must name a file still in the
                // folder. So the second save did not remove the file the first one wrote.
                Session.Fill(links, "tbAptitudeAttachFile", "select Aptitudenum, Guid from tbAptitudeAttachFile");
                Assert.Equal(2, links.Tables["tbAptitudeAttachFile"].Rows.Count);
                foreach (DataRow link in links.Tables["tbAptitudeAttachFile"].Rows)
                    Assert.True(File.Exists(Path.Combine(strDir, link["Guid"].ToString())), "资质 " + link["Aptitudenum"]);
            }
            finally
            {
                // Deleted recursively in finally, so the photo files go even when an assert fails.
                Directory.Delete(strDir, true);
            }
        }
    }

    /// <summary>Company and staff filed with the provincial platform and downloaded from it.</summary>
    [Collection("platform")]
    public class DownloadTests
    {
        [Fact]
        public void CompanyAndStaffAreDownloadedFromTheProvincialPlatform()
        {
            Session.Fresh();
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // The company's filing (module 44): its contact and the staff chosen for it.
            CorpBasicInfoClass corp = new CorpBasicInfoClass();
            DataSet ds = corp.ReadCorpBasicInfoDataSet(out strErrMsg);
            // The filing carries a changed contact, and the check after the download expects that
            // same value back.
            ds.Tables["tbCorpBasicInfo"].Rows[0]["LinkMan"] = "赵六";
            Assert.True(corp.UpdateCorpBasicInfo(ds, out strErrMsg), strErrMsg);
            string strUserNum = Session.AddStaff("钱七", "330106198502020017", "1");
            // The staff member added here is marked for the backup, and that number is passed to
            // the module-44 upload.
            Assert.True(aptitude.UpdateDataBackupUserInfo(strUserNum, out strErrMsg), strErrMsg);
            Session.SendBoth((iSendType, strDir, state) => aptitude.ReadDataBackupDataSetForUpload("44", "", strUserNum, "", "", iSendType, strDir, "", false, state));

            // A new installation downloads what was filed, and the registered people of the register.
            Session.Fresh();
            // Basic info comes back from the platform, and the contact set before the send reads
            // back unchanged.
            Assert.True(aptitude.DownLoadCorpBasicInfo(out strErrMsg), strErrMsg);
            Assert.Equal("赵六", corp.ReadCorpBasicInfoDataSet(out strErrMsg).Tables["tbCorpBasicInfo"].Rows[0]["LinkMan"]);
            QEIDownLoadDataState download = Session.NewState();
            // The staff download is given a state object, and the test waits on it with
            // Session.Await before going on.
            Assert.True(aptitude.DownLoadStaffInfo(download, out strErrMsg), strErrMsg);
            Session.Await(download);
            string strDownNum;
            Assert.True(aptitude.DownLoadCorpCaseUserInfo("钱七", "330106198502020017", "1", out strDownNum, out strErrMsg), strErrMsg);
            Assert.Equal("", strErrMsg);
            download = Session.NewState();
            Assert.True(aptitude.DownLoadZJCorpRegUserInfo(download, out strErrMsg), strErrMsg);
            Session.Await(download);
            DataTable staff = new UserBasicInfoClass().ReadUserInfo(out strErrMsg);
            Assert.True(staff != null, strErrMsg);
            Assert.Equal(strDownNum, staff.Select("IDCard='330106198502020017'")[0]["UserNum"].ToString());
            // This person and registration number come from the registered-people download, not
            // from anything filed in this test.
            Assert.Equal("李工", staff.Select("IDCard='370102198001011234'")[0]["UserName"]);
            Assert.Equal("3701001", new UserBasicInfoClass().ReadUserRegInfo(out strErrMsg).Select("IDCard='370102198001011234'")[0]["RegCertNum"]);

            // The service returns an ArrayList. Element 0 is 1, and element 2 is a DataSet whose
            // ZJ_DownRegUserDetail rows give the certificate numbers.
            ArrayList regUsers = EIReceiveServiceLogic.GetZJCorpRegUserInfo("12345678-9");
            Assert.Equal(1, regUsers[0]);
            Assert.Equal("3701001", ((DataSet)regUsers[2]).Tables["ZJ_DownRegUserDetail"].Rows[0]["CertNum"]);
        }
    }
}
