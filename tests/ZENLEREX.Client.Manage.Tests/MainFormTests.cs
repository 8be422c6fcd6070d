/*
 * Drives the main window end to end. Each test logs in and opens the window, then queues handlers
 * that receive the forms a click will open, and answers for confirmations. It then compares the
 * recorded messages and list rows. Many expected texts are the service's Fail messages or
 * CommonProcess warnings, so a changed wording there breaks these tests.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Client.Manage.Tests
{
	public class MainFormTests
	{
		static ListView List(MainForm main)
		{
			return (ListView)UI.Get(main, "lvDataBaseInfo");
		}

		[Fact]
		public void StartListsTheSetsWithTheStatusBarAndExitEndsIt()
		{
			using (UI ui = new UI(UI.Soap))
			{
				ui.Login("");
				MainForm first = ui.ShowMain();
				ui.Dialogs.Enqueue(UI.Create("帐套一", "001"));
				UI.Click(first, "ButtonNew");
				first.Close();

				string[] rows = null;
				string status = null;
				int selected = 0;
				ui.Dialogs.Enqueue(ui.LoginAction(""));
				ui.Dialogs.Enqueue(form =>
				{
					MainForm main = (MainForm)form;
					rows = UI.Rows(main);
					selected = List(main).SelectedItems.Count;
					status = main.ConnectInfoBarPanel.Text + " " + main.UserBarPanel.Text + " " + main.DateBarPanel.Text;
					UI.Click(main, "ButtonExit");
				});
				// Main is not public, so it is called through reflection. The call returns only
				// after the second queued handler clicks ButtonExit, which is why rows and status
				// can be asserted afterwards.
				typeof(StartApplication).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

				Assert.Single(rows);
				// The row starts with the number and the name, then a database name beginning with
				// ZENLEREXDotNet.
				Assert.StartsWith("001|帐套一|ZENLEREXDotNet", rows[0]);
				Assert.Equal(1, selected);
				// The status text joins the server URL with /db1, the user label and today's date
				// formatted as yyyy-MM-dd.
				Assert.Equal(ui.Url + "/db1 用户:Administrator 操作日期:" + DateTime.Now.ToString("yyyy-MM-dd"), status);
			}
		}

		[Fact]
		public void CreateRefusesAnEmptyNameOrAUsedNumberAndListsTheNewSet()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				ui.Dialogs.Enqueue(UI.Create("", "001"));
				UI.Click(main, "mNew");
				// The text is DataValidity's warning, made from the name input's ErrorMessageName.
				// No row appears because the check stops before any request is sent.
				Assert.Equal(new[] { "帐套名称不能为空！" }, ui.Messages);
				Assert.Empty(UI.Rows(main));

				ui.Dialogs.Enqueue(UI.Create("帐套一", "001"));
				UI.Click(main, "mNew");
				ui.Dialogs.Enqueue(UI.Create("帐套二", "001"));
				UI.Click(main, "mNew");
				// The second create fails on Execute's number check, which runs before the
				// database-name check.
				Assert.Equal(new[] { "帐套名称不能为空！", "帐套创建成功！", "帐套编码\"001\"已存在！" }, ui.Messages);
				Assert.Single(UI.Rows(main));
			}
		}

		[Fact]
		public void DeleteAsksThenDeletesTheSelectedSet()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				UI.Click(main, "mDel");
				UI.Click(main, "mBak");
				// Delete and backup both refuse to act when no set is selected.
				Assert.Equal(new[] { "请选定一个帐套！", "请选定一个帐套！" }, ui.Messages);

				ui.Dialogs.Enqueue(UI.Create("帐套一", "001"));
				UI.Click(main, "ButtonNew");
				List(main).Items[0].Selected = true;
				// Cancel on the confirmation leaves the set in place. OK on the next try removes
				// it.
				ui.Answers.Enqueue(DialogResult.Cancel);
				UI.Click(main, "ButtonDel");
				Assert.Single(UI.Rows(main));
				ui.Answers.Enqueue(DialogResult.OK);
				UI.Click(main, "ButtonDel");
				Assert.Empty(UI.Rows(main));
				// The confirmation text must match exactly, trailing spaces included.
				Assert.Contains("请确定是否删除 \"帐套一\" 帐套？   ", ui.Messages);
			}
		}

		[Fact]
		public void BackupThenRestoreMakesANewSetFromTheBackup()
		{
			using (UI ui = new UI(UI.Soap))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				ui.Dialogs.Enqueue(UI.Create("帐套一", "001"));
				UI.Click(main, "ButtonNew");
				List(main).Items[0].Selected = true;
				string database = List(main).Items[0].SubItems[2].Text;

				string[] filled = null;
				ui.Dialogs.Enqueue(form =>
				{
					filled = new[] { "tNumber", "tCountingRoomName", "tDataBasesName", "tBackupDataBaseName" }.Select(f => ((MyInputText)UI.Get(form, f)).TextBoxText).ToArray();
					UI.Click(form, "OkButton");
				});
				UI.Click(main, "ButtonBak");
				// The backup dialog is filled from the selected row, and the backup name defaults
				// to the database name.
				Assert.Equal(new[] { "001", "帐套一", database, database }, filled);
				// Column 4 shows BackupDate, which BackupCountingRoom sets to the time of the
				// backup.
				Assert.NotEqual("", List(main).Items[0].SubItems[4].Text);

				string file = null;
				ui.Dialogs.Enqueue(form =>
				{
					UI.Type(UI.Get(form, "CountingRoomName"), "帐套二");
					UI.Type(UI.Get(form, "Number"), "002");
					UI.Click(form, "FileHelpButton");
					file = ((MyInputText)UI.Get(form, "File")).TextBoxText;
					UI.Click(form, "OkButton");
					if (form.Visible) form.Close();
				});
				ui.Dialogs.Enqueue(form =>
				{
					ListView backups = (ListView)UI.Get(form, "lvDataBaseInfo");
					backups.Items[0].Selected = true;
					UI.Click(form, "OkButton");
				});
				// the new set's database name is stamped to the second
				System.Threading.Thread.Sleep(1000);
				UI.Click(main, "ButtonResume");
				// The chosen file is the copy BackupCountingRoom made, named after the backup name
				// plus .bak, so it ends with the database name.
				Assert.EndsWith("\\" + database + ".bak", file);
				Assert.Equal(2, UI.Rows(main).Length);
				Assert.StartsWith("002|帐套二|ZENLEREXDotNet", UI.Rows(main)[1]);
				// A restore goes through CreateCountingRoom with the backup file columns, so it
				// reports the same success message as a create.
				Assert.Equal(new[] { "帐套创建成功！", "帐套备份成功！", "帐套创建成功！" }, ui.Messages);
			}
		}

		[Fact]
		public void ChangePasswordChecksBothNewPasswordsAndTheOldOne()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				ui.Dialogs.Enqueue(form =>
				{
					// Three tries. Unequal new passwords are refused with 新密码验证错误！. The wrong old
					// password x is refused by UpdatePassWord with 旧密码错误！. The correct empty old
					// password then saves a.
					foreach (string[] typed in new[] { new[] { "", "a", "b" }, new[] { "x", "a", "a" }, new[] { "", "a", "a" } })
					{
						UI.Type(UI.Get(form, "Password"), typed[0]);
						UI.Type(UI.Get(form, "NewPassword"), typed[1]);
						UI.Type(UI.Get(form, "NewPasswordValidate"), typed[2]);
						UI.Click(form, "bOK");
					}
				});
				UI.Click(main, "mUpdatePassWord");
				Assert.Equal(new[] { "新密码验证错误！", "旧密码错误！", "保存成功！ " }, ui.Messages);
				// The new password is kept in the system database, so the old empty password now
				// fails.
				Assert.False(ui.Login("").LoginOK);
				Assert.True(ui.Login("a").LoginOK);
			}
		}

		[Fact]
		public void RegisterIsRefusedByTheLicenceServer()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				ui.Dialogs.Enqueue(form =>
				{
					UI.Type(UI.Get(form, "Remark"), "CODE-1234");
					UI.Click(form, "OkButton");
					form.Close();
				});
				UI.Click(main, "mRegister");
				// The simulator's Register always fails, so the client reports 注册失败！.
				Assert.Equal(new[] { "注册失败！" }, ui.Messages);
			}
		}

		[Fact]
		public void LogoutLogsInAgainOrKeepsTheWindowWhenClosed()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				ui.Dialogs.Enqueue(form => form.Close());
				// Closing the login dialog that logout opens clears the user panel but keeps the
				// main window.
				UI.Click(main, "mLogout");
				Assert.Equal("", main.UserBarPanel.Text);

				ui.Dialogs.Enqueue(UI.Create("帐套一", "001"));
				UI.Click(main, "mNew");
				ui.Dialogs.Enqueue(ui.LoginAction(""));
				UI.Click(main, "mLogout");
				Assert.Equal("用户:Administrator", main.UserBarPanel.Text);
				Assert.Equal("http://localhost/db1", main.ConnectInfoBarPanel.Text);
				// The set created before the second logout is still listed after logging in again.
				Assert.Single(UI.Rows(main));
				Assert.True(main.Visible);
			}
		}

		[Fact]
		public void AboutOpensAndExitCloses()
		{
			using (UI ui = new UI(UI.Simulator))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				Form about = null;
				ui.Dialogs.Enqueue(form => { about = form; form.Close(); });
				UI.Click(main, "mAbout");
				Assert.IsType<ZENLEREX.Win.LoginDesktop.About>(about);
				UI.Click(main, "mExit");
				// mExit hides the main window.
				Assert.False(main.Visible);
			}
		}

		[Fact]
		public void AnExpiredSessionLogsInAgainAndCompletesTheAction()
		{
			using (UI ui = new UI(UI.Soap))
			{
				ui.Login("");
				MainForm main = ui.ShowMain();
				// Restarting the host empties its session table, so the old cookie gets a new
				// service object that is not logged in. Execute then fails with 登录已超时，请重新登录！.
				ui.StopHost();
				ui.StartHost();
				ui.Dialogs.Enqueue(UI.Create("帐套一", "001"));
				ui.Dialogs.Enqueue(ui.LoginAction(""));
				UI.Click(main, "ButtonNew");
				// After the queued login, the pending create still completes and reports its
				// success.
				Assert.Equal(new[] { "登录已超时，请重新登录！", "帐套创建成功！" }, ui.Messages);
				Assert.Single(UI.Rows(main));
				StatusBarPanel connect = (StatusBarPanel)UI.Get(main, "ConnectStatusBarPanel");
				Assert.Equal("完毕", connect.Text);
				Assert.NotNull(connect.Icon);
				// the request is not run again at a later login
				List(main).Items[0].Selected = true;
				ui.Answers.Enqueue(DialogResult.OK);
				UI.Click(main, "ButtonDel");
				ui.Dialogs.Enqueue(ui.LoginAction(""));
				UI.Click(main, "mLogout");
				// The list is empty after this login, so the earlier create was not sent again.
				Assert.Empty(UI.Rows(main));
			}
		}
	}
}
