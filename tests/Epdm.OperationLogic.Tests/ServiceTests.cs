/*
 * Exercises the operation-logic classes against the shared test database: server address lookup
 * from the signed-in user, first-declaration checks and a person lookup, a declaration from
 * another company that is saved, sent and read back, and module licence checks with usage logging.
 * Each test first calls Session.Fresh and then works only through the classes, asserting both the
 * return value and the out error message. The xUnit collection attribute runs these tests one at a
 * time with the other classes in the same collection, so the tests do not overlap on the shared
 * data.
 */
using System;
using System.Data;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Service addresses, registered personnel, module licence and usage log.</summary>
    [Collection("epdmdb")]
    public class ServiceTests
    {
        [Fact]
        public void ServiceAddressesComeFromTheNameServerOnceRegistered()
        {
            // GetServerUrl takes no user argument yet its results show up on this object, so the
            // UserInfo returned by Fresh is the session state the class reads and writes.
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            AptitudeManagerClass aptitude = new AptitudeManagerClass();
            // Both addresses are cleared first, so the equality checks below prove that
            // GetServerUrl wrote them.
            userInfo.ServerIP = userInfo.ImageServerIP = "";
            Assert.True(aptitude.GetServerUrl(true, out strErrMsg), strErrMsg);
            Assert.Equal("http://127.0.0.1:8765/EIReceiveService.asmx", userInfo.ServerIP);
            Assert.Equal("http://127.0.0.1:8765/AptitudeAttachManageService.asmx", userInfo.ImageServerIP);

            // With a corporation code that has no registration, the same call returns false and
            // sets the register-first message.
            userInfo.FullCorpCode = "999999";
            Assert.False(aptitude.GetServerUrl(true, out strErrMsg));
            Assert.Equal("请先注册！", strErrMsg);
        }

        [Fact]
        public void FirstDeclarationIsRefusedForAPersonRegisteredInTheSpecialtyAndOthersAreSent()
        {
            Session.Fresh();
            string strErrMsg;
            RegisterManageClass register = new RegisterManageClass();
            // The person is already registered in specialty "5", so the check returns -1 with a
            // refusal naming them; for specialty "1" it returns 1 and the declaration may go
            // ahead.
            Assert.Equal(-1, register.FirstDeclareCheck_New("5", "李工", "370102198001011234", "示例勘察设计院", out strErrMsg));
            Assert.Equal("李工已注册该专业，不能初始注册！", strErrMsg);
            Assert.Equal(1, register.FirstDeclareCheck_New("1", "李工", "370102198001011234", "示例勘察设计院", out strErrMsg));
            // The first argument is left empty and the person is found by name and ID card; the
            // seeded row carries a stamp number.
            DataSet ds = register.GetPeronRegInfo_WBServer("", "李工", "370102198001011234", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            Assert.Equal("Z3701001", ds.Tables[0].Rows[0]["StampNum"]);

            // A person's declaration from another company, sent and read back under the present company.
            DataSet declaration = new DataSet();
            // The condition 1=0 fetches no rows but gives the real column set, so NewRow builds a
            // row shaped as UpdatePersonDeclareBuBaoInfo expects.
            Session.Fill(declaration, "tbPersonDeclareBuBaoInfo", "select * from tbPersonDeclareBuBaoInfo where 1=0");
            DataRow dr = declaration.Tables["tbPersonDeclareBuBaoInfo"].NewRow();
            dr["Row_Guid"] = Guid.NewGuid().ToString();
            dr["PersonName"] = "吴十";
            dr["PersonCard"] = "330106198807070011";
            dr["CorpName"] = "杭州某设计所";
            // CorpName and NowCorpName differ, so the person comes from another company into the
            // present one, which is why the query under the present company finds them.
            dr["NowCorpName"] = "示例勘察设计院";
            declaration.Tables["tbPersonDeclareBuBaoInfo"].Rows.Add(dr);
            // The row is saved before it is sent, because the send call gets only the Row_Guid and
            // has to find the stored row by it.
            Assert.True(register.UpdatePersonDeclareBuBaoInfo(dr["Row_Guid"].ToString(), "", declaration, out strErrMsg), strErrMsg);
            Assert.True(register.SendPersonDeclareBuBaoInfo(dr["Row_Guid"].ToString(), out strErrMsg), strErrMsg);
            ds = register.GetBuZhengDataSet_Second("示例勘察设计院", "12345678-9", "", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            Assert.Equal("吴十", ds.Tables[0].Rows[0]["PersonName"]);
        }

        [Fact]
        public void ModuleLicenceIsRefusedAndUsageIsLogged()
        {
            Session.Fresh();
            string strErrMsg, strDate;
            BelralinPointManagerClass licence = new BelralinPointManagerClass();
            // Module "101" has no licence for this company, so the check returns false and the
            // detail lookup returns an empty list with its own message.
            Assert.False(licence.SearchUserModel("101", out strDate, out strErrMsg));
            Assert.Equal("该单位未获得此模块的使用授权！", strErrMsg);
            Assert.Equal("", licence.SearchUserModelDetail(out strErrMsg));
            Assert.Equal("该单位未获得任何模块的使用授权！", strErrMsg);
            // The usage log is taken (with the key number the key control reads, none here).
            new PropUseLogClass().InsertPropUseLogInfo(1, 101, 1, out strErrMsg);
            // The return value of the insert is ignored, and only the absence of an error message
            // shows that the log row was written.
            Assert.Equal("", strErrMsg);
        }
    }
}
