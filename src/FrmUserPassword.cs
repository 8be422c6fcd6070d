/*
 * Shows a fixed-size dialog with three masked inputs, Password, NewPassword and
 * NewPasswordValidate, and sends a password change to the manage web service. On OK the two new
 * entries must match, then CommonProcess validates the form and supplies a UserInfo table. That
 * table and a one-row OperationData table go out in an UpdatePassWord request, and the dialog
 * closes only on success.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.Manage
{
	public class FrmUserPassword : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label laPassword;
		private ZENLEREX.Win.UserControl.MyInputText Password;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private ZENLEREX.Win.UserControl.XPButton bCancel;
		private ZENLEREX.Win.UserControl.XPButton bOK;
		private ZENLEREX.Win.UserControl.MyInputText NewPassword;
		private ZENLEREX.Win.UserControl.MyInputText NewPasswordValidate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmUserPassword()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmUserPassword));
			this.laPassword = new System.Windows.Forms.Label();
			this.Password = new ZENLEREX.Win.UserControl.MyInputText();
			this.label1 = new System.Windows.Forms.Label();
			this.NewPassword = new ZENLEREX.Win.UserControl.MyInputText();
			this.label2 = new System.Windows.Forms.Label();
			this.NewPasswordValidate = new ZENLEREX.Win.UserControl.MyInputText();
			this.bCancel = new ZENLEREX.Win.UserControl.XPButton();
			this.bOK = new ZENLEREX.Win.UserControl.XPButton();
			this.SuspendLayout();
			// 
			// laPassword
			// 
			this.laPassword.AutoSize = true;
			this.laPassword.BackColor = System.Drawing.Color.Transparent;
			this.laPassword.Location = new System.Drawing.Point(8, 8);
			this.laPassword.Name = "laPassword";
			this.laPassword.Size = new System.Drawing.Size(48, 17);
			this.laPassword.TabIndex = 10;
			this.laPassword.Text = "旧密码:";
			// 
			// Password
			// 
			this.Password.BackColor = System.Drawing.Color.Transparent;
			this.Password.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.Password.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.Password.ConsultCode = "";
			this.Password.ConsultParameter = null;
			this.Password.ConsultSql = "";
			this.Password.CopyData = true;
			this.Password.DataType = 0;
			this.Password.DecimalLength = 4;
			this.Password.DefaultValue = "";
			this.Password.ErrorMessageName = "";
			this.Password.ExpressionCode = "";
			this.Password.FieldName = "Password";
			this.Password.HelpButton = false;
			this.Password.HelpButtonEnabled = true;
			this.Password.InputAllChar = false;
			this.Password.IntLength = 7;
			this.Password.LabelAlign = true;
			this.Password.LabelText = "";
			this.Password.Location = new System.Drawing.Point(62, 4);
			this.Password.MaxLength = 32767;
			this.Password.MaxLimit = 0;
			this.Password.MaxValue = new System.Decimal(new int[] { 0, 0, 0, 0 });
			this.Password.MinLimit = 0;
			this.Password.MinValue = new System.Decimal(new int[] { 0, 0, 0, 0 });
			this.Password.MoveFocus = "NewPassword";
			this.Password.Multiline = false;
			this.Password.Name = "Password";
			this.Password.NotAllowEmpty = false;
			this.Password.OperationState = 0;
			this.Password.PasswordChar = '*';
			this.Password.Positive = true;
			this.Password.QueryConnectionType = 0;
			this.Password.ReadOnly = false;
			this.Password.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.Password.ReferenceFieldName = "";
			this.Password.ReferenceMerge = false;
			this.Password.Resume = true;
			this.Password.ReturnData = true;
			this.Password.ReturnNull = false;
			this.Password.ShowDefaultValue = false;
			this.Password.ShowValidityMessage = true;
			this.Password.Size = new System.Drawing.Size(188, 21);
			this.Password.StateAdd = false;
			this.Password.StateUpdate = false;
			this.Password.TabIndex = 9;
			this.Password.TextBoxEnabled = true;
			this.Password.TextBoxReadOnly = false;
			this.Password.TextBoxText = "";
			this.Password.ValidityCheckCode = "";
			this.Password.ValidityCheckParameter = null;
			this.Password.ValidityCheckSql = "";
			this.Password.ValidityValue = "";
			this.Password.ZeroClear = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 17);
			this.label1.TabIndex = 12;
			this.label1.Text = "新密码:";
			// 
			// NewPassword
			// 
			this.NewPassword.BackColor = System.Drawing.Color.Transparent;
			this.NewPassword.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.NewPassword.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.NewPassword.ConsultCode = "";
			this.NewPassword.ConsultParameter = null;
			this.NewPassword.ConsultSql = "";
			this.NewPassword.CopyData = true;
			this.NewPassword.DataType = 0;
			this.NewPassword.DecimalLength = 4;
			this.NewPassword.DefaultValue = "";
			this.NewPassword.ErrorMessageName = "";
			this.NewPassword.ExpressionCode = "";
			this.NewPassword.FieldName = "NewPassword";
			this.NewPassword.HelpButton = false;
			this.NewPassword.HelpButtonEnabled = true;
			this.NewPassword.InputAllChar = false;
			this.NewPassword.IntLength = 7;
			this.NewPassword.LabelAlign = true;
			this.NewPassword.LabelText = "";
			this.NewPassword.Location = new System.Drawing.Point(62, 26);
			this.NewPassword.MaxLength = 32767;
			this.NewPassword.MaxLimit = 0;
			this.NewPassword.MaxValue = new System.Decimal(new int[] { 0, 0, 0, 0 });
			this.NewPassword.MinLimit = 0;
			this.NewPassword.MinValue = new System.Decimal(new int[] { 0, 0, 0, 0 });
			this.NewPassword.MoveFocus = "NewPasswordValidate";
			this.NewPassword.Multiline = false;
			this.NewPassword.Name = "NewPassword";
			this.NewPassword.NotAllowEmpty = false;
			this.NewPassword.OperationState = 0;
			this.NewPassword.PasswordChar = '*';
			this.NewPassword.Positive = true;
			this.NewPassword.QueryConnectionType = 0;
			this.NewPassword.ReadOnly = false;
			this.NewPassword.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.NewPassword.ReferenceFieldName = "";
			this.NewPassword.ReferenceMerge = false;
			this.NewPassword.Resume = true;
			this.NewPassword.ReturnData = true;
			this.NewPassword.ReturnNull = false;
			this.NewPassword.ShowDefaultValue = false;
			this.NewPassword.ShowValidityMessage = true;
			this.NewPassword.Size = new System.Drawing.Size(188, 21);
			this.NewPassword.StateAdd = false;
			this.NewPassword.StateUpdate = false;
			this.NewPassword.TabIndex = 11;
			this.NewPassword.TextBoxEnabled = true;
			this.NewPassword.TextBoxReadOnly = false;
			this.NewPassword.TextBoxText = "";
			this.NewPassword.ValidityCheckCode = "";
			this.NewPassword.ValidityCheckParameter = null;
			this.NewPassword.ValidityCheckSql = "";
			this.NewPassword.ValidityValue = "";
			this.NewPassword.ZeroClear = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(8, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 17);
			this.label2.TabIndex = 14;
			this.label2.Text = "验证:";
			// 
			// NewPasswordValidate
			// 
			this.NewPasswordValidate.BackColor = System.Drawing.Color.Transparent;
			this.NewPasswordValidate.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
			this.NewPasswordValidate.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.NewPasswordValidate.ConsultCode = "";
			this.NewPasswordValidate.ConsultParameter = null;
			this.NewPasswordValidate.ConsultSql = "";
			this.NewPasswordValidate.CopyData = true;
			this.NewPasswordValidate.DataType = 0;
			this.NewPasswordValidate.DecimalLength = 4;
			this.NewPasswordValidate.DefaultValue = "";
			this.NewPasswordValidate.ErrorMessageName = "";
			this.NewPasswordValidate.ExpressionCode = "";
			this.NewPasswordValidate.FieldName = "NewPasswordValidate";
			this.NewPasswordValidate.HelpButton = false;
			this.NewPasswordValidate.HelpButtonEnabled = true;
			this.NewPasswordValidate.InputAllChar = false;
			this.NewPasswordValidate.IntLength = 7;
			this.NewPasswordValidate.LabelAlign = true;
			this.NewPasswordValidate.LabelText = "";
			this.NewPasswordValidate.Location = new System.Drawing.Point(62, 48);
			this.NewPasswordValidate.MaxLength = 32767;
			this.NewPasswordValidate.MaxLimit = 0;
			this.NewPasswordValidate.MaxValue = new System.Decimal(new int[] { 0, 0, 0, 0 });
			this.NewPasswordValidate.MinLimit = 0;
			this.NewPasswordValidate.MinValue = new System.Decimal(new int[] { 0, 0, 0, 0 });
			this.NewPasswordValidate.MoveFocus = "bOK";
			this.NewPasswordValidate.Multiline = false;
			this.NewPasswordValidate.Name = "NewPasswordValidate";
			this.NewPasswordValidate.NotAllowEmpty = false;
			this.NewPasswordValidate.OperationState = 0;
			this.NewPasswordValidate.PasswordChar = '*';
			this.NewPasswordValidate.Positive = true;
			this.NewPasswordValidate.QueryConnectionType = 0;
			this.NewPasswordValidate.ReadOnly = false;
			this.NewPasswordValidate.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
			this.NewPasswordValidate.ReferenceFieldName = "";
			this.NewPasswordValidate.ReferenceMerge = false;
			this.NewPasswordValidate.Resume = true;
			this.NewPasswordValidate.ReturnData = true;
			this.NewPasswordValidate.ReturnNull = false;
			this.NewPasswordValidate.ShowDefaultValue = false;
			this.NewPasswordValidate.ShowValidityMessage = true;
			this.NewPasswordValidate.Size = new System.Drawing.Size(188, 21);
			this.NewPasswordValidate.StateAdd = false;
			this.NewPasswordValidate.StateUpdate = false;
			this.NewPasswordValidate.TabIndex = 13;
			this.NewPasswordValidate.TextBoxEnabled = true;
			this.NewPasswordValidate.TextBoxReadOnly = false;
			this.NewPasswordValidate.TextBoxText = "";
			this.NewPasswordValidate.ValidityCheckCode = "";
			this.NewPasswordValidate.ValidityCheckParameter = null;
			this.NewPasswordValidate.ValidityCheckSql = "";
			this.NewPasswordValidate.ValidityValue = "";
			this.NewPasswordValidate.ZeroClear = true;
			// 
			// bCancel
			// 
			this.bCancel.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Ellipse;
			this.bCancel.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(176, 72);
			this.bCancel.Name = "bCancel";
			this.bCancel.OperationState = 0;
			this.bCancel.StateAdd = false;
			this.bCancel.StateBrowse = false;
			this.bCancel.StateUpdate = false;
			this.bCancel.TabIndex = 22;
			this.bCancel.Text = "取消(&C)";
			// 
			// bOK
			// 
			this.bOK.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Ellipse;
			this.bOK.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
			this.bOK.Location = new System.Drawing.Point(88, 72);
			this.bOK.Name = "bOK";
			this.bOK.OperationState = 0;
			this.bOK.StateAdd = false;
			this.bOK.StateBrowse = false;
			this.bOK.StateUpdate = false;
			this.bOK.TabIndex = 21;
			this.bOK.Text = "确定(&O)";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// FrmUserPassword
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(236)), ((System.Byte)(243)));
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(258, 103);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.bCancel,
				this.bOK,
				this.label2,
				this.label1,
				this.laPassword,
				this.NewPasswordValidate,
				this.NewPassword,
				this.Password});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmUserPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "修改密码";
			this.ResumeLayout(false);
		}
		#endregion

		private void bOK_Click(object sender, System.EventArgs e)
		{
			// The match check comes before any validation or service call; on a mismatch the
			// dialog stays open and focus moves to the confirmation box.
			if( NewPassword.Text != NewPasswordValidate.Text )
			{
				string Message = "新密码验证错误！";
				MessageWindow.Show(Message,StaticVariable.MessageBoxTitle,MessageBoxButtons.OK,MessageBoxIcon.Error);
				NewPasswordValidate.Focus();
			}
			else
			{
				AccessDataSet accessDataSet = new AccessDataSet();
				DataSet inDataSet = accessDataSet.CreatInDataSet("UpdateUserPassWord");	
			
				CommonProcess CPObject = new CommonProcess();
			
				// When DataValidity returns false, nothing is sent and the dialog stays open.
				if (!CPObject.DataValidity(this)) return;	

				DataSet inUserInfo = CPObject.GetData(this, "UserInfo");
				DataTable UserInfo = inUserInfo.Tables["UserInfo"];
				// A DataTable can belong to only one DataSet, so UserInfo is detached here;
				// without this, adding it to inDataSet below throws.
				inUserInfo.Tables.Remove(UserInfo);			

				DataSet outDataSet = new DataSet();			
				DataTable OperationData = new DataTable("OperationData");

				OperationData.Columns.Add("DataBasesName");

				DataRow NewRow =  OperationData.NewRow();
				NewRow["DataBasesName"] = "aa";

				OperationData.Rows.Add(NewRow);

				inDataSet = accessDataSet.CreatInDataSet("UpdatePassWord");	

				inDataSet.Tables.Add(OperationData);
				inDataSet.Tables.Add(UserInfo);				

				// Execute may show a login dialog before returning if the server reports an
				// "overtime" error code.
				if (StartApplication.sZENLEREXManageWebService.Execute(inDataSet, out outDataSet))
				{
					MessageWindow.Show("保存成功！ ",StaticVariable.MessageBoxTitle,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);					

					// bOK sets no DialogResult, so only this call closes the form after a save;
					// Cancel and Escape close it through CancelButton.
					this.Close();
				}
				else
				{
					// On failure the message comes from the first row of the reply's Exception
					// table.
					string sReturnMessage = outDataSet.Tables["Exception"].Rows[0]["Message"].ToString();
					MessageWindow.Show(sReturnMessage,StaticVariable.MessageBoxTitle,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				}
			}
		}

		
		
	}
}
