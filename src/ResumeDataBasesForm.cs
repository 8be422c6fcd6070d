/*
 * Dialog that gathers a backup file choice, an account-set code and name, and a database name,
 * then asks the management web service to run a "CreateCountingRoom" request. Load stamps the
 * database name with the current time, and the file button fills the visible File box plus two
 * hidden fields from BackupDataBasesInfoForm. OK validates the form through CommonProcess, moves
 * the collected table into a new request DataSet and executes it through the static service on
 * StartApplication. Success sets CreateCountingRoomOk before closing, so callers read that flag
 * after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.Manage
{
	/// <summary>
	/// 恢复帐套参数设置界面
	/// </summary>
	public class ResumeDataBasesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Read-only and filled in Load; the user never types this value.
		/// </summary>
		private ZENLEREX.Win.UserControl.MyInputText DataBasesName;
		private System.Windows.Forms.Label label3;
		private ZENLEREX.Win.UserControl.MyInputText File;
		/// <summary>
		/// This field and BakDatabasePath are hidden (Visible is false) and hold the separate name
		/// and folder behind the combined path shown in File.
		/// </summary>
		private ZENLEREX.Win.UserControl.MyInputText BakDatabaseFileName;
		private ZENLEREX.Win.UserControl.MyInputText BakDatabasePath;
		private ZENLEREX.Win.UserControl.MyInputText CountingRoomName;
		private ZENLEREX.Win.UserControl.MyInputText Number;
		private ZENLEREX.Win.UserControl.XPButton CancelButton;
		private ZENLEREX.Win.UserControl.XPButton OkButton;
		private System.Windows.Forms.ImageList imageList1;
		private ZENLEREX.Win.UserControl.XPButton FileHelpButton;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		// 恢复帐套是否成功
		private bool _CreateCountingRoomOk= false;

		/// <summary>
		/// 构造函数
		/// </summary>
		public ResumeDataBasesForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResumeDataBasesForm));
			this.CountingRoomName = new ZENLEREX.Win.UserControl.MyInputText();
			this.Number = new ZENLEREX.Win.UserControl.MyInputText();
			this.DataBasesName = new ZENLEREX.Win.UserControl.MyInputText();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.File = new ZENLEREX.Win.UserControl.MyInputText();
			this.BakDatabaseFileName = new ZENLEREX.Win.UserControl.MyInputText();
			this.BakDatabasePath = new ZENLEREX.Win.UserControl.MyInputText();
			this.CancelButton = new ZENLEREX.Win.UserControl.XPButton();
			this.OkButton = new ZENLEREX.Win.UserControl.XPButton();
			this.FileHelpButton = new ZENLEREX.Win.UserControl.XPButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// CountingRoomName
			// 
			this.CountingRoomName.BackColor = System.Drawing.Color.Transparent;
			this.CountingRoomName.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.CountingRoomName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.CountingRoomName.ConsultCode = "";
			this.CountingRoomName.ConsultParameter = null;
			this.CountingRoomName.ConsultSql = "";
			this.CountingRoomName.CopyData = true;
			this.CountingRoomName.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
			this.CountingRoomName.DecimalLength = 4;
			this.CountingRoomName.DefaultValue = "";
			this.CountingRoomName.ErrorMessageName = "帐套名称";
			this.CountingRoomName.ExpressionCode = "";
			this.CountingRoomName.FieldName = "CountingRoomName";
			this.CountingRoomName.HelpButton = false;
			this.CountingRoomName.HelpButtonEnabled = true;
			this.CountingRoomName.InputAllChar = false;
			this.CountingRoomName.IntLength = 7;
			this.CountingRoomName.LabelAlign = true;
			this.CountingRoomName.LabelText = "";
			this.CountingRoomName.Location = new System.Drawing.Point(88, 48);
			this.CountingRoomName.MaxLength = 32767;
			this.CountingRoomName.MaxLimit = 0;
			this.CountingRoomName.MaxValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.CountingRoomName.MinLimit = 0;
			this.CountingRoomName.MinValue = new System.Decimal(new int[] {
																			  0,
																			  0,
																			  0,
																			  0});
			this.CountingRoomName.MoveFocus = "OkButton";
			this.CountingRoomName.Multiline = false;
			this.CountingRoomName.Name = "CountingRoomName";
			this.CountingRoomName.NotAllowEmpty = true;
			this.CountingRoomName.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
			this.CountingRoomName.PasswordChar = '\0';
			this.CountingRoomName.Positive = true;
			this.CountingRoomName.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
			this.CountingRoomName.ReadOnly = false;
			this.CountingRoomName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.CountingRoomName.ReferenceFieldName = "";
			this.CountingRoomName.ReferenceMerge = false;
			this.CountingRoomName.Resume = true;
			this.CountingRoomName.ReturnData = true;
			this.CountingRoomName.ReturnNull = false;
			this.CountingRoomName.ShowDefaultValue = false;
			this.CountingRoomName.ShowValidityMessage = true;
			this.CountingRoomName.Size = new System.Drawing.Size(178, 20);
			this.CountingRoomName.StateAdd = false;
			this.CountingRoomName.StateUpdate = false;
			this.CountingRoomName.TabIndex = 2;
			this.CountingRoomName.TextBoxEnabled = true;
			this.CountingRoomName.TextBoxReadOnly = false;
			this.CountingRoomName.TextBoxText = "";
			this.CountingRoomName.ValidityCheckCode = "";
			this.CountingRoomName.ValidityCheckParameter = null;
			this.CountingRoomName.ValidityCheckSql = "";
			this.CountingRoomName.ValidityValue = "";
			this.CountingRoomName.ZeroClear = true;
			// 
			// Number
			// 
			this.Number.BackColor = System.Drawing.Color.Transparent;
			this.Number.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.Number.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.Number.ConsultCode = "";
			this.Number.ConsultParameter = null;
			this.Number.ConsultSql = "";
			this.Number.CopyData = true;
			this.Number.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
			this.Number.DecimalLength = 4;
			this.Number.DefaultValue = "";
			this.Number.ErrorMessageName = "帐套编码";
			this.Number.ExpressionCode = "";
			this.Number.FieldName = "Number";
			this.Number.HelpButton = false;
			this.Number.HelpButtonEnabled = true;
			this.Number.InputAllChar = false;
			this.Number.IntLength = 7;
			this.Number.LabelAlign = true;
			this.Number.LabelText = "";
			this.Number.Location = new System.Drawing.Point(88, 26);
			this.Number.MaxLength = 32767;
			this.Number.MaxLimit = 0;
			this.Number.MaxValue = new System.Decimal(new int[] {
																	0,
																	0,
																	0,
																	0});
			this.Number.MinLimit = 0;
			this.Number.MinValue = new System.Decimal(new int[] {
																	0,
																	0,
																	0,
																	0});
			this.Number.MoveFocus = "CountingRoomName";
			this.Number.Multiline = false;
			this.Number.Name = "Number";
			this.Number.NotAllowEmpty = true;
			this.Number.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
			this.Number.PasswordChar = '\0';
			this.Number.Positive = true;
			this.Number.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
			this.Number.ReadOnly = false;
			this.Number.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.Number.ReferenceFieldName = "";
			this.Number.ReferenceMerge = false;
			this.Number.Resume = true;
			this.Number.ReturnData = true;
			this.Number.ReturnNull = false;
			this.Number.ShowDefaultValue = false;
			this.Number.ShowValidityMessage = true;
			this.Number.Size = new System.Drawing.Size(178, 20);
			this.Number.StateAdd = false;
			this.Number.StateUpdate = false;
			this.Number.TabIndex = 1;
			this.Number.TextBoxEnabled = true;
			this.Number.TextBoxReadOnly = false;
			this.Number.TextBoxText = "";
			this.Number.ValidityCheckCode = "";
			this.Number.ValidityCheckParameter = null;
			this.Number.ValidityCheckSql = "";
			this.Number.ValidityValue = "";
			this.Number.ZeroClear = true;
			// 
			// DataBasesName
			// 
			this.DataBasesName.BackColor = System.Drawing.Color.Transparent;
			this.DataBasesName.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.DataBasesName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.DataBasesName.ConsultCode = "";
			this.DataBasesName.ConsultParameter = null;
			this.DataBasesName.ConsultSql = "";
			this.DataBasesName.CopyData = true;
			this.DataBasesName.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
			this.DataBasesName.DecimalLength = 4;
			this.DataBasesName.DefaultValue = "";
			this.DataBasesName.ErrorMessageName = "数据库名称";
			this.DataBasesName.ExpressionCode = "";
			this.DataBasesName.FieldName = "DatabaseName";
			this.DataBasesName.HelpButton = false;
			this.DataBasesName.HelpButtonEnabled = false;
			this.DataBasesName.InputAllChar = false;
			this.DataBasesName.IntLength = 7;
			this.DataBasesName.LabelAlign = true;
			this.DataBasesName.LabelText = "";
			this.DataBasesName.Location = new System.Drawing.Point(88, 70);
			this.DataBasesName.MaxLength = 32767;
			this.DataBasesName.MaxLimit = 0;
			this.DataBasesName.MaxValue = new System.Decimal(new int[] {
																		   0,
																		   0,
																		   0,
																		   0});
			this.DataBasesName.MinLimit = 0;
			this.DataBasesName.MinValue = new System.Decimal(new int[] {
																		   0,
																		   0,
																		   0,
																		   0});
			this.DataBasesName.MoveFocus = "";
			this.DataBasesName.Multiline = false;
			this.DataBasesName.Name = "DataBasesName";
			this.DataBasesName.NotAllowEmpty = true;
			this.DataBasesName.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
			this.DataBasesName.PasswordChar = '\0';
			this.DataBasesName.Positive = true;
			this.DataBasesName.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
			this.DataBasesName.ReadOnly = true;
			this.DataBasesName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.DataBasesName.ReferenceFieldName = "";
			this.DataBasesName.ReferenceMerge = false;
			this.DataBasesName.Resume = true;
			this.DataBasesName.ReturnData = true;
			this.DataBasesName.ReturnNull = false;
			this.DataBasesName.ShowDefaultValue = false;
			this.DataBasesName.ShowValidityMessage = true;
			this.DataBasesName.Size = new System.Drawing.Size(178, 20);
			this.DataBasesName.StateAdd = false;
			this.DataBasesName.StateUpdate = false;
			this.DataBasesName.TabIndex = 4;
			this.DataBasesName.TextBoxEnabled = true;
			this.DataBasesName.TextBoxReadOnly = true;
			this.DataBasesName.TextBoxText = "ZENLEREXDotNet";
			this.DataBasesName.ValidityCheckCode = "";
			this.DataBasesName.ValidityCheckParameter = null;
			this.DataBasesName.ValidityCheckSql = "";
			this.DataBasesName.ValidityValue = "";
			this.DataBasesName.ZeroClear = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 17);
			this.label1.TabIndex = 6;
			this.label1.Text = "帐套名称:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 17);
			this.label2.TabIndex = 7;
			this.label2.Text = "帐套编码:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 17);
			this.label5.TabIndex = 10;
			this.label5.Text = "数据库名称:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 17);
			this.label3.TabIndex = 11;
			this.label3.Text = "选择文件:";
			// 
			// File
			// 
			this.File.AccessibleName = "";
			this.File.BackColor = System.Drawing.Color.Transparent;
			this.File.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.File.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.File.ConsultCode = "";
			this.File.ConsultParameter = null;
			this.File.ConsultSql = "";
			this.File.CopyData = true;
			this.File.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
			this.File.DecimalLength = 4;
			this.File.DefaultValue = "";
			this.File.ErrorMessageName = "文件";
			this.File.ExpressionCode = "";
			this.File.FieldName = "";
			this.File.HelpButton = false;
			this.File.HelpButtonEnabled = false;
			this.File.InputAllChar = false;
			this.File.IntLength = 7;
			this.File.LabelAlign = true;
			this.File.LabelText = "";
			this.File.Location = new System.Drawing.Point(88, 4);
			this.File.MaxLength = 32767;
			this.File.MaxLimit = 0;
			this.File.MaxValue = new System.Decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.File.MinLimit = 0;
			this.File.MinValue = new System.Decimal(new int[] {
																  0,
																  0,
																  0,
																  0});
			this.File.MoveFocus = "CountingRoomName";
			this.File.Multiline = false;
			this.File.Name = "File";
			this.File.NotAllowEmpty = true;
			this.File.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
			this.File.PasswordChar = '\0';
			this.File.Positive = true;
			this.File.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
			this.File.ReadOnly = true;
			this.File.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.File.ReferenceFieldName = "";
			this.File.ReferenceMerge = false;
			this.File.Resume = true;
			this.File.ReturnData = false;
			this.File.ReturnNull = false;
			this.File.ShowDefaultValue = false;
			this.File.ShowValidityMessage = true;
			this.File.Size = new System.Drawing.Size(158, 20);
			this.File.StateAdd = false;
			this.File.StateUpdate = false;
			this.File.TabIndex = 0;
			this.File.TextBoxEnabled = true;
			this.File.TextBoxReadOnly = true;
			this.File.TextBoxText = "";
			this.File.ValidityCheckCode = "";
			this.File.ValidityCheckParameter = null;
			this.File.ValidityCheckSql = "";
			this.File.ValidityValue = "";
			this.File.ZeroClear = true;
			// 
			// BakDatabaseFileName
			// 
			this.BakDatabaseFileName.BackColor = System.Drawing.Color.Transparent;
			this.BakDatabaseFileName.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.BakDatabaseFileName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.BakDatabaseFileName.ConsultCode = "";
			this.BakDatabaseFileName.ConsultParameter = null;
			this.BakDatabaseFileName.ConsultSql = "";
			this.BakDatabaseFileName.CopyData = true;
			this.BakDatabaseFileName.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
			this.BakDatabaseFileName.DecimalLength = 4;
			this.BakDatabaseFileName.DefaultValue = "";
			this.BakDatabaseFileName.ErrorMessageName = "选择文件";
			this.BakDatabaseFileName.ExpressionCode = "";
			this.BakDatabaseFileName.FieldName = "BakDatabaseFileName";
			this.BakDatabaseFileName.HelpButton = false;
			this.BakDatabaseFileName.HelpButtonEnabled = false;
			this.BakDatabaseFileName.InputAllChar = false;
			this.BakDatabaseFileName.IntLength = 7;
			this.BakDatabaseFileName.LabelAlign = true;
			this.BakDatabaseFileName.LabelText = "";
			this.BakDatabaseFileName.Location = new System.Drawing.Point(124, 4);
			this.BakDatabaseFileName.MaxLength = 32767;
			this.BakDatabaseFileName.MaxLimit = 0;
			this.BakDatabaseFileName.MaxValue = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.BakDatabaseFileName.MinLimit = 0;
			this.BakDatabaseFileName.MinValue = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.BakDatabaseFileName.MoveFocus = "";
			this.BakDatabaseFileName.Multiline = false;
			this.BakDatabaseFileName.Name = "BakDatabaseFileName";
			this.BakDatabaseFileName.NotAllowEmpty = true;
			this.BakDatabaseFileName.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
			this.BakDatabaseFileName.PasswordChar = '\0';
			this.BakDatabaseFileName.Positive = true;
			this.BakDatabaseFileName.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
			this.BakDatabaseFileName.ReadOnly = true;
			this.BakDatabaseFileName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.BakDatabaseFileName.ReferenceFieldName = "";
			this.BakDatabaseFileName.ReferenceMerge = false;
			this.BakDatabaseFileName.Resume = true;
			this.BakDatabaseFileName.ReturnData = true;
			this.BakDatabaseFileName.ReturnNull = false;
			this.BakDatabaseFileName.ShowDefaultValue = false;
			this.BakDatabaseFileName.ShowValidityMessage = true;
			this.BakDatabaseFileName.Size = new System.Drawing.Size(154, 20);
			this.BakDatabaseFileName.StateAdd = false;
			this.BakDatabaseFileName.StateUpdate = false;
			this.BakDatabaseFileName.TabIndex = 14;
			this.BakDatabaseFileName.TextBoxEnabled = true;
			this.BakDatabaseFileName.TextBoxReadOnly = true;
			this.BakDatabaseFileName.TextBoxText = "";
			this.BakDatabaseFileName.ValidityCheckCode = "";
			this.BakDatabaseFileName.ValidityCheckParameter = null;
			this.BakDatabaseFileName.ValidityCheckSql = "";
			this.BakDatabaseFileName.ValidityValue = "";
			this.BakDatabaseFileName.Visible = false;
			this.BakDatabaseFileName.ZeroClear = true;
			// 
			// BakDatabasePath
			// 
			this.BakDatabasePath.BackColor = System.Drawing.Color.Transparent;
			this.BakDatabasePath.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.BakDatabasePath.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.BakDatabasePath.ConsultCode = "";
			this.BakDatabasePath.ConsultParameter = null;
			this.BakDatabasePath.ConsultSql = "";
			this.BakDatabasePath.CopyData = true;
			this.BakDatabasePath.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
			this.BakDatabasePath.DecimalLength = 4;
			this.BakDatabasePath.DefaultValue = "";
			this.BakDatabasePath.ErrorMessageName = "选择文件";
			this.BakDatabasePath.ExpressionCode = "";
			this.BakDatabasePath.FieldName = "BakDatabasePath";
			this.BakDatabasePath.HelpButton = false;
			this.BakDatabasePath.HelpButtonEnabled = false;
			this.BakDatabasePath.InputAllChar = false;
			this.BakDatabasePath.IntLength = 7;
			this.BakDatabasePath.LabelAlign = true;
			this.BakDatabasePath.LabelText = "";
			this.BakDatabasePath.Location = new System.Drawing.Point(118, -2);
			this.BakDatabasePath.MaxLength = 32767;
			this.BakDatabasePath.MaxLimit = 0;
			this.BakDatabasePath.MaxValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.BakDatabasePath.MinLimit = 0;
			this.BakDatabasePath.MinValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.BakDatabasePath.MoveFocus = "";
			this.BakDatabasePath.Multiline = false;
			this.BakDatabasePath.Name = "BakDatabasePath";
			this.BakDatabasePath.NotAllowEmpty = true;
			this.BakDatabasePath.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
			this.BakDatabasePath.PasswordChar = '\0';
			this.BakDatabasePath.Positive = true;
			this.BakDatabasePath.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
			this.BakDatabasePath.ReadOnly = true;
			this.BakDatabasePath.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.BakDatabasePath.ReferenceFieldName = "";
			this.BakDatabasePath.ReferenceMerge = false;
			this.BakDatabasePath.Resume = true;
			this.BakDatabasePath.ReturnData = true;
			this.BakDatabasePath.ReturnNull = false;
			this.BakDatabasePath.ShowDefaultValue = false;
			this.BakDatabasePath.ShowValidityMessage = true;
			this.BakDatabasePath.Size = new System.Drawing.Size(154, 20);
			this.BakDatabasePath.StateAdd = false;
			this.BakDatabasePath.StateUpdate = false;
			this.BakDatabasePath.TabIndex = 15;
			this.BakDatabasePath.TextBoxEnabled = true;
			this.BakDatabasePath.TextBoxReadOnly = true;
			this.BakDatabasePath.TextBoxText = "";
			this.BakDatabasePath.ValidityCheckCode = "";
			this.BakDatabasePath.ValidityCheckParameter = null;
			this.BakDatabasePath.ValidityCheckSql = "";
			this.BakDatabasePath.ValidityValue = "";
			this.BakDatabasePath.Visible = false;
			this.BakDatabasePath.ZeroClear = true;
			// 
			// CancelButton
			// 
			this.CancelButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
			this.CancelButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
			this.CancelButton.Location = new System.Drawing.Point(182, 94);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
			this.CancelButton.Size = new System.Drawing.Size(84, 22);
			this.CancelButton.StateAdd = false;
			this.CancelButton.StateBrowse = false;
			this.CancelButton.StateUpdate = false;
			this.CancelButton.TabIndex = 16;
			this.CancelButton.Text = "取消(&C)";
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
			this.OkButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
			this.OkButton.Location = new System.Drawing.Point(8, 94);
			this.OkButton.Name = "OkButton";
			this.OkButton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
			this.OkButton.Size = new System.Drawing.Size(84, 22);
			this.OkButton.StateAdd = false;
			this.OkButton.StateBrowse = false;
			this.OkButton.StateUpdate = false;
			this.OkButton.TabIndex = 17;
			this.OkButton.Text = "确定(&O)";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// FileHelpButton
			// 
			this.FileHelpButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
			this.FileHelpButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
			this.FileHelpButton.ImageIndex = 0;
			this.FileHelpButton.ImageList = this.imageList1;
			this.FileHelpButton.Location = new System.Drawing.Point(246, 4);
			this.FileHelpButton.Name = "FileHelpButton";
			this.FileHelpButton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
			this.FileHelpButton.Size = new System.Drawing.Size(22, 20);
			this.FileHelpButton.StateAdd = false;
			this.FileHelpButton.StateBrowse = false;
			this.FileHelpButton.StateUpdate = false;
			this.FileHelpButton.TabIndex = 18;
			this.FileHelpButton.Text = "xpButton1";
			this.FileHelpButton.Click += new System.EventHandler(this.FileHelpButton_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(14, 14);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(230)), ((System.Byte)(243)));
			// 
			// ResumeDataBasesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(236)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(274, 123);
			this.Controls.Add(this.FileHelpButton);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.File);
			this.Controls.Add(this.BakDatabasePath);
			this.Controls.Add(this.BakDatabaseFileName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DataBasesName);
			this.Controls.Add(this.Number);
			this.Controls.Add(this.CountingRoomName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResumeDataBasesForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "恢复帐套";
			this.Load += new EventHandler(this.ResumeDataBasesForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// 创建帐套成功
		/// </summary>
		public bool CreateCountingRoomOk
		{
			// Stays false unless the service call in OkButton_Click succeeds, including when
			// Cancel closes the dialog.
			get {return _CreateCountingRoomOk;}
			set {_CreateCountingRoomOk = value;}
		}

		/// <summary>
		/// 自动设置界面参数
		/// </summary>
		private void ResumeDataBasesForm_Load(object sender, System.EventArgs e)
		{
			System.DateTime now = System.DateTime.Now;
			string year = now.Year.ToString();
			string month = now.Month.ToString("00");
			string day =  now.Day.ToString("00");			
			string hour = now.Hour.ToString("00");
			string minute = now.Minute.ToString("00");
			string second = now.Second.ToString("00");
			// Appends a timestamp to the designer text "ZENLEREXDotNet". The parts are
			// zero-padded and read from one DateTime.Now, so month 3 adds "03" and month 11 adds
			// "11". Load runs once per form instance, so the suffix is added once.
			DataBasesName.TextBoxText = DataBasesName.TextBoxText + year + month + day + hour + minute + second;			

			return;
		}

		/// <summary>
		/// 取消按钮
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
			return;
		}

		/// <summary>
		/// 确定按钮
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			//检查数据
			CommonProcess commonProcess = new CommonProcess();
			// Stop here on invalid input; the form stays open so the user can correct it.
			if(!commonProcess.DataValidity(this))
			{
				return;  
			}

			DataSet dataSet = commonProcess.GetData(this,"CreateCountingRoom");
			DataTable dataTable = dataSet.Tables["CreateCountingRoom"];
			// A DataTable can belong to only one DataSet, so it must leave the collected set
			// before being added to the request set below.
			dataSet.Tables.Remove(dataTable);
			AccessDataSet accessDataSet = new AccessDataSet();//创建结果集
			DataSet inDataSet = accessDataSet.CreatInDataSet("CreateCountingRoom");
			inDataSet.Tables.Add(dataTable);
			
			DataSet outDataSet;

            // A true result means success; on false the service reports the error through
            // outDataSet.
            if (StartApplication.sZENLEREXManageWebService.Execute(inDataSet, out outDataSet))
            {
                string Messages = "帐套创建成功！";
				MessageWindow.Show(Messages,StaticVariable.MessageBoxTitle,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);                
                this.CreateCountingRoomOk = true;
				this.Close();
			}
			else
			{
				// The failure text comes from the first row's Message column of the Exception
				// table.
				string Messages = outDataSet.Tables["Exception"].Rows[0]["Message"].ToString();
				MessageWindow.Show(Messages,StaticVariable.MessageBoxTitle,MessageBoxButtons.OK,MessageBoxIcon.Error);                
			}
		}

		/// <summary>
		/// 文件按钮
		/// </summary>
		private void FileHelpButton_Click(object sender, System.EventArgs e)
		{
			BackupDataBasesInfoForm backupDataBasesInfoForm = new BackupDataBasesInfoForm();
			backupDataBasesInfoForm.ShowDialog();

			// An empty name keeps whatever was chosen before.
			if(backupDataBasesInfoForm.BakName != string.Empty)
			{
				BakDatabaseFileName.TextBoxText = backupDataBasesInfoForm.BakName.Trim();
				BakDatabasePath.TextBoxText = backupDataBasesInfoForm.BakPath.Trim() ;
				// For example, folder "D:\Bak" and name "a.bak" give "D:\Bak\a.bak".
				File.TextBoxText = backupDataBasesInfoForm.BakPath.Trim() + "\\"+backupDataBasesInfoForm.BakName.Trim();
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is released here
			// after its values are read.
			backupDataBasesInfoForm.Dispose();

			return;
		}

	}
}
