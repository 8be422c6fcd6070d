/*
 * Collects a backup file name for an account set whose code, name and database name are shown
 * read-only, then sends a backup request through the management web service. OkButton_Click
 * validates the inputs and gathers them into a BackupCountingRoom table. It moves that table into
 * a fresh request DataSet and executes it, and BackupCountingRoomOk records whether the request
 * succeeded before the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Client.Manage
{
	public class BackupDataBasesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		public ZENLEREX.Win.UserControl.MyInputText tDataBasesName;
		public ZENLEREX.Win.UserControl.MyInputText tNumber;
		public ZENLEREX.Win.UserControl.MyInputText tBackupDataBaseName;
		public ZENLEREX.Win.UserControl.MyInputText tCountingRoomName;
		private ZENLEREX.Win.UserControl.XPButton OkButton;
		private ZENLEREX.Win.UserControl.XPButton CancelButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays false unless the web service accepts the backup, so cancelling or a failed request
		/// leaves it false.
		/// </summary>
		private bool _BackupCountingRoomOk = false;
		public BackupDataBasesForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BackupDataBasesForm));
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tDataBasesName = new ZENLEREX.Win.UserControl.MyInputText();
			this.tNumber = new ZENLEREX.Win.UserControl.MyInputText();
			this.tCountingRoomName = new ZENLEREX.Win.UserControl.MyInputText();
			this.label3 = new System.Windows.Forms.Label();
			this.tBackupDataBaseName = new ZENLEREX.Win.UserControl.MyInputText();
			this.OkButton = new ZENLEREX.Win.UserControl.XPButton();
			this.CancelButton = new ZENLEREX.Win.UserControl.XPButton();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 17);
			this.label5.TabIndex = 18;
			this.label5.Text = "数据库名称:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 17);
			this.label2.TabIndex = 17;
			this.label2.Text = "帐套编码:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 17);
			this.label1.TabIndex = 16;
			this.label1.Text = "帐套名称:";
			// 
			// tDataBasesName
			// 
			this.tDataBasesName.BackColor = System.Drawing.Color.Transparent;
			this.tDataBasesName.BorderColor = System.Drawing.Color.FromArgb(125, 145, 175);
			this.tDataBasesName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.tDataBasesName.ConsultCode = "";
			this.tDataBasesName.ConsultParameter = null;
			this.tDataBasesName.ConsultSql = "";
			this.tDataBasesName.CopyData = true;
			this.tDataBasesName.DataType = 0;
			this.tDataBasesName.DecimalLength = 4;
			this.tDataBasesName.DefaultValue = "";
			this.tDataBasesName.ErrorMessageName = "数据库名称";
			this.tDataBasesName.ExpressionCode = "";
			this.tDataBasesName.FieldName = "DatabaseName";
			this.tDataBasesName.HelpButton = false;
			this.tDataBasesName.HelpButtonEnabled = false;
			this.tDataBasesName.InputAllChar = false;
			this.tDataBasesName.IntLength = 7;
			this.tDataBasesName.LabelAlign = true;
			this.tDataBasesName.LabelText = "";
			this.tDataBasesName.Location = new System.Drawing.Point(78, 48);
			this.tDataBasesName.MaxLength = 32767;
			this.tDataBasesName.MaxLimit = 0;
			this.tDataBasesName.MaxValue = 0m;
			this.tDataBasesName.MinLimit = 0;
			this.tDataBasesName.MinValue = 0m;
			this.tDataBasesName.MoveFocus = "tBackupDataBaseName";
			this.tDataBasesName.Multiline = false;
			this.tDataBasesName.Name = "tDataBasesName";
			this.tDataBasesName.NotAllowEmpty = true;
			this.tDataBasesName.OperationState = 0;
			this.tDataBasesName.PasswordChar = '\0';
			this.tDataBasesName.Positive = true;
			this.tDataBasesName.QueryConnectionType = 0;
			this.tDataBasesName.ReadOnly = true;
			this.tDataBasesName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(223, 227, 239);
			this.tDataBasesName.ReferenceFieldName = "";
			this.tDataBasesName.ReferenceMerge = false;
			this.tDataBasesName.Resume = true;
			this.tDataBasesName.ReturnData = true;
			this.tDataBasesName.ReturnNull = false;
			this.tDataBasesName.ShowDefaultValue = false;
			this.tDataBasesName.ShowValidityMessage = true;
			this.tDataBasesName.Size = new System.Drawing.Size(178, 20);
			this.tDataBasesName.StateAdd = false;
			this.tDataBasesName.StateUpdate = false;
			this.tDataBasesName.TabIndex = 4;
			this.tDataBasesName.TextBoxEnabled = true;
			this.tDataBasesName.TextBoxReadOnly = true;
			this.tDataBasesName.TextBoxText = "";
			this.tDataBasesName.ValidityCheckCode = "";
			this.tDataBasesName.ValidityCheckParameter = null;
			this.tDataBasesName.ValidityCheckSql = "";
			this.tDataBasesName.ValidityValue = "";
			this.tDataBasesName.ZeroClear = true;
			// 
			// tNumber
			// 
			this.tNumber.BackColor = System.Drawing.Color.Transparent;
			this.tNumber.BorderColor = System.Drawing.Color.FromArgb(125, 145, 175);
			this.tNumber.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.tNumber.ConsultCode = "";
			this.tNumber.ConsultParameter = null;
			this.tNumber.ConsultSql = "";
			this.tNumber.CopyData = true;
			this.tNumber.DataType = 0;
			this.tNumber.DecimalLength = 4;
			this.tNumber.DefaultValue = "";
			this.tNumber.ErrorMessageName = "帐套编码";
			this.tNumber.ExpressionCode = "";
			this.tNumber.FieldName = "Number";
			this.tNumber.HelpButton = false;
			this.tNumber.HelpButtonEnabled = false;
			this.tNumber.InputAllChar = false;
			this.tNumber.IntLength = 7;
			this.tNumber.LabelAlign = true;
			this.tNumber.LabelText = "";
			this.tNumber.Location = new System.Drawing.Point(78, 4);
			this.tNumber.MaxLength = 32767;
			this.tNumber.MaxLimit = 0;
			this.tNumber.MaxValue = 0m;
			this.tNumber.MinLimit = 0;
			this.tNumber.MinValue = 0m;
			this.tNumber.MoveFocus = "tPassword";
			this.tNumber.Multiline = false;
			this.tNumber.Name = "tNumber";
			this.tNumber.NotAllowEmpty = true;
			this.tNumber.OperationState = 0;
			this.tNumber.PasswordChar = '\0';
			this.tNumber.Positive = true;
			this.tNumber.QueryConnectionType = 0;
			this.tNumber.ReadOnly = true;
			this.tNumber.ReadOnlyBackColor = System.Drawing.Color.FromArgb(223, 227, 239);
			this.tNumber.ReferenceFieldName = "";
			this.tNumber.ReferenceMerge = false;
			this.tNumber.Resume = true;
			this.tNumber.ReturnData = true;
			this.tNumber.ReturnNull = false;
			this.tNumber.ShowDefaultValue = false;
			this.tNumber.ShowValidityMessage = true;
			this.tNumber.Size = new System.Drawing.Size(178, 20);
			this.tNumber.StateAdd = false;
			this.tNumber.StateUpdate = false;
			this.tNumber.TabIndex = 2;
			this.tNumber.TextBoxEnabled = true;
			this.tNumber.TextBoxReadOnly = true;
			this.tNumber.TextBoxText = "";
			this.tNumber.ValidityCheckCode = "";
			this.tNumber.ValidityCheckParameter = null;
			this.tNumber.ValidityCheckSql = "";
			this.tNumber.ValidityValue = "";
			this.tNumber.ZeroClear = true;
			// 
			// tCountingRoomName
			// 
			this.tCountingRoomName.BackColor = System.Drawing.Color.Transparent;
			this.tCountingRoomName.BorderColor = System.Drawing.Color.FromArgb(125, 145, 175);
			this.tCountingRoomName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.tCountingRoomName.ConsultCode = "";
			this.tCountingRoomName.ConsultParameter = null;
			this.tCountingRoomName.ConsultSql = "";
			this.tCountingRoomName.CopyData = true;
			this.tCountingRoomName.DataType = 0;
			this.tCountingRoomName.DecimalLength = 4;
			this.tCountingRoomName.DefaultValue = "";
			this.tCountingRoomName.ErrorMessageName = "帐套名称";
			this.tCountingRoomName.ExpressionCode = "";
			this.tCountingRoomName.FieldName = "CountingRoomName";
			this.tCountingRoomName.HelpButton = false;
			this.tCountingRoomName.HelpButtonEnabled = false;
			this.tCountingRoomName.InputAllChar = false;
			this.tCountingRoomName.IntLength = 7;
			this.tCountingRoomName.LabelAlign = true;
			this.tCountingRoomName.LabelText = "";
			this.tCountingRoomName.Location = new System.Drawing.Point(78, 26);
			this.tCountingRoomName.MaxLength = 32767;
			this.tCountingRoomName.MaxLimit = 0;
			this.tCountingRoomName.MaxValue = 0m;
			this.tCountingRoomName.MinLimit = 0;
			this.tCountingRoomName.MinValue = 0m;
			this.tCountingRoomName.MoveFocus = "tDataBasesName";
			this.tCountingRoomName.Multiline = false;
			this.tCountingRoomName.Name = "tCountingRoomName";
			this.tCountingRoomName.NotAllowEmpty = true;
			this.tCountingRoomName.OperationState = 0;
			this.tCountingRoomName.PasswordChar = '\0';
			this.tCountingRoomName.Positive = true;
			this.tCountingRoomName.QueryConnectionType = 0;
			this.tCountingRoomName.ReadOnly = true;
			this.tCountingRoomName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(223, 227, 239);
			this.tCountingRoomName.ReferenceFieldName = "";
			this.tCountingRoomName.ReferenceMerge = false;
			this.tCountingRoomName.Resume = true;
			this.tCountingRoomName.ReturnData = true;
			this.tCountingRoomName.ReturnNull = false;
			this.tCountingRoomName.ShowDefaultValue = false;
			this.tCountingRoomName.ShowValidityMessage = true;
			this.tCountingRoomName.Size = new System.Drawing.Size(178, 20);
			this.tCountingRoomName.StateAdd = false;
			this.tCountingRoomName.StateUpdate = false;
			this.tCountingRoomName.TabIndex = 3;
			this.tCountingRoomName.TextBoxEnabled = true;
			this.tCountingRoomName.TextBoxReadOnly = true;
			this.tCountingRoomName.TextBoxText = "";
			this.tCountingRoomName.ValidityCheckCode = "";
			this.tCountingRoomName.ValidityCheckParameter = null;
			this.tCountingRoomName.ValidityCheckSql = "";
			this.tCountingRoomName.ValidityValue = "";
			this.tCountingRoomName.ZeroClear = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 17);
			this.label3.TabIndex = 20;
			this.label3.Text = "备份文件名:";
			// 
			// tBackupDataBaseName
			// 
			this.tBackupDataBaseName.BackColor = System.Drawing.Color.Transparent;
			this.tBackupDataBaseName.BorderColor = System.Drawing.Color.FromArgb(125, 145, 175);
			this.tBackupDataBaseName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.tBackupDataBaseName.ConsultCode = "";
			this.tBackupDataBaseName.ConsultParameter = null;
			this.tBackupDataBaseName.ConsultSql = "";
			this.tBackupDataBaseName.CopyData = true;
			this.tBackupDataBaseName.DataType = 0;
			this.tBackupDataBaseName.DecimalLength = 4;
			this.tBackupDataBaseName.DefaultValue = "";
			this.tBackupDataBaseName.ErrorMessageName = "备份文件名";
			this.tBackupDataBaseName.ExpressionCode = "";
			this.tBackupDataBaseName.FieldName = "BackupDatabaseName";
			this.tBackupDataBaseName.HelpButton = false;
			this.tBackupDataBaseName.HelpButtonEnabled = true;
			this.tBackupDataBaseName.InputAllChar = false;
			this.tBackupDataBaseName.IntLength = 7;
			this.tBackupDataBaseName.LabelAlign = true;
			this.tBackupDataBaseName.LabelText = "";
			this.tBackupDataBaseName.Location = new System.Drawing.Point(78, 70);
			this.tBackupDataBaseName.MaxLength = 32767;
			this.tBackupDataBaseName.MaxLimit = 0;
			this.tBackupDataBaseName.MaxValue = 0m;
			this.tBackupDataBaseName.MinLimit = 0;
			this.tBackupDataBaseName.MinValue = 0m;
			this.tBackupDataBaseName.MoveFocus = "OkButton";
			this.tBackupDataBaseName.Multiline = false;
			this.tBackupDataBaseName.Name = "tBackupDataBaseName";
			this.tBackupDataBaseName.NotAllowEmpty = true;
			this.tBackupDataBaseName.OperationState = 0;
			this.tBackupDataBaseName.PasswordChar = '\0';
			this.tBackupDataBaseName.Positive = true;
			this.tBackupDataBaseName.QueryConnectionType = 0;
			this.tBackupDataBaseName.ReadOnly = false;
			this.tBackupDataBaseName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(223, 227, 239);
			this.tBackupDataBaseName.ReferenceFieldName = "";
			this.tBackupDataBaseName.ReferenceMerge = false;
			this.tBackupDataBaseName.Resume = true;
			this.tBackupDataBaseName.ReturnData = true;
			this.tBackupDataBaseName.ReturnNull = false;
			this.tBackupDataBaseName.ShowDefaultValue = false;
			this.tBackupDataBaseName.ShowValidityMessage = true;
			this.tBackupDataBaseName.Size = new System.Drawing.Size(178, 20);
			this.tBackupDataBaseName.StateAdd = false;
			this.tBackupDataBaseName.StateUpdate = false;
			this.tBackupDataBaseName.TabIndex = 0;
			this.tBackupDataBaseName.TextBoxEnabled = true;
			this.tBackupDataBaseName.TextBoxReadOnly = false;
			this.tBackupDataBaseName.TextBoxText = "";
			this.tBackupDataBaseName.ValidityCheckCode = "";
			this.tBackupDataBaseName.ValidityCheckParameter = null;
			this.tBackupDataBaseName.ValidityCheckSql = "";
			this.tBackupDataBaseName.ValidityValue = "";
			this.tBackupDataBaseName.ZeroClear = true;
			// 
			// OkButton
			// 
			this.OkButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Style1;
			this.OkButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Office2003;
			this.OkButton.Location = new System.Drawing.Point(8, 96);
			this.OkButton.Name = "OkButton";
			this.OkButton.OperationState = 0;
			this.OkButton.Size = new System.Drawing.Size(84, 22);
			this.OkButton.StateAdd = false;
			this.OkButton.StateBrowse = false;
			this.OkButton.StateUpdate = false;
			this.OkButton.TabIndex = 21;
			this.OkButton.Text = "确定(&O)";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CancelButton
			// 
			this.CancelButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Style1;
			this.CancelButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Office2003;
			this.CancelButton.Location = new System.Drawing.Point(172, 96);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.OperationState = 0;
			this.CancelButton.Size = new System.Drawing.Size(84, 22);
			this.CancelButton.StateAdd = false;
			this.CancelButton.StateBrowse = false;
			this.CancelButton.StateUpdate = false;
			this.CancelButton.TabIndex = 22;
			this.CancelButton.Text = "取消(&C)";
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// BackupDataBasesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(234, 236, 243);
			this.ClientSize = new System.Drawing.Size(264, 123);
			this.Controls.Add(this.tBackupDataBaseName);
			this.Controls.Add(this.tDataBasesName);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tNumber);
			this.Controls.Add(this.tCountingRoomName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BackupDataBasesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "帐套备份";
			this.ResumeLayout(false);
		}

		public bool BackupCountingRoomOk
		{
			get{ return _BackupCountingRoomOk;}
			set{ _BackupCountingRoomOk=value;}
		}
		

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			CommonProcess Cp=new CommonProcess();
			// Returns without sending anything when DataValidity reports the form's inputs
			// invalid.
			if(!Cp.DataValidity(this))
				return;
			DataSet CommitDS = Cp.GetData(this,"BackupCountingRoom");
			//放备份帐套表中
			DataTable BackupCountingRoomTable=CommitDS.Tables["BackupCountingRoom"];
			// A DataTable can belong to only one DataSet at a time, so it must leave CommitDS
			// before Tables.Add on the request set will accept it.
			CommitDS.Tables.Remove(BackupCountingRoomTable);

			//放管理帐套表中
			DataSet ManageAccessDataSet=new AccessDataSet().CreatInDataSet("BackupCountingRoom");		
			ManageAccessDataSet.Tables.Add(BackupCountingRoomTable);

			DataSet ReturnDS;
			// On failure the error text comes from the first row of the returned Exception table,
			// and the form stays open so the file name can be changed and the request sent again.
			if(StartApplication.sZENLEREXManageWebService.Execute(ManageAccessDataSet,out ReturnDS))
			{
				//提交成功
				string Message="帐套备份成功！";
				MessageWindow.Show(Message,
					StaticVariable.MessageBoxTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				this.BackupCountingRoomOk=true;
				this.Close();
			}
			else
			{
				//提交失败
				string Message=ReturnDS.Tables["Exception"].Rows[0]["Message"].ToString();
				MessageWindow.Show(Message,
					StaticVariable.MessageBoxTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
