/*
 * Collects a code and a name in a small dialog and asks the management web service to create the
 * record. On load, the read-only database field gets its default text plus a timestamp. On OK,
 * CommonProcess validates the inputs and builds a CreateCountingRoom table, which is moved into a
 * fresh request DataSet and sent through Execute. Success sets CreateCountingRoomOk for the caller
 * to read after the form closes; failure shows the service's message and leaves the form open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.Manage
{
	public class DataBasesForm : System.Windows.Forms.Form
	{
		private ZENLEREX.Win.UserControl.MyInputText CountingRoomName;
		private ZENLEREX.Win.UserControl.MyInputText Number;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
		private ZENLEREX.Win.UserControl.MyInputText DataBasesName;
        private ZENLEREX.Win.UserControl.XPButton OkButton;
        private ZENLEREX.Win.UserControl.XPButton CancelButton;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// This becomes true only after the service reports success, so cancelling or closing the
        /// window any other way leaves it false.
        /// </summary>
        bool _CreateCountingRoomOk = false;

        #region ：属性
        public bool CreateCountingRoomOk
        {
            get { return this._CreateCountingRoomOk; }
            set { this._CreateCountingRoomOk = value; }
        }
		#endregion
        public DataBasesForm()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataBasesForm));
            this.CountingRoomName = new ZENLEREX.Win.UserControl.MyInputText();
            this.Number = new ZENLEREX.Win.UserControl.MyInputText();
            this.DataBasesName = new ZENLEREX.Win.UserControl.MyInputText();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.OkButton = new ZENLEREX.Win.UserControl.XPButton();
            this.CancelButton = new ZENLEREX.Win.UserControl.XPButton();
            this.SuspendLayout();
            // 
            // CountingRoomName
            // 
            this.CountingRoomName.BackColor = System.Drawing.Color.Transparent;
            this.CountingRoomName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(145)))), ((int)(((byte)(175)))));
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
            this.CountingRoomName.Location = new System.Drawing.Point(88, 30);
            this.CountingRoomName.MaxLength = 32767;
            this.CountingRoomName.MaxLimit = 0;
            this.CountingRoomName.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.CountingRoomName.MinLimit = 0;
            this.CountingRoomName.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.CountingRoomName.MoveFocus = "OkButton";
            this.CountingRoomName.Multiline = false;
            this.CountingRoomName.Name = "CountingRoomName";
            this.CountingRoomName.NotAllowEmpty = true;
            this.CountingRoomName.OperationState = 0;
            this.CountingRoomName.PasswordChar = '\0';
            this.CountingRoomName.Positive = true;
            this.CountingRoomName.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
            this.CountingRoomName.ReadOnly = false;
            this.CountingRoomName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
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
            this.Number.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(145)))), ((int)(((byte)(175)))));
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
            this.Number.Location = new System.Drawing.Point(88, 6);
            this.Number.MaxLength = 32767;
            this.Number.MaxLimit = 0;
            this.Number.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.Number.MinLimit = 0;
            this.Number.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.Number.MoveFocus = "CountingRoomName";
            this.Number.Multiline = false;
            this.Number.Name = "Number";
            this.Number.NotAllowEmpty = true;
            this.Number.OperationState = 0;
            this.Number.PasswordChar = '\0';
            this.Number.Positive = true;
            this.Number.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
            this.Number.ReadOnly = false;
            this.Number.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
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
            this.Number.TabIndex = 0;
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
            this.DataBasesName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(145)))), ((int)(((byte)(175)))));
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
            this.DataBasesName.Location = new System.Drawing.Point(88, 54);
            this.DataBasesName.MaxLength = 32767;
            this.DataBasesName.MaxLimit = 0;
            this.DataBasesName.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DataBasesName.MinLimit = 0;
            this.DataBasesName.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.DataBasesName.MoveFocus = "";
            this.DataBasesName.Multiline = false;
            this.DataBasesName.Name = "DataBasesName";
            this.DataBasesName.NotAllowEmpty = true;
            this.DataBasesName.OperationState = 0;
            this.DataBasesName.PasswordChar = '\0';
            this.DataBasesName.Positive = true;
            this.DataBasesName.QueryConnectionType = ZENLEREX.Win.Common.emunType.QueryConnection.BR;
            this.DataBasesName.ReadOnly = true;
            this.DataBasesName.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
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
            this.DataBasesName.TabIndex = 3;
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
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 17);
            this.label1.TabIndex = 6;
            this.label1.Text = "帐套名称:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "帐套编码:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 17);
            this.label5.TabIndex = 10;
            this.label5.Text = "数据库名称:";
            // 
            // OkButton
            // 
            this.OkButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
            this.OkButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
            this.OkButton.Location = new System.Drawing.Point(8, 82);
            this.OkButton.Name = "OkButton";
            this.OkButton.OperationState = 0;
            this.OkButton.Size = new System.Drawing.Size(84, 22);
            this.OkButton.StateAdd = false;
            this.OkButton.StateBrowse = false;
            this.OkButton.StateUpdate = false;
            this.OkButton.TabIndex = 11;
            this.OkButton.Text = "确定(&O)";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.Rectangle;
            this.CancelButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.Default;
            this.CancelButton.Location = new System.Drawing.Point(182, 82);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.OperationState = 0;
            this.CancelButton.Size = new System.Drawing.Size(84, 22);
            this.CancelButton.StateAdd = false;
            this.CancelButton.StateBrowse = false;
            this.CancelButton.StateUpdate = false;
            this.CancelButton.TabIndex = 12;
            this.CancelButton.Text = "取消(&C)";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // DataBasesForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(273, 109);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DataBasesName);
            this.Controls.Add(this.Number);
            this.Controls.Add(this.CountingRoomName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataBasesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "帐套";
            this.Load += new System.EventHandler(this.DataBasesForm_Load);
            this.ResumeLayout(false);

        }
		#endregion

		private void DataBasesForm_Load(object sender, System.EventArgs e)
		{
            // DateTime.Now is read once so all six parts come from the same instant; separate
            // reads could straddle a second or midnight boundary.
            System.DateTime Now = System.DateTime.Now;
            string Year = Now.Year.ToString();
            string Month = Now.Month.ToString("00");
            string Day = Now.Day.ToString("00");
            string Hour = Now.Hour.ToString("00");
            string Minute = Now.Minute.ToString("00");
            string Second = Now.Second.ToString("00");
            // The parts are zero-padded and read from one DateTime.Now, so each second gives its
            // own name: month 1 with day 12 adds "0112" and month 11 with day 2 adds "1102".
            DataBasesName.TextBoxText = DataBasesName.TextBoxText + Year + Month + Day + Hour + Minute + Second;
        }
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
           Close();
        }
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            CommonProcess sCommonProcess = new CommonProcess();
            // If validation fails, the method returns, the form stays open and nothing is sent.
            if (!sCommonProcess.DataValidity(this))
                return;

            DataSet Ds = sCommonProcess.GetData(this, "CreateCountingRoom");
            DataTable dt;
            dt = Ds.Tables["CreateCountingRoom"];
            // A DataTable can belong to only one DataSet, so it must leave Ds before
            // DsNew.Tables.Add accepts it.
            Ds.Tables.Remove(dt);
            DataSet DsNew = new AccessDataSet().CreatInDataSet("CreateCountingRoom");
            DsNew.Tables.Add(dt);
            DataSet DsResult;
            // On failure, DsResult is expected to hold an Exception table whose first row carries
            // the message shown below.
            if (StartApplication.sZENLEREXManageWebService.Execute(DsNew, out DsResult))
            {
                string messageBoxShowError = "帐套创建成功！";
                MessageWindow.Show(messageBoxShowError, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The flag is set before Close so it is already in place when the caller regains
                // control.
                this.CreateCountingRoomOk = true; 
                Close();
            }
            else
            {
                string messageBoxShowError = DsResult.Tables["Exception"].Rows[0]["Message"].ToString();
                MessageWindow.Show(messageBoxShowError, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
 
	}
}
