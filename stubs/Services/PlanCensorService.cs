// Stand-in for the plan-review web service (PlanCensorService.asmx), outside the repository; proxy:
// UploadOperationLogic/src/PlanCensor/PlanCensorService.cs. Plan projects (kind planprj, seeded in services.sql:
// the review authority registers them), their sub-projects, specialities and drawings are records of services.db;
// a drawing is registered only when its file is already stored by UploadFileService under <prjGuid>/.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class PlanCensorService : WebService
    {
        private static bool Project(string corpCode, string prjGuid, ref string errMsg)
        {
            if (Store.Get("p", "planprj", "id = @p1 AND owner = @p2", prjGuid ?? "", corpCode ?? "").Rows.Count > 0) return true;
            errMsg = "本单位没有该方案审查项目！";
            return false;
        }

        /// <summary>The company's plan projects: prjState 1 all of them, 0 those whose review has opinions (censorstate 审查完成).</summary>
        [WebMethod]
        public DataSet GetPlanCensorPrjInfo(string lockNum, string corpCode, int prjState, ref string errMsg)
        {
            if (prjState != 0 && prjState != 1)
            {
                errMsg = "项目状态参数错误：" + prjState;
                return null;
            }
            DataTable t = Store.Columns(Store.Get("PlanCensorPrjInfo", "planprj", "owner = @p1", corpCode ?? ""),
                "row_guid", "PrjName", "prjreviewnum", "Address", "landaddress", "BuildCorpName", "proposer", "adddatetime",
                "DesignCorpName", "CenSorShipName", "censorstage", "censorstate");
            if (prjState == 0)
                for (int i = t.Rows.Count - 1; i >= 0; i--)
                    if (Convert.ToString(t.Rows[i]["censorstate"]) != "审查完成") t.Rows.RemoveAt(i);
            DataSet set = new DataSet("PlanCensorPrj");
            set.Tables.Add(t);
            return set;
        }

        /// <summary>Tables: sub-projects, drawings (stage as a number), specialities, the speciality dictionary.</summary>
        [WebMethod]
        public DataSet GetPlanCensorPrjCatalogInfo(string lockNum, string corpCode, string prjGuid, ref string errMsg)
        {
            if (!Project(corpCode, prjGuid, ref errMsg)) return null;
            DataSet set = new DataSet("PlanCensorCatalog");
            set.Tables.Add(Store.Columns(Store.Get("SubPrj", "plansub", "parent = @p1", prjGuid), "subprjguid", "subprjname"));
            DataTable files = Store.Columns(Store.Get("Plt", "planfile", "parent = @p1", prjGuid), "pltguid", "prjguid", "subprjguid", "specguid",
                "pltname", "pltnum", "FileExtension", "designcorpcode", "OkPltGuid", "PrjName");
            DataTable drawings = files.Clone();
            if (drawings.Columns.Contains("stage")) drawings.Columns.Remove("stage");
            drawings.Columns.Add("stage", typeof(int));
            foreach (DataRow row in files.Rows)
            {
                DataRow copy = drawings.NewRow();
                foreach (DataColumn c in files.Columns)
                    copy[c.ColumnName] = c.ColumnName == "stage" ? (object)int.Parse((string)row[c]) : row[c];
                drawings.Rows.Add(copy);
            }
            set.Tables.Add(drawings);
            set.Tables.Add(Store.Columns(Store.Get("Spec", "planspec", "parent = @p1", prjGuid), "specguid", "specname", "subprjguid"));
            set.Tables.Add(Store.Query("services", "SpecDic", "SELECT * FROM tbplanspecdic"));
            return set;
        }

        /// <summary>Adds a sub-project, or renames it when subPrjGuid exists; names are unique in a project.</summary>
        [WebMethod]
        public bool AddPlanCensorSubPrjInfo(string lockNum, string corpCode, string prjGuid, string subPrjGuid, string subPrjName, ref string errMsg)
        {
            if (!Project(corpCode, prjGuid, ref errMsg)) return false;
            foreach (DataRow row in Store.Get("s", "plansub", "parent = @p1 AND id <> @p2", prjGuid, subPrjGuid ?? "").Rows)
                if ((string)row["subprjname"] == subPrjName)
                {
                    errMsg = "单体名称已存在：" + subPrjName;
                    return false;
                }
            Dictionary<string, string> sub = new Dictionary<string, string>();
            sub["subprjguid"] = subPrjGuid;
            sub["subprjname"] = subPrjName;
            Store.Put("plansub", corpCode, prjGuid, subPrjGuid, sub);
            return true;
        }

        /// <summary>Deletes the company's record of a kind unless a record of the kinds usedBy names it in attribute attr.</summary>
        private static bool DeleteUnused(string kind, string id, string corpCode, string usedBy, string attr, string inUse, string missing, ref string errMsg)
        {
            if (Store.Query("services", "c", "SELECT id FROM rec WHERE kind IN (" + usedBy + ") AND attrs LIKE @p0", "%" + attr + "=\"" + (id ?? "").Replace("\"", "") + "\"%").Rows.Count > 0)
            {
                errMsg = inUse;
                return false;
            }
            if (Store.Remove(kind, "id = @p1 AND owner = @p2", id ?? "", corpCode ?? "") > 0) return true;
            errMsg = missing;
            return false;
        }

        /// <summary>Deletes a sub-project that holds no speciality and no drawing.</summary>
        [WebMethod]
        public bool DelPlanCensorSubPrjInfo(string lockNum, string corpCode, string subPrjGuid, ref string errMsg)
        {
            return DeleteUnused("plansub", subPrjGuid, corpCode, "'planspec', 'planfile'", "subprjguid", "该单体下还有专业或图纸，不能删除！", "单体不存在！", ref errMsg);
        }

        [WebMethod]
        public bool AddPlanCensorFilePrjInfo(string lockNum, string corpCode, string prjGuid, string subPrjGuid, string specGuid, string fileGuid, string drawName, string drawNum, string fileExtension, int censorStage, ref string errMsg)
        {
            if (!Project(corpCode, prjGuid, ref errMsg)) return false;
            if (!File.Exists(Store.FilePath(prjGuid, fileGuid + fileExtension)))
            {
                errMsg = "图纸文件尚未上传！";
                return false;
            }
            Dictionary<string, string> plt = new Dictionary<string, string>();
            plt["pltguid"] = fileGuid;
            plt["OkPltGuid"] = fileGuid;
            plt["prjguid"] = prjGuid;
            plt["PrjName"] = Convert.ToString(Store.Get("p", "planprj", "id = @p1", prjGuid).Rows[0]["PrjName"]);
            plt["subprjguid"] = subPrjGuid;
            plt["specguid"] = specGuid;
            plt["pltname"] = drawName;
            plt["pltnum"] = drawNum;
            plt["FileExtension"] = fileExtension;
            plt["designcorpcode"] = corpCode;
            plt["stage"] = censorStage.ToString();
            Store.Put("planfile", corpCode, prjGuid, fileGuid, plt);
            return true;
        }

        /// <summary>Deletes the drawings and their files; refuses when one of them is not the company's.</summary>
        [WebMethod]
        public bool DelPlanCenorFilePrjInfo(string lockNum, string corpCode, string[] fileGuids, ref string errMsg)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (string guid in fileGuids ?? new string[0])
            {
                DataTable t = Store.Get("f", "planfile", "id = @p1 AND owner = @p2", guid ?? "", corpCode ?? "");
                if (t.Rows.Count == 0)
                {
                    errMsg = "图纸不存在：" + guid;
                    return false;
                }
                rows.Add(t.Rows[0]);
            }
            foreach (DataRow row in rows)
            {
                File.Delete(Store.FilePath((string)row["prjguid"], (string)row["pltguid"] + row["FileExtension"]));
                Store.Remove("planfile", "id = @p1", (string)row["pltguid"]);
            }
            return true;
        }

        [WebMethod]
        public bool AddPlanCensorSpecPrjInfo(string lockNum, string corpCode, string prjGuid, string subPrjGuid, string specGuid, string specName, ref string errMsg)
        {
            if (!Project(corpCode, prjGuid, ref errMsg)) return false;
            if (Store.Get("s", "plansub", "id = @p1 AND parent = @p2", subPrjGuid ?? "", prjGuid).Rows.Count == 0)
            {
                errMsg = "单体不存在！";
                return false;
            }
            Dictionary<string, string> spec = new Dictionary<string, string>();
            spec["specguid"] = specGuid;
            spec["specname"] = specName;
            spec["subprjguid"] = subPrjGuid;
            Store.Put("planspec", corpCode, prjGuid, specGuid, spec);
            return true;
        }

        /// <summary>Deletes a speciality that holds no drawing.</summary>
        [WebMethod]
        public bool DelPlanCensorSpecInfo(string lockNum, string corpCode, string specGuid, ref string errMsg)
        {
            return DeleteUnused("planspec", specGuid, corpCode, "'planfile'", "specguid", "该专业下还有图纸，不能删除！", "专业不存在！", ref errMsg);
        }
    }
}
