// Test helpers: drive the program's windows as a user would, answer its message boxes, and run
// the business server's stand-in (the SOAP host, or the simulator DLL loaded in-process).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ZENLEREX.Client.Manage;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZENLEREX.Client.Manage.Tests
{
	/// <summary>
	/// Lets tests drive the management client's WinForms windows through a timer that checks the
	/// open forms every 50 ms. The constructor resets the client's static state, copies the
	/// simulator DLL into a WebService folder and deletes both Data folders. In Soap mode it also
	/// picks a free loopback port and launches SoapHost under mono. On each tick, every newly
	/// visible form is handled once: message boxes have their text recorded and are closed with the
	/// next queued answer, and any other form goes to the next queued action. Get, Call and Click
	/// use reflection to reach private fields and protected handlers.
	/// </summary>
	public class UI : IDisposable
	{
		public const int Soap = 0, Simulator = 1;
		public List<string> Messages = new List<string>();
		public Queue<DialogResult> Answers = new Queue<DialogResult>();
		public Queue<Action<Form>> Dialogs = new Queue<Action<Form>>();
		public string Url;
		HashSet<Form> seen = new HashSet<Form>();
		Timer timer = new Timer();
		Process host;
		static string bin = AppDomain.CurrentDomain.BaseDirectory;

		// a clean stand-in server in the given connection mode
		public UI(int mode)
		{
			ZENLEREXWebService.ConnectType = mode;
			StaticVariable.LoginApplicationExit = false;
			StaticVariable.sinDataSet = StaticVariable.soutDataSet = null;
			StartApplication.sZENLEREXManageWebService = null;
			File.Delete(Path.Combine(Environment.CurrentDirectory, "ManageLoginInfo"));
			string webService = Path.Combine(Application.StartupPath, "WebService");
			Directory.CreateDirectory(webService);
			File.Copy(Path.Combine(bin, "ZENLEREX.BR.SimulatorManageWebService.dll"), Path.Combine(webService, "ZENLEREX.BR.SimulatorManageWebService.dll"), true);
			foreach (string data in new[] { Path.Combine(webService, "Data"), Path.Combine(bin, "Data") })
				if (Directory.Exists(data)) Directory.Delete(data, true);
			if (mode == Soap)
			{
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				Url = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
				StartHost();
			}
			// Forms already open here are marked as seen, so the timer never answers them or hands
			// them actions.
			seen.UnionWith(Application.OpenForms.Cast<Form>());
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
		}

		public void StartHost()
		{
			host = Process.Start(new ProcessStartInfo("mono", "SoapHost.exe " + Url) { WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the host writes one line to standard output, so StartHost returns only
			// after that.
			host.StandardOutput.ReadLine();
		}

		public void StopHost()
		{
			host.Kill();
			// Waiting for exit means a following StartHost never runs beside the old process.
			host.WaitForExit();
		}

		public void Dispose()
		{
			timer.Dispose();
			// host is set only by StartHost, so in simulator mode nothing is killed.
			if (host != null) StopHost();
		}

		// answers each message box that shows, and hands each other new window to the next queued action
		void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				// Invisible forms are skipped without being added, so they are picked up on a
				// later tick once shown; seen.Add returning false makes each form handled only
				// once.
				if (!form.Visible || !seen.Add(form))
					continue;
				if (form.GetType().Name == "MessageBoxForm")
				{
					Messages.Add((string)Get(form, "msgbox_text"));
					// Setting DialogResult closes the modal box; with no queued answer it gets OK.
					form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
				}
				else if (Dialogs.Count > 0)
				{
					Action<Form> action = Dialogs.Dequeue();
					// BeginInvoke runs the action after this handler returns, so an action that
					// opens further modal dialogs doesn't stall the loop over forms.
					form.BeginInvoke(action, form);
				}
			}
		}

		public static object Get(object o, string name)
		{
			// Walks up the base types because GetField does not return private fields declared in
			// a base class.
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null) return field.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		public static void Call(object o, Type type, string method, params object[] args)
		{
			// Only non-public instance methods are searched, so callers pass the declaring type
			// (Control, Form, ToolBar) rather than the object's own type.
			type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}

		// the window gets the focus (Xvfb has no window manager to activate it)
		public static void Activate(Form form)
		{
			Call(form, typeof(Form), "OnActivated", EventArgs.Empty);
		}

		public static void Type(object input, string text)
		{
			((MyInputText)input).TextBoxText = text;
		}

		public static void Press(MyInputText input, Keys key)
		{
			// The key goes to the input's first child control, not to the input itself.
			Call(input.Controls[0], typeof(Control), "OnKeyDown", new KeyEventArgs(key));
		}

		public static void Click(object o, string button)
		{
			object control = Get(o, button);
			// Toolbar buttons are not controls, so their click is raised through the parent
			// toolbar's OnButtonClick.
			if (control is MenuItem) ((MenuItem)control).PerformClick();
			else if (control is ToolBarButton) Call(((ToolBarButton)control).Parent, typeof(ToolBar), "OnButtonClick", new ToolBarButtonClickEventArgs((ToolBarButton)control));
			else Call(control, typeof(Control), "OnClick", EventArgs.Empty);
		}

		// logs in through the login dialog: connects, configures data server db1, and creates its
		// system database on the first login
		public Action<Form> LoginAction(string password)
		{
			return form =>
			{
				LoginDialog dialog = (LoginDialog)form;
				Activate(dialog);
				// An empty data server list means db1 is not configured yet. OK is queued for the
				// box that UpDateButton's click shows, since that click blocks until the timer
				// answers it. Yes is queued afterwards for the next box that appears.
				if (dialog.DataServer.Items.Count == 0)
				{
					if (Url != null) dialog.BRServer.TextBoxText = Url;
					Press(dialog.BRServer, Keys.Enter);
					Click(dialog, "HighLevelbutton");
					dialog.DataServer.Text = "db1";
					dialog.ServerUser.Text = "sa";
					dialog.ServerPassword.Text = "pw";
					Answers.Enqueue(DialogResult.OK);
					Click(dialog, "UpDateButton");
					Answers.Enqueue(DialogResult.Yes);
				}
				Type(Get(dialog, "Password"), password);
				Click(dialog, "OkButton");
				// Read after the OK click so tests can check where the focus ended up.
				PasswordFocused = ((Control)Get(dialog, "Password")).ContainsFocus;
				// Closes the dialog if OK left it open, so ShowDialog in Login returns.
				if (dialog.Visible) dialog.Close();
			};
		}

		public bool PasswordFocused;

		public LoginDialog Login(string password)
		{
			LoginDialog dialog = new LoginDialog();
			Dialogs.Enqueue(LoginAction(password));
			// ShowDialog runs a modal loop in which the timer keeps ticking and hands this dialog
			// to the queued LoginAction.
			dialog.ShowDialog();
			return dialog;
		}

		public MainForm ShowMain()
		{
			MainForm main = new MainForm();
			// Marked as seen before Show so the timer never gives the main form a queued dialog
			// action.
			seen.Add(main);
			Messages.Clear();
			main.Show();
			Application.DoEvents();
			return main;
		}

		// fills the new account set dialog and presses OK
		public static Action<Form> Create(string name, string number)
		{
			return form =>
			{
				Type(Get(form, "CountingRoomName"), name);
				Type(Get(form, "Number"), number);
				Click(form, "OkButton");
				if (form.Visible) form.Close();
			};
		}

		public static string[] Rows(MainForm main)
		{
			// Each row becomes its first three column texts joined by "|", e.g. "a|b|c".
			return ((ListView)Get(main, "lvDataBaseInfo")).Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).Take(3))).ToArray();
		}
	}
}
