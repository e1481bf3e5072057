// Stand-in for the authority's credit-code alteration service CreditAlterService.asmx (outside the repository);
// proxy: Epdm.OperationLogic/src/CreditAlterService (handed out by AptitudeManagerClass.GetCreditAlterService
// at tbFtp.CreditAlterWsUrl). ChangCorpCode_Belralin records a company's new credit code: the authority's register
// (tbCaseCorpBasicInfo) takes it, and what the services hold for the company under the old code (holding, seed)
// is held under the new code as well, so the company's downloads answer to either.
using System.Web.Services;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class CreditAlterService : WebService
    {
        /// <summary>True once the change is recorded; false when nothing is known under the old code.</summary>
        [WebMethod]
        public bool ChangCorpCode_Belralin(string strFullCorpCode, string strCorpCode, string strCreditCode, string strCorpName, out string strErrMsg)
        {
            int known = Store.Execute(Epdm.Db, "UPDATE tbCaseCorpBasicInfo SET CorpCode = @p1 WHERE CorpCode = @p0", strCorpCode, strCreditCode)
                + Store.Execute(Epdm.Db, "INSERT INTO holding (kind, key, xml) SELECT kind, @p1, xml FROM holding WHERE key = @p0", strCorpCode, strCreditCode)
                + Store.Execute(Epdm.Db, "INSERT INTO seed (kind, key, attrs) SELECT kind, @p1, attrs FROM seed WHERE key = @p0", strCorpCode, strCreditCode);
            strErrMsg = known == 0 ? "主管部门没有组织机构代码为" + strCorpCode + "的单位！" : "";
            return known > 0;
        }
    }
}
