/*
 * A fixed-size dialog that takes registration text typed into a multiline input and submits it to
 * the management web service. Pressing the register button wraps the trimmed text in a one-row
 * table named Registration inside a DataSet, sends it through
 * StartApplication.sZENLEREXManageWebService.Register, and shows a success or failure message. The
 * close button closes the form without calling the service. Any exception along the register path
 * is caught and reported as a failed registration.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using System.Resources;

using ZENLEREX.Win.UserControl;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.Manage
{
	public class RegisterForm : System.Windows.Forms.Form
	{
		private MyInputText Remark;
		private XPButton OkButton;
		private System.Windows.Forms.Label labRegister;
		private XPButton CancelButton;
        private string _DataBasesName;
        private string _sUserCode;
		private int _State = 0;
		private bool _SaveOk = false;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RegisterForm()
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
			// Designer components are released only on explicit disposal, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterForm));
            this.Remark = new ZENLEREX.Win.UserControl.MyInputText();
            this.OkButton = new ZENLEREX.Win.UserControl.XPButton();
            this.CancelButton = new ZENLEREX.Win.UserControl.XPButton();
            this.labRegister = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Remark
            // 
            this.Remark.BackColor = System.Drawing.Color.Transparent;
            this.Remark.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(145)))), ((int)(((byte)(175)))));
            this.Remark.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Inset;
            this.Remark.ConsultCode = "";
            this.Remark.ConsultParameter = null;
            this.Remark.ConsultSql = "";
            this.Remark.CopyData = true;
            this.Remark.DataType = 0;
            this.Remark.DecimalLength = 4;
            this.Remark.DefaultValue = "";
            this.Remark.ErrorMessageName = "";
            this.Remark.ExpressionCode = "";
            this.Remark.FieldName = "Remark";
            this.Remark.HelpButton = false;
            this.Remark.HelpButtonEnabled = true;
            this.Remark.InputAllChar = false;
            this.Remark.IntLength = 7;
            this.Remark.LabelAlign = true;
            this.Remark.LabelText = "";
            this.Remark.Location = new System.Drawing.Point(0, 22);
            this.Remark.MaxLength = 32767;
            this.Remark.MaxLimit = 0;
            this.Remark.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.Remark.MinLimit = 0;
            this.Remark.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.Remark.MoveFocus = "OkButton";
            this.Remark.Multiline = true;
            this.Remark.Name = "Remark";
            this.Remark.NotAllowEmpty = false;
            this.Remark.OperationState = 0;
            this.Remark.PasswordChar = '\0';
            this.Remark.Positive = true;
            this.Remark.QueryConnectionType = 0;
            this.Remark.ReadOnly = false;
            this.Remark.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.Remark.ReferenceFieldName = "";
            this.Remark.ReferenceMerge = false;
            this.Remark.Resume = true;
            this.Remark.ReturnData = true;
            this.Remark.ReturnNull = false;
            this.Remark.ShowDefaultValue = false;
            this.Remark.ShowValidityMessage = true;
            this.Remark.Size = new System.Drawing.Size(560, 220);
            this.Remark.StateAdd = false;
            this.Remark.StateUpdate = false;
            this.Remark.TabIndex = 10;
            this.Remark.TextBoxEnabled = true;
            this.Remark.TextBoxReadOnly = false;
            this.Remark.TextBoxText = "";
            this.Remark.ValidityCheckCode = "";
            this.Remark.ValidityCheckParameter = null;
            this.Remark.ValidityCheckSql = "";
            this.Remark.ValidityValue = "";
            this.Remark.ZeroClear = true;
            // 
            // OkButton
            // 
            this.OkButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
            this.OkButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
            this.OkButton.Location = new System.Drawing.Point(4, 244);
            this.OkButton.Name = "OkButton";
            this.OkButton.OperationState = 0;
            this.OkButton.Size = new System.Drawing.Size(66, 22);
            this.OkButton.StateAdd = false;
            this.OkButton.StateBrowse = false;
            this.OkButton.StateUpdate = false;
            this.OkButton.TabIndex = 13;
            this.OkButton.Text = "注册(&R)";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
            this.CancelButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
            this.CancelButton.Location = new System.Drawing.Point(74, 244);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.OperationState = 0;
            this.CancelButton.Size = new System.Drawing.Size(66, 22);
            this.CancelButton.StateAdd = false;
            this.CancelButton.StateBrowse = false;
            this.CancelButton.StateUpdate = false;
            this.CancelButton.TabIndex = 14;
            this.CancelButton.Text = "关闭(&C)";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // labRegister
            // 
            this.labRegister.Location = new System.Drawing.Point(2, 6);
            this.labRegister.Name = "labRegister";
            this.labRegister.Size = new System.Drawing.Size(100, 14);
            this.labRegister.TabIndex = 15;
            this.labRegister.Text = "输入注册码：";
            // 
            // RegisterForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(560, 270);
            this.Controls.Add(this.labRegister);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.Remark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件注册";
            this.Load += new System.EventHandler(this.RegisterForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

        public string DataBasesName
        {
            get { return _DataBasesName; }
            set { _DataBasesName = value; }
        }
        /// <summary>
		/// 状态值
		/// </summary>
		public int State
		{
			get{ return this._State;}
			set{this._State = value;}
		}
		/// <summary>
		/// 保存成功
		/// </summary>
		public bool SaveOk
		{
			get{ return _SaveOk;}
			set{ _SaveOk = value;}
		}
		
        /// <summary>
        /// 当前用户编码
        /// </summary>
        public string sUserCode
        {
            get{return _sUserCode;}
            set{_sUserCode = value;}
        }

		private void RegisterForm_Load(object sender, System.EventArgs e)
		{

		}
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            
            // An exception from building the request or from the service call lands in the catch,
            // so the user sees one message either way and the form stays open.
            try
            {
                DataSet dsRemart = new DataSet();
                // The table name and its single column give the request layout the service
                // receives. One row holds the whole trimmed text, so an empty box still sends one
                // row containing an empty string.
                DataTable dtXml = new DataTable("Registration");
                dtXml.Columns.Add("RegistrationInfo");
                dtXml.Rows.Add(new object[] { Remark.Text.Trim() });
                dsRemart.Tables.Add(dtXml);
               
                // This is filled through the out parameter, but the form reads nothing from it.
                DataSet dsResult = new DataSet();
                //软件注册
                string  result = StartApplication.sZENLEREXManageWebService.Register(dsRemart, out dsResult);
                dsRemart.WriteXml(result);
                ZENLEREX.Win.Common.MessageWindow.Show("注册成功！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                ZENLEREX.Win.Common.MessageWindow.Show("注册失败！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
	}
}
