/*
 * End-to-end tests of the program. Each builds a database of numbered apps, starts the real
 * program through Session.Run and acts as a user would, with menu clicks, taps at screen positions
 * and typed text. It then checks the shown form, the list rows, the message boxes and the files
 * the program writes. The constructor runs before every test, so each starts with no server, apps
 * 1 to 12 and no record of started programs; tests that need downloads start a server themselves,
 * and Dispose stops any server still running.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// One short test a job of the program, each through the real program.
public class ProgramTests : IDisposable
{
	public ProgramTests()
	{
		Session.StopServer();
		// Database gives app n the developer code DEV(n mod 3) and a website only for even n. So
		// DEV1 matches apps 1, 4, 7 and 10, and Dev 2 owns apps 2, 5, 8 and 11.
		Session.Database(Path.Combine(Session.Folder, "database.gdb"), 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12);
		// Shelled collects the command lines of started programs; deleting it lets a test wait for
		// it to appear.
		File.Delete(Session.Shelled);
	}

	public void Dispose()
	{
		Session.StopServer();
	}

	[Fact]
	public void StartShowsTheMainFormOnTheDatabase()
	{
		Session.Run(s => {
			Form main = (Form)s.Control("frmmain");
			Assert.Same(main, s.Shown);
			Assert.Equal(new[] { "All apps", "Menu" }, main.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			Assert.Equal(new[] { "Update database", "Exit" }, main.Menu.MenuItems[1].MenuItems.Cast<MenuItem>().Select(m => m.Text));
			Assert.Same(main, ((Control)s.Control("txtsearch")).Parent);
			Assert.Equal("Go", ((Control)s.Control("btnsearch")).Text);
			Assert.Equal(System.Data.ConnectionState.Open, ((System.Data.IDbConnection)((B4PSQL.Connection)s.Control("sqlconn")).Value).State);
			using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(main.Width, main.Height)) {
				main.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, main.Width, main.Height));
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), shot.GetPixel(1, 25).ToArgb());
			}
		});
	}

	[Fact]
	public void SearchListsTheMatchingRows()
	{
		Session.Run(s => {
			((Control)s.Control("txtsearch")).Text = "DEV1";
			((Button)s.Control("btnsearch")).PerformClick();
			Assert.Same(s.Control("frmlist"), s.Shown);
			Assert.Equal(new[] { "App 1", "App 4", "App 7" }, s.Names().Take(3));
			Assert.Equal("", ((Control)s.Control("txtsearch")).Text);
		});
	}

	static string Database = Path.Combine(Session.Folder, "database.gdb");

	// Opens the details of the list's row (0: the top one) after "All apps".
	static void Open(Session s, int row)
	{
		s.Click("fmainshowall");
		// Rows are 26 pixels apart starting at y 32, so row 1 is tapped at y 58.
		s.Tap("frmlist", 20, 32 + 26 * row);
	}

	static string Text(Session s, string control)
	{
		return ((Control)s.Control(control)).Text;
	}

	[Fact]
	public void FirstStartDownloadsTheDatabaseOrEnds()
	{
		File.Delete(Database);
		Session.Database(Path.Combine(Session.Server, "database.gdb"), 1, 2);
		Session.StartServer();
		// With no local database the program offers a download at start. With no queued answer
		// Session presses the first button, so the run gets the server's two apps.
		Session yes = Session.Run(s => {
			s.Click("fmainshowall");
			Assert.Equal(new[] { "App 1", "App 2" }, s.Names());
		});
		Assert.Equal("No database\nDatabase not found, download database?", yes.Boxes.Single());
		Session.StopServer();
		File.Delete(Database);
		Session.Run(s => Assert.Contains("nointernet", ((ControlsExDevice.Notification)s.Control("notif")).Text));
		// Answering No must end the program before any form is up: quitFlag is set and nothing is
		// shown.
		Session no = new Session();
		no.Answers.Enqueue("No");
		no.Start(s => Assert.True(false, "no form may open"));
		Assert.True(no.Program.quitFlag);
		Assert.Null(no.Program.shownForm);
	}

	[Fact]
	public void ShowAllCountsAndListsEveryRow()
	{
		Session.Run(s => {
			s.Click("fmainshowall");
			// The count covers all 12 rows, while the list shows 8 at a time.
			Assert.Equal("12", Session.Field(s.Program, "var__main_recordcount"));
			Assert.Equal(Enumerable.Range(1, 8).Select(n => "App " + n), s.Names());
			s.Click("flistshowall");
			Assert.Equal(8, s.Names().Count);
		});
	}

	[Fact]
	public void TheScrollBarPagesThroughTheRows()
	{
		Session.Run(s => {
			s.Click("fmainshowall");
			ScrollBar.ScrollBar bar = (ScrollBar.ScrollBar)s.Control("scrollbarlist");
			// Moving Value by one LargeChange shows the page after the first 8 rows.
			bar.Value = bar.LargeChange;
			Assert.Equal(new[] { "App 9", "App 10", "App 11", "App 12" }, s.Names());
		});
	}

	[Fact]
	public void TappingANameOpensItsDetails()
	{
		Session.Run(s => {
			Open(s, 1);
			Assert.Same(s.Control("frminfo"), s.Shown);
			Assert.Equal(new[] { "Dev 2", "dev2.example", "ID2" }, new[] { "lbldev2", "lblweb2", "lblappid2" }.Select(c => Text(s, c)));
			s.Click("finfoback");
			((Control)s.Control("lbldev2")).Text = "kept";
			s.Tap("frmlist", 20, 58);
			Assert.Same(s.Control("frminfo"), s.Shown);
			Assert.Equal("kept", Text(s, "lbldev2"));
			s.Click("finfoback");
			s.Tap("frmlist", 20, 32);
			Assert.Equal(new[] { "Dev 1", "None", "ID1" }, new[] { "lbldev2", "lblweb2", "lblappid2" }.Select(c => Text(s, c)));
		});
	}

	[Fact]
	public void TapsOutsideTheRowsOpenNothing()
	{
		Session.Run(s => {
			((Control)s.Control("txtsearch")).Text = "App 12";
			((Button)s.Control("btnsearch")).PerformClick();
			// With one matching row, y 25 lies above the first row and y 58 on the empty second
			// row, so neither opens details.
			s.Tap("frmlist", 20, 25);
			s.Tap("frmlist", 20, 58);
			Assert.Same(s.Control("frmlist"), s.Shown);
			s.Tap("frmlist", 20, 32);
			Assert.Equal("ID12", Text(s, "lblappid2"));
		});
	}

	[Fact]
	public void TheBottomBarTurnsTheDetailsPages()
	{
		Session.Run(s => {
			Open(s, 0);
			string[] panels = { "panelmain", "paneltext", "panelpics" };
			// Single throws unless exactly one panel is visible.
			Func<string> page = () => panels.Single(p => ((Control)s.Control(p)).Visible);
			Assert.Equal("panelmain", page());
			s.Tap("frminfo", 230, 250);
			Assert.Equal("paneltext", page());
			// The row's <br> becomes a Windows line break.
			Assert.Equal("Line one\r\nline two", Text(s, "txtinfo"));
			s.Tap("frminfo", 230, 250);
			Assert.Equal("panelpics", page());
			s.Tap("frminfo", 10, 250);
			Assert.Equal("paneltext", page());
		});
	}

	[Fact]
	public void TheScreenshotLoadsScaledAndOpensFullScreen()
	{
		// Only app 1 has a screenshot, and a 400 x 600 picture is larger than the thumbnail, so
		// the loaded copy must have been scaled down to fit.
		using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(400, 600))
			shot.Save(Path.Combine(Session.Server, "shot.png"), System.Drawing.Imaging.ImageFormat.Png);
		Session.StartServer();
		Session.Run(s => {
			Open(s, 0);
			Assert.Equal("Screenshot (loading)", Text(s, "lblscreenshot"));
			s.WaitFor(() => Text(s, "lblscreenshot") == "Screenshot");
			PictureBox thumb = (PictureBox)s.Control("thumb");
			Assert.True(thumb.Image.Width <= thumb.Width && thumb.Image.Height <= thumb.Height);
			Session.Raise(thumb, "OnClick", EventArgs.Empty);
			Assert.Same(s.Control("frmimage"), s.Shown);
			((Button)s.Control("btnclose")).PerformClick();
			Assert.Same(s.Control("frminfo"), s.Shown);
			s.Click("finfoback");
			s.Tap("frmlist", 20, 58);
			Assert.Equal("No screenshot", Text(s, "lblscreenshot"));
			Assert.False(thumb.Visible);
		});
	}

	[Fact]
	public void FromDeveloperListsTheDevelopersApps()
	{
		Session.Run(s => {
			Open(s, 1);
			Assert.Equal("From Dev 2", ((MenuItem)s.Control("finfofromdev")).Text);
			s.Click("finfofromdev");
			Assert.Equal(new[] { "App 2", "App 5", "App 8", "App 11" }, s.Names());
		});
	}

	[Fact]
	public void GoToWebsiteStartsTheBrowser()
	{
		Session run = Session.Run(s => {
			Open(s, 1);
			s.Click("finfoweb");
			// App 2 has a website, so its click starts the browser, and WaitFor gives the script
			// time to write Shelled; App 1 has none, so the second click shows the one message
			// box.
			s.WaitFor(() => File.Exists(Session.Shelled));
			s.Click("finfoback");
			s.Tap("frmlist", 20, 32);
			s.Click("finfoweb");
		});
		Assert.Equal("iexplore.exe http://www.dev2.example\n", File.ReadAllText(Session.Shelled));
		Assert.StartsWith("This developer does not have a website.", run.Boxes.Single());
	}

	[Fact]
	public void InstallDownloadsTheCabAndStartsTheInstaller()
	{
		// A running byte pattern differs from the 20000 zero bytes already in application.cab, so
		// the final comparison shows the file was fully replaced.
		File.WriteAllBytes(Path.Combine(Session.Server, "app2.cab"), Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray());
		File.WriteAllBytes(Path.Combine(Session.Folder, "application.cab"), new byte[20000]);
		// The first download breaks off mid-body and must end in the program's error box. The
		// second, from the working server, must finish and start the installer while the details
		// stay on screen.
		Session.StartBrokenServer();
		Session.Run(s => {
			Open(s, 1);
			s.Click("finfoinstall");
			Assert.StartsWith("Basic4ppc\nAn error occurred on sub __main_downloadcab", s.Boxes.Single());
			s.Boxes.Clear();
			Session.StartServer();
			s.Click("finfoinstall");
			s.WaitFor(() => File.Exists(Session.Shelled));
			Assert.Same(s.Control("frminfo"), s.Shown);
		});
		Assert.Equal(File.ReadAllBytes(Path.Combine(Session.Server, "app2.cab")), File.ReadAllBytes(Path.Combine(Session.Folder, "application.cab")));
		Assert.Equal("wceload.exe " + Session.Folder + "\\application.cab\n", File.ReadAllText(Session.Shelled));
	}

	[Fact]
	public void SaveWritesTheCabToTheChosenFile()
	{
		string saved = Path.Combine(Session.Folder, "saved.cab");
		File.Delete(saved);
		File.WriteAllBytes(Path.Combine(Session.Server, "app2.cab"), new byte[] { 1, 2, 3 });
		Session.StartServer();
		Session cancel = new Session();
		cancel.Start(s => {
			Open(s, 1);
			s.Click("finfosave");
		});
		// Without SaveAs the dialog is cancelled and no file may appear; with SaveAs the cab goes
		// to that path.
		Assert.False(File.Exists(saved));
		Session save = new Session { SaveAs = saved };
		save.Start(s => {
			Open(s, 1);
			s.Click("finfosave");
		});
		Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(saved));
	}

	[Fact]
	public void UpdateDatabaseBringsTheNewRows()
	{
		// The local database holds 100 apps and the server's only 13 and 14; after the update,
		// both the list and the file must match the server's.
		Session.Database(Database, Enumerable.Range(1, 100).ToArray());
		Session.Database(Path.Combine(Session.Server, "database.gdb"), 13, 14);
		Session.StartServer();
		Session.Run(s => {
			s.Click("fmainupdatedb");
			Assert.Equal("Database updated!", Text(s, "lblloading"));
			((Form)s.Control("frmloading")).Close();
			// Closing the loading form puts its label back for the next time.
			Assert.Equal("Loading...", Text(s, "lblloading"));
			s.Click("fmainshowall");
			Assert.Equal(new[] { "App 13", "App 14" }, s.Names());
		});
		Assert.Equal(File.ReadAllBytes(Path.Combine(Session.Server, "database.gdb")), File.ReadAllBytes(Database));
	}

	// Answers the connection error's Details link, as a user taps it.
	static void Details(Session s)
	{
		object bubble = Session.Field(s.Control("notif"), "box");
		LinkLabel link = ((Control)Session.Field(bubble, "links")).Controls.Cast<LinkLabel>().Single();
		Session.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
	}

	[Fact]
	public void ConnectionErrorsTellWhatFailed()
	{
		Session.StartServer();
		Session run = Session.Run(s => {
			ControlsExDevice.Notification notif = (ControlsExDevice.Notification)s.Control("notif");
			// Row 2 is App 3, whose cab is not in Server. Each Details tap adds one message box:
			// the first while the server is running, the second after it has stopped.
			Open(s, 2);
			s.Click("finfoinstall");
			Assert.True(notif.Visible);
			Assert.Equal("Connection error", notif.Caption);
			Details(s);
			Session.StopServer();
			s.Click("finfoinstall");
			Assert.Contains("nointernet", notif.Text);
			Details(s);
			Assert.False(notif.Visible);
		});
		Assert.Equal(2, run.Boxes.Count);
		Assert.Contains("server you are trying to reach", run.Boxes[0]);
		Assert.Contains("not connected to internet", run.Boxes[1]);
	}

	[Fact]
	public void TheConnectionCheckRetriesOnceThenRecovers()
	{
		Session.Run(s => {
			// The same call answers "false" with no server and "true" once one is listening.
			Assert.Equal("false", s.Sub("checkconnection", "http://downloads.example/"));
			Session.StartServer();
			Assert.Equal("true", s.Sub("checkconnection", "http://downloads.example/"));
		});
	}

	[Fact]
	public void TheSearchBoxMenuCopiesPastesSearchesAndHelps()
	{
		Session run = Session.Run(s => {
			Control box = (Control)s.Control("txtsearch");
			Func<string, MenuItem> item = text => box.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
			box.Text = "App 3";
			item("Copy").PerformClick();
			box.Text = "";
			item("Paste").PerformClick();
			Assert.Equal("App 3", box.Text);
			item("Help").PerformClick();
			item("Search").PerformClick();
			Assert.Equal(new[] { "App 3" }, s.Names());
		});
		// Help adds the run's only message box.
		Assert.StartsWith("Tips\nEnter a keyword", run.Boxes.Single());
	}

	[Fact]
	public void BackReturnsToTheEarlierForm()
	{
		Session.Run(s => {
			Open(s, 0);
			s.Click("finfoback");
			Assert.Same(s.Control("frmlist"), s.Shown);
			s.Click("flistback");
			Assert.Same(s.Control("frmmain"), s.Shown);
			Assert.True(((Form)s.Control("frmmain")).Visible);
		});
	}

	[Fact]
	public void ResizingAFormLaysItOutAgain()
	{
		Session.Run(s => {
			Control box = (Control)s.Control("txtsearch");
			box.Width = 1;
			((Form)s.Control("frmmain")).Width -= 10;
			// Changing the form's width lays it out again, which gives the box its computed width
			// back whatever it was set to.
			Assert.Equal(240 - 75, box.Width);
		});
	}

	[Fact]
	public void TheSearchBoxTurnsTheSoftKeyboardOnAndOff()
	{
		Session.Run(s => {
			// The soft keyboard panel is reached through the program's private field inputPanel.
			Microsoft.WindowsCE.Forms.InputPanel panel = (Microsoft.WindowsCE.Forms.InputPanel)Session.Field(s.Program, "inputPanel");
			Session.Raise(s.Control("txtsearch"), "OnGotFocus", EventArgs.Empty);
			Assert.True(panel.Enabled);
			Session.Raise(s.Control("txtsearch"), "OnLostFocus", EventArgs.Empty);
			Assert.False(panel.Enabled);
		});
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		Session run = Session.Run(s => s.Click("fmainexit"));
		Assert.True(run.Program.quitFlag);
		// Exit must leave the program quit with every control released.
		Assert.Empty(run.Program.htControls);
	}

	[Fact]
	public void CommandLineArgumentsEndWithoutAWindow()
	{
		// With the argument UPDATEDB the program must quit without creating a main form, so the
		// steps never run.
		Session run = Session.Run(s => Assert.True(false, "no form may open"), "UPDATEDB");
		Assert.Null(run.Program.mainForm);
		Assert.True(run.Program.quitFlag);
	}
}
