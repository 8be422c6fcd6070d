/*
 * Runs LoginDialog through its main paths. A first login must configure a data server and create
 * its system database. A later start must succeed with no messages, a wrong password must be
 * refused, an update must change a configured server's user, and the 高级 button must toggle the
 * panel while cancel ends without a login.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Client.Manage.Tests
{
	public class LoginDialogTests
	{
		/// <summary>
		/// Each InlineData value runs the whole test once, with that value as mode.
		/// </summary>
		[Theory, InlineData(UI.Soap), InlineData(UI.Simulator)]
		public void ConnectsConfiguresAndLogsIn(int mode)
		{
			using (UI ui = new UI(mode))
			{
				// a new data server: configured under 高级, then Yes creates its system database
				Assert.True(ui.Login("").LoginOK);
				if (mode == UI.Soap)
					Assert.Equal("连接业务服务器失败,请输入正确的业务服务器！", ui.Messages[0]);
				Assert.Contains("配置更新成功！", ui.Messages);
				// This question comes from Login's NotZenlerexErpNetSys failure, which names the
				// data server, here db1.
				Assert.Contains(ui.Messages, m => m.Contains("db1") && m.Contains("是否创建"));
				Assert.True(File.Exists("ManageLoginInfo"));

				// the next start connects by itself to the remembered server and data server
				ui.Messages.Clear();
				LoginDialog again = ui.Login("");
				Assert.True(again.LoginOK);
				// No message appears this time because the data server entry and its system
				// database already exist.
				Assert.Empty(ui.Messages);
				Assert.Equal("db1", again.DataServer.Text);
				Assert.Equal("sa", again.ServerUser.Text);
				Assert.Equal("pw", again.ServerPassword.Text);

				Assert.False(ui.Login("wrong").LoginOK);
				// Login gives this one text both for an unknown user and for a wrong password.
				Assert.Equal(new[] { "用户名或密码错误！" }, ui.Messages);
				// After the refusal, focus must be back in the password input.
				Assert.True(ui.PasswordFocused);
			}
		}

		[Fact]
		public void UpdatingAConfiguredDataServerChangesItsLogin()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				LoginDialog dialog = new LoginDialog();
				// The lambda changes ServerUser, clicks UpDateButton and closes the dialog.
				// ShowDialog returns only after that close.
				ui.Dialogs.Enqueue(form =>
				{
					UI.Activate(dialog);
					dialog.ServerUser.Text = "admin";
					UI.Click(dialog, "UpDateButton");
					dialog.Close();
				});
				dialog.ShowDialog();
				// A single entry remains, so the update replaced the db1 entry instead of adding a
				// second one.
				Assert.Equal(1, dialog.DataServer.Items.Count);
				Assert.Equal("admin", dialog.ServerUser.Text);
			}
		}

		[Fact]
		public void HighLevelTogglesThePanelAndCancelEndsWithoutLogin()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				LoginDialog dialog = new LoginDialog();
				int opened = 0;
				ui.Dialogs.Enqueue(form =>
				{
					UI.Click(dialog, "HighLevelbutton");
					opened = dialog.Height;
					UI.Click(dialog, "HighLevelbutton");
					UI.Click(dialog, "CancelButton");
				});
				dialog.ShowDialog();
				// The first click opens the panel, making the dialog 320 high. The second click
				// closes it again, back to 140.
				Assert.Equal(320, opened);
				Assert.Equal(140, dialog.Height);
				Assert.False(dialog.LoginOK);
				Assert.False(dialog.Visible);
				Assert.Empty(ui.Messages);
			}
		}
	}
}
