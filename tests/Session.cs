/*
 * Runs the real program on the test thread. Start creates a b4p without running its constructor
 * and arms two WinForms timers, then runs the constructor; that call returns only when the program
 * has ended, and the timers tick in its message loop. One timer answers message boxes and the save
 * dialog. The other waits for the main form, runs the steps and closes the main form, and any
 * failure it catches is rethrown after the program ends. Tests run one at a time because they
 * share files, the proxy port, environment variables and the static server fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dbasic;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the real program (new b4p(args)) in its own folder and runs a test's steps inside its
// message loop, answering the message boxes and the save dialog as a user would.
public class Session
{
	public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
	public static readonly string Server = Path.Combine(Folder, "www");
	public static readonly string Shelled = Path.Combine(Folder, "shelled.txt");
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	static Process server;
	static System.Net.Sockets.TcpListener brokenServer;

	public b4p Program;
	public List<string> Boxes = new List<string>();
	public Queue<string> Answers = new Queue<string>();
	public string SaveAs;
	HashSet<Form> answered = new HashSet<Form>();
	Exception failure;

	static Session()
	{
		// The program's HTTP requests go to this proxy address, which is where StartServer and
		// StartBrokenServer listen.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:18765");
		Directory.CreateDirectory(Server);
		string programs = Path.Combine(Folder, "programs");
		Directory.CreateDirectory(programs);
		foreach (string name in new[] { "iexplore.exe", "wceload.exe" }) {
			// Each script appends its own name and its arguments as one line to Shelled, so tests
			// can read what the program started; PATH then puts their folder first.
			File.WriteAllText(Path.Combine(programs, name), "#!/bin/sh\nprintf '%s\\n' \"" + name + " $*\" >> '" + Shelled + "'\n");
			Process.Start("chmod", "+x " + Path.Combine(programs, name)).WaitForExit();
		}
		Environment.SetEnvironmentVariable("PATH", programs + ":" + Environment.GetEnvironmentVariable("PATH"));
	}

	public static Session Run(Action<Session> steps, params string[] args)
	{
		return new Session().Start(steps, args);
	}

	// Runs the program to its end; steps begin once its main form is up and idle.
	public Session Start(Action<Session> steps, params string[] args)
	{
		// Program is set before the constructor runs, so the timer ticks inside its message loop
		// can already read it.
		Program = (b4p)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(b4p));
		Timer answer = new Timer { Interval = 30 }, start = new Timer { Interval = 30 };
		answer.Tick += delegate { Answer(); };
		start.Tick += delegate {
			// Steps begin only once the main form is both the shown form and visible.
			if (Program.mainForm == null || Program.shownForm != Program.mainForm || !Program.mainForm.Visible)
				return;
			start.Stop();
			// The exception is stored and rethrown, with its stack trace, after the constructor
			// returns.
			try { steps(this); } catch (Exception e) { failure = e; }
			if (Program.shownForm != null)
				Program.mainForm.Close();
		};
		answer.Start();
		start.Start();
		typeof(b4p).GetConstructor(new[] { typeof(string[]) }).Invoke(Program, new object[] { args });
		answer.Dispose();
		start.Dispose();
		if (failure != null)
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
		// A run fails whenever the program showed one of its own error boxes, even if the steps
		// passed.
		Assert.DoesNotContain(Boxes, b => b.Contains("An error occurred") || b.Contains("Error loading"));
		return this;
	}

	void Answer()
	{
		// The list is copied first, because pressing a button closes a form and changes OpenForms.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
			// answered keeps a box from being handled twice while it is still closing.
			if (!form.Visible || answered.Contains(form))
				continue;
			if (form.GetType().Name == "MessageBoxForm") {
				answered.Add(form);
				Boxes.Add(form.Text + "\n" + Field(form, "msgbox_text"));
				// With no queued answer the first button is pressed; otherwise the button whose
				// text equals the answer.
				string answer = Answers.Count > 0 ? Answers.Dequeue() : null;
				((Button[])Field(form, "buttons")).First(b => b != null && (answer == null || b.Text == answer)).PerformClick();
			} else if (form.GetType().Name == "DialogForm") {
				answered.Add(form);
				object dialog = Control("savedialog");
				((ComboBox)Field(dialog, "fileNameComboBox", typeof(FileDialog))).Text = SaveAs ?? "";
				((Button)Field(dialog, SaveAs == null ? "cancelButton" : "openSaveButton", typeof(FileDialog))).PerformClick();
			}
		}
	}

	public static object Field(object o, string name, Type type = null)
	{
		// type lets a field declared on a base class be found; a missing name makes GetField
		// return null, and GetValue then throws.
		return (type ?? o.GetType()).GetField(name, Any).GetValue(o);
	}

	public object Control(string name)
	{
		return Program.htControls["__main_" + name];
	}

	public Control Shown { get { return Program.shownForm; } }

	public object Sub(string name, params object[] args)
	{
		return ((Delegate)Program.htSubs["__main_" + name]).DynamicInvoke(args);
	}

	// Raises a protected On... method of a control, as Windows does for a tap or a click.
	public static void Raise(object control, string method, EventArgs e)
	{
		// The parameter type must equal e's type exactly, so a MouseEventArgs picks
		// OnMouseUp(MouseEventArgs).
		control.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
	}

	// Taps a form at (x, y) of the screen of 240 x 320 that the tests run on.
	public void Tap(string form, int x, int y)
	{
		// A tap is only a mouse-up; no mouse-down or move comes before it.
		Raise(Control(form), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
	}

	public void Click(string menu)
	{
		((MenuItem)Control(menu)).PerformClick();
	}

	public void WaitFor(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		// DoEvents keeps the program's message loop running while the test waits, and the test
		// fails after 10 seconds.
		while (!done()) {
			Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
			Application.DoEvents();
			System.Threading.Thread.Sleep(20);
		}
	}

	public List<string> Names()
	{
		return ((Dbasic.EnhancedControls.CEnhancedTable)Control("tbllist")).dataTable.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]).ToList();
	}

	// A database built from the shipped schema; each row names an app by number.
	public static void Database(string file, params int[] apps)
	{
		File.Delete(file);
		using (SqliteConnection c = new SqliteConnection("Data Source=" + file)) {
			c.Open();
			new SqliteCommand(File.ReadAllText(Path.Combine(Folder, "schema.sql")), c).ExecuteNonQuery();
			foreach (int n in apps) {
				// Of the 15 columns, only the nine numbered parameters get values and the rest are
				// empty. For example, app 4 gets DEV1 and Dev 1, a website because 4 is even, and
				// no screenshot because only app 1 has one.
				SqliteCommand insert = new SqliteCommand("INSERT INTO Main VALUES (@p0,@p1,'',@p3,@p4,'',@p6,@p7,'','',@p10,'','',@p13,@p14)", c);
				string[] values = { "App " + n, "1." + n, "", "ID" + n, "DEV" + n % 3, "", "Dev " + n % 3, n % 2 == 0 ? "http://www.dev" + n + ".example" : "",
					"", "", "Line one<br>line two", "", "", "http://downloads.example/app" + n + ".cab", n == 1 ? "http://downloads.example/shot.png" : "" };
				foreach (int i in new[] { 0, 1, 3, 4, 6, 7, 10, 13, 14 })
					insert.Parameters.AddWithValue("@p" + i, values[i]);
				insert.ExecuteNonQuery();
			}
		}
	}

	// The stand-in server (stubs/server.py) on the proxy port, serving Server.
	public static void StartServer()
	{
		StopServer();
		string script = Path.Combine(Folder, "..", "..", "..", "..", "stubs", "server.py");
		server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 18765 \"" + Server + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
		// Blocks until the server writes its first line of output.
		server.StandardOutput.ReadLine();
	}

	// A server on the proxy port whose every answer breaks off in the middle of its body.
	public static void StartBrokenServer()
	{
		StopServer();
		System.Net.Sockets.TcpListener listener = brokenServer = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 18765);
		listener.Start();
		new System.Threading.Thread(() => {
			try {
				while (true)
					using (System.Net.Sockets.TcpClient client = listener.AcceptTcpClient()) {
						// The request is read once and ignored.
						client.GetStream().Read(new byte[65536], 0, 65536);
						// Under chunked encoding the reply sends one full chunk of 0x2000 = 8192
						// bytes, then starts a second chunk of that size but sends only one byte
						// before closing, so every read of the body fails part-way.
						byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 20000\r\nTransfer-Encoding: chunked\r\nConnection: close\r\n\r\n2000\r\n" + new string('x', 8192) + "\r\n2000\r\nx");
						client.GetStream().Write(answer, 0, answer.Length);
					}
			} catch (Exception) {
			}
		}) { IsBackground = true }.Start();
	}

	public static void StopServer()
	{
		if (brokenServer != null) {
			brokenServer.Stop();
			brokenServer = null;
		}
		if (server != null && !server.HasExited) {
			server.Kill();
			// Waiting for the exit frees the port before the next server starts.
			server.WaitForExit();
		}
	}
}
