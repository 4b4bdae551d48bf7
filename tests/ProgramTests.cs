using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// One short test a job of shared/JOBS.md, each through the real program.
public class ProgramTests : IDisposable
{
	public ProgramTests()
	{
		Session.StopServer();
		Session.Database(Path.Combine(Session.Folder, "database.gdb"), 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12);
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
}
