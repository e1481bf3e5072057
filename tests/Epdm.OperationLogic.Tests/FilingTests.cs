/*
 * Covers out-of-province filings and the checks sent to the authority. Each test saves a record
 * with an empty ID, so its manager class assigns a new number. The test then sends it, reads it
 * back or queries the database to see the effect. AnsweringYes stands in for a user who answers
 * Yes to a modal message box during a save. AddTwoRegisteredEngineersOneExpired seeds the staff
 * that the list tests filter. The NeiMeng tests answer an overwrite question inline, and one of
 * them points the platform address at a port where nothing listens.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>
    /// Records saved and sent to the authority, behind the licence check (the Read…ForUpload
    /// methods are called directly): out-of-province filing (NeiMeng's duplicate check too, the
    /// out-of-BeiJing application) and certificate, data backup, dynamic check, supervise
    /// check (and its GH variant, read and saved).
    /// </summary>
    [Collection("epdmdb")]
    public class FilingTests
    {
        [Fact]
        public void AnHuiFilingIsSavedAndSent()
        {
            Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass outPro = new OutProRecordManagerClass();
            DataSet ds = outPro.ReadAnHuiDingQiRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["AH_DQCorpBasicInfo"].NewRow();
            dr["CorpName"] = "示例勘察设计院";
            dr["CaseYear"] = "2026";
            ds.Tables["AH_DQCorpBasicInfo"].Rows.Add(dr);
            string strID = "";
            // Saved with its year and city, then sent by the same number. SendType must report
            // 网络发送.
            Assert.True(outPro.SaveAnHuiDingQiRecordData(ref strID, "安徽定期备案", "2026", "合肥市", ds, out strErrMsg), strErrMsg);
            Session.SendBoth((iSendType, strDir, state) => new AptitudeManagerClass().ReadAnHuiDingQiDataSetForUpload(iSendType, strDir, strID, state));
            Assert.Equal("网络发送", Session.SendType(strID));
        }

        [Fact]
        public void AnHuiSingleFilingSavedAgainAfterAFailedSaveIsListed()
        {
            Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass outPro = new OutProRecordManagerClass();
            DataSet ds = outPro.ReadAnHuiDanXiangRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["AH_SingleCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["AH_SingleCorpBasicInfo"].Rows.Add(corp);
            // Saved before its project is entered: the save fails and is rolled back.
            string strID = "";
            // The save fails while no project row exists. strID stays empty, so the next save
            // still creates a new record.
            Assert.False(outPro.SaveAnHuiDanXiangRecordData(ref strID, "安徽单项备案", "合肥市", ds, out strErrMsg));
            Assert.Equal("", strID);
            DataRow project = ds.Tables["AH_SingleBranchProject"].NewRow();
            project["OpName"] = "合肥示例住宅勘察";
            ds.Tables["AH_SingleBranchProject"].Rows.Add(project);
            // With a project row added, the same DataSet saves, and exactly one tbUpFile row
            // carries the number it was given.
            Assert.True(outPro.SaveAnHuiDanXiangRecordData(ref strID, "安徽单项备案", "合肥市", ds, out strErrMsg), strErrMsg);
            DataSet listed = new DataSet();
            Session.Fill(listed, "tbUpFile", "select UpFileName from tbUpFile where UpFileNum=" + long.Parse(strID));
            Assert.Equal(1, listed.Tables["tbUpFile"].Rows.Count);
        }

        [Fact]
        public void HeNanSingleProjectIsSavedAndSentToItsPlatform()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg, strOpName, strRegNumber;
            OutProRecordManagerClass outPro = new OutProRecordManagerClass();
            DataSet ds = outPro.ReadHeNanSingleDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["HN_SingleProject"].NewRow();
            dr["OpName"] = "郑州示例办公楼勘察";
            ds.Tables["HN_SingleProject"].Rows.Add(dr);
            string strID = "";
            Assert.True(outPro.SaveHeNanSingleData(ref strID, "河南单项备案", "郑州市", "410100", ds, out strErrMsg), strErrMsg);
            // The HeNan manager comes from its CreateInstance factory, not from a constructor.
            OutProRecordManagerClass_HeNan henan = OutProRecordManagerClass_HeNan.CreateInstance();
            // Three steps in order. Package the project as bytes with its name, send those bytes
            // to the platform for a registration number, then store that number against the local
            // record.
            byte[] buf = henan.GetUploadSingleProjectDataSet(strID, out strOpName, out strErrMsg);
            Assert.True(buf != null, strErrMsg);
            Assert.Equal("郑州示例办公楼勘察", strOpName);
            Assert.True(henan.SaveHNSingleData(userInfo.FullCorpCode, "", strOpName, buf, out strRegNumber, out strErrMsg), strErrMsg);
            Assert.NotEqual("", strRegNumber);
            Assert.True(henan.UpdateSingleProjectUploadStatus(strID, strRegNumber, out strErrMsg), strErrMsg);
        }

        [Fact]
        public void HeNanDeclarationOfTypeFourIsSaved()
        {
            Session.Fresh();
            string strErrMsg;
            string strUserNum = Session.AddStaff("郑工", "410102198003030015", "1");
            DataSet staff = new DataSet();
            // The staff row is read with the columns the declaration save takes. Select() with no
            // filter hands over all of its rows.
            Session.Fill(staff, "tbUserInfo", "select UserNum,UserName,IdTypeNum,IDCard,DepartNum from tbUserInfo where UserNum=" + long.Parse(strUserNum));
            OutProRecordManagerClass_HeNan henan = OutProRecordManagerClass_HeNan.CreateInstance();
            // Saved under declaration type 4. The row then appears in HN_DeclareTechUser with
            // DeclareType '4'.
            Assert.True(henan.SaveDeclareUserInfo(4, 1, staff.Tables["tbUserInfo"].Select(), out strErrMsg), strErrMsg);
            DataSet declared = new DataSet();
            Session.Fill(declared, "HN_DeclareTechUser", "select UserName from HN_DeclareTechUser where DeclareType='4'");
            Assert.Equal("郑工", declared.Tables["HN_DeclareTechUser"].Rows[0]["UserName"]);
        }

        [Fact]
        public void GanSuSingleProjectIsSavedReportedAndSent()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            // The filing form's choice: the registered people are told by SMS.
            userInfo.KeyList["GanSuSingle"] = "2";
            OutProRecordManagerClass_GanSu ganSu = new OutProRecordManagerClass_GanSu();
            DataSet ds = ganSu.ReadGanSuDanXiangRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["GS_SingleCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["GS_SingleCorpBasicInfo"].Rows.Add(corp);
            DataRow project = ds.Tables["GS_SingleBranchProject"].NewRow();
            project["OpName"] = "兰州示例住宅勘察";
            project["PrjPhaseNum"] = "001";
            ds.Tables["GS_SingleBranchProject"].Rows.Add(project);
            string strID = "";
            // The GanSuSingle choice set above is in KeyList before this save runs.
            Assert.True(ganSu.SaveGanSuDanXiangRecordData(ref strID, "甘肃单项备案", "兰州市", ds, out strErrMsg), strErrMsg);
            Session.SendBoth((iSendType, strDir, state) => new AptitudeManagerClass().ReadGanSuDanXiangDataSetForUpload(iSendType, strDir, strID, state));
            Assert.Equal("网络发送", Session.SendType(strID));
        }

        /// <summary>Runs a save that asks Yes/No, answering Yes as the user does.</summary>
        private static int AnsweringYes(Func<int> save)
        {
            // A Windows Forms timer raises Tick through the thread's message loop. So it keeps
            // ticking while save() sits in a modal dialog's loop on the same thread.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Looks for a visible modal form whose type name is MessageBoxForm. Setting
                    // DialogResult on a modal form closes it, which stands for the Yes click.
                    foreach (Form form in Application.OpenForms)
                        if (form.Modal && form.Visible && form.GetType().Name == "MessageBoxForm")
                            form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = DialogResult.Yes; });
                };
                // Started before save() so it is already ticking when the dialog opens. The using
                // block disposes it once save() returns.
                timer.Start();
                return save();
            }
        }

        [Fact]
        public void GanSuPeriodicFilingSavedAgainKeepsOneCopyOfItsScans()
        {
            Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass_GanSu ganSu = new OutProRecordManagerClass_GanSu();
            DataSet ds = ganSu.ReadGanSuDingQiRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["GS_DQCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["GS_DQCorpBasicInfo"].Rows.Add(corp);
            // One scan row, which the DataSet read back for the second save still holds.
            DataRow scan = ds.Tables["GS_DQBranchScan"].NewRow();
            scan["ScanTypeNum"] = "1";
            ds.Tables["GS_DQBranchScan"].Rows.Add(scan);
            string strID = "";
            Assert.True(ganSu.SaveGanSuDingQiRecordData(ref strID, "2025", "甘肃定期备案", "兰州市", ds, out strErrMsg), strErrMsg);
            // Saved again from its own read-back. Afterwards the whole scan table must hold a
            // single row with this record's number.
            Assert.True(ganSu.SaveGanSuDingQiRecordData(ref strID, "2025", "甘肃定期备案", "兰州市", ganSu.ReadGanSuDingQiRecordDataSet(strID, out strErrMsg), out strErrMsg), strErrMsg);
            DataSet saved = new DataSet();
            Session.Fill(saved, "GS_DQBranchScan", "select RecordNum from GS_DQBranchScan");
            Assert.Single(saved.Tables["GS_DQBranchScan"].Rows);
            Assert.Equal(strID, saved.Tables["GS_DQBranchScan"].Rows[0]["RecordNum"].ToString());
        }

        [Fact]
        public void GanSuSingleCorpInfoChangedAfterSendingKeepsItsNewBarCode()
        {
            Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass_GanSu ganSu = new OutProRecordManagerClass_GanSu();
            DataSet ds = ganSu.ReadGanSuDanXiangRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["GS_SingleCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["GS_SingleCorpBasicInfo"].Rows.Add(corp);
            DataRow project = ds.Tables["GS_SingleBranchProject"].NewRow();
            project["OpName"] = "兰州示例住宅勘察";
            ds.Tables["GS_SingleBranchProject"].Rows.Add(project);
            string strID = "";
            Assert.True(ganSu.SaveGanSuDanXiangRecordData(ref strID, "甘肃单项备案", "兰州市", ds, out strErrMsg), strErrMsg);
            // Marks the record as sent over the network. The corp-info save then asks its Yes/No
            // question.
            Assert.True(new AptitudeManagerClass().SaveAptitudeDataSetForUploadStatus(strID, "网络发送", out strErrMsg), strErrMsg);
            DataTable dt = ganSu.ReadGanSuDanXiangRecordDataSet(strID, out strErrMsg).Tables["GS_SingleCorpBasicInfo"];
            dt.Rows[0]["LinkMan"] = "王工";
            // The filing was sent: the user answers Yes to saving the change, which needs a new send.
            string strBarCode = "";
            // The save returns the number of rows saved, 1 here, and gives a new bar code through
            // out. The read-back must show both the changed contact and that bar code.
            int nSaved = AnsweringYes(() => ganSu.SaveDanXiang_GS_SingleCorpBasicInfo(strID, dt, out strBarCode));
            Assert.Equal(1, nSaved);
            Assert.NotEqual("", strBarCode);
            DataRow saved = ganSu.ReadGanSuDanXiangRecordDataSet(strID, out strErrMsg).Tables["GS_SingleCorpBasicInfo"].Rows[0];
            Assert.Equal("王工", saved["LinkMan"]);
            Assert.Equal(strBarCode, saved["BarCode"]);
        }

        [Fact]
        public void BeiJingSingleCorpInfoChangedAfterSendingKeepsItsNewBarCode()
        {
            Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass_NeiMeng neiMeng = new OutProRecordManagerClass_NeiMeng();
            DataSet ds = neiMeng.ReadBeiJingSingleRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["BJ_SingleCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["BJ_SingleCorpBasicInfo"].Rows.Add(corp);
            string strID = "";
            Assert.True(neiMeng.SaveBeiJingSingleRecordData(ref strID, "北京单项备案", ds, out strErrMsg), strErrMsg);
            Assert.True(new AptitudeManagerClass().SaveAptitudeDataSetForUploadStatus(strID, "网络发送", out strErrMsg), strErrMsg);
            DataTable dt = neiMeng.ReadBeiJingSingleRecordDataSet(strID, out strErrMsg).Tables["BJ_SingleCorpBasicInfo"];
            dt.Rows[0]["LinkMan"] = "王工";
            // The filing was sent: the user answers Yes to saving the change, which needs a new send.
            string strBarCode = "";
            // The same flow as the GanSu test above, through the BeiJing single corp-info save.
            int nSaved = AnsweringYes(() => neiMeng.Save_BJ_SingleCorpBasicInfo(strID, dt, out strBarCode));
            Assert.Equal(1, nSaved);
            Assert.NotEqual("", strBarCode);
            DataRow saved = neiMeng.ReadBeiJingSingleRecordDataSet(strID, out strErrMsg).Tables["BJ_SingleCorpBasicInfo"].Rows[0];
            Assert.Equal("王工", saved["LinkMan"]);
            Assert.Equal(strBarCode, saved["BarCode"]);
        }

        /// <summary>
        /// Two engineers with no title, each qualified only by a registration: 冯工's expired last year, 陈工's runs a year more.
        /// </summary>
        private static void AddTwoRegisteredEngineersOneExpired()
        {
            // Calls Session.Fresh itself, so the two tests that use it start without one of their
            // own.
            Session.Fresh();
            string strErrMsg;
            foreach (string strName in new[] { "冯工", "陈工" })
            {
                UserBasicInfoClass staff = new UserBasicInfoClass();
                // AddStaff returns the new staff number, and the details are read by it. The two
                // names get different ID cards.
                DataSet ds = staff.ReadUserInfoDetails(Session.AddStaff(strName, strName == "冯工" ? "330102198707070079" : "330102198808080085", "1"), out strErrMsg);
                DataRow dr = ds.Tables["tbUserInfo"].Rows[0];
                dr["TechTitleNum"] = DBNull.Value;
                dr["NowSpecialityBDate"] = new DateTime(2020, 1, 1);
                DataRow reg = ds.Tables["tbRegThing"].NewRow();
                reg["RegEngineerTypeNum"] = "011";
                // One year before today for the first name and one year after for the second. So
                // only the second registration is still valid.
                reg["AvailabilityDate"] = strName == "冯工" ? DateTime.Today.AddYears(-1) : DateTime.Today.AddYears(1);
                ds.Tables["tbRegThing"].Rows.Add(reg);
                // Saved with both the staff row and the DataSet that holds the new tbRegThing row.
                Assert.True(staff.SaveUserInfo(dr, ds, out strErrMsg), strErrMsg);
            }
        }

        [Fact]
        public void BeiJingStaffListLeavesOutARegistrantWhoseRegistrationHasExpired()
        {
            AddTwoRegisteredEngineersOneExpired();
            string strErrMsg;
            DataSet listed = new OutProRecordManagerClass_NeiMeng().ReadBJCorpUserInfoDataSet(out strErrMsg);
            Assert.True(listed != null, strErrMsg);
            DataRowCollection rows = listed.Tables["tbUserInfo1"].Rows;
            // Only the engineer whose registration is still valid is listed.
            Assert.Single(rows);
            Assert.Equal("陈工", rows[0]["UserName"]);
        }

        [Fact]
        public void GanSuAndDefaultStaffListsLeaveOutARegistrantWhoseRegistrationHasExpired()
        {
            AddTwoRegisteredEngineersOneExpired();
            string strErrMsg;
            DataSet listed = new OutProRecordManagerClass_GanSu().ReadBJCorpUserInfoDataSet(out strErrMsg);
            Assert.True(listed != null, strErrMsg);
            // Assert.Single returns the one row, so its name can be checked in the same line. The
            // three list reads below share one seeding.
            Assert.Equal("陈工", Assert.Single(listed.Tables["tbUserInfo1"].Select())["UserName"]);
            listed = new OutProRecordManagerClass_GanSu().ReadCorpUserInfoDataSet_XinJiang(out strErrMsg);
            Assert.True(listed != null, strErrMsg);
            Assert.Equal("陈工", Assert.Single(listed.Tables["tbUserInfo1"].Select())["UserName"]);
            listed = new OutProRecordManagerClass().ReadCorpUserInfoDataSet(out strErrMsg);
            Assert.True(listed != null, strErrMsg);
            Assert.Equal("陈工", Assert.Single(listed.Tables["tbUserInfo1"].Select())["UserName"]);
        }

        [Fact]
        public void NeiMengSingleProjectSentAgainOverwritesTheCopyAwaitingReview()
        {
            Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass_NeiMeng neiMeng = new OutProRecordManagerClass_NeiMeng();
            DataSet ds = neiMeng.ReadNeiMeng_SingleRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["NM_SingleCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["NM_SingleCorpBasicInfo"].Rows.Add(corp);
            DataRow project = ds.Tables["NM_SingleProject"].NewRow();
            project["OpName"] = "呼和浩特示例住宅勘察";
            // The type and city number are set on the project row; the project is later looked up
            // by name with "1" among the arguments.
            project["ProZZType"] = "1";
            project["CityNum"] = "150600";
            ds.Tables["NM_SingleProject"].Rows.Add(project);
            string strID = "";
            Assert.True(neiMeng.SaveNeiMengDanXiangRecordData(ref strID, "内蒙单项备案", "", ds, out strErrMsg), strErrMsg);
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            Session.SendBoth((iSendType, strDir, state) => aptitude.ReadNeiMengDanXiangDataSetForUpload(iSendType, strDir, strID, state));
            DataTable held = neiMeng.GetNMOutAdvice("示例勘察设计院", "呼和浩特示例住宅勘察", "1", "%%", out strErrMsg).Tables["NM_SingleCorpBasicInfo"];
            // After the first send the record is held with CaseStatusNum "1".
            Assert.Equal("1", held.Rows[0]["CaseStatusNum"]);
            // Sent again while the authority has not looked at it: the user answers Yes to overwriting.
            string strAsked = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.Modal && form.Visible && form.GetType().Name == "MessageBoxForm" && strAsked == null)
                        {
                            strAsked = form.Text;
                            form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = DialogResult.Yes; });
                        }
                };
                timer.Start();
                QEIDownLoadDataState again = Session.NewState();
                // Sent again with send type 1 and an empty folder. The log is the assert message.
                Assert.True(aptitude.ReadNeiMengDanXiangDataSetForUpload(1, "", strID, again), again.UpdateRichTextBox.Text);
                Session.Await(again);
            }
            // The dialog answered was the one titled 确认.
            Assert.Equal("确认", strAsked);
            DataTable now = neiMeng.GetNMOutAdvice("示例勘察设计院", "呼和浩特示例住宅勘察", "1", "%%", out strErrMsg).Tables["NM_SingleCorpBasicInfo"];
            Assert.Equal(1, now.Rows.Count);
            // The held record is still a single row, but its RecordNum differs from before, so the
            // earlier copy was replaced.
            Assert.NotEqual(held.Rows[0]["RecordNum"], now.Rows[0]["RecordNum"]);
        }

        [Fact]
        public void NeiMengSingleProjectSentWhileItsPlatformIsUnreachableReportsTheFailure()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass_NeiMeng neiMeng = new OutProRecordManagerClass_NeiMeng();
            DataSet ds = neiMeng.ReadNeiMeng_SingleRecordDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow corp = ds.Tables["NM_SingleCorpBasicInfo"].NewRow();
            corp["CorpName"] = "示例勘察设计院";
            ds.Tables["NM_SingleCorpBasicInfo"].Rows.Add(corp);
            DataRow project = ds.Tables["NM_SingleProject"].NewRow();
            project["OpName"] = "包头示例厂房勘察";
            project["ProZZType"] = "1";
            project["CityNum"] = "150200";
            ds.Tables["NM_SingleProject"].Rows.Add(project);
            string strID = "";
            Assert.True(neiMeng.SaveNeiMengDanXiangRecordData(ref strID, "内蒙单项备案", "", ds, out strErrMsg), strErrMsg);
            // Nothing answers at the platform's address, so its duplicate check cannot be asked.
            userInfo.NeiMengServerIP = "http://127.0.0.1:1/EIReceiveService.asmx";
            QEIDownLoadDataState state = Session.NewState();
            // The send returns false, and the log ends with the can't-connect message.
            Assert.False(new AptitudeManagerClass().ReadNeiMengDanXiangDataSetForUpload(1, "", strID, state));
            Assert.EndsWith("无法连接到远程服务器！", state.UpdateRichTextBox.Text);
        }

        [Fact]
        public void NeiMengImageSavedForOneRecordKeepsTheSameImageOfAnotherRecord()
        {
            Session.Fresh();
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            DataTable images = aptitude.ReadAttachFileDataSet_NeiMeng("-1", out strErrMsg).Tables["tbNeiMengImageInfo"];
            // The same person's ID card, the first image of its type, in two filings.
            foreach (int nRecordNum in new[] { 1, 2 })
            {
                // Both rows carry the same person, image type, index and content, and differ only
                // in RecordNum and ImageNum.
                DataRow dr = images.NewRow();
                dr["ImageNum"] = Guid.NewGuid().ToString();
                dr["RecordNum"] = nRecordNum;
                dr["FileName"] = "身份证.jpg";
                dr["UserNum"] = 1;
                dr["UserName"] = "李工";
                dr["AttachBigType"] = "1";
                dr["ImageType"] = "1";
                dr["ImgIndex"] = "1";
                dr["ImageContent"] = new byte[] { 1, 2, 3 };
                dr["CreateDate"] = DateTime.Today;
                images.Rows.Add(dr);
                Assert.True(aptitude.SaveFileInfo(dr, out strErrMsg), strErrMsg);
            }
            // Each record still reads one image, so saving the second did not remove the first
            // record's copy.
            Assert.Single(aptitude.ReadAttachFileDataSet_NeiMeng("1", out strErrMsg).Tables["tbNeiMengImageInfo"].Rows);
            Assert.Single(aptitude.ReadAttachFileDataSet_NeiMeng("2", out strErrMsg).Tables["tbNeiMengImageInfo"].Rows);
        }

        [Fact]
        public void OutOfBeiJingApplicationIsSentOnceAndItsApprovalRead()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            OutProRecordManagerClass_NeiMeng outPro = new OutProRecordManagerClass_NeiMeng();
            DataSet ds = outPro.GetOutBJData("-1", true, true, out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["BJ_CorpBJ_OutApp"].NewRow();
            dr["CorpName"] = "示例勘察设计院";
            dr["ProjectName"] = "北京示例办公楼勘察";
            ds.Tables["BJ_CorpBJ_OutApp"].Rows.Add(dr);
            string strID = "";
            Assert.True(outPro.SaveOutBJData(ref strID, userInfo.FullCorpCode, userInfo.UserID.ToString(), dr, out strErrMsg), strErrMsg);
            // TestIsUploadOutBJData returns true before the send and false after it, so the
            // application can be sent only once.
            Assert.True(outPro.TestIsUploadOutBJData(strID, out strErrMsg), strErrMsg);
            DataRow saved = outPro.GetOutBJData(strID, false, false, out strErrMsg).Tables["BJ_CorpBJ_OutApp"].Rows[0];
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // The whole DataSet is sent as XML.
            Assert.True(aptitude.SendOutBJData(strID, saved.Table.DataSet.GetXml(), out strErrMsg), strErrMsg);
            Assert.False(outPro.TestIsUploadOutBJData(strID, out strErrMsg));
            // The approval is fetched by the saved bar code and project name, and CensorResult
            // then reads "1".
            Assert.True(aptitude.DownLoadOutBJProvince(saved["BarCode"].ToString(), "北京示例办公楼勘察", out strErrMsg), strErrMsg);
            Assert.Equal("1", outPro.GetOutBJData(strID, false, false, out strErrMsg).Tables["BJ_CorpBJ_OutApp"].Rows[0]["CensorResult"].ToString());
        }

        [Fact]
        public void OutProvinceCertificateIsSavedAndReportedOnceWithItsContent()
        {
            UserInfo userInfo = Session.Fresh();
            // GetCorpInfor takes the message by ref, so it must be assigned first.
            string strErrMsg = "";
            FileUpClass fileUp = new FileUpClass();
            DataRow corp = fileUp.GetCorpInfor(ref strErrMsg);
            Assert.True(corp != null, strErrMsg);
            // Saves with the given text as content and returns the new number. The content is what
            // TestDown treats as the title.
            Func<string, string> save = strContent =>
            {
                string strNum = "";
                Assert.True(fileUp.Save(ref strNum, corp["FullCorpCode"].ToString(), userInfo.UserID.ToString(), "出省承接业务证明", "浙江省住房和城乡建设厅",
                    corp["CORPNAME"].ToString(), strContent, "2026-03-01", "证明.pdf", new byte[] { 1, 2, 3 }, out strErrMsg), strErrMsg);
                return strNum;
            };
            // A save with empty content can't be reported, and TestDown explains why.
            Assert.False(fileUp.TestDown(save(""), out strErrMsg));
            Assert.Equal("该出省证明标题为空，不能上报！", strErrMsg);
            string strID = save("申请赴安徽承接勘察业务");
            Assert.True(fileUp.TestDown(strID, out strErrMsg), strErrMsg);
            // UpdateSend marks the record as reported. A second TestDown is then refused.
            Assert.True(fileUp.UpdateSend(strID, out strErrMsg), strErrMsg);
            Assert.False(fileUp.TestDown(strID, out strErrMsg));
            Assert.Equal("该数据已经上报，不能再次上报！", strErrMsg);
        }

        [Fact]
        public void DataBackupIsSentOnceAsTheFirstFiling()
        {
            Session.Fresh();
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // 1 before any backup has been sent. After the send it returns 0 with the
            // already-filed message.
            Assert.Equal(1, aptitude.isProceedFirstCase(out strErrMsg));
            // Every filter argument is empty, so the backup is sent without restricting it to
            // particular staff.
            Session.SendBoth((iSendType, strDir, state) => aptitude.ReadDataBackupDataSetForUpload("", "", "", "", "", iSendType, strDir, "", false, state));
            Assert.Equal(0, aptitude.isProceedFirstCase(out strErrMsg));
            Assert.Equal("该单位已首次备案！", strErrMsg);
        }

        [Fact]
        public void DynamicCheckIsSavedAndSent()
        {
            Session.Fresh();
            string strErrMsg;
            // The periodic check (KH) is the HeNan companies' (national code 16…).
            Assert.True(new UserLoginClass().SaveRegInfo("160001", "12345678-9", "0160001", out strErrMsg), strErrMsg);
            DynamicCheckClass check = new DynamicCheckClass();
            DataSet ds = check.ReadDynamicCheckDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            // An empty basic-info row gives the save a row in which it can store the check's data.
            ds.Tables["TBAPTITUDEBASICINFO"].Rows.Add(ds.Tables["TBAPTITUDEBASICINFO"].NewRow());
            // A technician without a registration.
            DataRow tech = ds.Tables["tbAptitudeTech"].NewRow();
            // TechNum comes from the number AddStaff returns for this technician.
            tech["TechNum"] = Session.AddStaff("陈工", "330102197604040024", "1");
            tech["UserName"] = "陈工";
            ds.Tables["tbAptitudeTech"].Rows.Add(tech);
            string strID = "";
            Assert.True(check.SaveDynamicCheckData(ref strID, "资质动态核查", ds, "", "012", out strErrMsg), strErrMsg);
            // Sent under "13" by the same number. SendType then reports 网络发送.
            Session.SendBoth((iSendType, strDir, state) => new AptitudeManagerClass().ReadDynamicCheckDataSetForUpload(iSendType, strDir, strID, "13", 0, 0, "", state));
            Assert.Equal("网络发送", Session.SendType(strID));
            // The authority's censor state, asked for by the check's bar code.
            string strBarCode = check.ReadDynamicCheckDataSet(strID, out strErrMsg).Tables["TBAPTITUDEBASICINFO"].Rows[0]["BarCode"].ToString();
            DataSet censor = new AptitudeManagerClass().GetDynamicCheckCensorInfo(strBarCode, out strErrMsg);
            Assert.True(censor != null, strErrMsg);
            Assert.Equal("已受理", censor.Tables[0].Rows[0]["CensorState"]);
        }

        [Fact]
        public void SuperviseCheckIsSavedAndSent()
        {
            Session.Fresh();
            string strErrMsg;
            ApSuperviseCheckClass check = new ApSuperviseCheckClass();
            DataSet ds = check.ReadApSuperviceCheckDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow basic = ds.Tables["TBAPTITUDEBASICINFO"].NewRow();
            basic["APTITUDEKINDNUM"] = "001";
            ds.Tables["TBAPTITUDEBASICINFO"].Rows.Add(basic);
            DataRow dr = ds.Tables["tbAptitudeSuperviseCheck"].NewRow();
            dr["OfficePlace"] = "杭州市西湖区";
            dr["JsbApContent"] = "工程勘察综合甲级";
            ds.Tables["tbAptitudeSuperviseCheck"].Rows.Add(dr);
            string strID = "";
            Assert.True(check.SaveApSuperviseCheckData(ref strID, "资质监督检查", ds, out strErrMsg), strErrMsg);
            // The supervise check is sent under "14", in the same way as the dynamic check above.
            Session.SendBoth((iSendType, strDir, state) => new AptitudeManagerClass().ReadApSuperviseCheckDataSetForUpload(iSendType, strDir, strID, "14", 0, 0, "", state));
            Assert.Equal("网络发送", Session.SendType(strID));
        }

        [Fact]
        public void GHSuperviseCheckIsSavedInItsOwnTables()
        {
            Session.Fresh();
            string strErrMsg;
            // The staff member is added before the template read, so its tbuserinfo table holds a
            // row to choose from.
            Session.AddStaff("韩工", "330102198002020017", "1");
            GHApSuperviseCheckClass check = new GHApSuperviseCheckClass();
            DataSet ds = check.ReadGHApSuperviseCheckDataSet("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            // The staff to choose from, with their age this year.
            DataRow staff = ds.Tables["tbuserinfo"].Rows[0];
            Assert.Equal(DateTime.Today.Year - 1981, Convert.ToInt32(staff["userage"]));
            DataRow dr = ds.Tables["tbAptitudeCorpbasicInfo"].NewRow();
            dr["CORPNAME"] = "示例勘察设计院";
            ds.Tables["tbAptitudeCorpbasicInfo"].Rows.Add(dr);
            DataRow user = ds.Tables["GH_tbaptitudeuser"].NewRow();
            // The chosen person is linked by the staff row's UserNum and name.
            user["USERINFOID"] = staff["UserNum"];
            user["USERNAME"] = staff["UserName"];
            ds.Tables["GH_tbaptitudeuser"].Rows.Add(user);
            string strID = "";
            Assert.True(check.SaveGHApSuperviseCheckData(ref strID, "GH监督检查", ds, out strErrMsg), strErrMsg);
            DataTable files = check.ReadGHUpFileDataSet(strID, out strErrMsg);
            Assert.True(files != null, strErrMsg);
            // The saved check appears in the GH upload list under the name it was saved with.
            Assert.Equal("GH监督检查", files.Rows[0]["UPFILENAME"]);
        }

        [Fact]
        public void GHSuperviseCheckNotYetNumberedReadsAsEmptyTables()
        {
            Session.Fresh();
            string strErrMsg;
            // A check not saved yet has an empty number, as its save takes it for a new one.
            DataSet ds = new GHApSuperviseCheckClass().ReadApSuperviceCheckDataSet("", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            // The table is present but empty. Indexing ds.Tables by this name would throw if the
            // read had left it out.
            Assert.Empty(ds.Tables["tbAptitudeSuperviseCheck"].Rows);
        }
    }
}
