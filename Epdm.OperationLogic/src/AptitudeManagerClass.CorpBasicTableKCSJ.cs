/*
 * Builds a filled-in HTML report for one aptitude record and returns it as compressed bytes. It
 * loads a DataSet through ReadAptitudeShowDataSet and reads an HTML template from the
 * application's Report folder. It cuts seven repeatable row fragments out of the template, between
 * the %BeginLoopRowN% and %EndLoopRowN% markers, and fills the placeholders that appear once per
 * document. Each section is built by copying its fragment once per data row and filling that row's
 * placeholders; the kind code "001", "002" or "003" decides which sections get rows. Each marked
 * region is then replaced by its generated rows, and the text is encoded and passed to the
 * compression helper. GetAptitudeContent supplies the joined qualification text for
 * %ApplyContent%.
 */
using System;
using System.IO;
using System.Text;
using System.Data;


namespace Epdm.OperationLogic
{
	public partial class AptitudeManagerClass
	{
		/// <summary>
		/// Returns the compressed report bytes, or null with a reason in strErrMsg.
		/// strAptitudeKindNum picks the sections to fill: "001", "002" and "003" each take a
		/// different path, and any other code leaves every loop section empty but still produces a
		/// document.
		/// </summary>
		public byte[] GenCorpBasicTable_KCSJ(string strID,string strAptitudeKindNum,out string strErrMsg)
		{
			strErrMsg="";
			string strTech="";
			string strBuilder="";
			// A failed read returns null with its reason in strErrMsg. Later steps index Rows[0] of
			// tbAptitudeBasicInfo, so that table must hold at least one row.
			DataSet ds=ReadAptitudeShowDataSet(strID, strAptitudeKindNum, out strTech, out strBuilder, out strErrMsg);
			// Either signal aborts: a null DataSet, or a non-empty message even when a DataSet
			// came back.
			if(ds==null || strErrMsg!="")
			{
				return null;
			}
			// The template lives in a fixed file name under a Report subfolder of the application
			// path, joined with backslashes.
			string strFilePath=m_UserInfo.ApplicationPath+"\\Report\\"+ "APINFOTEMPLATE.htm";
			if(!File.Exists(strFilePath))
			{
				strErrMsg="模板文件不存在！";
				return null;
			}
			string strFile="";
			FileStream fs=null;
			byte[] buffer=null;
			try
			{
				fs=new FileStream(strFilePath,FileMode.Open,FileAccess.Read);
				// The buffer is sized to the whole file, and a single Read call fills it.
				buffer=new byte[fs.Length];
				fs.Read(buffer,0,buffer.Length);
				// The text is decoded with Encoding.Default, and the result is encoded with the
				// same encoding at the end, so the output bytes match the template's encoding.
				strFile=System.Text.Encoding.Default.GetString(buffer);
				// Any NUL characters from the decoded bytes are stripped so they don't reach the
				// HTML.
				strFile=strFile.Replace("\0","");
			}
			catch(Exception ex)
			{
				strErrMsg=ex.Message;
				return null;
			}
			finally
			{
				if (fs!=null)
				{
					fs.Close();
					fs.Dispose();	
				}
				fs=null;
				buffer=null;
			}
			// Loads every user's sex name and ID card number with no filter. The person loops
			// below look people up in this table by IDCard, so it must be read before them.
			DataTable tableUserOwner=m_UserInfo.OpenSQL("select B.SexName,A.IDCard from tbUserInfo A left join tbSexDic B on A.Sex=B.SexNum",out strErrMsg);
			// On a null table, strErrMsg holds whatever OpenSQL wrote to it.
			if (tableUserOwner==null)
			{
				return null;
			}

			//取模板文件中的循环值
			#region

			string strBeginLoop1="%BeginLoopRow1%";
			string strEndLoop1="%EndLoopRow1%";
			string strBeginLoop2="%BeginLoopRow2%";
			string strEndLoop2="%EndLoopRow2%";
			string strBeginLoop3="%BeginLoopRow3%";
			string strEndLoop3="%EndLoopRow3%";
			string strBeginLoop4="%BeginLoopRow4%";
			string strEndLoop4="%EndLoopRow4%";
			string strBeginLoop5="%BeginLoopRow5%";
			string strEndLoop5="%EndLoopRow5%";
			string strBeginLoop6="%BeginLoopRow6%";
			string strEndLoop6="%EndLoopRow6%";
			string strBeginLoop7="%BeginLoopRow7%";
			string strEndLoop7="%EndLoopRow7%";

			// Each fragment is the text strictly between the first Begin marker and the first End
			// marker of its pair. Both markers must exist with Begin first: if IndexOf returns -1
			// or the order is reversed, Substring throws, and nothing here catches it.
			int intIndex=strFile.IndexOf(strBeginLoop1);
			int intIndex1=strFile.IndexOf(strEndLoop1);
			string strRep1=strFile.Substring(intIndex+strBeginLoop1.Length,intIndex1-intIndex-strBeginLoop1.Length);

			intIndex=strFile.IndexOf(strBeginLoop2);
			intIndex1=strFile.IndexOf(strEndLoop2);
			string strRep2=strFile.Substring(intIndex+strBeginLoop2.Length,intIndex1-intIndex-strBeginLoop2.Length);

			intIndex=strFile.IndexOf(strBeginLoop3);
			intIndex1=strFile.IndexOf(strEndLoop3);
			string strRep3=strFile.Substring(intIndex+strBeginLoop3.Length,intIndex1-intIndex-strBeginLoop3.Length);

			intIndex=strFile.IndexOf(strBeginLoop4);
			intIndex1=strFile.IndexOf(strEndLoop4);
			string strRep4=strFile.Substring(intIndex+strBeginLoop4.Length,intIndex1-intIndex-strBeginLoop4.Length);

			intIndex=strFile.IndexOf(strBeginLoop5);
			intIndex1=strFile.IndexOf(strEndLoop5);
			string strRep5=strFile.Substring(intIndex+strBeginLoop5.Length,intIndex1-intIndex-strBeginLoop5.Length);

			intIndex=strFile.IndexOf(strBeginLoop6);
			intIndex1=strFile.IndexOf(strEndLoop6);
			string strRep6=strFile.Substring(intIndex+strBeginLoop6.Length,intIndex1-intIndex-strBeginLoop6.Length);

			intIndex=strFile.IndexOf(strBeginLoop7);
			intIndex1=strFile.IndexOf(strEndLoop7);
			string strRep7=strFile.Substring(intIndex+strBeginLoop7.Length,intIndex1-intIndex-strBeginLoop7.Length);

			//替换公共内容
			strFile=strFile.Replace("%CorpName%",ds.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpName"].ToString());
			strFile=strFile.Replace("%LegalMan%",ds.Tables["tbAptitudeBasicInfo"].Rows[0]["LegalMan"].ToString());
			strFile=strFile.Replace("%ApplyContent%",GetAptitudeContent(ds));
			strFile=strFile.Replace("%OldApplyContent%",ds.Tables["tbAptitudeBasicInfo"].Rows[0]["OldAptitudeContent"].ToString());
			// The registered principal gets a fixed unit suffix appended; the unit name goes
			// separately into %RegPrinUnit%.
			strFile=strFile.Replace("%RegPrin%",ds.Tables["tbAptitudeBasicInfo"].Rows[0]["RegPrin"].ToString()+"万元");
			strFile=strFile.Replace("%RegPrinUnit%",ds.Tables["tbAptitudeBasicInfo"].Rows[0]["PrincipalUnitName"].ToString());
			
			string strRep1Value="";
			string strRep2Value="";
			string strRep3Value="";
			string strRep4Value="";
			string strRep5Value="";
			string strRep6Value="";
			string strRep7Value="";
			string strRowValue="";

			//证书个数
			int intRegCount=0;
			// Reused as the result of each DataTable.Select lookup below.
			DataRow[] curRow=null;
			//科技人员
			DataView dv3 = new DataView(ds.Tables["tbAptitudeRegPeople"]);
			// For kind "002" the first pass leaves out three engineer-type codes. The second pass
			// below adds those people after everyone else, so they appear at the end of the first
			// section.
			if (strAptitudeKindNum == "002" )
				dv3.RowFilter = "REGENGINEERTYPENUM not in ('231','232','201')";

			string strSexName="";
			// Rows fill section 1 and are numbered from 1. A person with no IDCard match in
			// tableUserOwner gets &nbsp; as sex, so the cell is not empty.
			for(int i=0;i<dv3.Count;i++)
			{
				strRowValue=strRep1;
				curRow=tableUserOwner.Select(string.Format("IDCard='{0}'",dv3[i]["IDCard"]));
				if(curRow!=null && curRow.Length>0)
					strSexName=curRow[0]["sexName"].ToString();
				else 
					strSexName="&nbsp;";
				strRowValue=strRowValue.Replace("%Num%",(i+1).ToString());
				strRowValue=strRowValue.Replace("%UserName%",dv3[i]["UserName"].ToString());
				strRowValue=strRowValue.Replace("%Sex%",strSexName);
				strRowValue=strRowValue.Replace("%Age%",dv3[i]["Age"].ToString());
				strRowValue=strRowValue.Replace("%Specialty%",dv3[i]["SPECIALITYNUM"].ToString());
				strRowValue=strRowValue.Replace("%RegEngineerType%",dv3[i]["REGENGINEERTYPENAME"].ToString());
				strRowValue=strRowValue.Replace("%RegSealNum%",dv3[i]["RegSealNum"].ToString());

				strRep1Value+=strRowValue;//资质注册信息汇总栏
			}
			// Remembers how many rows the first pass wrote, so the second pass continues the
			// numbering.
			intRegCount =dv3.Count;
			//为GCS级专项工程师中加入其他专工
			if(strAptitudeKindNum == "002")
			{
				if(dv3 !=null)
					dv3.Dispose();
				// The earlier view is disposed and replaced with one showing only the three
				// excluded codes.
				dv3=new DataView(ds.Tables["tbAptitudeRegPeople"]);
				dv3.RowFilter="REGENGINEERTYPENUM in ('231','232','201')";
				for(int i=0;i<dv3.Count;i++)
				{
					strRowValue=strRep1;
					curRow=tableUserOwner.Select(string.Format("IDCard='{0}'",dv3[i]["IDCard"]));
					if(curRow!=null && curRow.Length>0)
						strSexName=curRow[0]["sexName"].ToString();
					else 
						strSexName="&nbsp;";
					// Numbering continues from the first pass. For example, 3 earlier rows and 2
					// here give numbers 4 and 5.
					strRowValue=strRowValue.Replace("%Num%",(intRegCount+i+1).ToString());
					strRowValue=strRowValue.Replace("%UserName%",dv3[i]["UserName"].ToString());
					strRowValue=strRowValue.Replace("%Sex%",strSexName);
					strRowValue=strRowValue.Replace("%Age%",dv3[i]["Age"].ToString());

					// Both specialty names are shown as "A/B" when both are non-blank after
					// trimming. Otherwise the single non-blank name is shown, or an empty string
					// if both are blank.
					if(dv3[i]["RegSpecialtyName"].ToString().Trim()!="" && dv3[i]["CopyRegSpecialtyName"].ToString().Trim() !="")
					{
						strRowValue=strRowValue.Replace("%Specialty%",dv3[i]["RegSpecialtyName"].ToString()+"/"+dv3[i]["CopyRegSpecialtyName"].ToString());
					}
					else if(dv3[i]["RegSpecialtyName"].ToString().Trim()!="")
					{
						strRowValue=strRowValue.Replace("%Specialty%",dv3[i]["RegSpecialtyName"].ToString());
					}
					else if(dv3[i]["CopyRegSpecialtyName"].ToString().Trim()!="")
					{
						strRowValue=strRowValue.Replace("%Specialty%",dv3[i]["CopyRegSpecialtyName"].ToString());
					}
					else
					{
						strRowValue=strRowValue.Replace("%Specialty%","");
					}
					strRowValue=strRowValue.Replace("%RegEngineerType%",dv3[i]["REGENGINEERTYPENAME"].ToString());
					strRowValue=strRowValue.Replace("%RegSealNum%",dv3[i]["RegSealNum"].ToString());
					strRep1Value+=strRowValue;
				}
			}
			// Both are done with here; dv3 is either reassigned or left as it is by the branches
			// below.
			tableUserOwner.Dispose();
			dv3.Dispose();
			
            #endregion

			//取技术负责人,总质量负责人、技术骨干、专业技术人员
            #region
			int intIndex1Count=-1;
			DataRow[] curRow1=null;
			if(strAptitudeKindNum == "003")
			{
				DataRow[] ParentRow=null;
				DataRow[] SubRow=null;

				DataRow ParentBookmarkRow;
				DataRow SubBookmarkRow;
				DataRow UserOwnerRow;

				//技术负责人
				ParentRow=ds.Tables["tbTradeComp"].Select("KTechType=13 and ParentNum=-1");
				foreach(DataRow row in ParentRow)
				{
					ParentBookmarkRow=row;
					// Child nodes are found by matching ParentNum against this node's
					// TradeCompNum. The numeric value is concatenated straight into the filter
					// expression.
					SubRow =ds.Tables["tbTradeComp"].Select("ParentNum=" + ParentBookmarkRow["TradeCompNum"].ToString());
					if(SubRow !=null && SubRow.Length >0)
					{
						foreach(DataRow row1 in SubRow)
						{
							SubBookmarkRow=row1;
							curRow =ds.Tables["tbUserOwner"].Select("KTechType=13 and TradeCompNum=" + SubBookmarkRow["TradeCompNum"].ToString(),"SortNum");
							foreach(DataRow row2 in curRow)
							{
								UserOwnerRow=row2;
								// Name, sex, age, specialty and work years come from the matching
								// tbAptitudeTech row, not from tbUserOwner. Only the first match
								// is used.
								curRow1=ds.Tables["tbAptitudeTech"].Select("TechNum=" + UserOwnerRow["TechNum"].ToString());
								if(curRow1==null || curRow1.Length<=0)
								{
									continue;
								}
								intIndex1Count=intIndex1Count+1;
								strRowValue = strRep2;
								strRowValue=strRowValue.Replace("%Num%",(intIndex1Count+1).ToString());
								strRowValue=strRowValue.Replace("%UserName%",curRow1[0]["UserName"].ToString());
								strRowValue=strRowValue.Replace("%Sex%",curRow1[0]["SexName"].ToString());
								strRowValue=strRowValue.Replace("%Age%",curRow1[0]["Age"].ToString());
								strRowValue=strRowValue.Replace("%Spec%",curRow1[0]["SPECIALITYNUM"].ToString());
								strRowValue=strRowValue.Replace("%EDAge%",curRow1[0]["WORKYEAR"].ToString());
								strRep2Value+=strRowValue;
							}
						}
					}
					else
					{
						curRow =ds.Tables["tbUserOwner"].Select("KTechType=13 and TradeCompNum=" + ParentBookmarkRow["TradeCompNum"].ToString(),"SortNum asc");
						foreach(DataRow row1 in curRow)
						{
							UserOwnerRow=row1;
							curRow1=ds.Tables["tbAptitudeTech"].Select("TechNum=" + UserOwnerRow["TechNum"].ToString());
							if(curRow1==null || curRow1.Length<=0)
							{
								continue;
							}
							intIndex1Count=intIndex1Count+1;
							strRowValue = strRep2;
							strRowValue=strRowValue.Replace("%Num%",(intIndex1Count+1).ToString());
							strRowValue=strRowValue.Replace("%UserName%",curRow1[0]["UserName"].ToString());
							strRowValue=strRowValue.Replace("%Sex%",curRow1[0]["SexName"].ToString());
							strRowValue=strRowValue.Replace("%Age%",curRow1[0]["Age"].ToString());
							strRowValue=strRowValue.Replace("%Spec%",curRow1[0]["SPECIALITYNUM"].ToString());
							strRowValue=strRowValue.Replace("%EDAge%",curRow1[0]["WORKYEAR"].ToString());
							strRep2Value+=strRowValue;
						}
					}
				}

				//专业骨干
				intIndex1Count=-1;
				ParentRow=ds.Tables["tbTradeComp"].Select("KTechType=14 and ParentNum=-1");
				foreach(DataRow row in ParentRow)
				{
					ParentBookmarkRow=row;
					SubRow =ds.Tables["tbTradeComp"].Select("ParentNum=" + ParentBookmarkRow["TradeCompNum"].ToString());
					if(SubRow !=null && SubRow.Length >0)
					{
						foreach(DataRow row1 in SubRow)
						{
							SubBookmarkRow=row1;
							curRow =ds.Tables["tbUserOwner"].Select("KTechType=14 and TradeCompNum=" + SubBookmarkRow["TradeCompNum"].ToString(),"SortNum");
							foreach(DataRow row2 in curRow)
							{
								UserOwnerRow=row2;
								curRow1=ds.Tables["tbAptitudeTech"].Select("TechNum=" + UserOwnerRow["TechNum"].ToString());
								if(curRow1==null || curRow1.Length<=0)
								{
									continue;
								}
								intIndex1Count=intIndex1Count+1;
								strRowValue = strRep3;
								strRowValue=strRowValue.Replace("%Num%",(intIndex1Count+1).ToString());
								strRowValue=strRowValue.Replace("%UserName%",curRow1[0]["UserName"].ToString());
								strRowValue=strRowValue.Replace("%Sex%",curRow1[0]["SexName"].ToString());
								strRowValue=strRowValue.Replace("%Age%",curRow1[0]["Age"].ToString());
								strRowValue=strRowValue.Replace("%Spec%",curRow1[0]["SPECIALITYNUM"].ToString());
								strRowValue=strRowValue.Replace("%EDAge%",curRow1[0]["WORKYEAR"].ToString());
								strRep3Value+=strRowValue;
							}
						}
					}
					else
					{
						curRow =ds.Tables["tbUserOwner"].Select("KTechType=14 and TradeCompNum=" + ParentBookmarkRow["TradeCompNum"].ToString(),"SortNum asc");
						foreach(DataRow row1 in curRow)
						{
							UserOwnerRow=row1;
							curRow1=ds.Tables["tbAptitudeTech"].Select("TechNum=" + UserOwnerRow["TechNum"].ToString());
							if(curRow1==null || curRow1.Length<=0)
							{
								continue;
							}
							intIndex1Count=intIndex1Count+1;
							strRowValue = strRep3;
							strRowValue=strRowValue.Replace("%Num%",(intIndex1Count+1).ToString());
							strRowValue=strRowValue.Replace("%UserName%",curRow1[0]["UserName"].ToString());
							strRowValue=strRowValue.Replace("%Sex%",curRow1[0]["SexName"].ToString());
							strRowValue=strRowValue.Replace("%Age%",curRow1[0]["Age"].ToString());
							strRowValue=strRowValue.Replace("%Spec%",curRow1[0]["SPECIALITYNUM"].ToString());
							strRowValue=strRowValue.Replace("%EDAge%",curRow1[0]["WORKYEAR"].ToString());
							strRep3Value+=strRowValue;
						}
					}
				}
			}
			else if(strAptitudeKindNum == "001")
			{
				//科技人员
				intIndex1=0;
				dv3=new DataView(ds.Tables["tbAptitudeTech"]);
				for(int i=0;i<dv3.Count;i++)
				{
					strRowValue = strRep2;
					intIndex1=intIndex1+1;
					strRowValue=strRowValue.Replace("%Num%",intIndex1.ToString());
					strRowValue=strRowValue.Replace("%UserName%",dv3[i]["UserName"].ToString());
					strRowValue=strRowValue.Replace("%Sex%",dv3[i]["SexName"].ToString());
					strRowValue=strRowValue.Replace("%Age%",dv3[i]["Age"].ToString());
					strRowValue=strRowValue.Replace("%Spec%",dv3[i]["SPECIALITYNUM"].ToString());
					strRowValue=strRowValue.Replace("%EDAge%",dv3[i]["WORKYEAR"].ToString());
					strRep2Value+=strRowValue;
				}				

			}
			else if(strAptitudeKindNum == "002")
			{
				//科技人员
				intIndex1=0;
				dv3=new DataView(ds.Tables["tbAptitudeTech"]);
				dv3.RowFilter="techtype=12";
				for(int i=0;i<dv3.Count;i++)
				{
					strRowValue = strRep2;
					intIndex1=intIndex1+1;
					strRowValue=strRowValue.Replace("%Num%",intIndex1.ToString());
					strRowValue=strRowValue.Replace("%UserName%",dv3[i]["UserName"].ToString());
					strRowValue=strRowValue.Replace("%Sex%",dv3[i]["SexName"].ToString());
					strRowValue=strRowValue.Replace("%Age%",dv3[i]["Age"].ToString());
					strRowValue=strRowValue.Replace("%Spec%",dv3[i]["SPECIALITYNUM"].ToString());
					strRowValue=strRowValue.Replace("%EDAge%",dv3[i]["WORKYEAR"].ToString());
					strRep2Value+=strRowValue;
				}				


			}
			// dv3 is cleared so that a kind other than "002" or "003" skips the section 4 loop
			// entirely.
			if(dv3 != null)
				dv3.Dispose();
			dv3=null;

			//其他专业人员
			if(strAptitudeKindNum=="002")
			{
				dv3=new DataView(ds.Tables["tbAptitudeTech"]);
				dv3.RowFilter=string.Format("TechType={0}",11);
			}
			else if(strAptitudeKindNum == "003")
			{
				dv3=new DataView(ds.Tables["tbAptitudeTech"]);
				dv3.RowFilter=string.Format("TechType={0}",11);
			}
			if(dv3!=null)
			{
				for(int i=0;i<dv3.Count;i++)
				{
					strRowValue = strRep4;
					strRowValue=strRowValue.Replace("%Num%",(i+1).ToString());
					strRowValue=strRowValue.Replace("%UserName%",dv3[i]["UserName"].ToString());
					strRowValue=strRowValue.Replace("%Sex%",dv3[i]["SexName"].ToString());
					strRowValue=strRowValue.Replace("%Age%",dv3[i]["Age"].ToString());
					// intIndex works as a found flag that stops the outer scan after the first
					// match. If no user-owner row and trade node match, the literal %ResTrade%
					// placeholder is left in the row.
					intIndex=0;
					intIndex1=0;
					// The table is fetched as "TbUserOwner" here but "tbUserOwner" elsewhere.
					// DataSet table lookup falls back to a case-insensitive match, so both resolve
					// to the same table as long as only one table has that name ignoring case.
					for(intIndex1=0;intIndex1<ds.Tables["TbUserOwner"].Rows.Count;intIndex1++)
					{
						if(intIndex==1)
						{
							break;
						}
						// A user-owner row matches when both aptitudenum and technum are equal as
						// strings. Its TradeCompNum is then looked up in tbtradecomp to get the
						// node name.
						if(ds.Tables["TbUserOwner"].Rows[intIndex1]["aptitudenum"].ToString()==dv3[i]["aptitudenum"].ToString() 
							&& ds.Tables["TbUserOwner"].Rows[intIndex1]["technum"].ToString()==dv3[i]["technum"].ToString()
							)
						{
							for(int j=0;j<ds.Tables["tbtradecomp"].Rows.Count;j++)
							{
								if(ds.Tables["tbtradecomp"].Rows[j]["TradeCompNum"].ToString()==ds.Tables["TbUserOwner"].Rows[intIndex1]["TradeCompNum"].ToString())
								{
                                    strRowValue = strRowValue.Replace( "%ResTrade%", ds.Tables["tbtradecomp"].Rows[j]["NodeName"].ToString() );
									intIndex=1;
									break;
								}
							}
						}
					}
					strRowValue=strRowValue.Replace("%Spec%",dv3[i]["SPECIALITYNUM"].ToString());
					strRowValue=strRowValue.Replace("%EDAge%",dv3[i]["WORKYEAR"].ToString());
					strRep4Value+=strRowValue;
				}
			}
			#endregion

			//企业业绩
            #region

			string strTechWorkAch;
			// Section 6 is filled only for kinds "002" and "003". It lists work records belonging
			// to tech type 11 people.
			if(strAptitudeKindNum=="002" || strAptitudeKindNum=="003")
			{
				strTechWorkAch="";
				if(ds.Tables["tbAptitudeTech"].Rows.Count>0)
				{
					for(int i=0;i<ds.Tables["tbAptitudeTech"].Rows.Count;i++)
					{
						if(ds.Tables["tbAptitudeTech"].Rows[i]["TechType"].ToString()=="11")
						{
							// Builds a list with a leading comma, for example ",5,7". Substring(1)
							// below removes that comma to give the filter "usernum in (5,7)".
							strTechWorkAch+=","+ds.Tables["tbAptitudeTech"].Rows[i]["TechNum"].ToString();
						}
					}
					// An empty list means there are no type 11 people, so no filter is built; an
					// empty IN list would not be a valid filter.
					if(strTechWorkAch!="")
					{
						dv3=new DataView(ds.Tables["tbAptitudeWorkAch"]);
						dv3.RowFilter=string.Format("usernum in ({0})",strTechWorkAch.Substring(1));
						if(dv3!=null)
						{
							for(int i=0;i<dv3.Count;i++)
							{
								strRowValue=strRep6;
								// Rows are numbered by their position in the filtered view,
								// starting at 1.
								strRowValue=strRowValue.Replace("%Num%",(i+1).ToString());
								// Finds the owner's name by a linear scan of tbAptitudeTech. If
								// there is no match, %UserName% is left unreplaced.
								for(int j=0;j<ds.Tables["tbAptitudeTech"].Rows.Count;j++)
								{
									if(ds.Tables["tbAptitudeTech"].Rows[j]["TechNum"].ToString()==dv3[i]["usernum"].ToString())
									{
										strRowValue=strRowValue.Replace("%UserName%",ds.Tables["tbAptitudeTech"].Rows[j]["UserName"].ToString());
										break;
									}
								}
								strRowValue=strRowValue.Replace("%PerName%",dv3[i]["ProjectName"].ToString());
								strRowValue=strRowValue.Replace("%PerScale%",dv3[i]["ProjectSize"].ToString());
								// A date that is not DBNull must be a DateTime for the cast to
								// work. It is written as yyyy-MM-dd, and a missing date becomes an
								// empty string.
								if(dv3[i]["RegDate"]!=System.DBNull.Value)
								{
									strRowValue=strRowValue.Replace("%StartTime%",((DateTime)dv3[i]["RegDate"]).ToString("yyyy-MM-dd"));
								}
								else
								{
									strRowValue=strRowValue.Replace("%StartTime%","");
								}
								if(dv3[i]["EDate"]!=System.DBNull.Value)
								{
									strRowValue=strRowValue.Replace("%EndTime%",((DateTime)dv3[i]["EDate"]).ToString("yyyy-MM-dd"));
								}
								else
								{
									strRowValue=strRowValue.Replace("%EndTime%","");
								}
								strRowValue=strRowValue.Replace("%EndUnit%",dv3[i]["corpName"].ToString());
								strRowValue=strRowValue.Replace("%Memo%","");
								strRep6Value+=strRowValue;
							}
						}
					}
				}
			}
			// Kind "001" lists every work record in section 7, whatever the owner's tech type.
			// Section 6 stays empty for this kind.
			if(strAptitudeKindNum=="001")
			{
				dv3=new DataView(ds.Tables["tbAptitudeWorkAch"]);
				if(dv3!=null)
				{
					for(int i=0;i<dv3.Count;i++)
					{
						// Fragment 7 uses %Name% and %Scale%, where fragment 6 uses %UserName% and
						// %PerScale%. It also adds %Position% and %ComUnit%.
						strRowValue=strRep7;
						
						strRowValue=strRowValue.Replace("%Num%",(i+1).ToString());
						for(int j=0;j<ds.Tables["tbAptitudeTech"].Rows.Count;j++)
						{
							if(ds.Tables["tbAptitudeTech"].Rows[j]["TechNum"].ToString()==dv3[i]["usernum"].ToString())
							{
								strRowValue=strRowValue.Replace("%Name%",ds.Tables["tbAptitudeTech"].Rows[j]["UserName"].ToString());
								break;
							}
						}
						strRowValue=strRowValue.Replace("%PerName%",dv3[i]["ProjectName"].ToString());
						strRowValue=strRowValue.Replace("%Scale%",dv3[i]["ProjectSize"].ToString());
						if(dv3[i]["RegDate"]!=System.DBNull.Value)
						{
							strRowValue=strRowValue.Replace("%StartTime%",((DateTime)dv3[i]["RegDate"]).ToString("yyyy-MM-dd"));
						}
						else
						{
							strRowValue=strRowValue.Replace("%StartTime%","");
						}
						if(dv3[i]["EDate"]!=System.DBNull.Value)
						{
							strRowValue=strRowValue.Replace("%EndTime%",((DateTime)dv3[i]["EDate"]).ToString("yyyy-MM-dd"));
						}
						else
						{
							strRowValue=strRowValue.Replace("%EndTime%","");
						}
						strRowValue=strRowValue.Replace("%Position%",dv3[i]["TakeOnPart"].ToString());
						strRowValue=strRowValue.Replace("%ComUnit%",dv3[i]["corpName"].ToString());
						strRowValue=strRowValue.Replace("%Memo%","");
						strRep7Value+=strRowValue;
					}
				}
			}
			else if(strAptitudeKindNum=="003")
			{
				strTechWorkAch="";
				if(ds.Tables["tbAptitudeTech"].Rows.Count>0)
				{
					for(int i=0;i<ds.Tables["tbAptitudeTech"].Rows.Count;i++)
					{
						// TechType is compared as text, so the values must render exactly as "13"
						// or "14".
						if(ds.Tables["tbAptitudeTech"].Rows[i]["TechType"].ToString()=="13" || ds.Tables["tbAptitudeTech"].Rows[i]["TechType"].ToString()=="14" )
						{
							strTechWorkAch+=","+ds.Tables["tbAptitudeTech"].Rows[i]["TechNum"].ToString();
						}
					}
					if(strTechWorkAch!="")
					{
						dv3=new DataView(ds.Tables["tbAptitudeWorkAch"]);
						// Same comma-list filter as in section 6. For example, ",3,8" becomes
						// "usernum in (3,8)".
						dv3.RowFilter=string.Format("usernum in ({0})",strTechWorkAch.Substring(1));
						if(dv3!=null)
						{
							for(int i=0;i<dv3.Count;i++)
							{
								strRowValue=strRep7;
								strRowValue=strRowValue.Replace("%Num%",(i+1).ToString());
								for(int j=0;j<ds.Tables["tbAptitudeTech"].Rows.Count;j++)
								{
									if(ds.Tables["tbAptitudeTech"].Rows[j]["TechNum"].ToString()==dv3[i]["usernum"].ToString())
									{
										strRowValue=strRowValue.Replace("%Name%",ds.Tables["tbAptitudeTech"].Rows[j]["UserName"].ToString());
										break;
									}
								}
								strRowValue=strRowValue.Replace("%PerName%",dv3[i]["ProjectName"].ToString());
								strRowValue=strRowValue.Replace("%Scale%",dv3[i]["ProjectSize"].ToString());
								if(dv3[i]["RegDate"]!=System.DBNull.Value)
								{
									strRowValue=strRowValue.Replace("%StartTime%",((DateTime)dv3[i]["RegDate"]).ToString("yyyy-MM-dd"));
								}
								else
								{
									strRowValue=strRowValue.Replace("%StartTime%","");
								}
								if(dv3[i]["EDate"]!=System.DBNull.Value)
								{
									strRowValue=strRowValue.Replace("%EndTime%",((DateTime)dv3[i]["EDate"]).ToString("yyyy-MM-dd"));
								}
								else
								{
									strRowValue=strRowValue.Replace("%EndTime%","");
								}
								strRowValue=strRowValue.Replace("%Position%",dv3[i]["TakeOnPart"].ToString());
								strRowValue=strRowValue.Replace("%ComUnit%",dv3[i]["corpName"].ToString());
								strRowValue=strRowValue.Replace("%Memo%","");
								strRep7Value+=strRowValue;
							}
						}
					}
				}
			}
			#endregion

			// The counter is reused to number the project rows from 1. Projects are listed for
			// every kind code.
			intIndex1=0;
			//工程业绩
			foreach(DataRow row in ds.Tables["tbAptitudeProject"].Rows)
			{
				intIndex1=intIndex1+1;
				strRowValue = strRep5;
				strRowValue=strRowValue.Replace("%Num%",intIndex1.ToString());
				strRowValue=strRowValue.Replace("%OpTypeName%",row["OpTypeName"].ToString());
				strRowValue=strRowValue.Replace("%OpName%",row["OpName"].ToString());
				string strOpSize="";
				// The scale text is trimmed and cut to its first 60 characters, then trimmed
				// again. For example, a 75-character value keeps characters 1 to 60 without any
				// trailing spaces.
				if(row["OpSize"].ToString().Trim().Length > 60)
					strOpSize=row["OpSize"].ToString().Trim().Substring(0, 60).Trim();
				else
					strOpSize=row["OpSize"].ToString().Trim();
				strRowValue=strRowValue.Replace("%OpSize%",strOpSize);
				strRowValue=strRowValue.Replace("%ProLevel%",row["ProLevelNum"].ToString());
				// Missing project dates render as &nbsp;, which keeps the table cell from
				// collapsing. Missing work-record dates above render as empty strings instead.
				if(row["BDate"] != System.DBNull.Value) 
					strRowValue=strRowValue.Replace("%BDate%",((DateTime)row["BDate"]).ToString("yyyy-MM-dd"));
				else
					strRowValue=strRowValue.Replace("%BDate%","&nbsp;");				
				if(row["EDate"] != System.DBNull.Value) 
					strRowValue=strRowValue.Replace("%EDate%",((DateTime)row["EDate"]).ToString("yyyy-MM-dd"));
				else
					strRowValue=strRowValue.Replace("%EDate%","&nbsp;");		
				if(row["ComDate"] != System.DBNull.Value) 
					strRowValue=strRowValue.Replace("%ComDate%",((DateTime)row["ComDate"]).ToString("yyyy-MM-dd"));
				else
					strRowValue=strRowValue.Replace("%ComDate%","&nbsp;");	
				strRowValue=strRowValue.Replace("%MassResult%",row["MassResult"].ToString());
				strRep5Value+=strRowValue;
			}
			//生成html文件
			#region
			intIndex=strFile.IndexOf(strBeginLoop1);
			intIndex1=strFile.IndexOf(strEndLoop1);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep1Value 
				+ strFile.Substring(intIndex1+strEndLoop1.Length);

			intIndex=strFile.IndexOf(strBeginLoop2);
			intIndex1=strFile.IndexOf(strEndLoop2);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep2Value 
				+ strFile.Substring(intIndex1+strEndLoop2.Length);
			
			intIndex=strFile.IndexOf(strBeginLoop3);
			intIndex1=strFile.IndexOf(strEndLoop3);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep3Value 
				+ strFile.Substring(intIndex1+strEndLoop3.Length);

			intIndex=strFile.IndexOf(strBeginLoop4);
			intIndex1=strFile.IndexOf(strEndLoop4);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep4Value 
				+ strFile.Substring(intIndex1+strEndLoop4.Length);

			intIndex=strFile.IndexOf(strBeginLoop5);
			intIndex1=strFile.IndexOf(strEndLoop5);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep5Value 
				+ strFile.Substring(intIndex1+strEndLoop5.Length);

			intIndex=strFile.IndexOf(strBeginLoop6);
			intIndex1=strFile.IndexOf(strEndLoop6);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep6Value 
				+ strFile.Substring(intIndex1+strEndLoop6.Length);

			intIndex=strFile.IndexOf(strBeginLoop7);
			intIndex1=strFile.IndexOf(strEndLoop7);
			strFile=strFile.Substring(0,intIndex) 
				+ strRep7Value 
				+ strFile.Substring(intIndex1+strEndLoop7.Length);
			
			#endregion
			try
			{
				// The text is encoded with the same Encoding.Default used to read it. The bytes
				// are passed to Common.CompressionHelper.CompressToBytes, and callers receive that
				// helper's result rather than raw HTML bytes.
				buffer=System.Text.Encoding.Default.GetBytes(strFile);
				buffer=new Common.CompressionHelper().CompressToBytes(buffer);
				return(buffer);
			}
			catch(System.Exception ex)
			{
				strErrMsg="生成基本信息表失败！"+ex.Message;
				return null;
			}
			finally
			{
				if (fs!=null)
				{
					fs.Close();
					fs.Dispose();	
				}
				fs=null;
				buffer=null;
			}
		}
		/// <summary>
		/// Builds the text for %ApplyContent% from each TBAPTITUDE row and joins the parts with a
		/// full-width semicolon. An empty table gives an empty string.
		/// </summary>
		private string GetAptitudeContent(DataSet ds)
		{
			string strContent="";
			string strContentList ="";
			foreach(DataRow row in ds.Tables["TBAPTITUDE"].Rows)
			{
				// A blank TradeBoundName gives the trade type plus a fixed suffix. Otherwise the
				// bound name and child bound name follow the trade type inside full-width
				// parentheses. A DBNull value also converts to "" here.
				if (row["TradeBoundName"].ToString()== "")
					strContent = row["TradeTypeName"].ToString() + "行业";
				else
					strContent = row["TradeTypeName"].ToString() + "（" + row["TradeBoundName"].ToString() + row["TradeBoundChildName"].ToString() + "）";
				// Title level and type names are appended to every part. For example, two rows
				// giving parts A and B join into "A；B".
				strContent = strContent + row["TitleLevelName"].ToString() + row["ATypeName"].ToString();
				if(strContentList!="")
					strContentList+="；";
				strContentList=strContentList+strContent;
			}
			return(strContentList);
		}

	}
}
