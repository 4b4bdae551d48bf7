/*
 * Runs a catalogue browser for Windows CE applications backed by a local database file: it
 * searches the Main table, shows a paged list, opens a details form, and downloads screenshots,
 * installers and database updates over HTTP. The constructor calls initialize, which builds the
 * five forms and their menus and registers every event sub by name in htSubs. It then calls
 * _globals to set defaults and __main_app_start to build the remaining controls and open the
 * database, and finally runs the message loop on the shown form. Controls and helpers are found by
 * lower-case name in htControls, so a name must be registered before it is looked up. Shared state
 * lives in var__main_* fields that hold numbers as text, parsed with the fixed en-US culture, so
 * __main_setcontrolsizes must set the scale factor before any layout and __main_loadinfo must fill
 * var__main_app before the menu actions that read it.
 */
namespace Dbasic {
/// <summary>
/// Holds the whole program in one instance created by Main: the name registries, the forms and
/// helper objects, the shared state strings and every event sub.
/// </summary>
public class b4p {
	/// <summary>
	/// The exit paths and ShowError close this form when it is set; when it is null, the exit paths
	/// call CloseProgram instead.
	/// </summary>
	public Dbasic.EnhancedControls.CEnhancedForm mainForm;
	/// <summary>
	/// The form passed to Application.Run once start-up finishes. CloseProgram sets it back to
	/// null, so a start that closed the program never enters the message loop.
	/// </summary>
	public Dbasic.EnhancedControls.CEnhancedForm shownForm;
	public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
	public System.Collections.CaseInsensitiveComparer caseNotCompare;
	public System.Collections.Comparer caseCompare;
	public CCompareNumbers numbersCompare;

	/// <summary>
	/// Set once the program is closing. From then on ShowError returns at once without a dialog, so
	/// errors raised while forms and objects are torn down make no further prompts.
	/// </summary>
	public bool quitFlag;
	/// <summary>
	/// Fixed en-US culture with user overrides turned off. It is passed to every number-to-text and
	/// text-to-number conversion, so values such as "9" or "0.5" round-trip the same way whatever
	/// the device's regional settings.
	/// </summary>
	public static System.Globalization.CultureInfo cul
		= new System.Globalization.CultureInfo("en-US", false);

	/// <summary>
	/// Colour used to fill a form's fore layer when earlier list rows or titles must be wiped
	/// before new ones are drawn.
	/// </summary>
	public System.Drawing.Color transColor = System.Drawing.Color.Violet;
	public System.Drawing.SolidBrush foreBrush
		= new System.Drawing.SolidBrush(System.Drawing.Color.Violet);

	/// <summary>
	/// Maps each sub's lower-case name to a delegate of matching arity (del0 to del3). Keys follow
	/// the pattern object name, underscore, event name, as in __main_imgrequest_response.
	/// </summary>
	public System.Collections.Hashtable htSubs
		= new System.Collections.Hashtable();
	/// <summary>
	/// Every control and helper object, keyed by its lower-case name. Most of the code reaches
	/// controls only through this table, so a missing key yields null and the cast or member access
	/// that follows throws.
	/// </summary>
	public System.Collections.Hashtable htControls
		= new System.Collections.Hashtable();

	/// <summary>
	/// Helper used for bitmaps, shell launches and control naming. The constructor creates it
	/// before any start-up step that calls it.
	/// </summary>
	private Other Other;
	private string[] localVars;

	public System.Text.ASCIIEncoding ae
		= new System.Text.ASCIIEncoding();
	public string sender = "";
	/// <summary>
	/// Open file streams by name. Downloads add theirs under _main_c1 so CloseProgram can still
	/// close it, and each download removes it again because Hashtable.Add throws on a key that is
	/// already present.
	/// </summary>
	public System.Collections.Hashtable htStreams
		= new System.Collections.Hashtable();
	private System.Random rnd = new System.Random();

	public string dateFormat;
	public string timeFormat;

	public string b4pdir;
	private string cPPC;
	public System.Threading.Thread tdRunning;
	public System.Exception lastError;

	/// <summary>
	/// Soft keyboard, enabled while the search box has focus and disabled when the box loses it.
	/// </summary>
	private Microsoft.WindowsCE.Forms.InputPanel inputPanel
		= new Microsoft.WindowsCE.Forms.InputPanel();

	private string[] var__main_args;
	/// <summary>
	/// The current application's row. __main_loadinfo copies columns 0 to 14 of Main into slots 0
	/// to 14. Other subs read 0 and 1 for the title, 3 as the id, 4 as the developer id, 6 as the
	/// developer, 7 as the website, 10 as the description, 13 as the download address and 14 as the
	/// screenshot address.
	/// </summary>
	private string[] var__main_app;
	/// <summary>
	/// Holds the int array returned by ImageSize; index 0 is compared with control widths and index
	/// 1 with heights.
	/// </summary>
	private System.Object var__main_imgsize;
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmlist;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_flistback;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_flistmenu;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_flistshowall;
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmimage;
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmloading;
	/// <summary>
	/// Chunk buffer for downloads; each download reallocates it at 4096 bytes.
	/// </summary>
	private byte[] var__main_buffer;
	private System.Windows.Forms.SaveFileDialog __main_savedialog;
	/// <summary>
	/// Id of the app whose details form was last closed. __main_loadinfo skips reloading the row
	/// when it is asked for this same id again.
	/// </summary>
	private string var__main_lastviewed = "";
	private Dbasic.EnhancedControls.CEnhancedForm __main_frminfo;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfoback;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfomenu;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfoinstall;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfosave;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfomore;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfofromdev;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_finfoweb;
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmmain;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_fmainshowall;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_fmainmenu;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_fmainupdatedb;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_fmainexit;
	private HTTP.WebResponse __main_imgresponse;
	private FormLib.FormLib __main_flloading;
	private ControlsExDevice.Display __main_screen;
	private ControlsExDevice.Notification __main_notif;
	private FormLib.FormLib __main_fllist;
	private B4PSQL.Command __main_sqlcmd;
	private FormLib.FormLib __main_flimage;
	private ProgressBar.ProgressBar __main_progressbar;
	private HTTP.WebResponse __main_dbresponse;
	private System.Hardware __main_hardware;
	private HTTP.WebResponse __main_response;
	private B4PSQL.Connection __main_sqlconn;
	/// <summary>
	/// Vertical offset in pixels, kept as text, added before the first list row. It is derived from
	/// the slack left after fitting whole rows into the list area.
	/// </summary>
	private string var__main_spaceheight = "";
	private BinaryFile.BinaryFile __main_writer;
	private dzImage.ImageClass __main_img;
	private HTTP.WebRequest __main_dbrequest;
	private FormLib.ContextMenu __main_cmenusearch;
	private FormLib.FormLib __main_flinfo;
	private BinaryFile.BinaryFile __main_reader;
	private B4PSQL.DataReader __main_sqlread;
	private HTTP.WebRequest __main_imgrequest;
	private FormLib.FormLib __main_flmain;
	private HTTP.WebRequest __main_request;
	private fgControls.fgControls.fgTextBox __main_txtex;
	private ScrollBar.ScrollBar __main_scrollbarlist;
	private string var__main_screensize = "";
	/// <summary>
	/// Layout scale factor as text, "1" or "2", set by __main_setcontrolsizes. Nearly every
	/// coordinate is a base value times this factor, and an empty string would be read as 0.
	/// </summary>
	private string var__main_vga = "";
	/// <summary>
	/// Total rows of the current search as text. It becomes the scroll bar maximum and appears in
	/// the list header.
	/// </summary>
	private string var__main_recordcount = "";
	/// <summary>
	/// SELECT for the current list without paging. It is empty when no list is open, which tells
	/// __main_screenrotate not to redraw one.
	/// </summary>
	private string var__main_sqlcommandtext = "";
	/// <summary>
	/// Rows per page as text: the floor of the list height over the row height.
	/// </summary>
	private string var__main_limit = "";
	/// <summary>
	/// Set to 1 by a failed attempt in __main_checkconnection, so the recursive call that follows
	/// returns "false" instead of trying again.
	/// </summary>
	private int err__main_checkconnection = 0;
	/// <summary>
	/// Entry point. The constructor runs the whole program, including the message loop, so Main
	/// returns only when the program ends.
	/// </summary>
	private static void Main(string[] args) {
		new b4p(args);
	}
	/// <summary>
	/// Sets up the shared helpers and paths, runs the three start-up steps in order, and then
	/// enters the message loop.
	/// </summary>
	public b4p(string[] args) {
		try {
			CEnhancedObject = new EnhancedControls.CEnhancedObject(this);
			Other = new Other(this);
			dateFormat = "MM/dd/yyyy";
			timeFormat = "HH:mm";
			tdRunning = System.Threading.Thread.CurrentThread;
			b4pdir = System.IO.Path.GetDirectoryName(
				System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
			cPPC = "true";
			// Strips the scheme prefix that remains in the directory of the assembly's CodeBase:
			// six characters when a backslash follows "file:", five otherwise. cPPC becomes
			// "false" only when the prefix was present and the OS is not Windows CE.
			if (b4pdir.StartsWith("file:")) {
				b4pdir = b4pdir.Remove(0, b4pdir.StartsWith("file:\\") ? 6 : 5);
				if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE) {
					cPPC = "false";
				}
			}
			// Arguments are stored before start-up, because __main_app_start reads them first to
			// decide between command-line mode and the normal UI.
			var__main_args = args;
			// initialize must run first: it creates the forms and registers the subs that event
			// dispatch and __main_app_start depend on. _globals then sets vga and the other
			// defaults that the start-up layout reads.
			initialize();
			_globals();
			__main_app_start();
			// Application.Run blocks until that form closes. If start-up closed the program,
			// CloseProgram has already cleared shownForm, so the constructor just ends.
			if (shownForm != null) {
				System.Windows.Forms.Application.Run(shownForm);
			}
		}
		catch (System.Exception exc) {
			// Only exceptions that escape the start-up calls arrive here, because each sub catches
			// its own and reports it through ShowError.
			System.Windows.Forms.MessageBox.Show(
				"Error loading program.\n" + exc.Message, "Basic4ppc",
				System.Windows.Forms.MessageBoxButtons.OK,
				System.Windows.Forms.MessageBoxIcon.Error,
				System.Windows.Forms.MessageBoxDefaultButton.Button1);
		}
	}
	/// <summary>
	/// Resets the shared string globals to their start values. var__main_app gets 16 slots, and vga
	/// starts at "1" until __main_setcontrolsizes measures the screen.
	/// </summary>
	private string _globals() {
		var__main_app = new string[16];
		var__main_imgsize = new string[2];
		var__main_sqlcommandtext = "";
		var__main_limit = "0";
		var__main_spaceheight = "0";
		var__main_recordcount = "0";
		var__main_lastviewed = "";
		var__main_buffer = new byte[0];
		var__main_screensize = "QVGA";
		var__main_vga = "1";
		return "";
	}
	/// <summary>
	/// Hooks a sub to an event of a control found by name. Controls that implement IEnhancedControl
	/// register the event themselves; any other object, including a null from a missing key, goes
	/// to CEnhancedObject together with its name.
	/// </summary>
	private void AddRuntimeEvent(string name, string eventName, string subName) {
		if (htControls[name] is IEnhancedControl) {
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(
				eventName, subName);
		}
		else {
			CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName,
				subName);
		}
	}
	/// <summary>
	/// Equality in which an empty string and "0" count as the same value, in either order: ("",
	/// "0") and ("0", "") give true, while ("", "00") gives false. All other pairs use plain string
	/// equality.
	/// </summary>
	public bool CompareEqual(string lSide, string rSide) {
		if ((lSide == "") && (rSide == "0")
				|| (lSide == "0") && (rSide == "")) {
			return true;
		}
		return lSide == rSide;
	}
	/// <summary>
	/// One-sided variant: only an empty left side matches a "0" right side. Called with "" as the
	/// right side, as most callers do, it is a plain is-empty test, because the special case needs
	/// the right side to be "0".
	/// </summary>
	public bool LCompareEqual(string lSide, string rSide) {
		if ((lSide == "") && (rSide == "0")) {
			return true;
		}
		return lSide == rSide;
	}
	/// <summary>
	/// Mirror of LCompareEqual: only a "0" left side matches an empty right side.
	/// </summary>
	public bool RCompareEqual(string lSide, string rSide) {
		if ((lSide == "0") && (rSide == "")) {
			return true;
		}
		return lSide == rSide;
	}
	/// <summary>
	/// Reports an exception from a named sub and asks whether to go on. It returns true when the
	/// program is stopping, either because it was already quitting or because the user answered No,
	/// and false when the user chose to continue.
	/// </summary>
	public bool ShowError(System.Exception ex, string subName) {
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		if (quitFlag) {
			return true;
		}
		// Enabled timers are paused while the modal question is open so they do not fire behind
		// it. They are remembered so that only these are restarted afterwards.
		System.Collections.ArrayList activeTimers = new System.Collections.ArrayList();
		foreach (System.Collections.DictionaryEntry de in htControls) {
			System.Object ctrl = de.Value;
			if (ctrl is System.Windows.Forms.Timer) {
				if (((System.Windows.Forms.Timer)ctrl).Enabled) {
					((System.Windows.Forms.Timer)ctrl).Enabled = false;
					activeTimers.Add(ctrl);
				}
			}
		}
		if (System.Windows.Forms.MessageBox.Show("An error occurred on sub " + subName
				+ ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc",
				System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Hand,
				System.Windows.Forms.MessageBoxDefaultButton.Button1
			) == System.Windows.Forms.DialogResult.No) {
			// No marks the program as quitting before mainForm closes, so errors raised during the
			// close return at once. The paused timers stay off.
			quitFlag = true;
			if (mainForm != null) {
				mainForm.Close();
			}
			return true;
		}
		foreach (System.Windows.Forms.Timer ctrl in activeTimers) {
			ctrl.Enabled = true;
		}
		return false;
	}
	/// <summary>
	/// Tears down everything the registries hold. It sets quitFlag, drops shownForm, clears the
	/// object-to-name map, closes every stream, closes every form except mainForm, stops timers and
	/// disposes every disposable object.
	/// </summary>
	public void CloseProgram() {
		quitFlag = true;
		shownForm = null;
		if (CEnhancedObject.htShemotAzamim != null) {
			CEnhancedObject.htShemotAzamim.Clear();
		}
		// Every value in htStreams is cast to IStream. A value that is not one makes the cast
		// throw and stops the shutdown at this point.
		foreach (System.Collections.DictionaryEntry de in htStreams) {
			((IStream)de.Value).Close();
		}
		htStreams.Clear();
		foreach (System.Collections.DictionaryEntry de in htControls) {
			System.Object o = de.Value;
			// mainForm is left open here; closing it is up to the caller.
			if ((o is Dbasic.EnhancedControls.CEnhancedForm) && o != mainForm) {
				((Dbasic.EnhancedControls.CEnhancedForm)o).Close();
			} else if (o is System.Windows.Forms.Timer) {
				((System.Windows.Forms.Timer)o).Enabled = false;
			}
			// Dispose failures are swallowed so that one object cannot stop the rest of the table
			// from being released.
			try {
				if ((o != null) && (o is System.IDisposable)) {
					((System.IDisposable)o).Dispose();
				}
			} catch {
			}
		}
		htControls.Clear();
		System.GC.Collect();
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
	}
	/// <summary>
	/// Sub signatures by parameter count. Every sub takes strings and returns a string, so htSubs
	/// can hold each one under the delegate type that matches its arity.
	/// </summary>
	public delegate string del0();
	public delegate string del1(string a);
	public delegate string del2(string a, string b);
	public delegate string del3(string a, string b, string c);

