/*
 * Lets the user pick one earlier database backup from a list and exposes that backup's file name
 * and path. On load it sends a SelectBackupInfo request to the management web service and fills
 * the list from the System_BakDataBasesInfo table, one row per backup. OkButton_Click copies the
 * selected row's file name and path into BakName and BakPath, then closes. Cancel closes through
 * its DialogResult with no handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Client.Manage
{
	public class BackupDataBasesInfoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvDataBaseInfo;
		private System.Windows.Forms.ColumnHeader columnCode;
		private System.Windows.Forms.ColumnHeader columnDataBaseName;
		private System.Windows.Forms.ColumnHeader columnBakTime;
		private System.Windows.Forms.ColumnHeader columnBakName;
		private System.Windows.Forms.ColumnHeader columnPath;
		private ZENLEREX.Win.UserControl.XPButton OkButton;
		private ZENLEREX.Win.UserControl.XPButton CancelButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Both stay empty strings unless OK is pressed with a row selected.
		/// </summary>
		private string _BakName=String.Empty;
		private string _BakPath=String.Empty;
		public BackupDataBasesInfoForm()
		{

			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BackupDataBasesInfoForm));
			this.lvDataBaseInfo = new System.Windows.Forms.ListView();
			this.columnCode = new System.Windows.Forms.ColumnHeader();
			this.columnDataBaseName = new System.Windows.Forms.ColumnHeader();
			this.columnBakName = new System.Windows.Forms.ColumnHeader();
			this.columnBakTime = new System.Windows.Forms.ColumnHeader();
			this.columnPath = new System.Windows.Forms.ColumnHeader();
			this.OkButton = new ZENLEREX.Win.UserControl.XPButton();
			this.CancelButton = new ZENLEREX.Win.UserControl.XPButton();
			this.SuspendLayout();
			// 
			// lvDataBaseInfo
			// 
			this.lvDataBaseInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)
				| System.Windows.Forms.AnchorStyles.Bottom;
			this.lvDataBaseInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnCode,
																							  this.columnDataBaseName,
																							  this.columnBakName,
																							  this.columnBakTime,
																							  this.columnPath});
			this.lvDataBaseInfo.FullRowSelect = true;
			this.lvDataBaseInfo.Location = new System.Drawing.Point(0, 0);
			this.lvDataBaseInfo.MultiSelect = false;
			this.lvDataBaseInfo.Name = "lvDataBaseInfo";
			this.lvDataBaseInfo.Size = new System.Drawing.Size(488, 248);
			this.lvDataBaseInfo.TabIndex = 4;
			this.lvDataBaseInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnCode
			// 
			this.columnCode.Text = "编号";
			// 
			// columnDataBaseName
			// 
			this.columnDataBaseName.Text = "数据库名称";
			this.columnDataBaseName.Width = 143;
			// 
			// columnBakName
			// 
			this.columnBakName.Text = "备份文件名";
			this.columnBakName.Width = 120;
			// 
			// columnBakTime
			// 
			this.columnBakTime.Text = "备份时间";
			this.columnBakTime.Width = 130;
			// 
			// columnPath
			// 
			this.columnPath.Text = "备份路径";
			this.columnPath.Width = 200;
			// 
			// OkButton
			// 
			this.OkButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Style1;
			this.OkButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Office2003;
			this.OkButton.Location = new System.Drawing.Point(304, 256);
			this.OkButton.Name = "OkButton";
			this.OkButton.OperationState = 0;
			this.OkButton.Size = new System.Drawing.Size(84, 22);
			this.OkButton.StateAdd = false;
			this.OkButton.StateBrowse = false;
			this.OkButton.StateUpdate = false;
			this.OkButton.TabIndex = 8;
			this.OkButton.Text = "确定(&O)";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CancelButton
			// 
			this.CancelButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Style1;
			this.CancelButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Office2003;
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(400, 256);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.OperationState = 0;
			this.CancelButton.Size = new System.Drawing.Size(84, 22);
			this.CancelButton.StateAdd = false;
			this.CancelButton.StateBrowse = false;
			this.CancelButton.StateUpdate = false;
			this.CancelButton.TabIndex = 9;
			this.CancelButton.Text = "取消(&C)";
			// 
			// BackupDataBasesInfoForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(234, 236, 243);
			this.ClientSize = new System.Drawing.Size(488, 285);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.lvDataBaseInfo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BackupDataBasesInfoForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "备份数据库信息";
			this.Load += new System.EventHandler(this.BackupDataBasesInfoForm_Load);
			this.ResumeLayout(false);
		}

		public string BakName
		{
			get{ return _BakName;}
			set{ _BakName=value;}
		}
		public string BakPath
		{
			get{ return _BakPath;}
			set{ _BakPath=value;}
		}

		private void BackupDataBasesInfoForm_Load(object sender, System.EventArgs e)
		{
			
			DataSet SelDS=new AccessDataSet().CreatInDataSet("SelectBackupInfo");	
			DataSet ReturnDataSet;
			if(StartApplication.sZENLEREXManageWebService.Execute(SelDS,out ReturnDataSet))
			{		
				DataTable DataBaseInfoTable=ReturnDataSet.Tables["System_BakDataBasesInfo"];
			
				foreach(DataRow dr in DataBaseInfoTable.Rows)
				{					
					// These locals hide the _BakName and _BakPath fields, so filling the list
					// never changes the BakName or BakPath properties.
					string  _Code=dr["Number"].ToString();
					string  _DataBaseName=dr["DatabaseName"].ToString();
					string  _BakName=dr["BakName"].ToString();
					string  _BakDate=dr["BakDate"].ToString();
					string  _BakPath=dr["BakPath"].ToString();

					// Subitem order follows the column order: index 0 code, 1 database name, 2
					// file name, 3 backup time, 4 path, which OkButton_Click relies on.
					ListViewItem listItem = new ListViewItem(_Code);
					listItem.SubItems.Add(_DataBaseName);
					listItem.SubItems.Add(_BakName);
					listItem.SubItems.Add(_BakDate);
					listItem.SubItems.Add(_BakPath);
					lvDataBaseInfo.Items.Add(listItem);
				}
			}
			else
			{
				// On failure the list stays empty and the message from the first row of the
				// returned Exception table is shown.
				string Message=ReturnDataSet.Tables["Exception"].Rows[0]["Message"].ToString();

				MessageWindow.Show(Message,
					StaticVariable.MessageBoxTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if(lvDataBaseInfo.SelectedItems==null ||lvDataBaseInfo.SelectedItems.Count==0)
			{
				MessageWindow.Show("请选择一条记录！",
					StaticVariable.MessageBoxTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}
			else
			{
				// MultiSelect is off, so the first selected item is the only one; index 2 holds
				// the backup file name and index 4 the path, both trimmed of surrounding spaces.
				this.BakName=lvDataBaseInfo.SelectedItems[0].SubItems[2].Text.Trim();
				this.BakPath=lvDataBaseInfo.SelectedItems[0].SubItems[4].Text.Trim();
				this.Close();
			}

		}

	}
}
