// Stand-in for the business server's management web service (the real server, which commands
// database servers, is not to be had here). It keeps its data servers, each data server's system
// database and its account-set databases as files in the Data folder beside this DLL, and works
// out every answer from what it is sent and from those files. One object is one client session.
using System;
using System.Data;
using System.IO;

namespace ZENLEREX.BR.SimulatorManageWebService
{
	public class ZENLEREXManageWebService
	{
		public static string DataFolder = Path.Combine(Path.GetDirectoryName(typeof(ZENLEREXManageWebService).Assembly.Location), "Data");

		// 本会话最后一次登录的数据服务器与用户
		private string sDataServerName = null;
		private string sUserCode = null;
		private bool bLogin = false;

		private static string DataServersFile
		{
			get { return Path.Combine(DataFolder, "DataServers.xml"); }
		}

		private static string ServerFolder(string sDataServerName)
		{
			return Path.Combine(DataFolder, sDataServerName);
		}

		private static string SystemFile(string sDataServerName)
		{
			return Path.Combine(ServerFolder(sDataServerName), "ZENLEREXSystem.xml");
		}

		private static bool Fail(string sCode, string sMessage, out DataSet outDataSet)
		{
			outDataSet = new DataSet();
			DataTable dt = outDataSet.Tables.Add("Exception");
			dt.Columns.Add("Code");
			dt.Columns.Add("Message");
			dt.Rows.Add(new object[] { sCode, sMessage });
			return false;
		}

		private static DataTable ReadDataServers()
		{
			DataSet ds = new DataSet("DataServers");
			if (File.Exists(DataServersFile))
				ds.ReadXml(DataServersFile);
			if (ds.Tables.Count == 0)
			{
				DataTable dtNew = ds.Tables.Add("DataServer");
				foreach (string sColumn in new string[] { "DataServerName", "UserName", "Password", "Port" })
					dtNew.Columns.Add(sColumn);
			}
			return ds.Tables[0];
		}

		private static DataSet ReadSystem(string sDataServerName)
		{
			DataSet ds = new DataSet("ZENLEREXSystem");
			ds.ReadXml(SystemFile(sDataServerName));
			return ds;
		}

		public bool GetDataServer(out DataSet outDataSet)
		{
			DataTable dt = ReadDataServers();
			dt.Columns.Add("ZENLEREXSystemDatabase");
			foreach (DataRow dr in dt.Rows)
				dr["ZENLEREXSystemDatabase"] = File.Exists(SystemFile(dr["DataServerName"].ToString())) ? "ZENLEREXSystem" : "";
			outDataSet = dt.DataSet;
			return true;
		}

		public bool SetDataServer(DataSet inDataSet, out DataSet outDataSet)
		{
			DataTable dt = inDataSet.Tables[0].Copy();
			dt.TableName = "DataServer";
			if (!dt.Columns.Contains("DataServerName"))
				return Fail("DataServerError", "数据服务器配置中没有DataServerName列！", out outDataSet);
			DataSet ds = new DataSet("DataServers");
			ds.Tables.Add(dt);
			Directory.CreateDirectory(DataFolder);
			ds.WriteXml(DataServersFile, XmlWriteMode.WriteSchema);
			outDataSet = new DataSet();
			return true;
		}

		public bool Login(string sDataServerName, string sUserCode, string sUserPassword, out DataSet outDataSet)
		{
			this.bLogin = false;
			if (Find(ReadDataServers(), "DataServerName", sDataServerName).Length == 0)
				return Fail("NoDataServer", "不存在数据服务器\"" + sDataServerName + "\"的配置信息！", out outDataSet);
			this.sDataServerName = sDataServerName;
			this.sUserCode = sUserCode;
			if (!File.Exists(SystemFile(sDataServerName)))
				return Fail("NotZenlerexErpNetSys", "数据服务器\"" + sDataServerName + "\"上没有系统数据库，是否创建？", out outDataSet);
			DataRow[] drUser = Find(ReadSystem(sDataServerName).Tables["System_User"], "UserCode", sUserCode);
			if (drUser.Length == 0 || drUser[0]["Password"].ToString() != sUserPassword)
				return Fail("PassWordError", "用户名或密码错误！", out outDataSet);
			this.bLogin = true;
			outDataSet = new DataSet();
			return true;
		}

		public bool CreateSysDataBase(out DataSet outDataSet)
		{
			if (this.sDataServerName == null)
				return Fail("NoLogin", "请先登录数据服务器！", out outDataSet);
			if (File.Exists(SystemFile(this.sDataServerName)))
				return Fail("SysDataBaseExists", "系统数据库已存在！", out outDataSet);
			DataSet ds = new DataSet("ZENLEREXSystem");
			AddTable(ds, "System_DataBasesInfo", "Number", "CountingRoomName", "DataBasesName", "NewDate", "BackupDate", "ServerName", "YNuse");
			AddTable(ds, "System_BakDataBasesInfo", "Number", "DatabaseName", "BakName", "BakDate", "BakPath");
			AddTable(ds, "System_User", "UserCode", "Password");
			ds.Tables["System_User"].Rows.Add(new object[] { "Administrator", "" });
			Directory.CreateDirectory(ServerFolder(this.sDataServerName));
			WriteSystem(ds);
			this.bLogin = true;
			outDataSet = new DataSet();
			return true;
		}

		private static void AddTable(DataSet ds, string sTableName, params string[] sColumns)
		{
			DataTable dt = ds.Tables.Add(sTableName);
			foreach (string sColumn in sColumns)
				dt.Columns.Add(sColumn);
		}