	/// <summary>
	/// Registers every sub by name, then builds the five forms and their menus and adds each one to
	/// htControls.
	/// </summary>
	private void initialize() {
		// Each key is the sub name in lower case. A name added twice would make Hashtable.Add
		// throw and abort start-up.
		htSubs.Add("__main_finfoweb_click", new b4p.del0(__main_finfoweb_click));
		htSubs.Add("__main_screenshot_click", new b4p.del0(__main_screenshot_click));
		htSubs.Add("__main_frminfo_mouseup", new b4p.del2(__main_frminfo_mouseup));
		htSubs.Add("__main_finfoinstall_click", new b4p.del0(__main_finfoinstall_click));
		htSubs.Add("__main_checkconnection", new b4p.del1(__main_checkconnection));
		htSubs.Add("__main_search", new b4p.del1(__main_search));
		htSubs.Add("__main_frmloading_close", new b4p.del0(__main_frmloading_close));
		htSubs.Add("__main_flistback_click", new b4p.del0(__main_flistback_click));
		htSubs.Add("__main_frminfo_close", new b4p.del0(__main_frminfo_close));
		htSubs.Add("__main_frmmain_show", new b4p.del0(__main_frmmain_show));
		htSubs.Add("__main_updatedb", new b4p.del0(__main_updatedb));
		htSubs.Add("__main_txtsearch_gotfocus", new b4p.del0(__main_txtsearch_gotfocus));
		htSubs.Add("__main_cmenusearch_click", new b4p.del0(__main_cmenusearch_click));
		htSubs.Add("__main_noconnection", new b4p.del0(__main_noconnection));
		htSubs.Add("__main_txtsearch_lostfocus", new b4p.del0(__main_txtsearch_lostfocus));
		htSubs.Add("__main_frmloading_show", new b4p.del0(__main_frmloading_show));
		htSubs.Add("__main_fmainupdatedb_click", new b4p.del0(__main_fmainupdatedb_click));
		htSubs.Add("__main_notif_responsesubmitted", new b4p.del0(__main_notif_responsesubmitted));
		htSubs.Add("__main_finfoback_click", new b4p.del0(__main_finfoback_click));
		htSubs.Add("__main_downloadcab", new b4p.del2(__main_downloadcab));
		htSubs.Add("__main_finfofromdev_click", new b4p.del0(__main_finfofromdev_click));
		htSubs.Add("__main_savecab", new b4p.del1(__main_savecab));
		htSubs.Add("__main_getimage", new b4p.del1(__main_getimage));
		htSubs.Add("__main_app_start", new b4p.del0(__main_app_start));
		htSubs.Add("__main_thumb_click", new b4p.del0(__main_thumb_click));
		htSubs.Add("__main_btnsearch_click", new b4p.del0(__main_btnsearch_click));
		htSubs.Add("__main_txtinfo_gotfocus", new b4p.del0(__main_txtinfo_gotfocus));
		htSubs.Add("__main_imgrequest_response", new b4p.del0(__main_imgrequest_response));
		htSubs.Add("__main_frmlist_mouseup", new b4p.del2(__main_frmlist_mouseup));
		htSubs.Add("__main_flistshowall_click", new b4p.del0(__main_flistshowall_click));
		htSubs.Add("__main_loadinfo", new b4p.del1(__main_loadinfo));
		htSubs.Add("__main_screenrotate", new b4p.del0(__main_screenrotate));
		htSubs.Add("__main_fmainshowall_click", new b4p.del0(__main_fmainshowall_click));
		htSubs.Add("__main_imgresponse_stream", new b4p.del0(__main_imgresponse_stream));
		htSubs.Add("__main_fmainexit_click", new b4p.del0(__main_fmainexit_click));
		htSubs.Add("__main_commandlinemode", new b4p.del1(__main_commandlinemode));
		htSubs.Add("__main_frmlist_close", new b4p.del0(__main_frmlist_close));
		htSubs.Add("__main_finfosave_click", new b4p.del0(__main_finfosave_click));
		htSubs.Add("__main_btnclose_click", new b4p.del0(__main_btnclose_click));
		htSubs.Add("__main_scrollbarlist_valuechanged", new b4p.del0(__main_scrollbarlist_valuechanged));
		htSubs.Add("__main_setcontrolsizes", new b4p.del0(__main_setcontrolsizes));

		// Each form is filled with its background colour on its own graphics, wired for events,
		// and then registered by name so that menus and later lookups can find it.
		__main_frmlist = new Dbasic.EnhancedControls.CEnhancedForm(this);
		__main_frmlist.name = "__main_frmlist";
		((System.Windows.Forms.Control)__main_frmlist).Text = "Gecko";
		((System.Windows.Forms.Control)__main_frmlist).BackColor = System.Drawing.Color.White;
		__main_frmlist.graphics.FillRectangle(new System.Drawing.SolidBrush(
			((System.Windows.Forms.Control)__main_frmlist).BackColor), 0, 0,
			((System.Windows.Forms.Control)__main_frmlist).Width,
			((System.Windows.Forms.Control)__main_frmlist).Height);
		__main_frmlist.AddEvents();
		htControls.Add("__main_frmlist", __main_frmlist);
		// Menus name their parent by string: top-level items point at the form, and sub-items
		// point at the Menu entry created just before them. As a result, each parent is already
		// registered when a child names it.
		__main_flistback = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_flistback.name = "__main_flistback";
		__main_flistback.Text = "Back";
		__main_flistback.Enabled = true;
		__main_flistback.Checked = false;
		__main_flistback.AddToObject("__main_frmlist");
		__main_flistback.AddEvents();
		htControls.Add("__main_flistback", __main_flistback);
		__main_flistmenu = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_flistmenu.name = "__main_flistmenu";
		__main_flistmenu.Text = "Menu";
		__main_flistmenu.Enabled = true;
		__main_flistmenu.Checked = false;
		__main_flistmenu.AddToObject("__main_frmlist");
		__main_flistmenu.AddEvents();
		htControls.Add("__main_flistmenu", __main_flistmenu);
		__main_flistshowall = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_flistshowall.name = "__main_flistshowall";
		__main_flistshowall.Text = "Show all applications";
		__main_flistshowall.Enabled = true;
		__main_flistshowall.Checked = false;
		// Nested under the list form's Menu item rather than directly under the form.
		__main_flistshowall.AddToObject("__main_flistmenu");
		__main_flistshowall.AddEvents();
		htControls.Add("__main_flistshowall", __main_flistshowall);

		__main_frmimage = new Dbasic.EnhancedControls.CEnhancedForm(this);
		__main_frmimage.name = "__main_frmimage";
		((System.Windows.Forms.Control)__main_frmimage).Text = "Screenshot";
		((System.Windows.Forms.Control)__main_frmimage).BackColor = System.Drawing.Color.Black;
		__main_frmimage.graphics.FillRectangle(new System.Drawing.SolidBrush(
			((System.Windows.Forms.Control)__main_frmimage).BackColor), 0, 0,
			((System.Windows.Forms.Control)__main_frmimage).Width,
			((System.Windows.Forms.Control)__main_frmimage).Height);
		__main_frmimage.AddEvents();
		htControls.Add("__main_frmimage", __main_frmimage);

		__main_frmloading = new Dbasic.EnhancedControls.CEnhancedForm(this);
		__main_frmloading.name = "__main_frmloading";
		((System.Windows.Forms.Control)__main_frmloading).Text = "Loading...";
		((System.Windows.Forms.Control)__main_frmloading).BackColor = System.Drawing.Color.White;
		__main_frmloading.graphics.FillRectangle(new System.Drawing.SolidBrush(
			((System.Windows.Forms.Control)__main_frmloading).BackColor), 0, 0,
			((System.Windows.Forms.Control)__main_frmloading).Width,
			((System.Windows.Forms.Control)__main_frmloading).Height);
		__main_frmloading.AddEvents();
		htControls.Add("__main_frmloading", __main_frmloading);

		// Limits the save dialog to .cab files. __main_savecab writes the download to whatever
		// path is chosen here.
		__main_savedialog = new System.Windows.Forms.SaveFileDialog();
		__main_savedialog.Filter = "Installer (.cab)|*.cab";
		htControls.Add("__main_savedialog", __main_savedialog);

		__main_frminfo = new Dbasic.EnhancedControls.CEnhancedForm(this);
		__main_frminfo.name = "__main_frminfo";
		((System.Windows.Forms.Control)__main_frminfo).Text = "Gecko";
		((System.Windows.Forms.Control)__main_frminfo).BackColor = System.Drawing.Color.White;
		__main_frminfo.graphics.FillRectangle(new System.Drawing.SolidBrush(
			((System.Windows.Forms.Control)__main_frminfo).BackColor), 0, 0,
			((System.Windows.Forms.Control)__main_frminfo).Width,
			((System.Windows.Forms.Control)__main_frminfo).Height);
		__main_frminfo.AddEvents();
		htControls.Add("__main_frminfo", __main_frminfo);
		__main_finfoback = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfoback.name = "__main_finfoback";
		__main_finfoback.Text = "Back";
		__main_finfoback.Enabled = true;
		__main_finfoback.Checked = false;
		__main_finfoback.AddToObject("__main_frminfo");
		__main_finfoback.AddEvents();
		htControls.Add("__main_finfoback", __main_finfoback);
		__main_finfomenu = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfomenu.name = "__main_finfomenu";
		__main_finfomenu.Text = "Menu";
		__main_finfomenu.Enabled = true;
		__main_finfomenu.Checked = false;
		__main_finfomenu.AddToObject("__main_frminfo");
		__main_finfomenu.AddEvents();
		htControls.Add("__main_finfomenu", __main_finfomenu);
		__main_finfoinstall = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfoinstall.name = "__main_finfoinstall";
		__main_finfoinstall.Text = "Install";
		__main_finfoinstall.Enabled = true;
		__main_finfoinstall.Checked = false;
		__main_finfoinstall.AddToObject("__main_finfomenu");
		__main_finfoinstall.AddEvents();
		htControls.Add("__main_finfoinstall", __main_finfoinstall);
		__main_finfosave = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfosave.name = "__main_finfosave";
		__main_finfosave.Text = "Save";
		__main_finfosave.Enabled = true;
		__main_finfosave.Checked = false;
		__main_finfosave.AddToObject("__main_finfomenu");
		__main_finfosave.AddEvents();
		htControls.Add("__main_finfosave", __main_finfosave);
		__main_finfomore = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfomore.name = "__main_finfomore";
		__main_finfomore.Text = "More";
		__main_finfomore.Enabled = true;
		__main_finfomore.Checked = false;
		__main_finfomore.AddToObject("__main_finfomenu");
		__main_finfomore.AddEvents();
		htControls.Add("__main_finfomore", __main_finfomore);
		__main_finfofromdev = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfofromdev.name = "__main_finfofromdev";
		__main_finfofromdev.Text = "From developer";
		__main_finfofromdev.Enabled = true;
		__main_finfofromdev.Checked = false;
		// From developer and Go to website sit one level deeper, under More.
		__main_finfofromdev.AddToObject("__main_finfomore");
		__main_finfofromdev.AddEvents();
		htControls.Add("__main_finfofromdev", __main_finfofromdev);
		__main_finfoweb = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_finfoweb.name = "__main_finfoweb";
		__main_finfoweb.Text = "Go to website";
		__main_finfoweb.Enabled = true;
		__main_finfoweb.Checked = false;
		__main_finfoweb.AddToObject("__main_finfomore");
		__main_finfoweb.AddEvents();
		htControls.Add("__main_finfoweb", __main_finfoweb);

		__main_frmmain = new Dbasic.EnhancedControls.CEnhancedForm(this);
		__main_frmmain.name = "__main_frmmain";
		((System.Windows.Forms.Control)__main_frmmain).Text = "Gecko";
		((System.Windows.Forms.Control)__main_frmmain).BackColor = System.Drawing.Color.White;
		__main_frmmain.graphics.FillRectangle(new System.Drawing.SolidBrush(
			((System.Windows.Forms.Control)__main_frmmain).BackColor), 0, 0,
			((System.Windows.Forms.Control)__main_frmmain).Width,
			((System.Windows.Forms.Control)__main_frmmain).Height);
		__main_frmmain.AddEvents();
		htControls.Add("__main_frmmain", __main_frmmain);
		__main_fmainshowall = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_fmainshowall.name = "__main_fmainshowall";
		__main_fmainshowall.Text = "All apps";
		__main_fmainshowall.Enabled = true;
		__main_fmainshowall.Checked = false;
		__main_fmainshowall.AddToObject("__main_frmmain");
		__main_fmainshowall.AddEvents();
		htControls.Add("__main_fmainshowall", __main_fmainshowall);
		__main_fmainmenu = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_fmainmenu.name = "__main_fmainmenu";
		__main_fmainmenu.Text = "Menu";
		__main_fmainmenu.Enabled = true;
		__main_fmainmenu.Checked = false;
		__main_fmainmenu.AddToObject("__main_frmmain");
		__main_fmainmenu.AddEvents();
		htControls.Add("__main_fmainmenu", __main_fmainmenu);
		__main_fmainupdatedb = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_fmainupdatedb.name = "__main_fmainupdatedb";
		__main_fmainupdatedb.Text = "Update database";
		__main_fmainupdatedb.Enabled = true;
		__main_fmainupdatedb.Checked = false;
		__main_fmainupdatedb.AddToObject("__main_fmainmenu");
		__main_fmainupdatedb.AddEvents();
		htControls.Add("__main_fmainupdatedb", __main_fmainupdatedb);
		__main_fmainexit = new Dbasic.EnhancedControls.CEnhancedMenu(this);
		__main_fmainexit.name = "__main_fmainexit";
		__main_fmainexit.Text = "Exit";
		__main_fmainexit.Enabled = true;
		__main_fmainexit.Checked = false;
		__main_fmainexit.AddToObject("__main_fmainmenu");
		__main_fmainexit.AddEvents();
		htControls.Add("__main_fmainexit", __main_fmainexit);
	}

