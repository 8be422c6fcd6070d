/*
 * Entry point that shows the login dialog modally and, only when LoginOK is true, fills the main
 * form's status bar from the login inputs and runs it. The static web service field is shared with
 * dialogs such as ResumeDataBasesForm.
 */
using System;
using System.Windows.Forms;

namespace ZENLEREX.Client.Manage
{
	/// <summary>
	/// 开始应用程序类
	/// </summary>
	public class StartApplication
	{				
		//------NB 系统管理类Web服务------
		public static ZENLEREXManageWebService sZENLEREXManageWebService;

		/// <summary>
		/// 构造函数
		/// </summary>
		public StartApplication()
		{
		}


		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main()
		{
			//显示登陆窗体

			LoginDialog loginDialog = new LoginDialog();
			loginDialog.ShowDialog();

			if(loginDialog.LoginOK == true)
			{
				MainForm mainForm = new MainForm();
				// Shows the connection as "<BR server>/<data server>".
				mainForm.ConnectInfoBarPanel.Text = loginDialog.BRServer.TextBoxText.Trim() + "/" + loginDialog.DataServer.Text.Trim();
				mainForm.UserBarPanel.Text = "用户:" + loginDialog.UserName.TextBoxText.Trim();
				mainForm.DateBarPanel.Text = "操作日期:" + DateTime.Now.Date.ToString("yyyy-MM-dd");
				Application.Run(mainForm);
			}
		}
	}
}
