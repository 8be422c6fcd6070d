/*
 * Shows the system-management main window: a list of account sets loaded from a remote management
 * service, with menu and toolbar commands to create, delete, back up and restore them.
 * MainForm_Load hooks the service's connect events to the status bar, then SelectDataBaseInfo
 * fills the list; each command that can change the account sets re-runs SelectDataBaseInfo once
 * its dialog or request reports success. Requests are DataSets built by
 * AccessDataSet.CreatInDataSet from a command name and sent through Execute, which returns a
 * success flag and an output DataSet holding either result tables or an "Exception" table. Toolbar
 * buttons and menu items route to the same operations.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Data;

namespace ZENLEREX.Client.Manage
{
	/// <summary>
	/// 系统管理-系统主界面
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region "控件变量"
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		/// <summary>
		/// Toolbar icon strip; ButtonExit uses image index 8, so the stream must hold at least nine
		/// images.
		/// </summary>
		public ImageList imageListBase;
		private System.Windows.Forms.ToolBar tMainToolBar;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton ButtonExit;
		private System.Windows.Forms.StatusBar InfoBar;
		private System.Windows.Forms.StatusBarPanel ConnectStatusBarPanel;
		/// <summary>
		/// Public so other code can write it; after re-login it shows "server/data server".
		/// </summary>
		public System.Windows.Forms.StatusBarPanel ConnectInfoBarPanel;
		public System.Windows.Forms.StatusBarPanel UserBarPanel;
		public System.Windows.Forms.StatusBarPanel DateBarPanel;
		private System.Windows.Forms.ColumnHeader columnCode;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnDataBaseName;
		private System.Windows.Forms.ColumnHeader columnCreateTime;
		private System.Windows.Forms.ColumnHeader columnBakTime;
		private System.Windows.Forms.ColumnHeader columnDataServerName;
		private System.Windows.Forms.ToolBarButton ButtonNew;
		private System.Windows.Forms.ToolBarButton ButtonDel;
		private System.Windows.Forms.ToolBarButton ButtonBak;
		private System.Windows.Forms.ToolBarButton ButtonResume;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.MenuItem mLogout;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mExit;
		/// <summary>
		/// Column order (code, name, database name, create time, backup time, server, enabled) is
		/// relied on by DeleteCountingRoom and ShowBackupDataBasesForm, which read SubItems[0..2]
		/// by position.
		/// </summary>
		private System.Windows.Forms.ListView lvDataBaseInfo;
		private System.Windows.Forms.ColumnHeader columnYNuse;
		private System.Windows.Forms.MenuItem mNew;
		private System.Windows.Forms.MenuItem mDel;
		private System.Windows.Forms.MenuItem mBak;
		private System.Windows.Forms.MenuItem mResume;
		private System.Windows.Forms.MenuItem mAbout;
		/// <summary>
		/// Every row uses image index 0 of this list for both its normal and its state image.
		/// </summary>
		private System.Windows.Forms.ImageList ImageListLV;
		private System.Windows.Forms.MenuItem mUpdatePassWord;
		private System.Windows.Forms.MenuItem mRegister;
		private System.Windows.Forms.MenuItem menuItem24;
		#endregion
		#region "变量定义"
		/// <summary>
		/// Owns both image lists, so they are released when Dispose runs with disposing true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion
		//
		public MainForm()
		{
			// 必须的成员初始化
            InitializeComponent();
		}
		//
		protected override void Dispose( bool disposing )
		{
            // 清除任何正在使用的资源
			if( disposing ){ if (components != null) {components.Dispose();	}}base.Dispose( disposing );
		}
		//
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mUpdatePassWord = new System.Windows.Forms.MenuItem();
			this.mLogout = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mExit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mNew = new System.Windows.Forms.MenuItem();
			this.mDel = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mBak = new System.Windows.Forms.MenuItem();
			this.mResume = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mRegister = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.mAbout = new System.Windows.Forms.MenuItem();
			this.imageListBase = new System.Windows.Forms.ImageList(this.components);
			this.tMainToolBar = new System.Windows.Forms.ToolBar();
			this.ButtonNew = new System.Windows.Forms.ToolBarButton();
			this.ButtonDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.ButtonBak = new System.Windows.Forms.ToolBarButton();
			this.ButtonResume = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.ButtonExit = new System.Windows.Forms.ToolBarButton();
			this.lvDataBaseInfo = new System.Windows.Forms.ListView();
			this.columnCode = new System.Windows.Forms.ColumnHeader();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnDataBaseName = new System.Windows.Forms.ColumnHeader();
			this.columnCreateTime = new System.Windows.Forms.ColumnHeader();
			this.columnBakTime = new System.Windows.Forms.ColumnHeader();
			this.columnDataServerName = new System.Windows.Forms.ColumnHeader();
			this.columnYNuse = new System.Windows.Forms.ColumnHeader();
			this.ImageListLV = new System.Windows.Forms.ImageList(this.components);
			this.InfoBar = new System.Windows.Forms.StatusBar();
			this.ConnectStatusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.ConnectInfoBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.UserBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.DateBarPanel = new System.Windows.Forms.StatusBarPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectStatusBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectInfoBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserBarPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateBarPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItem1,
																						this.menuItem2,
																						this.menuItem3,
																						this.menuItem4});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mUpdatePassWord,
																					   this.mLogout,
																					   this.menuItem6,
																					   this.mExit});
			this.menuItem1.Text = "文件(&F)";
			// 
			// mUpdatePassWord
			// 
			this.mUpdatePassWord.Index = 0;
			this.mUpdatePassWord.Text = "修改密码";
			this.mUpdatePassWord.Click += new System.EventHandler(this.mUpdatePassWord_Click);
			// 
			// mLogout
			// 
			this.mLogout.Index = 1;
			this.mLogout.Text = "注销";
			this.mLogout.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "-";
			// 
			// mExit
			// 
			this.mExit.Index = 3;
			this.mExit.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.mExit.Text = "退出";
			this.mExit.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mNew,
																					   this.mDel});
			this.menuItem2.Text = "帐套管理(&A)";
			// 
			// mNew
			// 
			this.mNew.Index = 0;
			this.mNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mNew.Text = "新建帐套";
			this.mNew.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// mDel
			// 
			this.mDel.Index = 1;
			this.mDel.Text = "删除帐套";
			this.mDel.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mBak,
																					   this.mResume});
			this.menuItem3.Text = "数据备份(D)";
			// 
			// mBak
			// 
			this.mBak.Index = 0;
			this.mBak.Text = "备份";
			this.mBak.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// mResume
			// 
			this.mResume.Index = 1;
			this.mResume.Text = "恢复";
			this.mResume.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mRegister,
																					   this.menuItem24,
																					   this.mAbout});
			this.menuItem4.Text = "关于(&R)";
			// 
			// mRegister
			// 
			this.mRegister.Index = 0;
			this.mRegister.Text = "注册";
			this.mRegister.Click += new System.EventHandler(this.mRegister_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 1;
			this.menuItem24.Text = "-";
			// 
			// mAbout
			// 
			this.mAbout.Index = 2;
			this.mAbout.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.mAbout.Text = "关于";
			this.mAbout.Click += new System.EventHandler(this.menuItem_Click);
			// 
			// imageListBase
			// 
			this.imageListBase.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListBase.ImageSize = new System.Drawing.Size(20, 20);
			this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
			this.imageListBase.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(221)), ((System.Byte)(231)));
			// 
			// tMainToolBar
			// 
			this.tMainToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tMainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.ButtonNew,
																							this.ButtonDel,
																							this.toolBarButton2,
																							this.ButtonBak,
																							this.ButtonResume,
																							this.toolBarButton1,
																							this.ButtonExit});
			this.tMainToolBar.DropDownArrows = true;
			this.tMainToolBar.ImageList = this.imageListBase;
			this.tMainToolBar.Location = new System.Drawing.Point(0, 0);
			this.tMainToolBar.Name = "tMainToolBar";
			this.tMainToolBar.ShowToolTips = true;
			this.tMainToolBar.Size = new System.Drawing.Size(804, 45);
			this.tMainToolBar.TabIndex = 0;
			this.tMainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tMainToolBar_ButtonClick);
			// 
			// ButtonNew
			// 
			this.ButtonNew.ImageIndex = 0;
			this.ButtonNew.Text = "新建";
			this.ButtonNew.ToolTipText = "新建帐套";
			// 
			// ButtonDel
			// 
			this.ButtonDel.ImageIndex = 2;
			this.ButtonDel.Text = "删除";
			this.ButtonDel.ToolTipText = "删除帐套";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// ButtonBak
			// 
			this.ButtonBak.ImageIndex = 3;
			this.ButtonBak.Text = "备份";
			// 
			// ButtonResume
			// 
			this.ButtonResume.ImageIndex = 4;
			this.ButtonResume.Text = "恢复";
			this.ButtonResume.ToolTipText = "恢复帐套";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// ButtonExit
			// 
			this.ButtonExit.ImageIndex = 8;
			this.ButtonExit.Text = "退出";
			// 
			// lvDataBaseInfo
			// 
			this.lvDataBaseInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnCode,
																							  this.columnName,
																							  this.columnDataBaseName,
																							  this.columnCreateTime,
																							  this.columnBakTime,
																							  this.columnDataServerName,
																							  this.columnYNuse});
			this.lvDataBaseInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvDataBaseInfo.FullRowSelect = true;
			this.lvDataBaseInfo.HideSelection = false;
			this.lvDataBaseInfo.LargeImageList = this.ImageListLV;
			this.lvDataBaseInfo.Location = new System.Drawing.Point(0, 45);
			this.lvDataBaseInfo.MultiSelect = false;
			this.lvDataBaseInfo.Name = "lvDataBaseInfo";
			this.lvDataBaseInfo.Size = new System.Drawing.Size(804, 268);
			this.lvDataBaseInfo.StateImageList = this.ImageListLV;
			this.lvDataBaseInfo.TabIndex = 3;
			this.lvDataBaseInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnCode
			// 
			this.columnCode.Text = "编号";
			this.columnCode.Width = 90;
			// 
			// columnName
			// 
			this.columnName.Text = "帐套名称";
			this.columnName.Width = 173;
			// 
			// columnDataBaseName
			// 
			this.columnDataBaseName.Text = "数据库名称";
			this.columnDataBaseName.Width = 146;
			// 
			// columnCreateTime
			// 
			this.columnCreateTime.Text = "创建时间";
			this.columnCreateTime.Width = 128;
			// 
			// columnBakTime
			// 
			this.columnBakTime.Text = "最后一次备份时间";
			this.columnBakTime.Width = 109;
			// 
			// columnDataServerName
			// 
			this.columnDataServerName.Text = "服务器";
			this.columnDataServerName.Width = 93;
			// 
			// columnYNuse
			// 
			this.columnYNuse.Text = "启用";
			this.columnYNuse.Width = 49;
			// 
			// ImageListLV
			// 
			this.ImageListLV.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ImageListLV.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageListLV.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListLV.ImageStream")));
			this.ImageListLV.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// InfoBar
			// 
			this.InfoBar.Location = new System.Drawing.Point(0, 313);
			this.InfoBar.Name = "InfoBar";
			this.InfoBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					   this.ConnectStatusBarPanel,
																					   this.ConnectInfoBarPanel,
																					   this.UserBarPanel,
																					   this.DateBarPanel});
			this.InfoBar.ShowPanels = true;
			this.InfoBar.Size = new System.Drawing.Size(804, 24);
			this.InfoBar.TabIndex = 4;
			// 
			// ConnectStatusBarPanel
			// 
			this.ConnectStatusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("ConnectStatusBarPanel.Icon")));
			this.ConnectStatusBarPanel.Text = "完毕";
			// 
			// ConnectInfoBarPanel
			// 
			this.ConnectInfoBarPanel.Width = 420;
			// 
			// UserBarPanel
			// 
			this.UserBarPanel.Width = 150;
			// 
			// DateBarPanel
			// 
			this.DateBarPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.DateBarPanel.Width = 1000;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(804, 337);
			this.Controls.Add(this.lvDataBaseInfo);
			this.Controls.Add(this.InfoBar);
			this.Controls.Add(this.tMainToolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新世纪/ERP.net-系统管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectStatusBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectInfoBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserBarPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateBarPanel)).EndInit();
			this.ResumeLayout(false);

		}
		// 
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//
			StartApplication.sZENLEREXManageWebService.BeginConnect += new System.EventHandler(this.BeginConnect);
			// Subscribed once per load, these events drive the connection panel for every later
			// service call made by this form.
			StartApplication.sZENLEREXManageWebService.EndConnect += new System.EventHandler(this.EndConnect);
			//
			this.SelectDataBaseInfo();
			//
			if (this.lvDataBaseInfo.Items.Count > 0)
			{
				// Pre-selecting the first row lets delete and backup act without a click; with an
				// empty list nothing is selected.
				this.lvDataBaseInfo.Items[0].Selected = true;
			}
		}
		// 
		private void BeginConnect(object sender, System.EventArgs e)
		{
			// Shown while a service call is running; EndConnect puts back the "done" text and the
			// other icon.
			ConnectStatusBarPanel.Text = "正在连接...";
			//
			ConnectStatusBarPanel.Icon = ZENLEREX.Win.Common.CommonFunction.LoadIcon(this.GetType(), "ZENLEREX.Client.Manage.res.link2.ico");
		}
		// 
		private void EndConnect(object sender, System.EventArgs e)
		{
			ConnectStatusBarPanel.Text = "完毕";
			//
			ConnectStatusBarPanel.Icon = ZENLEREX.Win.Common.CommonFunction.LoadIcon(this.GetType(), "ZENLEREX.Client.Manage.res.link1.ico");
		}

		// 
		private void SelectDataBaseInfo()
		{
			ZENLEREX.Win.Common.AccessDataSet ads = new ZENLEREX.Win.Common.AccessDataSet();
			// The request carries only the command name; the reply is expected to hold a
			// "System_DataBasesInfo" table.
			DataSet ds = ads.CreatInDataSet("SelectDataBaseInfo");
			DataSet ds1;
			//
			if (StartApplication.sZENLEREXManageWebService.Execute(ds,out ds1))
			{
				// Cleared only on success, so a failed reload leaves the previous rows visible.
				this.lvDataBaseInfo.Items.Clear();
				//
				DataTable dt = ds1.Tables["System_DataBasesInfo"];
				//
				foreach(DataRow dr in dt.Rows)
				{
					// ToString turns a DBNull column into an empty string instead of throwing.
					string Number = dr["Number"].ToString();
					string CountingRoomName = dr["CountingRoomName"].ToString();
					string DataBasesName = dr["DataBasesName"].ToString();
					string NewDate = dr["NewDate"].ToString();
					string BackupDate = dr["BackupDate"].ToString();
					string ServerName = dr["ServerName"].ToString();
					string YNuse = dr["YNuse"].ToString();
					//
					ListViewItem lvi = new ListViewItem(Number);
					// Sub-items are added in header order, after the first column, which comes
					// from the constructor.
					lvi.SubItems.Add(CountingRoomName);
					lvi.SubItems.Add(DataBasesName);
					lvi.SubItems.Add(NewDate);
					lvi.SubItems.Add(BackupDate);
					lvi.SubItems.Add(ServerName);
					//
					if (YNuse == "1")
					{
						// Only the exact string "1" counts as enabled; "0", an empty value or
						// anything else shows as not enabled.
						lvi.SubItems.Add("已启用");
					}
					else
					{
						lvi.SubItems.Add("未启用");
					}
					//
					lvi.ImageIndex = 0;
					lvi.StateImageIndex = 0;
					//
					this.lvDataBaseInfo.Items.Add(lvi);
				}
			}
			else
			{
				// On failure the message comes from the first row of the reply's "Exception"
				// table.
				string strErr = ds1.Tables["Exception"].Rows[0]["Message"].ToString();
				ZENLEREX.Win.Common.MessageWindow.Show(strErr, ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
		}
		//
		private void tMainToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Separator buttons match none of the branches, so clicking them does nothing.
			if (e.Button.Equals(this.ButtonNew))
			{
				// 新建帐套
				DataBasesForm zForm = new DataBasesForm();
				// Modal; the list is reloaded only when the dialog sets CreateCountingRoomOk.
				zForm.ShowDialog();
				//
				if (zForm.CreateCountingRoomOk)
				{
					SelectDataBaseInfo();
				}
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here after its flag has been read.
				zForm.Dispose();
			}
			else if(e.Button.Equals(this.ButtonDel))
			{
				// 删除帐套
				this.DeleteCountingRoom();
			}
			else if(e.Button.Equals(this.ButtonBak))
			{
				// 备份
				this.ShowBackupDataBasesForm();
			}
			else if(e.Button.Equals(this.ButtonResume))
			{
				// 恢复
				ResumeDataBasesForm rForm = new ResumeDataBasesForm();
				rForm.ShowDialog();
				//
				if (rForm.CreateCountingRoomOk)
				{
					SelectDataBaseInfo();
				}
				rForm.Dispose();
			}
			else if(e.Button.Equals(this.ButtonExit))
			{
				// 退出
				this.Close();
			}
		}
		// 
		private void DeleteCountingRoom()
		{
			// MultiSelect is off, so at most one row can be selected and SelectedItems[0] is the
			// only candidate.
			if ((this.lvDataBaseInfo.SelectedItems == null)||(this.lvDataBaseInfo.SelectedItems.Count == 0))
			{
				ZENLEREX.Win.Common.MessageWindow.Show("请选定一个帐套！", ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			else
			{
				// The name is used only in the confirmation text; the request identifies the
				// account set by its database name.
				string CountingRoomName = this.lvDataBaseInfo.SelectedItems[0].SubItems[1].Text.Trim();
				string DatabaseName = this.lvDataBaseInfo.SelectedItems[0].SubItems[2].Text.Trim();
				string AlterInfo = "请确定是否删除 \""+CountingRoomName+"\" 帐套？   ";
				DialogResult idialog = ZENLEREX.Win.Common.MessageWindow.Show(AlterInfo , ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				//
				if (idialog == DialogResult.Cancel) return;
				//
				ZENLEREX.Win.Common.AccessDataSet aws = new ZENLEREX.Win.Common.AccessDataSet();
				// The request gets a second table, also named "DeleteCountingRoom", with one row
				// holding the DatabaseName column.
				DataSet sds = aws.CreatInDataSet("DeleteCountingRoom");
				//
				DataTable dt = new DataTable("DeleteCountingRoom");
				dt.Columns.Add("DatabaseName");
				//
				DataRow ddr = dt.NewRow();
				ddr["DatabaseName"] = DatabaseName;
				dt.Rows.Add(ddr);
				//
				sds.Tables.Add(dt);
				//
				DataSet DS;
				//
				if (StartApplication.sZENLEREXManageWebService.Execute(sds,out DS))
				{
					// Reloading after a successful delete removes the row from the list.
					SelectDataBaseInfo();
				}
				else
				{
					string strErr = DS.Tables["Exception"].Rows[0]["Message"].ToString();
					ZENLEREX.Win.Common.MessageWindow.Show(strErr, ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
				}
			}
		}
		//
		private void ShowBackupDataBasesForm()
		{
			if ((this.lvDataBaseInfo.SelectedItems == null)||(this.lvDataBaseInfo.SelectedItems.Count == 0))
			{
				ZENLEREX.Win.Common.MessageWindow.Show("请选定一个帐套！", ZENLEREX.Win.Common.StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error); 
			}
			else
			{
				// Values are trimmed copies of the code, name and database-name columns of the
				// selected row.
				string Number =this.lvDataBaseInfo.SelectedItems[0].SubItems[0].Text.Trim();
				string CountingRoomName = this.lvDataBaseInfo.SelectedItems[0].SubItems[1].Text.Trim();
				string DatabaseName = this.lvDataBaseInfo.SelectedItems[0].SubItems[2].Text.Trim();
				//
				BackupDataBasesForm bForm = new BackupDataBasesForm();
				bForm.tNumber.TextBoxText = Number;
				bForm.tCountingRoomName.TextBoxText = CountingRoomName;
				bForm.tDataBasesName.TextBoxText = DatabaseName;
				// The backup name is pre-filled with the database name; the dialog may let the
				// user change it.
				bForm.tBackupDataBaseName.TextBoxText = DatabaseName;
				//
				bForm.ShowDialog();
				//
				if (bForm.BackupCountingRoomOk)
				{
					// Reloaded so the last-backup time column reflects the new backup.
					SelectDataBaseInfo();
				}
				bForm.Dispose();
			}
		}
		// 
		private void mUpdatePassWord_Click(object sender, System.EventArgs e)
		{
			FrmUserPassword fUserPasswordForm = new FrmUserPassword();
			// Modal; no result is read back from the password dialog.
			fUserPasswordForm.ShowDialog();
		}
		// 
		private void mRegister_Click(object sender, System.EventArgs e)
		{
			RegisterForm registerForm = new RegisterForm();
			registerForm.ShowDialog();
		}
		// 
		private void menuItem_Click(object sender, System.EventArgs e)
		{
			// Menu items are told apart by comparing the sender with each field; separators have
			// no handler.
			if (sender.Equals(this.mLogout))
			{
				// 注销
				ZENLEREX.Win.Common.StaticVariable.LoginApplicationExit = false;
				//
				LoginDialog rLoginDialog = new LoginDialog();
				// LoginApplicationExit is cleared just before this dialog opens, and the dialog is
				// reused here for re-login.
				rLoginDialog.ShowDialog();
				//
				if (rLoginDialog.LoginOK)
				{
					SelectDataBaseInfo();
					// Joins the two trimmed server entries with a slash, e.g. "A" and "B" give
					// "A/B".
					this.ConnectInfoBarPanel.Text = rLoginDialog.BRServer.TextBoxText.Trim() + "/" + rLoginDialog.DataServer.Text.Trim();
					this.UserBarPanel.Text = "用户:"+rLoginDialog.UserName.TextBoxText.Trim();
					// Only the date part is shown, formatted as four-digit year, two-digit month
					// and two-digit day.
					this.DateBarPanel.Text = "操作日期:"+DateTime.Now.Date.ToString("yyyy-MM-dd");
				}
				rLoginDialog.Dispose();
			}
			else if (sender.Equals(this.mExit))
			{
				// 退出
				this.Close();
			}
			else if (sender.Equals(this.mNew))
			{
				// 新建帐套
				DataBasesForm zForm = new DataBasesForm();
				zForm.ShowDialog();
				//
				if (zForm.CreateCountingRoomOk)
				{
					SelectDataBaseInfo();
				}
				zForm.Dispose();
			}
			else if(sender.Equals(this.mDel))
			{
				// 删除帐套
				this.DeleteCountingRoom();
			}
			else if(sender.Equals(this.mBak))
			{
				// 备份
				this.ShowBackupDataBasesForm();
			}
			else if(sender.Equals(this.mResume))
			{
				// 恢复
				ResumeDataBasesForm rForm = new ResumeDataBasesForm();
				rForm.ShowDialog();
				//
				if (rForm.CreateCountingRoomOk)
				{
					SelectDataBaseInfo();
				}
				rForm.Dispose();
			}
			else if(sender.Equals(this.mAbout))
			{
				// 关于
				ZENLEREX.Win.LoginDesktop.About AboutForm = new ZENLEREX.Win.LoginDesktop.About();
				// Both image indexes are set to 2 on the About form before it is shown modally.
				AboutForm.AboutSystemBitmapIndex = 2;
				AboutForm.AboutWindowIconIndex = 2;
				AboutForm.ShowDialog();
			}
		}
	}
}