		private void WriteSystem(DataSet ds)
		{
			ds.WriteXml(SystemFile(this.sDataServerName), XmlWriteMode.WriteSchema);
		}

		private string DatabaseFile(string sDatabaseName)
		{
			return Path.Combine(ServerFolder(this.sDataServerName), sDatabaseName + ".mdf");
		}

		private string BackupFolder
		{
			get { return Path.Combine(ServerFolder(this.sDataServerName), "Backup"); }
		}

		public bool Execute(DataSet inDataSet, out DataSet outDataSet)
		{
			if (!this.bLogin)
				return Fail("overtime", "登录已超时，请重新登录！", out outDataSet);
			DataSet ds = ReadSystem(this.sDataServerName);
			DataTable dtInfo = ds.Tables["System_DataBasesInfo"];
			DataTable dtBak = ds.Tables["System_BakDataBasesInfo"];
			string sNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			outDataSet = new DataSet();
			switch (inDataSet.DataSetName)
			{
				case "SelectDataBaseInfo":
					outDataSet.Tables.Add(dtInfo.Copy());
					return true;
				case "SelectBackupInfo":
					outDataSet.Tables.Add(dtBak.Copy());
					return true;
				case "CreateCountingRoom":
				{
					DataRow drIn = inDataSet.Tables["CreateCountingRoom"].Rows[0];
					string sDatabaseName = drIn["DatabaseName"].ToString().Trim();
					if (Find(dtInfo, "Number", drIn["Number"].ToString().Trim()).Length > 0)
						return Fail("NumberExists", "帐套编码\"" + drIn["Number"].ToString().Trim() + "\"已存在！", out outDataSet);
					if (Find(dtInfo, "DataBasesName", sDatabaseName).Length > 0 || File.Exists(DatabaseFile(sDatabaseName)))
						return Fail("DatabaseExists", "数据库\"" + sDatabaseName + "\"已存在！", out outDataSet);
					if (drIn.Table.Columns.Contains("BakDatabaseFileName"))
					{
						// 从备份文件恢复
						string sBakFile = Path.Combine(drIn["BakDatabasePath"].ToString().Trim(), drIn["BakDatabaseFileName"].ToString().Trim());
						if (!File.Exists(sBakFile))
							return Fail("NoBackupFile", "备份文件\"" + sBakFile + "\"不存在！", out outDataSet);
						File.Copy(sBakFile, DatabaseFile(sDatabaseName));
					}
					else
					{
						File.WriteAllText(DatabaseFile(sDatabaseName), sDatabaseName + " " + sNow);
					}
					dtInfo.Rows.Add(new object[] { drIn["Number"].ToString().Trim(), drIn["CountingRoomName"].ToString().Trim(), sDatabaseName, sNow, "", this.sDataServerName, "0" });
					break;
				}
				case "DeleteCountingRoom":
				{
					DataRow[] drSet = Find(dtInfo, "DataBasesName", inDataSet.Tables["DeleteCountingRoom"].Rows[0]["DatabaseName"].ToString().Trim());
					if (drSet.Length == 0)
						return Fail("NoCountingRoom", "帐套不存在！", out outDataSet);
					File.Delete(DatabaseFile(drSet[0]["DataBasesName"].ToString()));
					drSet[0].Delete();
					break;
				}
				case "BackupCountingRoom":
				{
					DataRow drIn = inDataSet.Tables["BackupCountingRoom"].Rows[0];
					DataRow[] drSet = Find(dtInfo, "DataBasesName", drIn["DatabaseName"].ToString().Trim());
					if (drSet.Length == 0)
						return Fail("NoCountingRoom", "帐套不存在！", out outDataSet);
					string sBakName = drIn["BackupDatabaseName"].ToString().Trim() + ".bak";
					Directory.CreateDirectory(BackupFolder);
					File.Copy(DatabaseFile(drSet[0]["DataBasesName"].ToString()), Path.Combine(BackupFolder, sBakName), true);
					foreach (DataRow drOld in Find(dtBak, "BakName", sBakName))
						drOld.Delete();
					dtBak.Rows.Add(new object[] { drSet[0]["Number"], drSet[0]["DataBasesName"], sBakName, sNow, BackupFolder });
					drSet[0]["BackupDate"] = sNow;
					break;
				}
				case "UpdatePassWord":
				{
					DataRow drIn = inDataSet.Tables["UserInfo"].Rows[0];
					DataRow[] drUser = Find(ds.Tables["System_User"], "UserCode", this.sUserCode);
					if (drUser.Length == 0 || drUser[0]["Password"].ToString() != drIn["Password"].ToString())
						return Fail("PassWordError", "旧密码错误！", out outDataSet);
					drUser[0]["Password"] = drIn["NewPassword"].ToString();
					break;
				}
				default:
					return Fail("UnknownCommand", "不支持的命令\"" + inDataSet.DataSetName + "\"！", out outDataSet);
			}
			ds.AcceptChanges();
			WriteSystem(ds);
			return true;
		}

		private static DataRow[] Find(DataTable dt, string sColumn, string sValue)
		{
			return dt.Select(sColumn + "='" + sValue.Replace("'", "''") + "'");
		}

		// 代替许可证服务器：总是拒绝，不返回文件路径
		public string Register(DataSet inDataSet, out DataSet outDataSet)
		{
			Fail("RegisterError", "注册服务器拒绝了注册码！", out outDataSet);
			return null;
		}
	}
}
