// Stand-in for the EI-client web service (EiClientService.asmx), outside the repository; proxy:
// UploadOperationLogic/src/EiClient/EiClientService.cs. Companies and their logins, persons, certificate
// files, projects with their sub-projects, fire / civil-air-defence / lightning / energy data, review ideas and
// replies are records of services.db (Store.Put/Get; seed in services.sql); dictionaries and cities are tables
// there; certificate files are kept under <dataFolder>/files/CorpCertificateFiles. Review ideas, department
// ideas and review results are written by reviewers on the real server: here they come from the seed.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class EiClientService : WebService
    {
        private static readonly string[] corpColumns = { "DesignCorpFullCorpCode", "EconCorpFullCorpCode", "DesignCorpFullCorpCode1", "DesignCorpFullCorpCode2" };

        /// <summary>The attributes of the first element named element, or null with errMsg set.</summary>
        private static Dictionary<string, string> First(string xmlData, string element, ref string errMsg)
        {
            try
            {
                List<Dictionary<string, string>> list = Store.Elements(xmlData, element);
                if (list.Count > 0) return list[0];
                errMsg = "数据中没有" + element + "节点！";
            }
            catch (Exception ex)
            {
                errMsg = "数据格式错误：" + ex.Message;
            }
            return null;
        }

        private static string Value(Dictionary<string, string> attrs, string name)
        {
            string value;
            return attrs.TryGetValue(name, out value) ? value : "";
        }

        private static string Value(DataRow row, string name)
        {
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? (string)row[name] : "";
        }

        private static string Md5(string text)
        {
            StringBuilder sb = new StringBuilder();
            using (MD5 md5 = MD5.Create())
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        private static DataRow Corp(string corpCode)
        {
            DataTable t = Store.Get("CorpBasicInfo", "corp", "id = @p1", corpCode ?? "");
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        /// <summary>The project row; null with errMsg set when it is missing or corpCode (when given) takes no part in it.</summary>
        private static DataRow Project(string prjGuid, string corpCode, ref string errMsg)
        {
            DataTable t = Store.Columns(Store.Get("CensorPrjInfo", "prj", "id = @p1", prjGuid ?? ""), corpColumns);
            if (t.Rows.Count == 0)
            {
                // A plan-review project (PlanCensorService) of the company: its opinions are read here too.
                t = Store.Columns(Store.Get("CensorPrjInfo", "planprj", "id = @p1 AND (@p2 = '' OR owner = @p2)", prjGuid ?? "", corpCode ?? ""), corpColumns);
                if (t.Rows.Count == 0)
                {
                    errMsg = "项目不存在！";
                    return null;
                }
                Store.Columns(t, "CensorStateName");
                t.Rows[0]["DesignCorpFullCorpCode"] = corpCode ?? "";
                t.Rows[0]["CensorStateName"] = Value(t.Rows[0], "censorstage");
                return t.Rows[0];
            }
            if (!string.IsNullOrEmpty(corpCode))
            {
                foreach (string c in corpColumns)
                    if (Value(t.Rows[0], c) == corpCode) return t.Rows[0];
                errMsg = "本单位不是该项目的参建单位！";
                return null;
            }
            return t.Rows[0];
        }

        private static void Node(string corpCode, string prjGuid, string nodeName, string stageName, string projectType)
        {
            Dictionary<string, string> node = new Dictionary<string, string>();
            node["NodeName"] = nodeName;
            node["CensorStageName"] = stageName;
            node["ProjectType"] = projectType;
            node["CorpCode"] = corpCode;
            node["NodeTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Store.Put("statenode", corpCode, prjGuid, Guid.NewGuid().ToString(), node);
        }

        private static string CaseMessage(string caseResult)
        {
            switch (caseResult)
            {
                case "0": return "单位信息尚未发起审查，请完善信息后发起审查！";
                case "1": return "已通过审核。";
                case "2": return "审核未通过，请修改后重新发起审查！";
                default: return "单位信息正在审核中，请耐心等待！";
            }
        }

        // ---- companies and logins

        [WebMethod]
        public DataTable GetCorpBasicInfoForZhangQiuUploadToolLogin(string corpCode, string userName, string password, ref bool isValidated, ref string errMsg)
        {
            DataRow corp = null;
            if (!string.IsNullOrEmpty(corpCode))
            {
                corp = Corp(corpCode);
                if (corp == null)
                {
                    errMsg = "该单位尚未注册！";
                    return null;
                }
                errMsg = CaseMessage(Value(corp, "CaseResult"));
            }
            else
            {
                DataTable t = Store.Get("CorpBasicInfo", "corp", "1 = 1");
                foreach (DataRow row in t.Rows)
                    if (!string.IsNullOrEmpty(userName) && (Value(row, "Loginname") == userName || Value(row, "CorpCode") == userName)) corp = row;
                if (corp == null || !string.Equals(Value(corp, "password"), password, StringComparison.OrdinalIgnoreCase))
                {
                    errMsg = "用户名或密码错误！";
                    return null;
                }
            }
            isValidated = Value(corp, "CaseResult") == "1";
            DataTable result = Store.Columns(new DataTable("CorpBasicInfo"), "CorpCode", "CorpName", "CaseResult", "CaseAdvice");
            result.Rows.Add(Value(corp, "CorpCode"), Value(corp, "CorpName"), Value(corp, "CaseResult"), Value(corp, "CaseAdvice"));
            return result;
        }

        [WebMethod]
        public DataTable GetCorpPersonPrjInfo(string idNumber, string password, ref string errMsg)
        {
            DataTable t = Store.Query("services", "PersonInfo", "SELECT owner, attrs FROM rec WHERE kind = 'person' AND id = @p0", idNumber ?? "");
            if (t.Rows.Count > 0)
            {
                DataRow person = Store.Get("PersonInfo", "person", "id = @p1 AND owner = @p2", idNumber, (string)t.Rows[0]["owner"]).Rows[0];
                if (Value(person, "password") != "" && string.Equals(Value(person, "password"), Md5(password ?? ""), StringComparison.OrdinalIgnoreCase))
                {
                    DataTable result = Store.Columns(new DataTable("PersonInfo"), "UserName", "FullCorpCode", "IDCard");
                    result.Rows.Add(Value(person, "UserName"), (string)t.Rows[0]["owner"], idNumber);
                    return result;
                }
            }
            errMsg = "身份证号或密码错误！";
            return null;
        }

        [WebMethod]
        public DataTable GetCorpBasicInfo(string corpCode, string userName, string password, ref string errMsg)
        {
            DataTable t = Store.Get("CorpBasicInfo", "corp", "id = @p1", corpCode ?? "");
            if (t.Rows.Count == 0)
            {
                errMsg = "该单位尚未注册！";
                return null;
            }
            t.Columns.Remove("password");
            return t;
        }

        /// <summary>AddType: 0 register, 1 save, 2 save and start the review, 3 password, 4 contact, 5 filing certificate uploaded.</summary>
        [WebMethod]
        public bool AddCorpBasicInfo(string lockNum, string xmlData, out string errMsg)
        {
            errMsg = "";
            Dictionary<string, string> info = First(xmlData, "corpbasicinfo", ref errMsg);
            if (info == null) return false;
            string corpCode = Value(info, "CorpCode").Trim();
            string addType = Value(info, "AddType");
            info.Remove("AddType");
            if (corpCode == "")
            {
                errMsg = "单位统一社会信用代码不能为空！";
                return false;
            }
            DataRow corp = Corp(corpCode);
            if (addType == "0")
            {
                if (Value(info, "Loginname") == "") info["Loginname"] = corpCode;
                if (corp != null || Store.Query("services", "t", "SELECT id FROM rec WHERE kind = 'corp' AND attrs LIKE @p0", "%Loginname=\"" + info["Loginname"].Replace("\"", "") + "\"%").Rows.Count > 0)
                {
                    errMsg = "该单位已注册！";
                    return false;
                }
                if (Value(info, "CorpName") == "" || Value(info, "password") == "")
                {
                    errMsg = "单位名称和密码不能为空！";
                    return false;
                }
                info["CaseResult"] = "0";
                info["CaseAdvice"] = "";
                Store.Put("corp", corpCode, "", corpCode, info);
                errMsg = "注册成功！";
                return true;
            }
            if (corp == null)
            {
                errMsg = "该单位尚未注册！";
                return false;
            }
            Dictionary<string, string> change = new Dictionary<string, string>();
            switch (addType)
            {
                case "1":
                case "2":
                    string caseResult = Value(corp, "CaseResult");
                    if (caseResult == "" || caseResult == "1")
                    {
                        errMsg = caseResult == "" ? "单位信息正在审核中，不能修改！" : "单位信息已通过审核，不能修改！";
                        return false;
                    }
                    foreach (KeyValuePair<string, string> a in info)
                        if (a.Value != "" || (a.Key != "Loginname" && a.Key != "password" && a.Key != "LinkMan" && a.Key != "LinkPhone" && a.Key != "ProvinceNum" && a.Key != "CityNum"))
                            change[a.Key] = a.Value;
                    if (addType == "2")
                    {
                        change["CaseResult"] = "";
                        change["CaseAdvice"] = "";
                    }
                    break;
                case "3":
                    if (Value(info, "password") == "")
                    {
                        errMsg = "密码不能为空！";
                        return false;
                    }
                    change["password"] = info["password"];
                    break;
                case "4":
                    change["LinkMan"] = Value(info, "LinkMan");
                    change["LinkPhone"] = Value(info, "LinkPhone");
                    break;
                case "5":
                    change["CertificateFileTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                default:
                    errMsg = "未知的操作类型：" + addType;
                    return false;
            }
            Store.Put("corp", corpCode, "", corpCode, change);
            return true;
        }

        [WebMethod]
        public DataSet GetTableDics(string lockNum, string[] tableNames, ref string errMsg)
        {
            DataSet set = new DataSet("Dics");
            foreach (string name in tableNames ?? new string[0])
            {
                if (Store.Query("services", "t", "SELECT name FROM sqlite_master WHERE type = 'table' AND name = @p0 AND name LIKE 'tb%dic'", name).Rows.Count == 0)
                {
                    errMsg = "字典表不存在：" + name;
                    return null;
                }
                set.Tables.Add(Store.Query("services", name, "SELECT * FROM \"" + name + "\""));
            }
            return set;
        }

        /// <summary>The "stored procedures" the client runs, each with one &lt;root&gt;&lt;params …/&gt;&lt;/root&gt;: ECA_GetCityInfo (AdmCode),
        /// ECA_GetCensorPrjInfo (FullCorpCode: the company's projects, PrjState 0 not yet submitted, PrjStateName), ECA_GetCensorSubPrjInfo (PrjGuid, FullCorpCode), ECA_GetCensorPrjPersonInfo (PrjGuid, FullCorpCode: the company's people on the project),
        /// ECA_GetCensorXFRFFLInfo (PrjGuid, censorPhaseName, InfoType), ECA_AddCorpPersonnelInfo (FullCorpCode and the person's
        /// fields: adds or changes the person by IDCard; an empty password keeps the old one), ECA_GetCorpBargainInfo (FullCorpCode).
        /// One table per procedure.</summary>
        [WebMethod]
        public DataSet ExecuteStoredProceduresGetTable(string lockNum, string[] procedureNames, string[] xmlParams, ref string errMsg)
        {
            DataSet set = new DataSet("Result");
            for (int i = 0; i < (procedureNames ?? new string[0]).Length; i++)
            {
                Dictionary<string, string> p = First(xmlParams != null && i < xmlParams.Length ? xmlParams[i] : "", "params", ref errMsg);
                if (p == null) return null;
                DataTable t = Procedure(procedureNames[i], p, ref errMsg);
                if (t == null) return null;
                t.TableName = procedureNames[i] + (i > 0 ? i.ToString() : "");
                set.Tables.Add(t);
            }
            return set;
        }

        private DataTable Procedure(string name, Dictionary<string, string> p, ref string errMsg)
        {
            switch (name)
            {
                case "ECA_GetCityInfo":
                    DataTable city = Store.Query("services", "t", "SELECT c.ProvinceNum, c.ProvinceName, c.CityNum, c.CityName, r.RegionName, c.CodeType FROM city c JOIN region r ON r.CityNum = c.CityNum WHERE c.CityNum = @p0", Value(p, "AdmCode"));
                    if (city.Rows.Count > 0) return city;
                    errMsg = "没有该地区的信息：" + Value(p, "AdmCode");
                    return null;
                case "ECA_GetCensorPrjInfo":
                    DataTable prjs = Store.Columns(new DataTable("t"), "prjguid", "PrjName", "PrjCode", "BuildCorpName", "CensorStateName", "PrjState", "PrjStateName",
                        "IsQualified", "EngineeringType", "DesignCorpName", "EconCorpName");
                    Store.Columns(prjs, corpColumns);
                    foreach (DataRow prj in Store.Get("t", "prj", "1 = 1").Rows)
                    {
                        string ignored = "";
                        if (Project(Value(prj, "PrjGuid"), Value(p, "FullCorpCode"), ref ignored) == null) continue;
                        foreach (DataColumn c in prj.Table.Columns)
                            if (c.ColumnName != "PrjGuid" && c.ColumnName != "IsUploaded" && c.ColumnName != "IsAccepted") Store.Columns(prjs, c.ColumnName);
                        DataRow row = prjs.NewRow();
                        foreach (DataColumn c in prjs.Columns) row[c] = Value(prj, c.ColumnName == "prjguid" ? "PrjGuid" : c.ColumnName);
                        if (Value(row, "PrjState") == "") row["PrjState"] = "0";
                        row["PrjStateName"] = Value(row, "IsQualified") == "1" ? "审查合格" : Value(prj, "isEdit") == "1" ? "已受理" : Value(row, "PrjState") == "0" ? "未上报" : "已上报";
                        prjs.Rows.Add(row);
                    }
                    return prjs;
                case "ECA_GetCensorSubPrjInfo":
                    if (Project(Value(p, "PrjGuid"), Value(p, "FullCorpCode"), ref errMsg) == null) return null;
                    return Store.Columns(Store.Get("t", "subprj", "parent = @p1", Value(p, "PrjGuid")), "SubPrjGuid", "SubPrjName", "BaseTypeName", "StructureTypeName", "Area", "FloorCount");
                case "ECA_GetCensorPrjPersonInfo":
                    if (Project(Value(p, "PrjGuid"), Value(p, "FullCorpCode"), ref errMsg) == null) return null;
                    return Store.Columns(Store.Get("t", "prjperson", "parent = @p1 AND owner = @p2", Value(p, "PrjGuid"), Value(p, "FullCorpCode")), "UserName", "IDCard", "PrjDuty", "SpecialityName", "SingleKey");
                case "ECA_GetCensorXFRFFLInfo":
                    string[] kinds = { "xf", "rf", "fl", "ec" };
                    int type;
                    if (!int.TryParse(Value(p, "InfoType"), out type) || type < 0 || type >= kinds.Length)
                    {
                        errMsg = "未知的信息类型：" + Value(p, "InfoType");
                        return null;
                    }
                    DataTable infos = Store.Columns(Store.Get("t", kinds[type], "parent = @p1", Value(p, "PrjGuid")), "PrjGuid", "SubPrjGuid", type == 3 ? "SubPrjName" : "subprjname");
                    for (int i = infos.Rows.Count - 1; i >= 0; i--)
                        if (Value(p, "censorPhaseName") != "" && Value(infos.Rows[i], "censorPhaseName") != "" && Value(infos.Rows[i], "censorPhaseName") != Value(p, "censorPhaseName"))
                            infos.Rows.RemoveAt(i);
                    return infos;
                case "ECA_AddCorpPersonnelInfo":
                    string id = Value(p, "IDCard").Trim(), corp = Value(p, "FullCorpCode");
                    if (id == "" || Value(p, "UserName").Trim() == "" || Corp(corp) == null)
                    {
                        errMsg = "单位、姓名和证件号码不能为空！";
                        return null;
                    }
                    DataTable owners = Store.Query("services", "t", "SELECT owner FROM rec WHERE kind = 'person' AND id = @p0 AND owner <> @p1", id, corp);
                    if (owners.Rows.Count > 0)
                    {
                        errMsg = "该证件号码已登记在其他单位！";
                        return null;
                    }
                    p.Remove("FullCorpCode");
                    if (Value(p, "password") == "") p.Remove("password");
                    Store.Put("person", corp, "", id, p);
                    return GetCorpPersonnelInfo("", corp, id, ref errMsg);
                case "ECA_GetCorpBargainInfo":
                    return Store.Columns(Store.Get("t", "bargain", "owner = @p1", Value(p, "FullCorpCode")), "BargainNum", "BargainName", "PrjName");
                default:
                    errMsg = "存储过程不存在：" + name;
                    return null;
            }
        }

        // ---- staff and certificate files

        [WebMethod]
        public DataTable GetCorpPersonnelInfo(string lockNum, string corpCode, string idNumber, ref string errMsg)
        {
            DataTable t = string.IsNullOrEmpty(idNumber)
                ? Store.Get("CorpPersonnelInfo", "person", "owner = @p1", corpCode ?? "")
                : Store.Get("CorpPersonnelInfo", "person", "owner = @p1 AND id = @p2", corpCode ?? "", idNumber);
            Store.Columns(t, "UserName", "SexName", "IDTYPEname", "IDCard", "Phone");
            if (t.Columns.Contains("password")) t.Columns.Remove("password");
            return t;
        }

        [WebMethod]
        public bool DeleteCorpPersonnelInfo(string lockNum, string corpCode, string idNumber, ref string errMsg)
        {
            if (Store.Remove("person", "owner = @p1 AND id = @p2", corpCode ?? "", idNumber ?? "") > 0) return true;
            errMsg = "本单位没有该人员：" + idNumber;
            return false;
        }

        [WebMethod]
        public DataTable GetCorpCertificateFileInfo(string lockNum, string corpCode, string fileGuid, ref string errMsg)
        {
            DataTable t = string.IsNullOrEmpty(fileGuid)
                ? Store.Get("CorpCertificateFileInfo", "certfile", "owner = @p1", corpCode ?? "")
                : Store.Get("CorpCertificateFileInfo", "certfile", "owner = @p1 AND id = @p2", corpCode ?? "", fileGuid);
            return Store.Columns(t, "CatalogId", "FileName", "FileExtension", "fileGuid");
        }

        [WebMethod]
        public bool AddCorpCertificateFileInfo(string lockNum, string corpCode, string xmlData, byte[] fileData, ref string errMsg)
        {
            Dictionary<string, string> info = First(xmlData, "corpCertificateFileInfo", ref errMsg);
            if (info == null) return false;
            if (Corp(corpCode) == null)
            {
                errMsg = "该单位尚未注册！";
                return false;
            }
            if (fileData == null || Value(info, "fileGuid") == "" || Value(info, "CatalogId") == "")
            {
                errMsg = "文件内容、文件编号和材料目录不能为空！";
                return false;
            }
            File.WriteAllBytes(Store.FilePath("CorpCertificateFiles", info["fileGuid"] + Value(info, "FileExtension")), fileData);
            Store.Put("certfile", corpCode, info["CatalogId"], info["fileGuid"], info);
            return true;
        }

        [WebMethod]
        public bool DeleteCorpCertificateFile(string lockNum, string corpCode, string fileGuid, ref string errMsg)
        {
            DataTable t = Store.Get("f", "certfile", "owner = @p1 AND id = @p2", corpCode ?? "", fileGuid ?? "");
            if (t.Rows.Count == 0)
            {
                errMsg = "材料文件不存在！";
                return false;
            }
            File.Delete(Store.FilePath("CorpCertificateFiles", fileGuid + Value(t.Rows[0], "FileExtension")));
            Store.Remove("certfile", "owner = @p1 AND id = @p2", corpCode, fileGuid);
            return true;
        }

        // ---- projects, sub-projects, protection data

        [WebMethod]
        public DataTable GetCensorPrjBaseInfo(string lockNum, string prjGuid, string corpCode, ref string errMsg)
        {
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj == null) return Store.Columns(new DataTable("CensorPrjInfo"), "PrjGuid");
            DataTable t = prj.Table.Clone();
            t.ImportRow(prj);
            return t;
        }

        [WebMethod]
        public bool UpdateCensorPrjBaseInfo(string lockNum, string corpCode, string xmlData, ref string errMsg)
        {
            Dictionary<string, string> info = First(xmlData, "prjinfo", ref errMsg);
            if (info == null) return false;
            string corp = string.IsNullOrEmpty(corpCode) ? Value(info, "FullCorpCode") : corpCode;
            DataRow prj = Project(Value(info, "PrjGuid"), corp, ref errMsg);
            if (prj == null) return false;
            if (Value(prj, "isEdit") == "1")
            {
                errMsg = "项目已受理，不能修改！";
                return false;
            }
            info.Remove("FullCorpCode");
            Store.Put("prj", Value(prj, "DesignCorpFullCorpCode"), "", info["PrjGuid"], info);
            return true;
        }

        [WebMethod]
        public bool AddCensorSubPrjInfo(string lockNum, string corpCode, string xmlData, ref string errMsg)
        {
            Dictionary<string, string> info = First(xmlData, "subprjinfo", ref errMsg);
            if (info == null || Project(Value(info, "PrjGuid"), corpCode, ref errMsg) == null) return false;
            if (Value(info, "SubPrjGuid") == "") info["SubPrjGuid"] = Guid.NewGuid().ToString();
            info["wandaorowid"] = info["SubPrjGuid"];
            Store.Put("subprj", corpCode, info["PrjGuid"], info["SubPrjGuid"], info);
            return true;
        }

        /// <summary>infoType: 0 fire (XFGuid), 1 civil air defence (RFInfoGuid), 2 lightning (FLGuid), 3 energy (ECGuid).</summary>
        [WebMethod]
        public bool AddCensorXFRFFLInfo(string lockNum, string corpCode, string xmlData, int infoType, ref string errMsg)
        {
            string[] kinds = { "xf", "rf", "fl", "ec" };
            string[] keys = { "XFGuid", "RFInfoGuid", "FLGuid", "ECGuid" };
            if (infoType < 0 || infoType >= kinds.Length)
            {
                errMsg = "未知的信息类型：" + infoType;
                return false;
            }
            Dictionary<string, string> info = First(xmlData, "*", ref errMsg);
            if (info == null || Project(Value(info, "PrjGuid"), corpCode, ref errMsg) == null) return false;
            if (Value(info, keys[infoType]) == "") info[keys[infoType]] = Guid.NewGuid().ToString();
            Store.Put(kinds[infoType], corpCode, info["PrjGuid"], info[keys[infoType]], info);
            return true;
        }

        [WebMethod]
        public bool AddCensorSubPrjRFInfo(string lockNum, string corpCode, string xmlData, ref string errMsg)
        {
            Dictionary<string, string> info = First(xmlData, "RFSubInfo", ref errMsg);
            if (info == null) return false;
            if (Store.Get("rf", "rf", "id = @p1", Value(info, "RFInfoGuid")).Rows.Count == 0)
            {
                errMsg = "请先保存人防信息！";
                return false;
            }
            if (Value(info, "RFGuid") == "") info["RFGuid"] = Guid.NewGuid().ToString();
            Store.Put("rfsub", corpCode, info["RFInfoGuid"], info["RFGuid"], info);
            return true;
        }

        [WebMethod]
        public DataTable GetCensorSubPrjRFInfo(string lockNum, string rfGuid, string corpCode, ref string errMsg)
        {
            return Store.Columns(Store.Get("CensorSubPrjRFInfo", "rfsub", "parent = @p1", rfGuid ?? ""), "RFGuid", "RFInfoGuid");
        }

        [WebMethod]
        public bool DeleteSubPrjRfInfo(string lockNum, string corpCode, string rfGuid, ref string errMsg)
        {
            if (Store.Remove("rfsub", "id = @p1", rfGuid ?? "") > 0) return true;
            errMsg = "人防单元不存在！";
            return false;
        }

        // ---- project states

        [WebMethod]
        public DataTable GetCensorPrjState(string lockNum, string corpCode, string prjGuid, ref string errMsg)
        {
            DataTable t = Store.Columns(new DataTable("CensorPrjState"), "PrjGuid", "isEdit", "PrjState", "ProjectType");
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj != null) t.Rows.Add(prjGuid, Value(prj, "isEdit") == "1" ? "1" : "0", Value(prj, "PrjState") == "1" ? "1" : "0", Value(prj, "ProjectType"));
            return t;
        }

        [WebMethod]
        public DataTable GetPrjConfirmingState(string lockNum, string prjGuid, string censorStageName, ref string errMsg)
        {
            if (Project(prjGuid, null, ref errMsg) == null) return null;
            DataTable t = Store.Columns(new DataTable("PrjConfirmingState"), "confirmState", "ConfirmerName");
            DataTable c = Store.Get("c", "confirm", "id = @p1", prjGuid + "|" + censorStageName);
            t.Rows.Add(c.Rows.Count > 0 ? "1" : "0", c.Rows.Count > 0 ? Value(c.Rows[0], "ConfirmerName") : "");
            return t;
        }

        [WebMethod]
        public bool UploadCensorProjectState(string lockNum, string corpCode, string prjGuid, string projectType, ref string errMsg)
        {
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj == null) return false;
            if (Value(prj, "isEdit") == "1")
            {
                errMsg = "项目已受理，不能再上报！";
                return false;
            }
            Dictionary<string, string> change = new Dictionary<string, string>();
            change["PrjState"] = "1";
            change["ProjectType"] = projectType ?? "";
            change["UploadTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Store.Put("prj", Value(prj, "DesignCorpFullCorpCode"), "", prjGuid, change);
            return true;
        }

        [WebMethod]
        public bool AddUploadPrjStateNode(string lockNum, string corpCode, string prjGuid, string censorStageName, string projectType, ref string errMsg)
        {
            if (Project(prjGuid, corpCode, ref errMsg) == null) return false;
            Node(corpCode, prjGuid, "上报", censorStageName, projectType);
            return true;
        }

        [WebMethod]
        public bool ConfirmDrawings(string lockNum, string xmlData, ref string errMsg)
        {
            Dictionary<string, string> info = First(xmlData, "confirmdrawinginfo", ref errMsg);
            if (info == null || Project(Value(info, "PrjGuid"), null, ref errMsg) == null) return false;
            if (Value(info, "ConfirmerName") == "")
            {
                errMsg = "确认人不能为空！";
                return false;
            }
            info["ConfirmTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Store.Put("confirm", "", info["PrjGuid"], info["PrjGuid"] + "|" + Value(info, "CensorPhaseName"), info);
            return true;
        }

        // ---- review ideas and replies

        /// <summary>Tables[0] the ideas addressed to the company in the stage (with the project's company columns and the reply attachments), Tables[1] the common ideas.</summary>
        [WebMethod]
        public DataSet GetPrjCensorIdea(string lockNum, string corpCode, string prjGuid, string censorStageName, ref string errMsg)
        {
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj == null) return null;
            string stage = string.IsNullOrEmpty(censorStageName) ? Value(prj, "CensorStateName") : censorStageName;
            DataTable ideas = Store.Columns(Store.Get("CensorIdea", "idea", "parent = @p1 AND owner = @p2", prjGuid, corpCode ?? ""),
                "ideaguid", "CensorName", "SubPrjName", "SpecName", "CensorIdea", "Mark", "isfirm", "LastCensorName",
                "FileName", "ServerFileName", "FileName2", "ServerFileName2", "FileName3", "ServerFileName3", "FileName4", "ServerFileName4",
                "FileName5", "ServerFileName5", "FileName6", "ServerFileName6");
            Store.Columns(ideas, corpColumns);
            DataTable affix = Store.Get("a", "replyaffix", "id = @p1", prjGuid + "|" + stage);
            for (int i = ideas.Rows.Count - 1; i >= 0; i--)
            {
                DataRow idea = ideas.Rows[i];
                if (Value(idea, "CensorName") != stage)
                {
                    ideas.Rows.RemoveAt(i);
                    continue;
                }
                foreach (string c in corpColumns) idea[c] = Value(prj, c);
                idea["LastCensorName"] = Value(prj, "CensorStateName");
                if (affix.Rows.Count > 0)
                {
                    idea["FileName2"] = Value(affix.Rows[0], "FileName1");
                    idea["ServerFileName2"] = Value(affix.Rows[0], "ServiceFileName1");
                    idea["FileName4"] = Value(affix.Rows[0], "FileName2");
                    idea["ServerFileName4"] = Value(affix.Rows[0], "ServiceFileName2");
                }
            }
            DataSet set = new DataSet("CensorIdeas");
            set.Tables.Add(ideas);
            DataTable common = Store.Columns(Store.Get("CommonCensorIdea", "commonidea", "parent = @p1", prjGuid), "CensorName", "SpecName", "CensorIdea", "CommonSpecManagerName", "UserName", "CommonIdeaType");
            for (int i = common.Rows.Count - 1; i >= 0; i--)
                if (Value(common.Rows[i], "CensorName") != stage) common.Rows.RemoveAt(i);
            set.Tables.Add(common);
            return set;
        }

        [WebMethod]
        public DataTable GetPrjDepartmentsIdeas(string lockNum, string corpCode, string prjGuid, string censorStageName, ref string errMsg)
        {
            if (Project(prjGuid, corpCode, ref errMsg) == null) return null;
            return Store.Columns(Store.Get("DepartmentsIdeas", "deptidea", "parent = @p1 AND attrs LIKE @p2", prjGuid, "%CensorState=\"" + (censorStageName ?? "").Replace("\"", "") + "\"%"),
                "rowguid", "DepartName", "DepartType", "DepartIdea", "DepartResult", "DesignReplyContent", "CensorState");
        }

        /// <summary>The opinion sheet: tbCensorPrjInfo, tbCensorInfo, tbSpecCensorInfo, tbCensorIdea of the project in the stage.</summary>
        [WebMethod]
        public DataSet GetPrjTechnologyCensorInfoPrintDataSet(string lockNum, string corpCode, string prjGuid, string censorStageName, ref string errMsg)
        {
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj == null) return null;
            DataSet set = new DataSet("CensorPrint");
            DataTable p = prj.Table.Clone();
            p.TableName = "tbCensorPrjInfo";
            p.ImportRow(prj);
            set.Tables.Add(p);
            DataTable info = Store.Get("tbCensorInfo", "censorinfo", "id = @p1", prjGuid + "|" + censorStageName);
            DataTable typed = Store.Columns(new DataTable("tbCensorInfo"), "CensorName", "UserName", "CensorResultName");
            typed.Columns.Add("CensorEDate", typeof(DateTime));
            foreach (DataRow r in info.Rows)
            {
                DateTime date;
                typed.Rows.Add(Value(r, "CensorName"), Value(r, "UserName"), Value(r, "CensorResultName"),
                    DateTime.TryParse(Value(r, "CensorEDate"), out date) ? (object)date : DBNull.Value);
            }
            set.Tables.Add(typed);
            DataTable spec = Store.Get("tbSpecCensorInfo", "speccensor", "parent = @p1 AND attrs LIKE @p2", prjGuid, "%CensorName=\"" + (censorStageName ?? "").Replace("\"", "") + "\"%");
            set.Tables.Add(Store.Columns(spec, "specname", "UserName", "CensorIdea", "OfficePhone", "HPhone", "CensorResultNum"));
            DataTable ideas = Store.Columns(new DataTable("tbCensorIdea"), "specname", "UserName", "subprjname", "PlotNo", "rulebreakdesc", "RuleBreakTypeName", "CensorResultName", "CensorMark");
            foreach (DataRow r in Store.Get("i", "idea", "parent = @p1", prjGuid).Rows)
                if (Value(r, "CensorName") == censorStageName)
                    ideas.Rows.Add(Value(r, "SpecName"), Value(r, "UserName"), Value(r, "SubPrjName"), Value(r, "PlotNo"), Value(r, "CensorIdea"),
                        Value(r, "RuleBreakTypeName"), Value(r, "CensorResultName"), Value(r, "Mark"));
            set.Tables.Add(ideas);
            return set;
        }

        private static bool Reply(string kind, string field, string corpCode, string xmlData, ref string errMsg)
        {
            List<Dictionary<string, string>> items;
            try
            {
                items = Store.Elements(xmlData, "item");
            }
            catch (Exception ex)
            {
                errMsg = "数据格式错误：" + ex.Message;
                return false;
            }
            foreach (Dictionary<string, string> item in items)
            {
                DataTable t = kind == "idea" ? Store.Get("i", kind, "id = @p1 AND owner = @p2", Value(item, "guid"), corpCode ?? "") : Store.Get("i", kind, "id = @p1", Value(item, "guid"));
                if (t.Rows.Count == 0)
                {
                    errMsg = "意见不存在：" + Value(item, "guid");
                    return false;
                }
                if (Value(t.Rows[0], "isfirm") == "1")
                {
                    errMsg = "回复已提交，不能修改！";
                    return false;
                }
            }
            foreach (Dictionary<string, string> item in items)
            {
                Dictionary<string, string> change = new Dictionary<string, string>();
                change[field] = Value(item, "replyidea");
                DataTable keys = Store.Query("services", "o", "SELECT owner, parent FROM rec WHERE kind = @p0 AND id = @p1", kind, item["guid"]);
                Store.Put(kind, (string)keys.Rows[0]["owner"], (string)keys.Rows[0]["parent"], item["guid"], change);
            }
            return true;
        }

        [WebMethod]
        public bool ReplyPrjCensorIdeas(string lockNum, string corpCode, string xmlData, ref string errMsg)
        {
            return Reply("idea", "Mark", corpCode, xmlData, ref errMsg);
        }

        [WebMethod]
        public bool ReplyPrjDepartmentIdeas(string lockNum, string corpCode, string xmlData, ref string errMsg)
        {
            return Reply("deptidea", "DesignReplyContent", corpCode, xmlData, ref errMsg);
        }

        /// <summary>Submits the company's replies of the project's current stage: every idea needs a reply; they are then fixed (isfirm 1).</summary>
        [WebMethod]
        public bool UploadDesignReplyState(string lockNum, string corpCode, string prjGuid, ref string errMsg)
        {
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj == null) return false;
            DataTable ideas = Store.Get("i", "idea", "parent = @p1 AND owner = @p2", prjGuid, corpCode ?? "");
            List<string> ids = new List<string>();
            foreach (DataRow idea in ideas.Rows)
            {
                if (Value(idea, "CensorName") != Value(prj, "CensorStateName")) continue;
                if (Value(idea, "Mark").Trim() == "")
                {
                    errMsg = "还有未回复的审查意见！";
                    return false;
                }
                ids.Add(Value(idea, "ideaguid"));
            }
            Dictionary<string, string> firm = new Dictionary<string, string>();
            firm["isfirm"] = "1";
            foreach (string id in ids) Store.Put("idea", corpCode, prjGuid, id, firm);
            return true;
        }

        [WebMethod]
        public bool AddDesignReplyStateNode(string lockNum, string corpCode, string prjGuid, ref string errMsg)
        {
            DataRow prj = Project(prjGuid, corpCode, ref errMsg);
            if (prj == null) return false;
            Node(corpCode, prjGuid, "设计回复", Value(prj, "CensorStateName"), "");
            return true;
        }

        [WebMethod]
        public bool AddDesignReplyCensorIdeaAffixInfo(string lockNum, string xmlData, ref string errMsg)
        {
            Dictionary<string, string> info = First(xmlData, "designreplyaffixinfo", ref errMsg);
            if (info == null || Project(Value(info, "PrjGuid"), Value(info, "DesignCode"), ref errMsg) == null) return false;
            Store.Put("replyaffix", Value(info, "DesignCode"), info["PrjGuid"], info["PrjGuid"] + "|" + Value(info, "CensorStageName"), info);
            return true;
        }
    }
}
