/*
 * Builds an About dialog entirely in code: a label showing the application's product name and
 * version, and an OK button that closes the dialog with DialogResult.OK when clicked or when Enter
 * is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENLEREX.Win.LoginDesktop
{
	/// <summary>
	/// 关于窗体
	/// </summary>
	public class About : Form
	{
		private Label labProduct = new Label();
		private Button OkButton = new Button();

		public About()
		{
			this.labProduct.Location = new Point(12, 20);
			this.labProduct.Size = new Size(296, 40);
			// Application.ProductName and ProductVersion are taken from the entry assembly's
			// attributes.
			this.labProduct.Text = Application.ProductName + "  版本 " + Application.ProductVersion;
			this.OkButton.DialogResult = DialogResult.OK;
			this.OkButton.Location = new Point(233, 70);
			this.OkButton.Text = "确定(&O)";
			this.AcceptButton = this.OkButton;
			this.ClientSize = new Size(320, 104);
			this.Controls.Add(this.labProduct);
			this.Controls.Add(this.OkButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			// CenterParent applies when the dialog is shown modally with an owner.
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "关于";
		}

		// 关于窗体中系统图片与窗体图标的序号
		public int AboutSystemBitmapIndex { get; set; }
		public int AboutWindowIconIndex { get; set; }
	}
}
