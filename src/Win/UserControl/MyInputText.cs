/*
 * Wraps one docked TextBox, so the control's Text, the editing settings and the KeyDown event all
 * pass through to that box. It also stores form settings that CommonProcess reads (FieldName,
 * ReturnData, NotAllowEmpty, ErrorMessageName), next to many designer properties that only hold
 * their values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENLEREX.Win.UserControl
{
	/// <summary>
	/// 文本输入控件
	/// </summary>
	public class MyInputText : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The inner box holds all text and editing state. Every pass-through property reads and
		/// writes it, so the wrapper keeps no copy.
		/// </summary>
		private TextBox textBox = new TextBox();

		[System.ComponentModel.Description("文本框按键")]
		public event KeyEventHandler TextBoxKeyDown;

		public MyInputText()
		{
			// Without this style, assigning a transparent BackColor to the control throws
			// ArgumentException.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.textBox.Dock = DockStyle.Fill;
			this.textBox.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
			this.Controls.Add(this.textBox);
		}

		/// <summary>
		/// Re-raises the event with this control as sender, so handlers see the MyInputText and not
		/// the inner box. The null check skips the call when no one has subscribed.
		/// </summary>
		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (TextBoxKeyDown != null)
				TextBoxKeyDown(this, e);
		}

		/// <summary>
		/// Focus given to the wrapper, for example by DataValidity's input.Focus(), is handed on so
		/// the caret lands in the text box.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.textBox.Focus();
		}

		// 控件的文本即输入的文本
		public override string Text
		{
			// Because Text is overridden, CommonProcess reads what the user typed and not the
			// UserControl's own caption.
			get { return this.textBox.Text; }
			set { this.textBox.Text = value; }
		}

		/// <summary>
		/// This is a second name for the same value as Text, so setting either one changes both.
		/// </summary>
		public string TextBoxText
		{
			get { return this.textBox.Text; }
			set { this.textBox.Text = value; }
		}

		public char PasswordChar
		{
			get { return this.textBox.PasswordChar; }
			set { this.textBox.PasswordChar = value; }
		}

		/// <summary>
		/// This limits only what the user types. Text assigned through Text or TextBoxText is not
		/// cut to this length.
		/// </summary>
		public int MaxLength
		{
			get { return this.textBox.MaxLength; }
			set { this.textBox.MaxLength = value; }
		}

		public bool Multiline
		{
			get { return this.textBox.Multiline; }
			set { this.textBox.Multiline = value; }
		}

		public bool ReadOnly
		{
			get { return this.textBox.ReadOnly; }
			set { this.textBox.ReadOnly = value; }
		}

		/// <summary>
		/// This shares its state with ReadOnly above.
		/// </summary>
		public bool TextBoxReadOnly
		{
			get { return this.textBox.ReadOnly; }
			set { this.textBox.ReadOnly = value; }
		}

		/// <summary>
		/// Only the inner box is disabled, so the wrapper's own Enabled still reports true.
		/// </summary>
		public bool TextBoxEnabled
		{
			get { return this.textBox.Enabled; }
			set { this.textBox.Enabled = value; }
		}

		// 提交数据：字段名、是否返回数据、不允许为空时提示的名称
		public string FieldName { get; set; }
		public bool ReturnData { get; set; }
		/// <summary>
		/// When set, DataValidity warns with ErrorMessageName followed by 不能为空！, for example
		/// 帐套名称不能为空！.
		/// </summary>
		public bool NotAllowEmpty { get; set; }
		public string ErrorMessageName { get; set; }

		// 设计器设置的属性
		public emunType.TextDataType DataType { get; set; }
		/// <summary>
		/// Inside this namespace, emunType resolves to ZENLEREX.Win.UserControl.emunType.
		/// </summary>
		public emunType.InputOperationState OperationState { get; set; }
		/// <summary>
		/// The name is qualified in full because the local emunType has no QueryConnection.
		/// </summary>
		public ZENLEREX.Win.Common.emunType.QueryConnection QueryConnectionType { get; set; }
		public Color BorderColor { get; set; }
		/// <summary>
		/// The new modifier hides UserControl.BorderStyle. Code that holds this control as a
		/// UserControl gets the inherited property, not this value.
		/// </summary>
		public new ButtonBorderStyle BorderStyle { get; set; }
		public string ConsultCode { get; set; }
		public object ConsultParameter { get; set; }
		public string ConsultSql { get; set; }
		public bool CopyData { get; set; }
		public int DecimalLength { get; set; }
		public string DefaultValue { get; set; }
		public string ExpressionCode { get; set; }
		public bool HelpButton { get; set; }
		public bool HelpButtonEnabled { get; set; }
		public bool InputAllChar { get; set; }
		public int IntLength { get; set; }
		public bool LabelAlign { get; set; }
		public string LabelText { get; set; }
		public int MaxLimit { get; set; }
		public decimal MaxValue { get; set; }
		public int MinLimit { get; set; }
		public decimal MinValue { get; set; }
		public string MoveFocus { get; set; }
		public bool Positive { get; set; }
		public Color ReadOnlyBackColor { get; set; }
		public string ReferenceFieldName { get; set; }
		public bool ReferenceMerge { get; set; }
		public bool Resume { get; set; }
		public bool ReturnNull { get; set; }
		public bool ShowDefaultValue { get; set; }
		public bool ShowKilobit { get; set; }
		public bool ShowValidityMessage { get; set; }
		public bool StateAdd { get; set; }
		public bool StateUpdate { get; set; }
		public string ValidityCheckCode { get; set; }
		public object ValidityCheckParameter { get; set; }
		public string ValidityCheckSql { get; set; }
		public string ValidityValue { get; set; }
		public bool ZeroClear { get; set; }
	}
}
