/*
 * Login form for the management client. It connects to a business-server web service at the
 * address typed in BRServer, lists the data servers that service reports, and logs the fixed
 * administrator account into the chosen one. On first activation it reads a connect type from
 * TitleInfo.xml and the last business and data server from the ManageLoginInfo file, then connects
 * automatically; a successful login writes those two values back. WebConnect must succeed before
 * OK or the combo's selection handler work, because it creates the shared service object in
 * StartApplication and fills dtDataServer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Client.Manage
{
	public class LoginDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// Bound to dtDataServer by WebConnect; its text is the data server name passed to Login
        /// and matched by the update button.
        /// </summary>
        public System.Windows.Forms.ComboBox DataServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label laPassword;
		private System.Windows.Forms.Label laUserName;
        public ZENLEREX.Win.UserControl.MyInputText BRServer;
        private ZENLEREX.Win.UserControl.MyInputText Password;
        public ZENLEREX.Win.UserControl.MyInputText UserName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// First table from GetDataServer; stays null until WebConnect succeeds. Combo item indexes
        /// equal row indexes here because the combo is bound to it.
        /// </summary>
        private System.Data.DataTable dtDataServer;
        private ZENLEREX.Win.UserControl.XPButton OkButton;
        private ZENLEREX.Win.UserControl.XPButton CancelButton;
        private ZENLEREX.Win.UserControl.XPButton HighLevelbutton;
        /// <summary>
        /// Data server name remembered from the last login; empty makes WebConnect select the first
        /// item.
        /// </summary>
        private string sDataServer = string.Empty;
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the auto-connect
        /// to the first activation.
        /// </summary>
        private bool bBegin = true;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        public ZENLEREX.Win.UserControl.MyInputText ServerUser;
        private ZENLEREX.Win.UserControl.XPButton UpDateButton;
        public ZENLEREX.Win.UserControl.MyInputText ServerPassword;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set true only in OkButton_Click, after a successful login or after the system database
        /// is created.
        /// </summary>
        private bool _LoginOK = false;
        

		public LoginDialog()
		{
			InitializeComponent();
			// Height 140 cuts the form off above groupBox1, which sits at y=120, so only the
			// administrator fields and the three buttons show until HighLevelbutton expands it.
			this.Height = 140;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


        #region Windows Form Designer generated code
		/// <summary>
		/// Besides layout, this wires the handlers below. UserName is read-only with preset text,
		/// so the account sent to Login is never typed by the user.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginDialog));
            this.DataServer = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.laPassword = new System.Windows.Forms.Label();
            this.laUserName = new System.Windows.Forms.Label();
            this.BRServer = new ZENLEREX.Win.UserControl.MyInputText();
            this.Password = new ZENLEREX.Win.UserControl.MyInputText();
            this.UserName = new ZENLEREX.Win.UserControl.MyInputText();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.UpDateButton = new ZENLEREX.Win.UserControl.XPButton();
            this.ServerPassword = new ZENLEREX.Win.UserControl.MyInputText();
            this.ServerUser = new ZENLEREX.Win.UserControl.MyInputText();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.OkButton = new ZENLEREX.Win.UserControl.XPButton();
            this.CancelButton = new ZENLEREX.Win.UserControl.XPButton();
            this.HighLevelbutton = new ZENLEREX.Win.UserControl.XPButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataServer
            // 
            this.DataServer.Location = new System.Drawing.Point(102, 52);
            this.DataServer.Name = "DataServer";
            this.DataServer.Size = new System.Drawing.Size(148, 20);
            this.DataServer.TabIndex = 18;
            this.DataServer.SelectedIndexChanged += new System.EventHandler(this.DataServer_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(22, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 17);
            this.label2.TabIndex = 14;
            this.label2.Text = "数据服务器:";
            // 
            // laPassword
            // 
            this.laPassword.AutoSize = true;
            this.laPassword.BackColor = System.Drawing.Color.Transparent;
            this.laPassword.Location = new System.Drawing.Point(37, 47);
            this.laPassword.Name = "laPassword";
            this.laPassword.Size = new System.Drawing.Size(72, 17);
            this.laPassword.TabIndex = 19;
            this.laPassword.Text = "管理员密码:";
            // 
            // laUserName
            // 
            this.laUserName.AutoSize = true;
            this.laUserName.BackColor = System.Drawing.Color.Transparent;
            this.laUserName.Location = new System.Drawing.Point(37, 20);
            this.laUserName.Name = "laUserName";
            this.laUserName.Size = new System.Drawing.Size(72, 17);
            this.laUserName.TabIndex = 17;
            this.laUserName.Text = "系统管理员:";
            // 
            // BRServer
            // 
            this.BRServer.BackColor = System.Drawing.Color.Transparent;
            this.BRServer.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
            this.BRServer.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.BRServer.ConsultCode = "";
            this.BRServer.ConsultParameter = null;
            this.BRServer.ConsultSql = "";
            this.BRServer.CopyData = true;
            this.BRServer.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
            this.BRServer.DecimalLength = 4;
            this.BRServer.DefaultValue = "";
            this.BRServer.ErrorMessageName = "";
            this.BRServer.ExpressionCode = "";
            this.BRServer.FieldName = "";
            this.BRServer.HelpButton = false;
            this.BRServer.HelpButtonEnabled = true;
            this.BRServer.InputAllChar = false;
            this.BRServer.IntLength = 7;
            this.BRServer.LabelAlign = true;
            this.BRServer.LabelText = "";
            this.BRServer.Location = new System.Drawing.Point(102, 26);
            this.BRServer.MaxLength = 32767;
            this.BRServer.MaxLimit = 0;
            this.BRServer.MaxValue = new Decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
            this.BRServer.MinLimit = 0;
            this.BRServer.MinValue = new Decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
            this.BRServer.MoveFocus = "";
            this.BRServer.Multiline = false;
            this.BRServer.Name = "BRServer";
            this.BRServer.NotAllowEmpty = false;
            this.BRServer.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
            this.BRServer.PasswordChar = '\0';
            this.BRServer.Positive = true;
            this.BRServer.QueryConnectionType = 0;
            this.BRServer.ReadOnly = false;
            this.BRServer.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
            this.BRServer.ReferenceFieldName = "";
            this.BRServer.ReferenceMerge = false;
            this.BRServer.Resume = true;
            this.BRServer.ReturnData = true;
            this.BRServer.ReturnNull = false;
            this.BRServer.ShowDefaultValue = false;
            this.BRServer.ShowKilobit = false;
            this.BRServer.ShowValidityMessage = true;
            this.BRServer.Size = new System.Drawing.Size(148, 20);
            this.BRServer.StateAdd = false;
            this.BRServer.StateUpdate = false;
            this.BRServer.TabIndex = 16;
            this.BRServer.TextBoxEnabled = true;
            this.BRServer.TextBoxReadOnly = false;
            this.BRServer.TextBoxText = "http://localhost";
            this.BRServer.ValidityCheckCode = "";
            this.BRServer.ValidityCheckParameter = null;
            this.BRServer.ValidityCheckSql = "";
            this.BRServer.ValidityValue = "";
            this.BRServer.ZeroClear = true;
            this.BRServer.TextBoxKeyDown += new System.Windows.Forms.KeyEventHandler(this.BRServer_TextBoxKeyDown);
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
            this.Password.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
            this.Password.DecimalLength = 4;
            this.Password.DefaultValue = "";
            this.Password.ErrorMessageName = "";
            this.Password.ExpressionCode = "";
            this.Password.FieldName = "";
            this.Password.HelpButton = false;
            this.Password.HelpButtonEnabled = true;
            this.Password.InputAllChar = false;
            this.Password.IntLength = 7;
            this.Password.LabelAlign = true;
            this.Password.LabelText = "";
            this.Password.Location = new System.Drawing.Point(117, 44);
            this.Password.MaxLength = 32767;
            this.Password.MaxLimit = 0;
            this.Password.MaxValue = new Decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
            this.Password.MinLimit = 0;
            this.Password.MinValue = new Decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
            this.Password.MoveFocus = "";
            this.Password.Multiline = false;
            this.Password.Name = "Password";
            this.Password.NotAllowEmpty = false;
            this.Password.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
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
            this.Password.ShowKilobit = false;
            this.Password.ShowValidityMessage = true;
            this.Password.Size = new System.Drawing.Size(148, 20);
            this.Password.StateAdd = false;
            this.Password.StateUpdate = false;
            this.Password.TabIndex = 0;
            this.Password.TextBoxEnabled = true;
            this.Password.TextBoxReadOnly = false;
            this.Password.TextBoxText = "";
            this.Password.ValidityCheckCode = "";
            this.Password.ValidityCheckParameter = null;
            this.Password.ValidityCheckSql = "";
            this.Password.ValidityValue = "";
            this.Password.ZeroClear = true;
            // 
            // UserName
            // 
            this.UserName.BackColor = System.Drawing.Color.Transparent;
            this.UserName.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
            this.UserName.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.UserName.ConsultCode = "";
            this.UserName.ConsultParameter = null;
            this.UserName.ConsultSql = "";
            this.UserName.CopyData = true;
            this.UserName.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
            this.UserName.DecimalLength = 4;
            this.UserName.DefaultValue = "";
            this.UserName.ErrorMessageName = "";
            this.UserName.ExpressionCode = "";
            this.UserName.FieldName = "";
            this.UserName.HelpButton = false;
            this.UserName.HelpButtonEnabled = false;
            this.UserName.InputAllChar = false;
            this.UserName.IntLength = 7;
            this.UserName.LabelAlign = true;
            this.UserName.LabelText = "";
            this.UserName.Location = new System.Drawing.Point(117, 16);
            this.UserName.MaxLength = 32767;
            this.UserName.MaxLimit = 0;
            this.UserName.MaxValue = new Decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
            this.UserName.MinLimit = 0;
            this.UserName.MinValue = new Decimal(new int[] {
                                                               0,
                                                               0,
                                                               0,
                                                               0});
            this.UserName.MoveFocus = "";
            this.UserName.Multiline = false;
            this.UserName.Name = "UserName";
            this.UserName.NotAllowEmpty = false;
            this.UserName.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
            this.UserName.PasswordChar = '\0';
            this.UserName.Positive = true;
            this.UserName.QueryConnectionType = 0;
            this.UserName.ReadOnly = true;
            this.UserName.ReadOnlyBackColor = System.Drawing.Color.White;
            this.UserName.ReferenceFieldName = "";
            this.UserName.ReferenceMerge = false;
            this.UserName.Resume = true;
            this.UserName.ReturnData = true;
            this.UserName.ReturnNull = false;
            this.UserName.ShowDefaultValue = false;
            this.UserName.ShowKilobit = false;
            this.UserName.ShowValidityMessage = true;
            this.UserName.Size = new System.Drawing.Size(148, 20);
            this.UserName.StateAdd = false;
            this.UserName.StateUpdate = false;
            this.UserName.TabIndex = 11;
            this.UserName.TextBoxEnabled = true;
            this.UserName.TextBoxReadOnly = true;
            this.UserName.TextBoxText = "Administrator";
            this.UserName.ValidityCheckCode = "";
            this.UserName.ValidityCheckParameter = null;
            this.UserName.ValidityCheckSql = "";
            this.UserName.ValidityValue = "";
            this.UserName.ZeroClear = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(22, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 17);
            this.label1.TabIndex = 12;
            this.label1.Text = "业务服务器:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.UpDateButton);
            this.groupBox1.Controls.Add(this.ServerPassword);
            this.groupBox1.Controls.Add(this.ServerUser);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.DataServer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.BRServer);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(13, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(274, 160);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "高级信息";
            // 
            // UpDateButton
            // 
            this.UpDateButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.長方形;
            this.UpDateButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.滑鼠移過時彩現;
            this.UpDateButton.Location = new System.Drawing.Point(182, 130);
            this.UpDateButton.Name = "UpDateButton";
            this.UpDateButton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
            this.UpDateButton.Size = new System.Drawing.Size(77, 22);
            this.UpDateButton.StateAdd = false;
            this.UpDateButton.StateBrowse = false;
            this.UpDateButton.StateUpdate = false;
            this.UpDateButton.TabIndex = 27;
            this.UpDateButton.Text = "更新配置(&U)";
            this.UpDateButton.Click += new System.EventHandler(this.UpDateButton_Click);
            // 
            // ServerPassword
            // 
            this.ServerPassword.BackColor = System.Drawing.Color.Transparent;
            this.ServerPassword.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
            this.ServerPassword.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.ServerPassword.ConsultCode = "";
            this.ServerPassword.ConsultParameter = null;
            this.ServerPassword.ConsultSql = "";
            this.ServerPassword.CopyData = true;
            this.ServerPassword.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
            this.ServerPassword.DecimalLength = 4;
            this.ServerPassword.DefaultValue = "";
            this.ServerPassword.ErrorMessageName = "";
            this.ServerPassword.ExpressionCode = "";
            this.ServerPassword.FieldName = "";
            this.ServerPassword.HelpButton = false;
            this.ServerPassword.HelpButtonEnabled = true;
            this.ServerPassword.InputAllChar = false;
            this.ServerPassword.IntLength = 7;
            this.ServerPassword.LabelAlign = true;
            this.ServerPassword.LabelText = "";
            this.ServerPassword.Location = new System.Drawing.Point(102, 104);
            this.ServerPassword.MaxLength = 32767;
            this.ServerPassword.MaxLimit = 0;
            this.ServerPassword.MaxValue = new Decimal(new int[] {
                                                                     0,
                                                                     0,
                                                                     0,
                                                                     0});
            this.ServerPassword.MinLimit = 0;
            this.ServerPassword.MinValue = new Decimal(new int[] {
                                                                     0,
                                                                     0,
                                                                     0,
                                                                     0});
            this.ServerPassword.MoveFocus = "";
            this.ServerPassword.Multiline = false;
            this.ServerPassword.Name = "ServerPassword";
            this.ServerPassword.NotAllowEmpty = false;
            this.ServerPassword.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
            this.ServerPassword.PasswordChar = '*';
            this.ServerPassword.Positive = true;
            this.ServerPassword.QueryConnectionType = 0;
            this.ServerPassword.ReadOnly = false;
            this.ServerPassword.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
            this.ServerPassword.ReferenceFieldName = "";
            this.ServerPassword.ReferenceMerge = false;
            this.ServerPassword.Resume = true;
            this.ServerPassword.ReturnData = true;
            this.ServerPassword.ReturnNull = false;
            this.ServerPassword.ShowDefaultValue = false;
            this.ServerPassword.ShowKilobit = false;
            this.ServerPassword.ShowValidityMessage = true;
            this.ServerPassword.Size = new System.Drawing.Size(148, 20);
            this.ServerPassword.StateAdd = false;
            this.ServerPassword.StateUpdate = false;
            this.ServerPassword.TabIndex = 23;
            this.ServerPassword.TextBoxEnabled = true;
            this.ServerPassword.TextBoxReadOnly = false;
            this.ServerPassword.TextBoxText = "";
            this.ServerPassword.ValidityCheckCode = "";
            this.ServerPassword.ValidityCheckParameter = null;
            this.ServerPassword.ValidityCheckSql = "";
            this.ServerPassword.ValidityValue = "";
            this.ServerPassword.ZeroClear = true;
            // 
            // ServerUser
            // 
            this.ServerUser.BackColor = System.Drawing.Color.Transparent;
            this.ServerUser.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(145)), ((System.Byte)(175)));
            this.ServerUser.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.ServerUser.ConsultCode = "";
            this.ServerUser.ConsultParameter = null;
            this.ServerUser.ConsultSql = "";
            this.ServerUser.CopyData = true;
            this.ServerUser.DataType = ZENLEREX.Win.UserControl.emunType.TextDataType.String;
            this.ServerUser.DecimalLength = 4;
            this.ServerUser.DefaultValue = "";
            this.ServerUser.ErrorMessageName = "";
            this.ServerUser.ExpressionCode = "";
            this.ServerUser.FieldName = "";
            this.ServerUser.HelpButton = false;
            this.ServerUser.HelpButtonEnabled = true;
            this.ServerUser.InputAllChar = false;
            this.ServerUser.IntLength = 7;
            this.ServerUser.LabelAlign = true;
            this.ServerUser.LabelText = "";
            this.ServerUser.Location = new System.Drawing.Point(102, 78);
            this.ServerUser.MaxLength = 32767;
            this.ServerUser.MaxLimit = 0;
            this.ServerUser.MaxValue = new Decimal(new int[] {
                                                                 0,
                                                                 0,
                                                                 0,
                                                                 0});
            this.ServerUser.MinLimit = 0;
            this.ServerUser.MinValue = new Decimal(new int[] {
                                                                 0,
                                                                 0,
                                                                 0,
                                                                 0});
            this.ServerUser.MoveFocus = "";
            this.ServerUser.Multiline = false;
            this.ServerUser.Name = "ServerUser";
            this.ServerUser.NotAllowEmpty = false;
            this.ServerUser.OperationState = ZENLEREX.Win.UserControl.emunType.InputOperationState.Add;
            this.ServerUser.PasswordChar = '\0';
            this.ServerUser.Positive = true;
            this.ServerUser.QueryConnectionType = 0;
            this.ServerUser.ReadOnly = false;
            this.ServerUser.ReadOnlyBackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(227)), ((System.Byte)(239)));
            this.ServerUser.ReferenceFieldName = "";
            this.ServerUser.ReferenceMerge = false;
            this.ServerUser.Resume = true;
            this.ServerUser.ReturnData = true;
            this.ServerUser.ReturnNull = false;
            this.ServerUser.ShowDefaultValue = false;
            this.ServerUser.ShowKilobit = false;
            this.ServerUser.ShowValidityMessage = true;
            this.ServerUser.Size = new System.Drawing.Size(148, 20);
            this.ServerUser.StateAdd = false;
            this.ServerUser.StateUpdate = false;
            this.ServerUser.TabIndex = 22;
            this.ServerUser.TextBoxEnabled = true;
            this.ServerUser.TextBoxReadOnly = false;
            this.ServerUser.TextBoxText = "";
            this.ServerUser.ValidityCheckCode = "";
            this.ServerUser.ValidityCheckParameter = null;
            this.ServerUser.ValidityCheckSql = "";
            this.ServerUser.ValidityValue = "";
            this.ServerUser.ZeroClear = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(34, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 17);
            this.label4.TabIndex = 21;
            this.label4.Text = "登陆密码:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(46, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 17);
            this.label3.TabIndex = 20;
            this.label3.Text = "登陆名:";
            // 
            // OkButton
            // 
            this.OkButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.長方形;
            this.OkButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.滑鼠移過時彩現;
            this.OkButton.Location = new System.Drawing.Point(13, 82);
            this.OkButton.Name = "OkButton";
            this.OkButton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
            this.OkButton.Size = new System.Drawing.Size(77, 22);
            this.OkButton.StateAdd = false;
            this.OkButton.StateBrowse = false;
            this.OkButton.StateUpdate = false;
            this.OkButton.TabIndex = 24;
            this.OkButton.Text = "确定(&O)";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.長方形;
            this.CancelButton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.滑鼠移過時彩現;
            this.CancelButton.Location = new System.Drawing.Point(93, 82);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
            this.CancelButton.Size = new System.Drawing.Size(77, 22);
            this.CancelButton.StateAdd = false;
            this.CancelButton.StateBrowse = false;
            this.CancelButton.StateUpdate = false;
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "取消(&C)";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // HighLevelbutton
            // 
            this.HighLevelbutton.BtnShape = ZENLEREX.Win.UserControl.emunType.BtnShape.長方形;
            this.HighLevelbutton.BtnStyle = ZENLEREX.Win.UserControl.emunType.XPStyle.滑鼠移過時彩現;
            this.HighLevelbutton.Location = new System.Drawing.Point(210, 82);
            this.HighLevelbutton.Name = "HighLevelbutton";
            this.HighLevelbutton.OperationState = ZENLEREX.Win.Common.StaticVariable.enumView.View;
            this.HighLevelbutton.Size = new System.Drawing.Size(77, 22);
            this.HighLevelbutton.StateAdd = false;
            this.HighLevelbutton.StateBrowse = false;
            this.HighLevelbutton.StateUpdate = false;
            this.HighLevelbutton.TabIndex = 0;
            this.HighLevelbutton.Text = "高级(&H)";
            this.HighLevelbutton.Click += new System.EventHandler(this.HighLevelbutton_Click);
            // 
            // LoginDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(236)), ((System.Byte)(243)));
            this.ClientSize = new System.Drawing.Size(298, 295);
            this.Controls.Add(this.HighLevelbutton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.laPassword);
            this.Controls.Add(this.laUserName);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.UserName);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新世纪/ERP.net-系统管理";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LoginDialog_Closing);
            this.Activated += new System.EventHandler(this.LoginDialog_Activated);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        [DescriptionAttribute("登录成功"),CategoryAttribute("新增") ]
        public bool LoginOK
        {
            get {return _LoginOK;}
            set {_LoginOK=value;}
        }

        /// <summary>
        /// Replaces the shared service object on every call, so a changed BRServer address takes
        /// effect. The form title shows a connecting notice while it runs and is restored whether
        /// the call succeeds or fails.
        /// </summary>
        private void WebConnect()
        {
            this.Text="新世纪/ERP.net-系统管理--正在连接...";
            try
            {
                StartApplication.sZENLEREXManageWebService = new ZENLEREXManageWebService(BRServer.TextBoxText.Trim());
                DataSet oDataSet;
                if (StartApplication.sZENLEREXManageWebService.GetDataServer(out oDataSet))
                {
                    dtDataServer = oDataSet.Tables[0];

                    DataServer.DataSource = dtDataServer;
                    DataServer.DisplayMember = "DataServerName";
                    if (DataServer.Items.Count > 0)
                    {
                        if (sDataServer == string.Empty)
                        {
                            // Reselection rule: no remembered name gives index 0. Otherwise
                            // FindString looks for an item starting with that name, ignoring case;
                            // for example "Main" matches "MainServer", and no match falls back to
                            // index 0.
                            DataServer.SelectedIndex = 0;
                        }
                        else
                        {
                            int i = DataServer.FindString(sDataServer);
                            if (i == -1)
                            {
                                DataServer.SelectedIndex = 0;
                            }
                            else
                            {
                                DataServer.SelectedIndex = i;
                            }
                        }
                    }

                }
                else
                {
                    // On failure the service reports its error in the "Exception" table, first
                    // row, "Message" column.
                    MessageWindow.Show(oDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                }
            }
            catch
            {
                // Any exception, such as an unreachable address, ends up here with a fixed message
                // instead of the service's own.
                string smessage = "连接业务服务器失败,请输入正确的业务服务器！";
                MessageWindow.Show(smessage, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Text="新世纪/ERP.net-系统管理";
        }

        private void HighLevelbutton_Click(object sender, System.EventArgs e)
        {
            // Toggles between 140 (collapsed) and 320 (advanced group visible), and switches the
            // button caption with it.
            if (this.Height < 320)
            {
                this.Height = 320;
                HighLevelbutton.Text = "恢复(&H)";
            }
            else
            {
                this.Height = 140;
                HighLevelbutton.Text = "高级(&H)";
            }
        }

        private void BRServer_TextBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter in the address box is the manual way to reconnect after editing
                // it.
                WebConnect();
            }
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // The name is quoted for DataTable.Select with single quotes doubled, so a name like
            // O'Neil still filters correctly; an unknown name stops here before any service call.
            try
            {
                //验证数据连接
                if (dtDataServer.Select("DataServerName='" + DataServer.Text.Trim().Replace("'", "''") + "'").Length == 0)
                {
                    MessageWindow.Show("不存在数据服务器\"" + DataServer.Text.Trim() + "\"的配置信息，请先更新配置！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                DataSet oDataSet;
                if (StartApplication.sZENLEREXManageWebService.Login(DataServer.Text, UserName.TextBoxText, Password.TextBoxText, out oDataSet))
                {
                    //如果传入了更新消息则直到验证成功后再执行处理
                    if (StaticVariable.sinDataSet != null)
                    {
                        // A pending request in sinDataSet is executed only after login succeeds;
                        // its result is left in bReturnValue and soutDataSet for other code to
                        // read.
                        StaticVariable.soutDataSet = null;
                        StaticVariable.bReturnValue = StartApplication.sZENLEREXManageWebService.Execute(StaticVariable.sinDataSet, out StaticVariable.soutDataSet);
                    }
                    LoginOK = true;
                    WriteLoginInfo();
                    this.Close();
                }
                else
                {
                    // Failure codes drive the reaction: NotZenlerexErpNetSys offers to create the
                    // system database, PassWordError moves focus back to Password, and anything
                    // else only shows the message.
                    string scode = oDataSet.Tables["Exception"].Rows[0]["Code"].ToString();
                    string smessage = oDataSet.Tables["Exception"].Rows[0]["Message"].ToString();
                    if (scode == "NotZenlerexErpNetSys")
                    {
                        DialogResult idialog = MessageWindow.Show(smessage, StaticVariable.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (idialog == DialogResult.Yes)
                        {
                            // On a Yes answer, a successful CreateSysDataBase counts as a login:
                            // the flag is set, the info is saved and the form closes.
                            if (StartApplication.sZENLEREXManageWebService.CreateSysDataBase(out oDataSet))
                            {
                                LoginOK = true;
                                WriteLoginInfo();
                                this.Close();
                            }
                            else
                            {
                                smessage = oDataSet.Tables["Exception"].Rows[0]["Message"].ToString();
                                MessageWindow.Show(smessage, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        MessageWindow.Show(smessage, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (scode == "PassWordError")
                        {
                            Password.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the login path, including from the service calls, is shown as a
                // message and leaves the form open.
                MessageWindow.Show(ex.Message, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		
 
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


        /// <summary>
        /// Saves a one-row "Info" table holding the business and data server names, which Activated
        /// reads back next time. The file name is relative, so it goes to the current working
        /// directory. Errors are swallowed so a failed write never blocks a finished login.
        /// </summary>
        private void WriteLoginInfo()
        {
            try
            {
                DataSet oDataSet = new DataSet("ManageLogin");
                DataTable dt = oDataSet.Tables.Add("Info");
                dt.Columns.Add("BRServer", System.Type.GetType("System.String"));
                dt.Columns.Add("DataServer", System.Type.GetType("System.String"));
                DataRow dr = dt.NewRow();
                dr["BRServer"] = BRServer.TextBoxText.Trim();
                dr["DataServer"] = DataServer.Text.Trim();
                dt.Rows.Add(dr);
                oDataSet.WriteXml("ManageLoginInfo");
                oDataSet.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 激活事件 - 自动连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoginDialog_Activated(object sender, System.EventArgs e)
        {
            if (bBegin)
            {
                bBegin = false;
                // Paints the form before the file reads and the possibly slow connect below.
                this.Refresh();
                //取得连接方式
                DataSet oTitleInfo;
                string sTitleInfo;
                DataTable dtTitle;
                try
                {
                    oTitleInfo = new DataSet();
                    // This path is built from the startup folder, while ManageLoginInfo is read
                    // relative to the current directory.
                    sTitleInfo = Application.StartupPath + "\\TitleInfo.xml";
                    if (File.Exists(sTitleInfo))
                    {
                        oTitleInfo.ReadXml(sTitleInfo);
                        if (oTitleInfo.Tables.Count > 0)
                        {
                            dtTitle = oTitleInfo.Tables[0];
                            // Only the first row's ConnectType is used. A missing file, missing
                            // row or unparsable value is ignored and leaves the connect type
                            // unchanged.
                            if (dtTitle.Columns.Contains("ConnectType"))
                                ZENLEREX.Win.Common.ZENLEREXWebService.ConnectType = int.Parse(dtTitle.Rows[0]["ConnectType"].ToString());
                        }
                    }
                }
                catch
                {
                }

                //读取登陆配置记录
                DataSet oDataSet = new DataSet();
                try
                {
                    // A missing or unreadable file throws into the empty catch, leaving
                    // sDataServer empty and BRServer at its designer default.
                    oDataSet.ReadXml("ManageLoginInfo");
                    // A file with no tables returns early and skips the auto-connect.
                    if (oDataSet.Tables.Count == 0)
                        return;
                    DataTable dt = oDataSet.Tables[0];
                    BRServer.TextBoxText = dt.Rows[0]["BRServer"].ToString();
                    sDataServer = dt.Rows[0]["DataServer"].ToString();
                }
                catch
                {
                }


                // BRServer has a non-empty designer default, so this connects even on a first run
                // without a saved file.
                if (BRServer.TextBoxText.Trim() != string.Empty)
                {
                    WebConnect();
                }
                
            }
        }

        /// <summary>
        /// Runs on every close, including the Close after a successful login, so only the
        /// LoginApplicationExit flag decides whether to prompt. Yes ends the whole application; No
        /// cancels the close.
        /// </summary>
        private void LoginDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (StaticVariable.LoginApplicationExit)
            {
                string smessage = "你是否要退出本系统？";
                DialogResult idialog = MessageWindow.Show(smessage, StaticVariable.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (idialog == DialogResult.Yes)
                {
                    Application.ExitThread();
                    Application.Exit();
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Does nothing until a service object exists. It fetches a fresh server list, sets the
        /// login name and password on the row matching the combo text or adds a new row, and sends
        /// the table back through SetDataServer.
        /// </summary>
        private void UpDateButton_Click(object sender, System.EventArgs e)
        {
            if (StartApplication.sZENLEREXManageWebService != null)
            {
                DataSet oDataSet;
                DataTable dt = new DataTable();
                if (StartApplication.sZENLEREXManageWebService.GetDataServer(out oDataSet))
                {
                    // A copy is needed because a DataTable can belong to only one DataSet, and dt
                    // is added to SenddataSet further down.
                    dt = oDataSet.Tables[0].Copy();
                    oDataSet.Clear();
                }
                else
                {
                    MessageWindow.Show(oDataSet.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                bool find = false;
                // Every row with a matching name is updated, not just the first.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["DataServerName"].ToString().Trim() == DataServer.Text.Trim())
                    {
                        dt.Rows[i]["UserName"] = ServerUser.Text.Trim();
                        dt.Rows[i]["Password"] = ServerPassword.Text.Trim();
                        find = true;
                    }
                }

                dt.Columns.Remove("ZENLEREXSystemDatabase");
                // A name typed into the combo that matches no row becomes a new entry with fixed
                // MultiCompany and Port values.
                if (!find)
                {
                    DataRow dtrow;
                    dtrow = dt.NewRow();

                    dtrow["DataServerName"] = DataServer.Text.Trim();
                    dtrow["UserName"] = ServerUser.Text.Trim();
                    dtrow["PassWord"] = ServerPassword.Text.Trim();
                    if (dt.Columns["MultiCompany"] != null)
                        dtrow["MultiCompany"] = 1;
                    dtrow["Port"] = "8085";
                    dt.Rows.Add(dtrow);
                }

                DataSet SenddataSet = new DataSet();
                SenddataSet.Tables.Add(dt);
                if (StartApplication.sZENLEREXManageWebService.SetDataServer(SenddataSet, out oDataSet))
                {
                    MessageWindow.Show("配置更新成功！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ServerUser.Text = "";
                    ServerPassword.Text = "";
                    // Reconnecting rebinds the list; sDataServer is unchanged, so the selection
                    // goes back to the remembered name or the first item.
                    WebConnect();
                }
                else
                {
                    string smessage = oDataSet.Tables["Exception"].Rows[0]["Message"].ToString();
                    MessageWindow.Show(smessage, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void DataServer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reads the row at the combo's index, which relies on the combo being bound to
            // dtDataServer so the two indexes match.
            ServerUser.Text = dtDataServer.Rows[DataServer.SelectedIndex]["UserName"].ToString();
            ServerPassword.Text = dtDataServer.Rows[DataServer.SelectedIndex]["Password"].ToString();
        }
	}
}