	/// <summary>
	/// Classifies the screen by its pixel size, accepting both orientations for sizes that are not
	/// square, and sets the scale factor. The factor is 1 for 240x240, 240x320, 240x400 and
	/// 320x320, and 2 for 480x480, 480x640, 480x800 and any size not listed. For example, 480 wide
	/// by 640 high gives "VGA" and "2".
	/// </summary>
	private string __main_setcontrolsizes() {
		try {
			if ((__main_screen.Height.ToString(cul) == "320"
					&& __main_screen.Width.ToString(cul) == "240")
					|| (__main_screen.Height.ToString(cul) == "240"
					&& __main_screen.Width.ToString(cul) == "320")) {
				var__main_screensize = "QVGA";
				var__main_vga = "1";
			} else if ((__main_screen.Height.ToString(cul) == "400"
					&& __main_screen.Width.ToString(cul) == "240")
					|| (__main_screen.Height.ToString(cul) == "240"
					&& __main_screen.Width.ToString(cul) == "400")) {
				var__main_screensize = "WQVGA";
				var__main_vga = "1";
			} else if (__main_screen.Height.ToString(cul) == "240"
					&& __main_screen.Width.ToString(cul) == "240") {
				var__main_screensize = "SQVGA";
				var__main_vga = "1";
			} else if (__main_screen.Height.ToString(cul) == "320"
					&& __main_screen.Width.ToString(cul) == "320") {
				var__main_screensize = "S320";
				var__main_vga = "1";
			} else if (__main_screen.Height.ToString(cul) == "480"
					&& __main_screen.Width.ToString(cul) == "480") {
				var__main_screensize = "SVGA";
				var__main_vga = "2";
			} else if ((__main_screen.Height.ToString(cul) == "640"
					&& __main_screen.Width.ToString(cul) == "480")
					|| (__main_screen.Height.ToString(cul) == "480"
					&& __main_screen.Width.ToString(cul) == "640")) {
				var__main_screensize = "VGA";
				var__main_vga = "2";
			} else if ((__main_screen.Height.ToString(cul) == "800"
					&& __main_screen.Width.ToString(cul) == "480")
					|| (__main_screen.Height.ToString(cul) == "480"
					&& __main_screen.Width.ToString(cul) == "800")) {
				var__main_screensize = "WVGA";
				var__main_vga = "2";
			} else {
				// Sizes not listed fall back to the larger factor.
				var__main_screensize = "???";
				var__main_vga = "2";
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_setcontrolsizes");
			return "";
		}
	}
	/// <summary>
	/// Redraws the visible page of the current list. It wipes the fore layer, loads one page into
	/// the hidden table, draws each row's Name, and then draws a header with the result count.
	/// </summary>
	private string __main_scrollbarlist_valuechanged() {
		string row = "";
		string offset = "";
		try {
			// Fills the whole area down to 52 pixels above the screen bottom with transColor,
			// erasing the previous page.
			__main_frmlist.line(__main_frmlist.foreGraphics,
				0, 0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				transColor, true, true);
			// The scroll bar value is the row offset. With limit "8" and value 16, the query ends
			// in LIMIT 8 OFFSET 16 and fetches results 16 to 23.
			offset = __main_scrollbarlist.Value.ToString(cul);
			__main_sqlcmd.CommandText = var__main_sqlcommandtext + " LIMIT " + var__main_limit + " OFFSET " + offset;
			// Fills the hidden table control through its DataGrid. The rows drawn below are read
			// back from that table's default view.
			__main_sqlcmd.ExecuteTable((System.Windows.Forms.DataGrid)
				CEnhancedObject.GetControlStringOrRef("main", "tblList"), 0);
			row = "0";
			// lastRow is the number of fetched rows minus one, so an empty page gives -1 and the
			// loop draws nothing.
			double lastRow = ((EnhancedControls.CEnhancedTable)htControls
				["__main_tbllist"]).dataTable.DefaultView.Count - 1;
			// The counter is kept both as a double and as its text form in row, and each pass
			// parses the text.
			double current = double.Parse(row, cul);
			while (current <= lastRow) {
				double rowIndex = (row == "" ? 0 : double.Parse(row, cul));
				// The row's y position is its index times 26·vga, plus 20·vga, plus spaceheight,
				// at x 5·vga and size 12. With vga 1 and spaceheight 9, row 0 lands at 29 and row
				// 2 at 81.
				__main_frmlist.drawString(__main_frmlist.foreGraphics,
					(string)((EnhancedControls.CEnhancedTable)htControls
					["__main_tbllist"]).GetCell("Name", (int)rowIndex, true),
					12,
					(int)(5 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
					(int)((rowIndex * (26 * (var__main_vga == "" ? 0
					: double.Parse(var__main_vga, cul)))) + (20 * (var__main_vga == "" ? 0
					: double.Parse(var__main_vga, cul)) + (var__main_spaceheight == "" ? 0
					: double.Parse(var__main_spaceheight, cul)))),
					System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
					System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
					System.Drawing.Color.Black);
				current = current + 1;
				row = current.ToString(cul);
			}
			// The header is drawn last, in white over the top bar, at (5·vga, 3·vga) in a band
			// 20·vga high.
			__main_frmlist.drawString(__main_frmlist.foreGraphics,
				"Search - " + var__main_recordcount + " results found",
				9,
				(int)(5 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
				(int)(3 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				(int)(20 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
				System.Drawing.Color.White);
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_scrollbarlist_valuechanged");
			return "";
		}
	}
	/// <summary>
	/// Close button on the full-screen image form; a tap on the image itself does the same through
	/// __main_screenshot_click.
	/// </summary>
	private string __main_btnclose_click() {
		try {
			__main_frmimage.close();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_btnclose_click");
			return "";
		}
	}
	/// <summary>
	/// Saves the current app's installer. Slot 13 holds its download address, taken from the row
	/// last loaded by __main_loadinfo, and a null value becomes an empty string.
	/// </summary>
	private string __main_finfosave_click() {
		try {
			string url = var__main_app[13];
			__main_savecab(url == null ? "" : url);
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_finfosave_click");
			return "";
		}
	}
	/// <summary>
	/// Clearing the query text marks that no list is open, so a later rotation does not rerun a
	/// page query.
	/// </summary>
	private string __main_frmlist_close() {
		try {
			var__main_sqlcommandtext = "";
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frmlist_close");
			return "";
		}
	}
	private string __main_commandlinemode(string var__main_command) {
		try {
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_commandlinemode");
			return "";
		}
	}
	/// <summary>
	/// Exit menu: closes mainForm when it is set, otherwise tears the program down directly.
	/// </summary>
	private string __main_fmainexit_click() {
		try {
			if (mainForm != null) {
				mainForm.Close();
			} else {
				CloseProgram();
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_fmainexit_click");
			return "";
		}
	}
	/// <summary>
	/// Runs once the screenshot has been written to temp.png. It loads the file into both the
	/// thumbnail and the full-screen image, then shrinks each copy that is larger than its control.
	/// </summary>
	private string __main_imgresponse_stream() {
		try {
			EnhancedControls.CEnhancedImage thumb
				= (EnhancedControls.CEnhancedImage)htControls["__main_thumb"];
			EnhancedControls.CEnhancedImage screenshot
				= (EnhancedControls.CEnhancedImage)htControls["__main_screenshot"];
			thumb.MyBitmap = Other.GetBitmapFromString((b4pdir + "\\temp.png"));
			screenshot.MyBitmap = Other.GetBitmapFromString((b4pdir + "\\temp.png"));
			// Both controls are measured against the size of the unscaled file; imageSize[0] is
			// compared with widths and imageSize[1] with heights.
			var__main_imgsize = __main_img.ImageSize(thumb.MyBitmap);
			int[] imageSize = (int[])var__main_imgsize;
			// For a control taller than wide, the zoom percentage follows width; otherwise it
			// follows height, truncated to an integer. A 240-wide, 203-high thumbnail and a
			// 480x640 image take the height branch: 203 / 640 * 100 = 31.7, so 31 percent.
			if (thumb.Height > thumb.Width) {
				if (imageSize[1] > thumb.Height
						|| imageSize[0] > thumb.Width) {
					thumb.MyBitmap = Other.GetBitmapFromString(__main_img.ZoomImage(thumb.MyBitmap,
						(int)((double)thumb.Width / imageSize[0] * 100)));
				}
			} else if (imageSize[1] > thumb.Height
					|| imageSize[0] > thumb.Width) {
				thumb.MyBitmap = Other.GetBitmapFromString(__main_img.ZoomImage(thumb.MyBitmap,
					(int)((double)thumb.Height / imageSize[1] * 100)));
			}
			// The same rule for the full-screen image. On a 240x320 screen that control is 240 by
			// 268, taller than wide, so a 480-wide image is zoomed by width to 240 / 480 * 100 =
			// 50 percent.
			if (screenshot.Height > screenshot.Width) {
				if (imageSize[1] > screenshot.Height
						|| imageSize[0] > screenshot.Width) {
					screenshot.MyBitmap = Other.GetBitmapFromString(__main_img.ZoomImage(screenshot.MyBitmap,
						(int)((double)screenshot.Width / imageSize[0] * 100)));
				}
			} else if (imageSize[1] > screenshot.Height
					|| imageSize[0] > screenshot.Width) {
				screenshot.MyBitmap = Other.GetBitmapFromString(__main_img.ZoomImage(screenshot.MyBitmap,
					(int)((double)screenshot.Height / imageSize[1] * 100)));
			}
			((System.Windows.Forms.Control)htControls["__main_lblscreenshot"]).Text = "Screenshot";
			// The response is closed only after both bitmaps are built from the file and the label
			// is reset.
			__main_imgresponse.Close();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_imgresponse_stream");
			return "";
		}
	}
	/// <summary>
	/// All apps menu: lists every row through the showall action.
	/// </summary>
	private string __main_fmainshowall_click() {
		try {
			__main_search("showall");
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_fmainshowall_click");
			return "";
		}
	}
	/// <summary>
	/// Resize handler for every FormLib wrapper. It recomputes the layout from the current screen
	/// size and redraws the fixed artwork, repeating the geometry that __main_app_start sets up, so
	/// a layout change made in one place has to be made in the other as well.
	/// </summary>
	private string __main_screenrotate() {
		try {
			// The progress bar spans the screen less a 5·vga margin on each side, matching its
			// start-up size.
			__main_progressbar.Width = System.Convert.ToInt32(((System.Windows
				.Forms.Screen.PrimaryScreen.Bounds.Width) - (10
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul)))));
			__main_frmloading.drawImage(__main_frmloading.graphics,
				Other.GetBitmapFromString(
				("icon.bmp")),
				System.Convert.ToInt32((5 * (var__main_vga == "" ? 0 : double
				.Parse(var__main_vga, cul)))),
				System.Convert.ToInt32((5 * (var__main_vga == "" ? 0 : double
				.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_lblloading"]).Width
				= System.Convert.ToInt32(((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width) - (5 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			// The background image is placed 112.5 pixels left of the horizontal centre and 28·vga
			// down.
			__main_frmmain.drawImage(__main_frmmain.graphics,
				Other.GetBitmapFromString(
				("bg.jpg")),
				(int)((System.Windows.Forms.Screen
				.PrimaryScreen.Bounds.Width / 2.0) - 112.5),
				System.Convert.ToInt32((28 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			// Two red bars frame the main form: one from the top down to 30·vga, and one from
			// screen.Height - 82·vga down to 52 pixels above the bottom. The two footer lines are
			// drawn inside the lower bar.
			__main_frmmain.line(__main_frmmain.graphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((30 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frmmain.line(__main_frmmain.graphics,
				0,
				System.Convert.ToInt32((__main_screen.Height - (82
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frmmain.drawString(__main_frmmain.graphics,
				"Gecko Core 3.1",
				(7),
				0,
				System.Convert.ToInt32((__main_screen.Height - (78
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.White);
			__main_frmmain.drawString(__main_frmmain.graphics,
				"Please report bugs at appcatalog.example",
				(7),
				0,
				System.Convert.ToInt32((__main_screen.Height - (64
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.White);
			((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Width
				= System.Convert.ToInt32(((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width) - (75 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_btnsearch"]).Left
				= ((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Left
				+ ((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Width;
			// The list and details forms get a thinner top bar of 20·vga and the same bottom bar
			// as the main form.
			__main_frmlist.line(__main_frmlist.graphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frmlist.line(__main_frmlist.graphics,
				0,
				System.Convert.ToInt32((__main_screen.Height - (82
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.Red,
				true,
				true);
			// Rows per page = floor((height - 102·vga) / (26·vga)). On a 320-high screen with vga
			// 1 this is floor(218 / 26) = 8.
			var__main_limit = System.Math.Floor(((__main_screen
				.Height - (102 * (var__main_vga == "" ? 0 : double
				.Parse(var__main_vga, cul)))) / (26
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))).ToString(cul);
			double listHeight = (__main_screen.Height - (102 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			double rowHeight = (26 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)));
			// Half the leftover height below the last whole row, multiplied by vga, plus 4·vga.
			// For a 320-high screen with vga 1: 218 - 8·26 = 10, and 10 / 2 · 1 + 4 = 9. For a
			// 640-high screen with vga 2: 436 - 8·52 = 20, and 20 / 2 · 2 + 8 = 28.
			double spaceHeight = (((listHeight - (System.Math.Floor(listHeight / rowHeight) * rowHeight))
				/ 2 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul)))
				+ (4 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))));
			var__main_spaceheight = spaceHeight.ToString(cul);
			__main_scrollbarlist.Left = System.Convert.ToInt32(((System.Windows.Forms
				.Screen.PrimaryScreen.Bounds.Width) - (20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			__main_scrollbarlist.Height = System.Convert.ToInt32((__main_screen.Height
				- (102 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			// Small and large change both equal one page, so each step of the scroll bar moves the
			// offset by a full page.
			__main_scrollbarlist.SmallChange = System.Convert.ToInt32((var__main_limit == ""
				? 0 : double.Parse(var__main_limit, cul)));
			__main_scrollbarlist.LargeChange = System.Convert.ToInt32((var__main_limit == ""
				? 0 : double.Parse(var__main_limit, cul)));
			__main_frminfo.line(__main_frminfo.graphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frminfo.line(__main_frminfo.graphics,
				0,
				System.Convert.ToInt32((__main_screen.Height - (82
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.Red,
				true,
				true);
			((System.Windows.Forms.Control)htControls["__main_panelmain"]).Height
				= System.Convert.ToInt32((__main_screen.Height - (102 * (var__main_vga == ""
				? 0 : double.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_panelmain"]).Width
				= __main_screen.Width;
			((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lbldev"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lbldev2"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lblweb"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lblweb2"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lblappid"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lblappid2"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_paneltext"]).Width
				= __main_screen.Width;
			((System.Windows.Forms.Control)htControls["__main_paneltext"]).Height
				= System.Convert.ToInt32((__main_screen.Height - (102 * (var__main_vga == ""
				? 0 : double.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_lbldesc"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			((System.Windows.Forms.Control)htControls["__main_txtinfo"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_paneltext"]).Width;
			((System.Windows.Forms.Control)htControls["__main_txtinfo"]).Height
				= System.Convert.ToInt32((((System.Windows.Forms.Control)htControls
				["__main_paneltext"]).Height - (15
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_panelpics"]).Width
				= __main_screen.Width;
			((System.Windows.Forms.Control)htControls["__main_panelpics"]).Height
				= System.Convert.ToInt32((__main_screen.Height - (102 * (var__main_vga == ""
				? 0 : double.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_thumb"]).Height
				= System.Convert.ToInt32((((System.Windows.Forms.Control)htControls
				["__main_panelpics"]).Height - (15
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul)))));
			((System.Windows.Forms.Control)htControls["__main_thumb"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelpics"]).Width;
			((System.Windows.Forms.Control)htControls["__main_lblscreenshot"]).Width
				= ((System.Windows.Forms.Control)htControls["__main_panelpics"]).Width;
			((System.Windows.Forms.Control)htControls["__main_btnclose"]).Left = System.Convert
				.ToInt32((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width) - (100
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))))));
			((System.Windows.Forms.Control)htControls["__main_btnclose"]).Width
				= System.Convert.ToInt32((100 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			((System.Windows.Forms.Control)htControls["__main_screenshot"]).Width
				= __main_screen.Width;
			((System.Windows.Forms.Control)htControls["__main_screenshot"]).Height
				= System.Convert.ToInt32((__main_screen.Height - (52 * (var__main_vga == ""
				? 0 : double.Parse(var__main_vga, cul)))));
			// Runs only when a list query is set. LCompareEqual against "" is true just for an
			// empty string, so this branch redraws the list at the new size for any non-empty
			// query, after closing any open reader.
			if (LCompareEqual(var__main_sqlcommandtext, "") == false) {
				__main_sqlread.Close();
				__main_scrollbarlist_valuechanged();
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_screenrotate");
			return "";
		}
	}
	/// <summary>
	/// Loads one app's row by id into var__main_app, fills the details form, shows it, and starts
	/// the screenshot fetch when the app has a screenshot address.
	/// </summary>
	private string __main_loadinfo(string var__main_appid) {
		try {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Closes any reader left open by an earlier query before the shared command is reused.
			__main_sqlread.Close();
			// Single quotes in the id are doubled so the value stays inside the quoted literal.
			__main_sqlcmd.CommandText = "SELECT * FROM Main WHERE AppID='"
				+ (var__main_appid == null ? "" : var__main_appid.Replace("'", "''")) + "'";
			__main_sqlread.Value = __main_sqlcmd.ExecuteReader();
			__main_sqlread.ReadNextRow();
			var__main_app[3] = System.Convert.ToString(__main_sqlread
				.GetValue(3), cul);
			string appId = var__main_app[3];
			// When this is the app whose details were last closed, the slots still hold its data,
			// so the form is just shown again. This path returns with the reader still open, and
			// the next query closes it first.
			if (CompareEqual(var__main_lastviewed, (appId == null ? "" : appId)) == true) {
				__main_frminfo.show();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return "";
			}
			// Columns 0 to 14 are copied in order into the matching slots; slot 3 was already read
			// above.
			var__main_app[0] = System.Convert.ToString(__main_sqlread
				.GetValue(0), cul);
			var__main_app[1] = System.Convert.ToString(__main_sqlread
				.GetValue(1), cul);
			var__main_app[2] = System.Convert.ToString(__main_sqlread
				.GetValue(2), cul);
			var__main_app[4] = System.Convert.ToString(__main_sqlread
				.GetValue(4), cul);
			var__main_app[5] = System.Convert.ToString(__main_sqlread
				.GetValue(5), cul);
			var__main_app[6] = System.Convert.ToString(__main_sqlread
				.GetValue(6), cul);
			var__main_app[7] = System.Convert.ToString(__main_sqlread
				.GetValue(7), cul);
			var__main_app[8] = System.Convert.ToString(__main_sqlread
				.GetValue(8), cul);
			var__main_app[9] = System.Convert.ToString(__main_sqlread
				.GetValue(9), cul);
			var__main_app[10] = System.Convert.ToString(__main_sqlread
				.GetValue(10), cul);
			var__main_app[11] = System.Convert.ToString(__main_sqlread
				.GetValue(11), cul);
			var__main_app[12] = System.Convert.ToString(__main_sqlread
				.GetValue(12), cul);
			var__main_app[13] = System.Convert.ToString(__main_sqlread
				.GetValue(13), cul);
			var__main_app[14] = System.Convert.ToString(__main_sqlread
				.GetValue(14), cul);
			__main_sqlread.Close();
			// Wipes the fore-layer title band before the new title from slots 0 and 1 is drawn in
			// white.
			__main_frminfo.line(__main_frminfo.foreGraphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				transColor,
				true,
				true);
			string title = (var__main_app[0] == null ? "" : var__main_app[0])
				+ " " + (var__main_app[1] == null ? "" : var__main_app[1]);
			__main_frminfo.drawString(__main_frminfo.foreGraphics, title, 9,
				(int)(5 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
				(int)(3 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				(int)(20 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))),
				System.Drawing.Color.FromArgb((255), (255), (255)));
			((System.Windows.Forms.Control)htControls["__main_lbldev2"]).Text
				= (var__main_app[6] == null ? "" : var__main_app[6]);
			((System.Windows.Forms.Control)htControls["__main_lblappid2"]).Text
				= (var__main_app[3] == null ? "" : var__main_app[3]);
			string website = var__main_app[7];
			if (LCompareEqual((website == null ? "" : website), "") == false) {
				((System.Windows.Forms.Control)htControls["__main_lblweb2"]).Text
					= (website == null ? "" : website).Replace("http://", "").Replace("www.", "");
			} else {
				((System.Windows.Forms.Control)htControls["__main_lblweb2"]).Text
					= "None";
			}
			// The description stores line breaks as <br>, which become CR LF for the multi-line
			// text box.
			string description = var__main_app[10];
			((System.Windows.Forms.Control)htControls["__main_txtinfo"]).Text
				= (description == null ? "" : description).Replace("<br>",
				"\r\n");
			// The More submenu entry is relabelled with this app's developer name.
			__main_finfofromdev.Text = "From " + (var__main_app[6] == null ? "" : var__main_app[6]);
			// The form is shown and refreshed before the screenshot fetch starts, so the details
			// appear while the image is still downloading.
			__main_frminfo.show();
			((System.Windows.Forms.Control)__main_frminfo).Refresh();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			string screenshotUrl = var__main_app[14];
			// With a screenshot address, the thumbnail is cleared and a background fetch begins.
			// __main_imgrequest_response and then __main_imgresponse_stream complete it as the
			// events arrive.
			if (LCompareEqual((screenshotUrl == null ? "" : screenshotUrl), "") == false) {
				((System.Windows.Forms.Control)htControls["__main_lblscreenshot"]).Top
					= 0;
				((System.Windows.Forms.Control)htControls["__main_lblscreenshot"]).Text
					= "Screenshot";
				((EnhancedControls.CEnhancedImage)htControls["__main_thumb"]).MyBitmap
					= Other.GetBitmapFromString(
					(""));
				((System.Windows.Forms.Control)htControls["__main_thumb"]).Visible
					= true;
				__main_getimage((screenshotUrl == null ? "" : screenshotUrl));
			} else {
				((System.Windows.Forms.Control)htControls["__main_lblscreenshot"]).Text
					= "No screenshot";
				((System.Windows.Forms.Control)htControls["__main_thumb"]).Visible
					= false;
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_loadinfo");
			return "";
		}
	}
	/// <summary>
	/// List form's Show all applications item: same action as the main form's All apps.
	/// </summary>
	private string __main_flistshowall_click() {
		try {
			__main_search("showall");
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_flistshowall_click");
			return "";
		}
	}
	/// <summary>
	/// Maps a tap on the list form to a row and opens that app's details. Rows are 26·vga tall, and
	/// band k runs from (19 + 26k)·vga to (46 + 26k)·vga, open at both ends; a band fires only if
	/// the current page has a row k.
	/// </summary>
	private string __main_frmlist_mouseup(string var__main_x, string var__main_y) {
		string lastIndex = "";
		try {
			lastIndex = (((EnhancedControls.CEnhancedTable)htControls["__main_tbllist"])
				.dataTable.DefaultView.Count - 1).ToString(cul);
			double y = (var__main_y == "" ? 0 : double.Parse(var__main_y, cul));
			double vga = (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul));
			double last = (lastIndex == "" ? 0 : double.Parse(lastIndex, cul));
			EnhancedControls.CEnhancedTable list
				= (EnhancedControls.CEnhancedTable)htControls["__main_tbllist"];
			// Taps must also lie below 29·vga and above the bottom bar at screen.Height - 82·vga.
			// With vga 1, y = 60 falls in band 1 (45 to 72) and opens row 1 if at least two rows
			// are loaded.
			if (y > 29 * vga && y < __main_screen.Height - 82 * vga) {
				if (y > 19 * vga && y < 46 * vga) {
					// last is the index of the last loaded row, so last > k - 1 means row k
					// exists. An empty page gives -1, which blocks every band.
					if (last > -1) {
						// GetCell reads the hidden table, which holds only the current page, so
						// index 0 is the first row on screen, not the first search result.
						__main_loadinfo((string)list.GetCell("AppID", 0, true));
					}
				} else if (y > 45 * vga && y < 72 * vga) {
					if (last > 0) {
						__main_loadinfo((string)list.GetCell("AppID", 1, true));
					}
				} else if (y > 71 * vga && y < 98 * vga) {
					if (last > 1) {
						__main_loadinfo((string)list.GetCell("AppID", 2, true));
					}
				} else if (y > 97 * vga && y < 124 * vga) {
					if (last > 2) {
						__main_loadinfo((string)list.GetCell("AppID", 3, true));
					}
				} else if (y > 123 * vga && y < 150 * vga) {
					if (last > 3) {
						__main_loadinfo((string)list.GetCell("AppID", 4, true));
					}
				} else if (y > 149 * vga && y < 176 * vga) {
					if (last > 4) {
						__main_loadinfo((string)list.GetCell("AppID", 5, true));
					}
				} else if (y > 175 * vga && y < 202 * vga) {
					if (last > 5) {
						__main_loadinfo((string)list.GetCell("AppID", 6, true));
					}
				} else if (y > 201 * vga && y < 228 * vga) {
					if (last > 6) {
						__main_loadinfo((string)list.GetCell("AppID", 7, true));
					}
				} else if (y > 227 * vga && y < 254 * vga) {
					if (last > 7) {
						__main_loadinfo((string)list.GetCell("AppID", 8, true));
					}
				} else if (y > 253 * vga && y < 280 * vga) {
					if (last > 8) {
						__main_loadinfo((string)list.GetCell("AppID", 9, true));
					}
				} else if (y > 279 * vga && y < 306 * vga) {
					if (last > 9) {
						__main_loadinfo((string)list.GetCell("AppID", 10, true));
					}
				} else if (y > 305 * vga && y < 332 * vga) {
					if (last > 10) {
						__main_loadinfo((string)list.GetCell("AppID", 11, true));
					}
				} else if (y > 331 * vga && y < 358 * vga) {
					if (last > 11) {
						__main_loadinfo((string)list.GetCell("AppID", 12, true));
					}
				} else if (y > 357 * vga && y < 384 * vga) {
					if (last > 12) {
						__main_loadinfo((string)list.GetCell("AppID", 13, true));
					}
				} else if (y > 383 * vga && y < 410 * vga) {
					if (last > 13) {
						__main_loadinfo((string)list.GetCell("AppID", 14, true));
					}
				} else if (y > 409 * vga && y < 436 * vga) {
					if (last > 14) {
						__main_loadinfo((string)list.GetCell("AppID", 15, true));
					}
				} else if (y > 435 * vga && y < 462 * vga) {
					if (last > 15) {
						__main_loadinfo((string)list.GetCell("AppID", 16, true));
					}
				} else if (y > 461 * vga && y < 488 * vga) {
					if (last > 16) {
						__main_loadinfo((string)list.GetCell("AppID", 17, true));
					}
				} else if (y > 487 * vga && y < 514 * vga) {
					if (last > 17) {
						__main_loadinfo((string)list.GetCell("AppID", 18, true));
					}
				} else if (y > 513 * vga && y < 540 * vga) {
					if (last > 18) {
						__main_loadinfo((string)list.GetCell("AppID", 19, true));
					}
				} else if (y > 539 * vga && y < 566 * vga) {
					if (last > 19) {
						__main_loadinfo((string)list.GetCell("AppID", 20, true));
					}
				} else if (y > 565 * vga && y < 592 * vga) {
					if (last > 20) {
						__main_loadinfo((string)list.GetCell("AppID", 21, true));
					}
				} else if (y > 591 * vga && y < 618 * vga) {
					if (last > 21) {
						__main_loadinfo((string)list.GetCell("AppID", 22, true));
					}
				} else if (y > 617 * vga && y < 644 * vga) {
					if (last > 22) {
						__main_loadinfo((string)list.GetCell("AppID", 23, true));
					}
				} else if (y > 643 * vga && y < 670 * vga) {
					if (last > 23) {
						__main_loadinfo((string)list.GetCell("AppID", 24, true));
					}
				}
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frmlist_mouseup");
			return "";
		}
	}
	/// <summary>
	/// Response event of the screenshot request. It takes the finished asynchronous response and
	/// streams its body to temp.png beside the program; the Stream event then runs
	/// __main_imgresponse_stream.
	/// </summary>
	private string __main_imgrequest_response() {
		try {
			__main_imgresponse.Value = __main_imgrequest.AsyncResponse;
			__main_imgresponse.GetAsyncStream((b4pdir + "\\temp.png"));
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_imgrequest_response");
			return "";
		}
	}
	/// <summary>
	/// Moves focus to the hidden 5x5 dummy box whenever the description box gains it, so keystrokes
	/// never go into the description.
	/// </summary>
	private string __main_txtinfo_gotfocus() {
		try {
			((System.Windows.Forms.Control)htControls["__main_txtdummy"]).Focus();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_txtinfo_gotfocus");
			return "";
		}
	}
	/// <summary>
	/// The search reads the text box, so it has to run before the box is cleared.
	/// </summary>
	private string __main_btnsearch_click() {
		try {
			__main_search("searchmain");
			((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Text
				= "";
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_btnsearch_click");
			return "";
		}
	}
	/// <summary>
	/// A tap on the thumbnail opens the full-screen image, with the close button brought above the
	/// image control.
	/// </summary>
	private string __main_thumb_click() {
		try {
			__main_frmimage.show();
			((System.Windows.Forms.Control)htControls["__main_btnclose"])
				.BringToFront();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_thumb_click");
			return "";
		}
	}
	/// <summary>
	/// Builds the remaining controls, helper objects and database link, then shows the main form.
	/// Any command-line argument makes it close the program instead of building the UI.
	/// </summary>
	private string __main_app_start() {
		try {
			// Each argument equal to INSTALL, UPDATEDB or GET, in exactly that case, is passed on
			// as a mode name, and other arguments are skipped. After the loop the program closes,
			// whatever the arguments were.
			if (var__main_args.GetLength(0) > 0) {
				string index = "0";
				double lastArg = var__main_args.GetLength(0) - 1;
				double current = double.Parse(index, cul);
				while (current <= lastArg) {
					string arg = var__main_args[System.Convert.ToInt32((index == "" ? 0
						: double.Parse(index, cul)))];
					if (LCompareEqual((arg == null ? "" : arg), "INSTALL")) {
						__main_commandlinemode("Install");
					} else if (LCompareEqual((arg == null ? "" : arg), "UPDATEDB")) {
						__main_commandlinemode("UpdateDB");
					} else if (LCompareEqual((arg == null ? "" : arg), "GET")) {
						__main_commandlinemode("Get");
					}
					current = current + 1;
					index = current.ToString(cul);
				}
				if (mainForm != null) {
					mainForm.Close();
				}
				else {
					CloseProgram();
				}
				return "";
			}
			// Remove comes before Add because Hashtable.Add throws on a key that already exists;
			// every helper object below follows the same pattern.
			htControls.Remove("__main_screen");
			// The display object has to exist before __main_setcontrolsizes reads its size, and
			// the vga factor that call sets has to be in place before any layout below multiplies
			// by it.
			__main_screen = new ControlsExDevice.Display();
			htControls.Add("__main_screen", __main_screen);
			// htShemotAzamim maps each object back to its name. The Contains check keeps
			// Hashtable.Add from throwing for an object that is already registered.
			if (CEnhancedObject.htShemotAzamim.Contains(__main_screen)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_screen, "__main_screen");
			}
			__main_setcontrolsizes();
			htControls.Remove("__main_flmain");
			__main_flmain = new FormLib.FormLib(((System.Windows.Forms.Form)
				CEnhancedObject.GetControlStringOrRef("main", "frmMain")), this);
			htControls.Add("__main_flmain", __main_flmain);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_flmain)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_flmain, "__main_flmain");
			}
			__main_frmmain.show();
			__main_frmloading.drawImage(__main_frmloading.graphics,
				Other.GetBitmapFromString(
				("icon.bmp")),
				System.Convert.ToInt32((5 * (var__main_vga == "" ? 0 : double
				.Parse(var__main_vga, cul)))),
				System.Convert.ToInt32((5 * (var__main_vga == "" ? 0 : double
				.Parse(var__main_vga, cul)))));
			// Runtime controls are named "_" plus the lower-cased result of FixRuntimeControlName,
			// and later code looks them up by keys such as __main_lblloading, so both forms of the
			// name have to agree.
			string loadingParent = Dbasic.Other.FixRuntimeControlName("FrmLoading", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblLoading = new EnhancedControls
				.CEnhancedLabel(this);
			lblLoading.name = "_" + Dbasic.Other.FixRuntimeControlName("LblLoading", "main")
				.ToLower(cul);
			lblLoading.Left = System.Convert.ToInt32((64 + (10
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			lblLoading.Top = 20;
			lblLoading.Width = System.Convert.ToInt32((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width - (5 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			lblLoading.Height = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblLoading.Text = "Loading...";
			lblLoading.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblLoading.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + loadingParent]).Controls.Add(lblLoading);
			htControls.Remove(lblLoading.name);
			htControls.Add(lblLoading.name, lblLoading);
			((System.Windows.Forms.Control)htControls["__main_lblloading"]).BackColor
				= System.Drawing.Color.FromArgb((255), (255), (255));
			htControls.Remove("__main_flloading");
			__main_flloading = new FormLib.FormLib(((System.Windows
				.Forms.Form)CEnhancedObject.GetControlStringOrRef("main",
				"frmLoading")), this);
			htControls.Add("__main_flloading", __main_flloading);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_flloading)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_flloading,
					"__main_flloading");
			}
			// The loading form is shown and refreshed now so it stays visible while the rest of
			// start-up runs; it closes near the end.
			__main_frmloading.show();
			((System.Windows.Forms.Control)__main_frmloading).Refresh();
			htControls.Remove("__main_flimage");
			__main_flimage = new FormLib.FormLib(((System.Windows
				.Forms.Form)CEnhancedObject.GetControlStringOrRef("main",
				"frmimage")), this);
			htControls.Add("__main_flimage", __main_flimage);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_flimage)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_flimage,
					"__main_flimage");
			}
			htControls.Remove("__main_flinfo");
			__main_flinfo = new FormLib.FormLib(((System.Windows
				.Forms.Form)CEnhancedObject.GetControlStringOrRef("main",
				"FrmInfo")), this);
			htControls.Add("__main_flinfo", __main_flinfo);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_flinfo)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_flinfo, "__main_flinfo");
			}
			htControls.Remove("__main_fllist");
			__main_fllist = new FormLib.FormLib(((System.Windows
				.Forms.Form)CEnhancedObject.GetControlStringOrRef("main",
				"FrmList")), this);
			htControls.Add("__main_fllist", __main_fllist);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_fllist)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_fllist, "__main_fllist");
			}
			// Fore layers on these three forms carry the drawings that are later wiped with
			// transColor, such as list rows and the details title.
			__main_frmimage.ForeLayer = true;
			__main_frminfo.ForeLayer = true;
			__main_frmlist.ForeLayer = true;
			__main_flimage.FullScreen(true, true);
			htControls.Remove("__main_sqlconn");
			__main_sqlconn = new B4PSQL.Connection();
			htControls.Add("__main_sqlconn", __main_sqlconn);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_sqlconn)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_sqlconn, "__main_sqlconn");
			}
			htControls.Remove("__main_sqlread");
			__main_sqlread = new B4PSQL.DataReader();
			htControls.Add("__main_sqlread", __main_sqlread);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_sqlread)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_sqlread, "__main_sqlread");
			}
			htControls.Remove("__main_sqlcmd");
			// The command is built on the connection's Value, so the connection object has to be
			// created and registered first.
			__main_sqlcmd = new B4PSQL.Command("",
				((B4PSQL.Connection)htControls["__main_sqlconn"]).Value);
			htControls.Add("__main_sqlcmd", __main_sqlcmd);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_sqlcmd)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_sqlcmd, "__main_sqlcmd");
			}
			htControls.Remove("__main_progressbar");
			__main_progressbar = new ProgressBar.ProgressBar(CEnhancedObject.GetControlStringOrRef(
				"main", "FrmLoading"), System.Convert.ToInt32((5 * (var__main_vga == ""
				? 0 : double.Parse(var__main_vga, cul)))),
				System.Convert.ToInt32((64 + (10 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))))),
				System.Convert.ToInt32((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width - (10 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))))),
				System.Convert.ToInt32((10 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			htControls.Add("__main_progressbar", __main_progressbar);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_progressbar)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_progressbar,
					"__main_progressbar");
			}
			htControls.Remove("__main_notif");
			__main_notif = new ControlsExDevice.Notification();
			htControls.Add("__main_notif", __main_notif);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_notif)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_notif, "__main_notif");
			}
			// ResponseSubmitted goes to the same shared handler as the other event sources; the
			// sub registered for this object and event is __main_notif_responsesubmitted.
			__main_notif.ResponseSubmitted += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_notif.InitialDuration = 10000;
			// Path.Combine returns its second argument unchanged when that argument is rooted, so
			// with an absolute b4pdir the check looks at database.gdb in the program directory.
			if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir,
					(b4pdir + "\\database.gdb")))) {
				__main_sqlconn.Open(("Data source = " + b4pdir + "\\database.gdb"));
			} else if (System.Windows.Forms.MessageBox.Show(("Database not found, download database?"),
					("No database"), System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Error,
					System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes) {
				// __main_updatedb opens the connection itself once the file is written. Answering
				// No instead closes the program and ends start-up here.
				__main_updatedb();
			} else {
				if (mainForm != null) {
					mainForm.Close();
				}
				else {
					CloseProgram();
				}
				return "";
			}
			__main_frmmain.drawImage(__main_frmmain.graphics,
				Other.GetBitmapFromString(
				("bg.jpg")),
				(int)((System.Windows.Forms.Screen
				.PrimaryScreen.Bounds.Width / 2.0) - 112.5),
				System.Convert.ToInt32((28 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			__main_frmmain.line(__main_frmmain.graphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((30 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frmmain.line(__main_frmmain.graphics,
				0,
				System.Convert.ToInt32((__main_screen.Height - (82
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frmmain.drawString(__main_frmmain.graphics,
				"Gecko Core 3.1",
				(7),
				0,
				System.Convert.ToInt32((__main_screen.Height - (78
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.White);
			__main_frmmain.drawString(__main_frmmain.graphics,
				"Please report bugs at appcatalog.example",
				(7),
				0,
				System.Convert.ToInt32((__main_screen.Height - (64
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.White);
			// The search box and Go button are created at run time on the main form.
			string searchParent = Dbasic.Other.FixRuntimeControlName("frmMain", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedTextBox txtSearch = new EnhancedControls
				.CEnhancedTextBox(this);
			txtSearch.name = "_" + Dbasic.Other.FixRuntimeControlName("txtSearch", "main")
				.ToLower(cul);
			txtSearch.Left = System.Convert.ToInt32((5 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			txtSearch.Top = System.Convert.ToInt32((2 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			// The search box runs from 5·vga to 75·vga short of the right edge, and the Go button
			// starts 70·vga from the edge and is 65·vga wide. On a 240-wide screen with vga 1, the
			// box covers 5 to 170 and the button 170 to 235.
			txtSearch.Width = System.Convert.ToInt32((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width - (75 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			txtSearch.Height = System.Convert.ToInt32((25 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			txtSearch.Text = "";
			txtSearch.BackColor = System.Drawing.Color.FromArgb((255), (255), (255));
			txtSearch.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + searchParent]).Controls.Add(txtSearch);
			htControls.Remove(txtSearch.name);
			htControls.Add(txtSearch.name, txtSearch);
			txtSearch.AddEvents();
			htControls.Remove("__main_hardware");
			__main_hardware = new System.Hardware();
			htControls.Add("__main_hardware", __main_hardware);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_hardware)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_hardware, "__main_hardware");
			}
			htControls.Remove("__main_cmenusearch");
			__main_cmenusearch = new FormLib.ContextMenu();
			htControls.Add("__main_cmenusearch", __main_cmenusearch);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_cmenusearch)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_cmenusearch,
					"__main_cmenusearch");
			}
			// Clicks on the context menu go to the shared handler, and __main_cmenusearch_click
			// then compares the chosen item's text, so the item texts added here must match the
			// strings compared there.
			__main_cmenusearch.Click += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_cmenusearch.AddItem("Search");
			__main_cmenusearch.AddItem("-");
			__main_cmenusearch.AddItem("Copy");
			__main_cmenusearch.AddItem("Paste");
			__main_cmenusearch.AddItem("-");
			__main_cmenusearch.AddItem("Help");
			__main_flmain.AddContextMenu(CEnhancedObject.GetControlStringOrRef(
				"main", "txtsearch"), __main_cmenusearch.Value);
			string buttonParent = Dbasic.Other.FixRuntimeControlName("frmMain", "main").ToLower(cul);
			EnhancedControls.CEnhancedButton btnSearch = new EnhancedControls
				.CEnhancedButton(this);
			btnSearch.name = "_" + Dbasic.Other.FixRuntimeControlName("btnSearch", "main")
				.ToLower(cul);
			btnSearch.Left = System.Convert.ToInt32((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width - (70 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))));
			btnSearch.Top = System.Convert.ToInt32((2 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			btnSearch.Width = System.Convert.ToInt32((65 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			btnSearch.Height = ((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Height;
			btnSearch.Text = "Go";
			btnSearch.BackColor = System.Drawing.Color.FromArgb((-2830136));
			btnSearch.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + buttonParent]).Controls.Add(btnSearch);
			htControls.Remove(btnSearch.name);
			htControls.Add(btnSearch.name, btnSearch);
			btnSearch.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_btnsearch"]).Height
				= ((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Height;
			((System.Windows.Forms.Control)htControls["__main_btnsearch"]).BackColor
				= System.Drawing.Color.Red;
			((System.Windows.Forms.Control)htControls["__main_btnsearch"]).ForeColor
				= System.Drawing.Color.White;
			// A hidden 10x10 table that only buffers one page of query results; the rows
			// themselves are painted on the form.
			string tableParent = Dbasic.Other.FixRuntimeControlName("frmMain", "main").ToLower(cul);
			EnhancedControls.CEnhancedTable tblList = new EnhancedControls
				.CEnhancedTable(this, "_" + Dbasic.Other.FixRuntimeControlName(
				"TblList", "main").ToLower(cul));
			tblList.Left = 0;
			tblList.Top = 0;
			tblList.Width = 10;
			tblList.Height = 10;
			((System.Windows.Forms.Control)htControls["_" + tableParent]).Controls.Add(tblList);
			htControls.Remove(tblList.name);
			htControls.Add(tblList.name, tblList);
			tblList.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_tbllist"]).Visible
				= false;
			// Font size 13 is used with scale 2 and 10 otherwise. The button height is copied
			// again afterwards because a text box can change height with its font.
			if (LCompareEqual(var__main_vga, "2")) {
				((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Font
					= new System.Drawing.Font(((System.Windows.Forms.Control)htControls
					["__main_txtsearch"]).Font.Name,
					(13), ((System.Windows.Forms.Control)htControls
					["__main_txtsearch"]).Font.Style);
				((System.Windows.Forms.Control)htControls["__main_btnsearch"]).Height
					= ((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Height;
				((System.Windows.Forms.Control)htControls["__main_txtsearch"])
					.Refresh();
				((System.Windows.Forms.Control)htControls["__main_btnsearch"])
					.Refresh();
			} else {
				((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Font
					= new System.Drawing.Font(((System.Windows.Forms.Control)htControls
					["__main_txtsearch"]).Font.Name,
					(10), ((System.Windows.Forms.Control)htControls
					["__main_txtsearch"]).Font.Style);
				((System.Windows.Forms.Control)htControls["__main_btnsearch"]).Height
					= ((System.Windows.Forms.Control)htControls["__main_txtsearch"]).Height;
				((System.Windows.Forms.Control)htControls["__main_txtsearch"])
					.Refresh();
				((System.Windows.Forms.Control)htControls["__main_btnsearch"])
					.Refresh();
			}
			__main_frmlist.line(__main_frmlist.graphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frmlist.line(__main_frmlist.graphics,
				0,
				System.Convert.ToInt32((__main_screen.Height - (82
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.Red,
				true,
				true);
			// Same paging geometry as in __main_screenrotate: rows per page, then the top offset
			// from the leftover height.
			var__main_limit = System.Math.Floor(((__main_screen
				.Height - (102 * (var__main_vga == "" ? 0 : double
				.Parse(var__main_vga, cul)))) / (26
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))).ToString(cul);
			double listHeight = (__main_screen.Height - (102 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			double rowHeight = (26 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)));
			double spaceHeight = (((listHeight - (System.Math.Floor(listHeight / rowHeight) * rowHeight))
				/ 2 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul)))
				+ (4 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))));
			var__main_spaceheight = spaceHeight.ToString(cul);
			htControls.Remove("__main_scrollbarlist");
			// The scroll bar sits 20·vga from the right edge, starts below the 20·vga top bar, is
			// 20·vga wide, and spans the list height.
			__main_scrollbarlist = new ScrollBar.ScrollBar(
				CEnhancedObject.GetControlStringOrRef("main", "frmList"),
				System.Convert.ToInt32((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width - (20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))))),
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Convert.ToInt32((__main_screen.Height - (102
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul))))),
				true);
			htControls.Add("__main_scrollbarlist", __main_scrollbarlist);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_scrollbarlist)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_scrollbarlist,
					"__main_scrollbarlist");
			}
			// ValueChanged reaches __main_scrollbarlist_valuechanged through the shared handler.
			// The minimum is fixed at 0, and each search sets the maximum.
			__main_scrollbarlist.ValueChanged += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_scrollbarlist.Minimum = 0;
			__main_scrollbarlist.SmallChange = System.Convert.ToInt32((var__main_limit == ""
				? 0 : double.Parse(var__main_limit, cul)));
			__main_scrollbarlist.LargeChange = System.Convert.ToInt32((var__main_limit == ""
				? 0 : double.Parse(var__main_limit, cul)));
			__main_frminfo.line(__main_frminfo.graphics,
				0,
				0,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul)))),
				System.Drawing.Color.Red,
				true,
				true);
			__main_frminfo.line(__main_frminfo.graphics,
				0,
				System.Convert.ToInt32((__main_screen.Height - (82
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul))))),
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
				System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52),
				System.Drawing.Color.Red,
				true,
				true);
			string panelMainParent = Dbasic.Other.FixRuntimeControlName("FrmInfo", "main").ToLower(
				cul);
			// The details form holds three panels of the same size, placed at 20·vga: PanelMain
			// with the labels, PanelText with the description and PanelPics with the screenshot.
			// Only one is visible at a time, and __main_frminfo_mouseup switches between them.
			EnhancedControls.CEnhancedPanel panelMain = new EnhancedControls
				.CEnhancedPanel(this);
			panelMain.name = "_" + Dbasic.Other.FixRuntimeControlName("PanelMain", "main")
				.ToLower(cul);
			panelMain.Left = 0;
			panelMain.Top = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			panelMain.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			panelMain.Height = System.Convert.ToInt32((__main_screen.Height - (102
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			panelMain.BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)htControls["_" + panelMainParent]).Controls.Add(panelMain);
			htControls.Remove(panelMain.name);
			htControls.Add(panelMain.name, panelMain);
			panelMain.AddEvents();
			string panelMain2Parent = Dbasic.Other.FixRuntimeControlName("PanelMain", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedPanel panelMain2 = new EnhancedControls
				.CEnhancedPanel(this);
			panelMain2.name = "_" + Dbasic.Other.FixRuntimeControlName("PanelMain2", "main")
				.ToLower(cul);
			panelMain2.Left = 0;
			panelMain2.Top = 0;
			panelMain2.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain"]).Width;
			panelMain2.Height = 1000;
			panelMain2.BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)htControls["_" + panelMain2Parent]).Controls.Add(panelMain2);
			htControls.Remove(panelMain2.name);
			htControls.Add(panelMain2.name, panelMain2);
			panelMain2.AddEvents();
			string lblDevParent = Dbasic.Other.FixRuntimeControlName("PanelMain2", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblDev = new EnhancedControls
				.CEnhancedLabel(this);
			lblDev.name = "_" + Dbasic.Other.FixRuntimeControlName("LblDev", "main")
				.ToLower(cul);
			lblDev.Left = 0;
			lblDev.Top = 0;
			lblDev.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			lblDev.Height = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblDev.Text = "Author";
			lblDev.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblDev.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblDevParent]).Controls.Add(lblDev);
			htControls.Remove(lblDev.name);
			htControls.Add(lblDev.name, lblDev);
			// Headings get bold, centred text at size 9 on a pink band, and the value labels under
			// them are centred at size 12 on white.
			__main_flinfo.SetFontStyle(CEnhancedObject.GetControlStringOrRef("main",
				"LblDev"), true, false, false, false);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblDev"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lbldev"]).BackColor
				= System.Drawing.Color.FromArgb((255), (200), (200));
			((System.Windows.Forms.Control)htControls["__main_lbldev"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lbldev"]).Font.Name, (9),
				((System.Windows.Forms.Control)htControls["__main_lbldev"]).Font.Style);
			string lblDev2Parent = Dbasic.Other.FixRuntimeControlName("PanelMain2", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblDev2 = new EnhancedControls
				.CEnhancedLabel(this);
			lblDev2.name = "_" + Dbasic.Other.FixRuntimeControlName("LblDev2", "main")
				.ToLower(cul);
			lblDev2.Left = 0;
			lblDev2.Top = System.Convert.ToInt32((17 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblDev2.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			lblDev2.Height = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblDev2.Text = "...";
			lblDev2.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblDev2.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblDev2Parent]).Controls.Add(lblDev2);
			htControls.Remove(lblDev2.name);
			htControls.Add(lblDev2.name, lblDev2);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblDev2"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lbldev2"]).BackColor
				= System.Drawing.Color.FromArgb((255), (255), (255));
			((System.Windows.Forms.Control)htControls["__main_lbldev2"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lbldev2"]).Font.Name, (12),
				((System.Windows.Forms.Control)htControls["__main_lbldev2"]).Font.Style);
			string lblWebParent = Dbasic.Other.FixRuntimeControlName("PanelMain2", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblWeb = new EnhancedControls
				.CEnhancedLabel(this);
			lblWeb.name = "_" + Dbasic.Other.FixRuntimeControlName("LblWeb", "main")
				.ToLower(cul);
			lblWeb.Left = 0;
			lblWeb.Top = System.Convert.ToInt32((45 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblWeb.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			lblWeb.Height = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblWeb.Text = "Website";
			lblWeb.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblWeb.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblWebParent]).Controls.Add(lblWeb);
			htControls.Remove(lblWeb.name);
			htControls.Add(lblWeb.name, lblWeb);
			__main_flinfo.SetFontStyle(CEnhancedObject.GetControlStringOrRef("main",
				"LblWeb"), true, false, false, false);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblWeb"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lblweb"]).BackColor
				= System.Drawing.Color.FromArgb((255), (200), (200));
			((System.Windows.Forms.Control)htControls["__main_lblweb"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lblweb"]).Font.Name, (9),
				((System.Windows.Forms.Control)htControls["__main_lblweb"]).Font.Style);
			string lblWeb2Parent = Dbasic.Other.FixRuntimeControlName("PanelMain2", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblWeb2 = new EnhancedControls
				.CEnhancedLabel(this);
			lblWeb2.name = "_" + Dbasic.Other.FixRuntimeControlName("LblWeb2", "main")
				.ToLower(cul);
			lblWeb2.Left = 0;
			lblWeb2.Top = System.Convert.ToInt32((62 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblWeb2.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			lblWeb2.Height = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblWeb2.Text = "...";
			lblWeb2.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblWeb2.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblWeb2Parent]).Controls.Add(lblWeb2);
			htControls.Remove(lblWeb2.name);
			htControls.Add(lblWeb2.name, lblWeb2);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblWeb2"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lblweb2"]).BackColor
				= System.Drawing.Color.FromArgb((255), (255), (255));
			((System.Windows.Forms.Control)htControls["__main_lblweb2"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lblweb2"]).Font.Name, (12),
				((System.Windows.Forms.Control)htControls["__main_lblweb2"]).Font.Style);
			string lblAppIdParent = Dbasic.Other.FixRuntimeControlName("PanelMain2", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblAppId = new EnhancedControls
				.CEnhancedLabel(this);
			lblAppId.name = "_" + Dbasic.Other.FixRuntimeControlName("LblAppID", "main")
				.ToLower(cul);
			lblAppId.Left = 0;
			lblAppId.Top = System.Convert.ToInt32((90 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblAppId.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			lblAppId.Height = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblAppId.Text = "AppID";
			lblAppId.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblAppId.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblAppIdParent]).Controls.Add(lblAppId);
			htControls.Remove(lblAppId.name);
			htControls.Add(lblAppId.name, lblAppId);
			__main_flinfo.SetFontStyle(CEnhancedObject.GetControlStringOrRef("main",
				"LblAppID"), true, false, false, false);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblAppID"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lblappid"]).BackColor
				= System.Drawing.Color.FromArgb((255), (200), (200));
			((System.Windows.Forms.Control)htControls["__main_lblappid"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lblappid"]).Font.Name, (9),
				((System.Windows.Forms.Control)htControls["__main_lblappid"]).Font.Style);
			string lblAppId2Parent = Dbasic.Other.FixRuntimeControlName("PanelMain2", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblAppId2 = new EnhancedControls
				.CEnhancedLabel(this);
			lblAppId2.name = "_" + Dbasic.Other.FixRuntimeControlName("LblAppID2", "main")
				.ToLower(cul);
			lblAppId2.Left = 0;
			lblAppId2.Top = System.Convert.ToInt32((107 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblAppId2.Width = ((System.Windows.Forms.Control)htControls["__main_panelmain2"]).Width;
			lblAppId2.Height = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblAppId2.Text = "...";
			lblAppId2.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblAppId2.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblAppId2Parent]).Controls.Add(lblAppId2);
			htControls.Remove(lblAppId2.name);
			htControls.Add(lblAppId2.name, lblAppId2);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblAppID2"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lblappid2"]).BackColor
				= System.Drawing.Color.FromArgb((255), (255), (255));
			((System.Windows.Forms.Control)htControls["__main_lblappid2"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lblappid2"]).Font.Name, (12),
				((System.Windows.Forms.Control)htControls["__main_lblappid2"]).Font.Style);
			string panelTextParent = Dbasic.Other.FixRuntimeControlName("FrmInfo", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedPanel panelText = new EnhancedControls
				.CEnhancedPanel(this);
			panelText.name = "_" + Dbasic.Other.FixRuntimeControlName("PanelText", "main")
				.ToLower(cul);
			panelText.Left = 0;
			panelText.Top = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			panelText.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			panelText.Height = System.Convert.ToInt32((__main_screen.Height - (102
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			panelText.BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)htControls["_" + panelTextParent]).Controls.Add(panelText);
			htControls.Remove(panelText.name);
			htControls.Add(panelText.name, panelText);
			panelText.AddEvents();
			string txtInfoParent = Dbasic.Other.FixRuntimeControlName("PanelText", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedTextBox txtInfo = new EnhancedControls
				.CEnhancedTextBox(this);
			txtInfo.name = "_" + Dbasic.Other.FixRuntimeControlName("TxtInfo", "main")
				.ToLower(cul);
			txtInfo.Left = 0;
			txtInfo.Top = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			txtInfo.Width = ((System.Windows.Forms.Control)htControls["__main_paneltext"]).Width;
			txtInfo.Height = System.Convert.ToInt32((((System.Windows.Forms.Control)htControls
				["__main_paneltext"]).Height - (15
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			txtInfo.Text = "";
			txtInfo.BackColor = System.Drawing.Color.FromArgb((255), (255), (255));
			txtInfo.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + txtInfoParent]).Controls.Add(txtInfo);
			htControls.Remove(txtInfo.name);
			htControls.Add(txtInfo.name, txtInfo);
			txtInfo.AddEvents();
			((EnhancedControls.CEnhancedTextBox)htControls["__main_txtinfo"])
				.multiline = true;
			((System.Windows.Forms.Control)htControls["__main_txtinfo"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_txtinfo"]).Font.Name, (10),
				((System.Windows.Forms.Control)htControls["__main_txtinfo"]).Font.Style);
			htControls.Remove("__main_txtex");
			// Wraps the description box in an fgTextBox so that its border can be switched off.
			__main_txtex = new fgControls.fgControls.fgTextBox((System.Windows.Forms.TextBox)CEnhancedObject.GetControlStringOrRef(
				"main", "TxtInfo"));
			htControls.Add("__main_txtex", __main_txtex);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_txtex)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_txtex, "__main_txtex");
			}
			__main_txtex.BorderStyle = 0;
			string txtDummyParent = Dbasic.Other.FixRuntimeControlName("PanelText", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedTextBox txtDummy = new EnhancedControls
				.CEnhancedTextBox(this);
			// A hidden 5x5 box whose only use is to take focus away from the description box.
			txtDummy.name = "_" + Dbasic.Other.FixRuntimeControlName("TxtDummy", "main")
				.ToLower(cul);
			txtDummy.Left = 5;
			txtDummy.Top = 5;
			txtDummy.Width = 5;
			txtDummy.Height = 5;
			txtDummy.Text = "";
			txtDummy.BackColor = System.Drawing.Color.FromArgb((255), (255), (255));
			txtDummy.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + txtDummyParent]).Controls.Add(txtDummy);
			htControls.Remove(txtDummy.name);
			htControls.Add(txtDummy.name, txtDummy);
			txtDummy.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_txtdummy"]).Visible
				= false;
			string lblDescParent = Dbasic.Other.FixRuntimeControlName("PanelText", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblDesc = new EnhancedControls
				.CEnhancedLabel(this);
			lblDesc.name = "_" + Dbasic.Other.FixRuntimeControlName("LblDesc", "main")
				.ToLower(cul);
			lblDesc.Left = 0;
			lblDesc.Top = 0;
			lblDesc.Width = ((System.Windows.Forms.Control)htControls["__main_paneltext"]).Width;
			lblDesc.Height = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblDesc.Text = "Description";
			lblDesc.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblDesc.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblDescParent]).Controls.Add(lblDesc);
			htControls.Remove(lblDesc.name);
			htControls.Add(lblDesc.name, lblDesc);
			__main_flinfo.SetFontStyle(CEnhancedObject.GetControlStringOrRef("main",
				"LblDesc"), true, false, false, false);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblDesc"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lbldesc"]).BackColor
				= System.Drawing.Color.FromArgb((255), (200), (200));
			((System.Windows.Forms.Control)htControls["__main_lbldesc"]).Font = new
				System.Drawing.Font(((System.Windows.Forms.Control)htControls["__main_lbldesc"]).Font.Name, (9),
				((System.Windows.Forms.Control)htControls["__main_lbldesc"]).Font.Style);
			((System.Windows.Forms.Control)htControls["__main_paneltext"]).Visible
				= false;
			string panelPicsParent = Dbasic.Other.FixRuntimeControlName("FrmInfo", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedPanel panelPics = new EnhancedControls
				.CEnhancedPanel(this);
			panelPics.name = "_" + Dbasic.Other.FixRuntimeControlName("PanelPics", "main")
				.ToLower(cul);
			panelPics.Left = 0;
			panelPics.Top = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			panelPics.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			panelPics.Height = System.Convert.ToInt32((__main_screen.Height - (102
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			panelPics.BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)htControls["_" + panelPicsParent]).Controls.Add(panelPics);
			htControls.Remove(panelPics.name);
			htControls.Add(panelPics.name, panelPics);
			panelPics.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_panelpics"]).Visible
				= false;
			htControls.Remove("__main_img");
			__main_img = new dzImage.ImageClass();
			htControls.Add("__main_img", __main_img);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_img)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_img, "__main_img");
			}
			string thumbParent = Dbasic.Other.FixRuntimeControlName("PanelPics", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedImage thumb = new EnhancedControls
				.CEnhancedImage(this);
			thumb.name = "_" + Dbasic.Other.FixRuntimeControlName("Thumb", "main")
				.ToLower(cul);
			thumb.Left = 0;
			thumb.Top = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			thumb.Width = ((System.Windows.Forms.Control)htControls["__main_panelpics"]).Width;
			thumb.Height = System.Convert.ToInt32((((System.Windows.Forms.Control)htControls
				["__main_panelpics"]).Height - (15
				* (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
				cul)))));
			thumb.BackColor = System.Drawing.Color.Beige;
			thumb.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + thumbParent]).Controls.Add(thumb);
			htControls.Remove(thumb.name);
			htControls.Add(thumb.name, thumb);
			thumb.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_thumb"]).BackColor
				= System.Drawing.Color.FromArgb((255), (255), (255));
			((EnhancedControls.CEnhancedImage)htControls["__main_thumb"])
				.MyImageMode = "ccenterimage";
			// The parent name is lower-cased, so the different capitalisation of Panelpics still
			// finds the PanelPics panel.
			string lblScreenshotParent = Dbasic.Other.FixRuntimeControlName("Panelpics", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedLabel lblScreenshot = new EnhancedControls
				.CEnhancedLabel(this);
			lblScreenshot.name = "_" + Dbasic.Other.FixRuntimeControlName("LblScreenshot",
				"main").ToLower(cul);
			lblScreenshot.Left = 0;
			lblScreenshot.Top = 0;
			lblScreenshot.Width = ((System.Windows.Forms.Control)htControls["__main_paneltext"]).Width;
			lblScreenshot.Height = System.Convert.ToInt32((15 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			lblScreenshot.Text = "Screenshot";
			lblScreenshot.BackColor = System.Drawing.Color.FromArgb((-2830136));
			lblScreenshot.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + lblScreenshotParent]).Controls.Add(lblScreenshot);
			htControls.Remove(lblScreenshot.name);
			htControls.Add(lblScreenshot.name, lblScreenshot);
			__main_flinfo.SetFontStyle(CEnhancedObject.GetControlStringOrRef("main",
				"LblScreenshot"), true, false, false, false);
			__main_flinfo.TextAlignment(CEnhancedObject.GetControlStringOrRef("main",
				"LblScreenshot"), __main_flinfo.alCenter);
			((System.Windows.Forms.Control)htControls["__main_lblscreenshot"])
				.BackColor = System.Drawing.Color.FromArgb((255), (200), (200));
			((System.Windows.Forms.Control)htControls["__main_lblscreenshot"]).Font
				= new System.Drawing.Font(((System.Windows.Forms.Control)htControls
				["__main_lblscreenshot"]).Font.Name, (9),
				((System.Windows.Forms.Control)htControls
				["__main_lblscreenshot"]).Font.Style);
			string btnCloseParent = Dbasic.Other.FixRuntimeControlName("frmImage", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedButton btnClose = new EnhancedControls
				.CEnhancedButton(this);
			btnClose.name = "_" + Dbasic.Other.FixRuntimeControlName("btnClose", "main")
				.ToLower(cul);
			btnClose.Left = System.Convert.ToInt32((((System.Windows.Forms.Screen.PrimaryScreen
				.Bounds.Width) - (100 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))))));
			btnClose.Top = 0;
			btnClose.Width = System.Convert.ToInt32((100 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			btnClose.Height = System.Convert.ToInt32((20 * (var__main_vga == "" ? 0
				: double.Parse(var__main_vga, cul))));
			btnClose.Text = "Click to close";
			btnClose.BackColor = System.Drawing.Color.FromArgb((-2830136));
			btnClose.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + btnCloseParent]).Controls.Add(btnClose);
			htControls.Remove(btnClose.name);
			htControls.Add(btnClose.name, btnClose);
			btnClose.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_btnclose"]).BackColor
				= System.Drawing.Color.FromArgb((0), (0), (0));
			((System.Windows.Forms.Control)htControls["__main_btnclose"]).ForeColor
				= System.Drawing.Color.FromArgb((255), (255), (255));
			string screenshotParent = Dbasic.Other.FixRuntimeControlName("frmImage", "main").ToLower(
				cul);
			EnhancedControls.CEnhancedImage screenshot = new EnhancedControls
				.CEnhancedImage(this);
			screenshot.name = "_" + Dbasic.Other.FixRuntimeControlName("Screenshot", "main")
				.ToLower(cul);
			screenshot.Left = 0;
			screenshot.Top = 0;
			screenshot.Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
			screenshot.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (52);
			screenshot.BackColor = System.Drawing.Color.Beige;
			screenshot.ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)htControls["_" + screenshotParent]).Controls.Add(screenshot);
			htControls.Remove(screenshot.name);
			htControls.Add(screenshot.name, screenshot);
			screenshot.AddEvents();
			((System.Windows.Forms.Control)htControls["__main_screenshot"]).BackColor
				= System.Drawing.Color.FromArgb((0), (0), (0));
			((EnhancedControls.CEnhancedImage)htControls["__main_screenshot"])
				.MyImageMode = "ccenterimage";
			// Start-up is complete at this point: the loading form closes and the main form is
			// shown.
			__main_frmloading.close();
			__main_frmmain.show();
			// Every FormLib wrapper sends its resize event to Screenrotate, so a rotation seen on
			// any form recomputes the shared layout.
			AddRuntimeEvent(("_" + Dbasic.Other.FixRuntimeControlName("FLImage", "main")), "resize", ("_" + Dbasic.Other.FixRuntimeControlName(
				"Screenrotate", "main")));
			AddRuntimeEvent(("_" + Dbasic.Other.FixRuntimeControlName("FLInfo", "main")), "resize", ("_" + Dbasic.Other.FixRuntimeControlName(
				"Screenrotate", "main")));
			AddRuntimeEvent(("_" + Dbasic.Other.FixRuntimeControlName("FLList", "main")), "resize", ("_" + Dbasic.Other.FixRuntimeControlName(
				"Screenrotate", "main")));
			AddRuntimeEvent(("_" + Dbasic.Other.FixRuntimeControlName("FLLoading", "main")), "resize", ("_" + Dbasic.Other.FixRuntimeControlName(
				"Screenrotate", "main")));
			AddRuntimeEvent(("_" + Dbasic.Other.FixRuntimeControlName("FLMain", "main")), "resize", ("_" + Dbasic.Other.FixRuntimeControlName(
				"Screenrotate", "main")));
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_app_start");
			return "";
		}
	}
	/// <summary>
	/// Starts a background download of a screenshot. New request and response objects are made on
	/// every call and their events hooked to the shared handler; the chain continues in
	/// __main_imgrequest_response and ends in __main_imgresponse_stream.
	/// </summary>
	private string __main_getimage(string var__main_url) {
		try {
			((System.Windows.Forms.Control)htControls["__main_lblscreenshot"])
				.Text = "Screenshot (loading)";
			htControls.Remove("__main_imgresponse");
			__main_imgresponse = new HTTP.WebResponse();
			htControls.Add("__main_imgresponse", __main_imgresponse);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_imgresponse)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_imgresponse,
					"__main_imgresponse");
			}
			__main_imgresponse.Stream += new System.EventHandler(CEnhancedObject.MetapelEruim);
			htControls.Remove("__main_imgrequest");
			__main_imgrequest = new HTTP.WebRequest(var__main_url);
			htControls.Add("__main_imgrequest", __main_imgrequest);
			if (CEnhancedObject.htShemotAzamim.Contains(__main_imgrequest)
					== false) {
				CEnhancedObject.htShemotAzamim.Add(__main_imgrequest,
					"__main_imgrequest");
			}
			__main_imgrequest.Response += new System.EventHandler(CEnhancedObject.MetapelEruim);
			__main_imgrequest.GetAsyncResponse();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_getimage");
			return "";
		}
	}
	/// <summary>
	/// Downloads the installer at the given address to a path picked in the save dialog, in chunks
	/// of 4096 bytes, while the loading form shows progress.
	/// </summary>
	private string __main_savecab(string var__main_url) {
		string bytesRead = "";
		try {
			__main_frmloading.show();
			((System.Windows.Forms.Control)__main_frmloading).Refresh();
			// Cancel closes the loading form and does nothing else.
			if (__main_savedialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Text = "Contacting server...";
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Refresh();
				// A reachability probe comes first; on failure the loading form closes and
				// __main_noconnection explains what went wrong. The probe also replaces
				// __main_request and __main_response, which are then made again for the real
				// download.
				if (__main_checkconnection(var__main_url) == "true") {
					htControls.Remove("__main_response");
					__main_response = new HTTP.WebResponse();
					htControls.Add("__main_response", __main_response);
					if (CEnhancedObject.htShemotAzamim.Contains(__main_response)
							== false) {
						CEnhancedObject.htShemotAzamim.Add(__main_response,
							"__main_response");
					}
					htControls.Remove("__main_request");
					__main_request = new HTTP.WebRequest(var__main_url);
					htControls.Add("__main_request", __main_request);
					if (CEnhancedObject.htShemotAzamim.Contains(__main_request)
							== false) {
						CEnhancedObject.htShemotAzamim.Add(__main_request,
							"__main_request");
					}
					__main_response.Value = __main_request.GetResponse();
					htControls.Remove("__main_reader");
					__main_reader = new BinaryFile.BinaryFile(__main_response
						.GetStream(), true);
					htControls.Add("__main_reader", __main_reader);
					if (CEnhancedObject.htShemotAzamim.Contains(__main_reader)
							== false) {
						CEnhancedObject.htShemotAzamim.Add(__main_reader,
							"__main_reader");
					}
					// When the dialog's file name is already a full path, Path.Combine returns it
					// unchanged. The stream is kept in htStreams under _main_c1 so that
					// CloseProgram can close it if the program ends in the middle of a download.
					htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(
						b4pdir, __main_savedialog.FileName),
						System.IO.FileMode.Create,
						System.IO.FileAccess.ReadWrite));
					htControls.Remove("__main_writer");
					__main_writer = new BinaryFile.BinaryFile(((System.IO.Stream)htStreams["_main_c1"])
						, false);
					htControls.Add("__main_writer", __main_writer);
					if (CEnhancedObject.htShemotAzamim.Contains(__main_writer)
							== false) {
						CEnhancedObject.htShemotAzamim.Add(__main_writer,
							"__main_writer");
					}
					var__main_buffer = new byte[4096];
					// Maximum comes from the response's content length, and each chunk adds its
					// byte count to Value, so a complete download ends with Value equal to
					// Maximum.
					__main_progressbar.Maximum = System.Convert.ToInt32(__main_response
						.ContentLength);
					((System.Windows.Forms.Control)htControls["__main_lblloading"])
						.Text = "Downloading "
						+ ((var__main_app[0] == null) ? "" : var__main_app[0])
						+ " "
						+ ((var__main_app[1] == null) ? "" : var__main_app[1]);
					((System.Windows.Forms.Control)htControls["__main_lblloading"])
						.Refresh();
					__main_progressbar.Value = 0;
					__main_progressbar.Refresh();
					// The value ReadBytes returns is used as the number of bytes to write, and the
					// loop stops when that value is 0. The count is carried as en-US text and
					// parsed back on every use.
					bytesRead = System.Convert.ToString(__main_reader.ReadBytes(var__main_buffer, 4096),
						cul);
					while ((bytesRead == "" ? 0 : double.Parse(bytesRead, cul)) > 0) {
						__main_writer.WriteBytes(var__main_buffer, 0,
							System.Convert.ToInt32((bytesRead == "" ? 0 : double.Parse(bytesRead, cul))));
						__main_progressbar.Value = System.Convert
							.ToInt32((__main_progressbar.Value + (bytesRead == "" ? 0
							: double.Parse(bytesRead, cul))));
						bytesRead = System.Convert.ToString(__main_reader.ReadBytes(var__main_buffer,
							4096), cul);
						__main_progressbar.Refresh();
					}
					// The entry is closed and removed so that the next download can add _main_c1
					// again.
					if (htStreams.Contains("_main_c1")) {
						((IStream)htStreams["_main_c1"]).Close();
						htStreams.Remove("_main_c1");
						System.GC.Collect();
					}
					__main_response.Close();
					__main_frmloading.close();
				} else {
					__main_frmloading.close();
					__main_noconnection();
				}
			} else {
				__main_frmloading.close();
			}
			return "";
		} catch (System.Exception exc) {
			// The same cleanup runs on failure; without it the key would remain, and every later
			// download would throw at htStreams.Add.
			if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
			}
			ShowError(exc, "__main_savecab");
			return "";
		}
	}
	/// <summary>
	/// Closing the details form first records the app in var__main_lastviewed, while
	/// var__main_app[4] still holds its developer id for the search.
	/// </summary>
	private string __main_finfofromdev_click() {
		try {
			__main_frminfo.close();
			__main_search("developer");
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_finfofromdev_click");
			return "";
		}
	}
	/// <summary>
	/// Same download loop as __main_savecab, but to a caller-given file, after which wceload.exe,
	/// the Windows CE cab installer, is started on that file.
	/// </summary>
	private string __main_downloadcab(string var__main_localfile, string var__main_url) {
		string bytesRead = "";
		try {
			__main_frmloading.show();
			((System.Windows.Forms.Control)__main_frmloading).Refresh();
			// Here the probe runs before the status text is set, and a failure skips the download
			// entirely.
			if (__main_checkconnection(var__main_url) == "true") {
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Text = "Contacting server...";
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Refresh();
				htControls.Remove("__main_response");
				__main_response = new HTTP.WebResponse();
				htControls.Add("__main_response", __main_response);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_response)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_response,
						"__main_response");
				}
				htControls.Remove("__main_request");
				__main_request = new HTTP.WebRequest(var__main_url);
				htControls.Add("__main_request", __main_request);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_request)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_request,
						"__main_request");
				}
				__main_response.Value = __main_request.GetResponse();
				htControls.Remove("__main_reader");
				__main_reader = new BinaryFile.BinaryFile(__main_response.GetStream(),
					true);
				htControls.Add("__main_reader", __main_reader);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_reader)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_reader,
						"__main_reader");
				}
				htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(
					b4pdir, var__main_localfile), System.IO.FileMode.Create,
					System.IO.FileAccess.ReadWrite));
				htControls.Remove("__main_writer");
				__main_writer = new BinaryFile.BinaryFile(((System.IO.Stream)htStreams["_main_c1"])
					, false);
				htControls.Add("__main_writer", __main_writer);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_writer)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_writer,
						"__main_writer");
				}
				var__main_buffer = new byte[4096];
				__main_progressbar.Maximum = System.Convert.ToInt32(__main_response
					.ContentLength);
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Text = "Downloading"
					+ ((var__main_app[0] == null) ? "" : var__main_app[0])
					+ " "
					+ ((var__main_app[1] == null) ? "" : var__main_app[1]);
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Refresh();
				__main_progressbar.Value = 0;
				__main_progressbar.Refresh();
				bytesRead = System.Convert.ToString(__main_reader.ReadBytes(var__main_buffer,
					4096), cul);
				while ((bytesRead == "" ? 0 : double.Parse(bytesRead, cul)) > 0) {
					__main_writer.WriteBytes(var__main_buffer, 0,
						System.Convert.ToInt32((bytesRead == "" ? 0 : double.Parse(bytesRead, cul))));
					__main_progressbar.Value = System.Convert
						.ToInt32((__main_progressbar.Value + (bytesRead == "" ? 0
						: double.Parse(bytesRead, cul))));
					bytesRead = System.Convert.ToString(__main_reader.ReadBytes(var__main_buffer,
						4096), cul);
					__main_progressbar.Refresh();
				}
				if (htStreams.Contains("_main_c1")) {
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					System.GC.Collect();
				}
				__main_response.Close();
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Refresh();
				// The path is wrapped in quotes so that a path containing spaces reaches the
				// installer as one argument.
				Other.Shell(("wceload.exe"), ("\"" + var__main_localfile
					+ "\""));
				__main_frmloading.close();
			} else {
				__main_frmloading.close();
				__main_noconnection();
			}
			return "";
		} catch (System.Exception exc) {
			if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
			}
			ShowError(exc, "__main_downloadcab");
			return "";
		}
	}
	private string __main_finfoback_click() {
		try {
			__main_frminfo.close();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_finfoback_click");
			return "";
		}
	}
	/// <summary>
	/// Handles a tapped link in the connection notification; the link targets written by
	/// __main_noconnection come back as Response.
	/// </summary>
	private string __main_notif_responsesubmitted() {
		bool handled = false;
		string response = "";
		try {
			handled = false;
			response = __main_notif.Response.ToLower(cul);
			// Runs once for any non-empty response. An empty response matches nothing, is set to
			// "0" and runs a second pass, matches nothing again and then leaves, so there are at
			// most two passes.
			while (true) {
				if ((response) == ("nointernet")) {
					System.Windows.Forms.MessageBox.Show("If you get this error, you are not connected to internet. Please check your connection settings and make sure you have access to internet.",
						("Information"), (System.Windows.Forms.MessageBoxButtons.OK), (
						System.Windows.Forms.MessageBoxIcon.Question), System.Windows
						.Forms.MessageBoxDefaultButton.Button1);
					handled = true;
				} else if ((response) == ("noserver")) {
					System.Windows.Forms.MessageBox.Show("If you get this error, the Gecko server you are trying to reach is experiencing difficulties. Try again later and report the problem if it persists.",
						("Information"), (System.Windows.Forms.MessageBoxButtons.OK), (
						System.Windows.Forms.MessageBoxIcon.Question), System.Windows
						.Forms.MessageBoxDefaultButton.Button1);
					handled = true;
				} else if ((response) == ("reportdeadlink")) {
					// reportdeadlink is accepted and triggers no action.
					handled = true;
				}
				if (handled == true || response != string.Empty) {
					break;
				}
				response = "0";
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_notif_responsesubmitted");
			return "";
		}
	}
	private string __main_fmainupdatedb_click() {
		try {
			__main_updatedb();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_fmainupdatedb_click");
			return "";
		}
	}
	/// <summary>
	/// Runs each time the loading form is shown.
	/// </summary>
	private string __main_frmloading_show() {
		try {
			__main_flloading.MinimizeBox = true;
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frmloading_show");
			return "";
		}
	}
	/// <summary>
	/// Hides the soft keyboard once the search box loses focus.
	/// </summary>
	private string __main_txtsearch_lostfocus() {
		try {
			inputPanel.Enabled = false;
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_txtsearch_lostfocus");
			return "";
		}
	}
	/// <summary>
	/// Probes a well-known public site to tell which side failed. If that site answers, the
	/// catalogue server is blamed; otherwise the device's own connection is. The Details link
	/// carries noserver or nointernet back to __main_notif_responsesubmitted.
	/// </summary>
	private string __main_noconnection() {
		try {
			if (__main_checkconnection("http://google.com") == "true") {
				__main_notif.Caption = "Connection error";
				__main_notif.Text = "<div align=center>Unable to connect to the server. It might be experiencing difficulties.<br><br></div><div align=center><a href="
					+ "\"noserver\">Details</a></div>";
				__main_notif.Visible = true;
			} else {
				__main_notif.Caption = "Connection error";
				__main_notif.Text = "<div align=center>Unable to connect to internet. Please check your connection settings.<br><br></div><div align=center><a href="
					+ "\"nointernet\">Details</a></div>";
				__main_notif.Visible = true;
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_noconnection");
			return "";
		}
	}
	/// <summary>
	/// Acts on the search box's context menu by the chosen item's text: Search runs a search, Copy
	/// and Paste move the box's text through the clipboard, and Help shows a tip. Separators and
	/// empty text match nothing, and the loop follows the same at-most-two-passes pattern.
	/// </summary>
	private string __main_cmenusearch_click() {
		bool handled = false;
		string selected = "";
		try {
			handled = false;
			selected = __main_cmenusearch.SelectedText;
			while (true) {
				if ((selected) == ("Search")) {
					__main_search("searchmain");
					handled = true;
				} else if ((selected) == ("Copy")) {
					__main_hardware.SetClipboardData(((System.Windows.Forms.Control)htControls
						["__main_txtsearch"]).Text);
					handled = true;
				} else if ((selected) == ("Paste")) {
					((System.Windows.Forms.Control)htControls["__main_txtsearch"])
						.Text = __main_hardware.GetClipboardData();
					handled = true;
				} else if ((selected) == ("Help")) {
					System.Windows.Forms.MessageBox.Show(("Enter a keyword, a developer name, an AppID or a DevID in this box and click "
						+ "\"Go\" to search"), (
						"Tips"), (System.Windows.Forms.MessageBoxButtons.OK), (System.Windows
						.Forms.MessageBoxIcon.Question), System.Windows.Forms.MessageBoxDefaultButton
						.Button1);
					handled = true;
				}
				if (handled == true || selected != string.Empty) {
					break;
				}
				selected = "0";
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_cmenusearch_click");
			return "";
		}
	}
	/// <summary>
	/// Shows the soft keyboard while the search box has focus.
	/// </summary>
	private string __main_txtsearch_gotfocus() {
		try {
			inputPanel.Enabled = true;
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_txtsearch_gotfocus");
			return "";
		}
	}
	/// <summary>
	/// Replaces the local database file with a fresh download and reopens the connection on it.
	/// Unlike the installer downloads, it does not advance the progress bar per chunk; the bar
	/// jumps to Maximum at the end, and the loading form stays open showing the result.
	/// </summary>
	private string __main_updatedb() {
		string bytesRead = "";
		string databaseUrl = "";
		try {
			__main_frmloading.show();
			((System.Windows.Forms.Control)htControls["__main_lblloading"]).Text
				= "Contacting server...";
			((System.Windows.Forms.Control)__main_frmloading).Refresh();
			if (__main_checkconnection("http://downloads.example/database.gdb") == "true") {
				databaseUrl = "http://downloads.example/database.gdb";
				htControls.Remove("__main_dbresponse");
				__main_dbresponse = new HTTP.WebResponse();
				htControls.Add("__main_dbresponse", __main_dbresponse);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_dbresponse)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_dbresponse,
						"__main_dbresponse");
				}
				htControls.Remove("__main_dbrequest");
				__main_dbrequest = new HTTP.WebRequest(databaseUrl);
				htControls.Add("__main_dbrequest", __main_dbrequest);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_dbrequest)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_dbrequest,
						"__main_dbrequest");
				}
				__main_dbresponse.Value = __main_dbrequest.GetResponse();
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Text = "Downloading...";
				htControls.Remove("__main_reader");
				__main_reader = new BinaryFile.BinaryFile(__main_dbresponse
					.GetStream(), true);
				htControls.Add("__main_reader", __main_reader);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_reader)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_reader,
						"__main_reader");
				}
				// The connection is closed before its file is overwritten, and it is reopened on
				// the new file only after the stream has been closed.
				__main_sqlconn.Close();
				// With an absolute b4pdir, Path.Combine yields the second path unchanged, so the
				// download overwrites database.gdb in the program directory.
				htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(
					b4pdir, (b4pdir + "\\database.gdb")), System
					.IO.FileMode.Create, System.IO.FileAccess.ReadWrite));
				htControls.Remove("__main_writer");
				__main_writer = new BinaryFile.BinaryFile(((System.IO.Stream)htStreams["_main_c1"])
					, false);
				htControls.Add("__main_writer", __main_writer);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_writer)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_writer,
						"__main_writer");
				}
				var__main_buffer = new byte[4096];
				bytesRead = System.Convert.ToString(__main_reader.ReadBytes(var__main_buffer,
					4096), cul);
				while ((bytesRead == "" ? 0 : double.Parse(bytesRead, cul)) > 0) {
					__main_writer.WriteBytes(var__main_buffer, 0,
						System.Convert.ToInt32((bytesRead == "" ? 0 : double.Parse(bytesRead, cul))));
					bytesRead = System.Convert.ToString(__main_reader.ReadBytes(var__main_buffer,
						4096), cul);
				}
				if (htStreams.Contains("_main_c1")) {
					((IStream)htStreams["_main_c1"]).Close();
					htStreams.Remove("_main_c1");
					System.GC.Collect();
				}
				__main_dbresponse.Close();
				__main_sqlconn.Open(("Data source = " + b4pdir + "\\database.gdb"));
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Text = "Database updated!";
				__main_progressbar.Value = __main_progressbar.Maximum;
			} else {
				// On a failed probe the form closes first, and the label is reset for the next
				// time the form is shown.
				__main_frmloading.close();
				((System.Windows.Forms.Control)htControls["__main_lblloading"])
					.Text = "Loading...";
				__main_noconnection();
			}
			return "";
		} catch (System.Exception exc) {
			if (htStreams.Contains("_main_c1")) {
				((IStream)htStreams["_main_c1"]).Close();
				htStreams.Remove("_main_c1");
			}
			ShowError(exc, "__main_updatedb");
			return "";
		}
	}
	/// <summary>
	/// Runs each time the main form is shown.
	/// </summary>
	private string __main_frmmain_show() {
		try {
			__main_flmain.MinimizeBox = true;
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frmmain_show");
			return "";
		}
	}
	/// <summary>
	/// Returns the details form to its first panel for the next visit and records the shown app's
	/// id, which lets __main_loadinfo skip reloading the same app.
	/// </summary>
	private string __main_frminfo_close() {
		try {
			((System.Windows.Forms.Control)htControls["__main_panelmain"])
				.Visible = true;
			((System.Windows.Forms.Control)htControls["__main_paneltext"])
				.Visible = false;
			((System.Windows.Forms.Control)htControls["__main_panelpics"])
				.Visible = false;
			string appId = var__main_app[3];
			var__main_lastviewed = ((appId == null) ? (string.Empty) : (appId));
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frminfo_close");
			return "";
		}
	}
	private string __main_flistback_click() {
		try {
			__main_frmlist.close();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_flistback_click");
			return "";
		}
	}
	/// <summary>
	/// Resets the progress bar and label on every close, so each use of the loading form starts
	/// clean.
	/// </summary>
	private string __main_frmloading_close() {
		try {
			__main_progressbar.Value = 0;
			((System.Windows.Forms.Control)htControls["__main_lblloading"]).Text
				= "Loading...";
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frmloading_close");
			return "";
		}
	}
	/// <summary>
	/// Prepares a list query for the given action, counts its rows, sets up paging and shows the
	/// list form at the first page.
	/// </summary>
	private string __main_search(string var__main_action) {
		bool handled = false;
		string action = "";
		try {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			handled = false;
			// Action names are matched in lower case: searchmain, showall and developer. Any other
			// name leaves the stored query and count unchanged, so the previous list is shown
			// again from offset 0.
			action = var__main_action.ToLower(cul);
			while (true) {
				if ((action) == ("searchmain")) {
					// Quotes in the search text are doubled, and the term is matched anywhere
					// inside Name, AppID, Developer or DevID.
					string searchText = ((System.Windows.Forms.Control)htControls
						["__main_txtsearch"]).Text.Replace("'", "''");
					__main_sqlcmd.CommandText = "SELECT COUNT(Name) FROM Main WHERE Name LIKE '%"
						+ searchText + "%' OR AppID LIKE '%"
						+ searchText + "%' OR Developer LIKE '%"
						+ searchText + "%' OR DevID LIKE '%"
						+ searchText + "%'";
					__main_sqlread.Value = __main_sqlcmd.ExecuteReader();
					__main_sqlread.ReadNextRow();
					// The count query runs first so that the scroll range is known. The row query
					// is stored without paging, and __main_scrollbarlist_valuechanged appends
					// LIMIT and OFFSET to it.
					var__main_recordcount = __main_sqlread.GetValue(0);
					__main_sqlread.Close();
					var__main_sqlcommandtext
						= "SELECT Name,AppID,DevID,Developer,ShortDesc FROM Main WHERE Name LIKE '%"
						+ searchText + "%' OR AppID LIKE '%"
						+ searchText + "%' OR Developer LIKE '%"
						+ searchText + "%' OR DevID LIKE '%"
						+ searchText + "%'";
					handled = true;
				} else if ((action) == ("showall")) {
					__main_sqlcmd.CommandText
						= "SELECT COUNT(Name) FROM Main";
					__main_sqlread.Value = __main_sqlcmd.ExecuteReader();
					__main_sqlread.ReadNextRow();
					var__main_recordcount = __main_sqlread.GetValue(0);
					__main_sqlread.Close();
					var__main_sqlcommandtext
						= "SELECT Name,AppID FROM Main";
					handled = true;
				} else if ((action) == ("developer")) {
					// The developer id comes from slot 4 of the app last loaded, with its quotes
					// doubled.
					string devId = ((var__main_app[4] == null) ? (string.Empty)
						: (var__main_app[4].Replace("'", "''")));
					__main_sqlcmd.CommandText = ("SELECT COUNT(Name) FROM Main WHERE DevID='"
						+ devId + "'");
					__main_sqlread.Value = __main_sqlcmd.ExecuteReader();
					__main_sqlread.ReadNextRow();
					var__main_recordcount = __main_sqlread.GetValue(0);
					__main_sqlread.Close();
					var__main_sqlcommandtext = ("SELECT Name,AppID,DevID FROM Main WHERE DevID='"
						+ devId + "'");
					handled = true;
				}
				// A non-empty action always leaves after one pass; an empty one is set to "0" and
				// leaves after the second pass.
				if (handled == true || action != string.Empty) {
					break;
				}
				action = "0";
			}
			// The scroll range is set to the total row count and reset to offset 0 before the
			// first page is drawn. With 30 results and 8 rows per page, the pages start at 0, 8,
			// 16 and 24.
			__main_scrollbarlist.Maximum = System.Convert.ToInt32((var__main_recordcount == ""
				? 0 : double.Parse(var__main_recordcount, cul)));
			__main_scrollbarlist.Value = 0;
			__main_scrollbarlist_valuechanged();
			__main_frmlist.show();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_search");
			return "";
		}
	}
	/// <summary>
	/// Returns "true" when a request to the address gets a response and "false" when it throws. A
	/// failure records the exception in lastError, sets err__main_checkconnection to 1 and calls
	/// itself once more; that call sees the flag, clears it and returns "false" without trying
	/// again.
	/// </summary>
	private string __main_checkconnection(string var__main_url) {
		int attempt = 0;
		try {
			// The condition holds only when the flag is exactly 1.
			if (((err__main_checkconnection) > 0 && ((err__main_checkconnection) == 1))) {
				err__main_checkconnection = 0;
			} else {
				attempt = 1;
				htControls.Remove("__main_request");
				__main_request = new HTTP.WebRequest(var__main_url);
				htControls.Add("__main_request", __main_request);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_request)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_request,
						"__main_request");
				}
				htControls.Remove("__main_response");
				__main_response = new HTTP.WebResponse();
				htControls.Add("__main_response", __main_response);
				if (CEnhancedObject.htShemotAzamim.Contains(__main_response)
						== false) {
					CEnhancedObject.htShemotAzamim.Add(__main_response,
						"__main_response");
				}
				__main_response.Value = __main_request.GetResponse();
				// The response is closed at once, because only reachability matters here.
				__main_response.Close();
				return "true";
			}
			return "false";
		} catch (System.Exception exc) {
			if (attempt > 0) {
				lastError = exc;
				err__main_checkconnection = attempt;
				localVars = new string[0];
				return __main_checkconnection(var__main_url);
			}
			// Reached only for a failure before attempt is set, in which case the result is an
			// empty string, which callers comparing with "true" treat as failure.
			ShowError(exc, "__main_checkconnection");
			return "";
		}
	}
	/// <summary>
	/// Installs the current app: the download address in slot 13 is saved as application.cab beside
	/// the program and handed to the installer by __main_downloadcab.
	/// </summary>
	private string __main_finfoinstall_click() {
		try {
			string localFile = b4pdir + "\\application.cab";
			string url = var__main_app[13];
			__main_downloadcab(localFile, (url == null ? ""
				: url));
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_finfoinstall_click");
			return "";
		}
	}
	/// <summary>
	/// Handles taps in the bottom bar of the details form, below screen.Height - 82·vga. The
	/// rightmost 60·vga pages forward through the main, description and screenshot panels, and the
	/// leftmost 60·vga pages backward. On a 240-wide screen with vga 1, x above 180 goes forward
	/// and x below 60 goes back; other positions change nothing.
	/// </summary>
	private string __main_frminfo_mouseup(string var__main_x, string var__main_y) {
		try {
			if (((var__main_y == "" ? 0 : double.Parse(var__main_y, cul)) > (__main_screen.Height
					- (82 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
					cul)))))) {
				if (((var__main_x == "" ? 0 : double.Parse(var__main_x, cul))
						> (System.Windows.Forms.Screen.PrimaryScreen.Bounds
						.Width - (60 * (var__main_vga == "" ? 0 : double
						.Parse(var__main_vga, cul)))))) {
					// Forward order: main to text, text to pics, pics back to main. If no panel is
					// visible, nothing changes.
					if (((System.Windows.Forms.Control)htControls["__main_panelmain"]).Visible) {
						((System.Windows.Forms.Control)htControls["__main_panelmain"])
							.Visible = false;
						((System.Windows.Forms.Control)htControls["__main_paneltext"])
							.Visible = true;
					} else if (((System.Windows.Forms.Control)htControls["__main_paneltext"]).Visible) {
						((System.Windows.Forms.Control)htControls["__main_paneltext"])
							.Visible = false;
						((System.Windows.Forms.Control)htControls["__main_panelpics"])
							.Visible = true;
					} else if (((System.Windows.Forms.Control)htControls["__main_panelpics"]).Visible) {
						((System.Windows.Forms.Control)htControls["__main_panelpics"])
							.Visible = false;
						((System.Windows.Forms.Control)htControls["__main_panelmain"])
							.Visible = true;
					}
				} else if (((var__main_x == "" ? 0 : double.Parse(var__main_x, cul))
						> (System.Windows.Forms.Screen.PrimaryScreen.Bounds
						.Width - (120 * (var__main_vga == "" ? 0
						: double.Parse(var__main_vga, cul)))))
						&& ((var__main_x == "" ? 0 : double.Parse(var__main_x, cul))
						< (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width
						- (59 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga, cul)))))) {
				} else if (((var__main_x == "" ? 0 : double.Parse(var__main_x, cul))
						> (59 * (var__main_vga == "" ? 0
						: double.Parse(var__main_vga, cul))))
						&& ((var__main_x == "" ? 0 : double.Parse(var__main_x, cul))
						< (120 * (var__main_vga == "" ? 0 : double
						.Parse(var__main_vga, cul))))) {
				} else if (((var__main_x == "" ? 0 : double.Parse(var__main_x, cul))
						< (60 * (var__main_vga == "" ? 0 : double.Parse(var__main_vga,
						cul))))) {
					// Backward order: main to pics, text to main, pics to text.
					if (((System.Windows.Forms.Control)htControls["__main_panelmain"]).Visible) {
						((System.Windows.Forms.Control)htControls["__main_panelmain"])
							.Visible = false;
						((System.Windows.Forms.Control)htControls["__main_panelpics"])
							.Visible = true;
					} else if (((System.Windows.Forms.Control)htControls["__main_paneltext"]).Visible) {
						((System.Windows.Forms.Control)htControls["__main_paneltext"])
							.Visible = false;
						((System.Windows.Forms.Control)htControls["__main_panelmain"])
							.Visible = true;
					} else if (((System.Windows.Forms.Control)htControls["__main_panelpics"]).Visible) {
						((System.Windows.Forms.Control)htControls["__main_panelpics"])
							.Visible = false;
						((System.Windows.Forms.Control)htControls["__main_paneltext"])
							.Visible = true;
					}
				}
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_frminfo_mouseup");
			return "";
		}
	}
	/// <summary>
	/// A tap on the full-screen image closes its form, the same as the close button.
	/// </summary>
	private string __main_screenshot_click() {
		try {
			__main_frmimage.close();
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_screenshot_click");
			return "";
		}
	}
	/// <summary>
	/// Opens the website in slot 7 in the device browser, passed as the program's argument; an
	/// empty value shows a message box instead.
	/// </summary>
	private string __main_finfoweb_click() {
		try {
			string website = var__main_app[7];
			if ((LCompareEqual((website == null ? "" : website), "") == false)) {
				Other.Shell(("iexplore.exe"), ((var__main_app[7] == null) ? "" : var__main_app[7]));
			} else {
				System.Windows.Forms.MessageBox.Show(("Developer has no website"),
					("This developer does not have a website."), (System.Windows.Forms.MessageBoxButtons
					.OK), (System.Windows.Forms.MessageBoxIcon.Exclamation), (System
					.Windows.Forms.MessageBoxDefaultButton.Button1));
			}
			return "";
		} catch (System.Exception exc) {
			ShowError(exc, "__main_finfoweb_click");
			return "";
		}
	}
}
}
