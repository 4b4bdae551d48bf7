/*
 * Windows Forms controls that the program creates and wires to its subs. Each control's AddEvents
 * turns a Windows event into a call of b4p.CEnhancedObject.RunSub with the control's name plus a
 * lowercase suffix such as "_click", and RunSub does nothing when no such sub exists. Library
 * objects report instead through MetapelEruim, which looks up their name in htShemotAzamim.
 * CEnhancedForm draws on two layer bitmaps and, through b4p.shownForm, b4p.mainForm and each
 * form's previous, keeps a chain of screens so that closing one brings back the one it covered.
 * The handlers read name each time an event fires, so name must be set before the first event.
 */
namespace Dbasic.EnhancedControls {
public class CEnhancedObject {
	private b4p b4p;
	/// <summary>
	/// Keys are library objects and values the names their events are reported under; an object
	/// missing from it raises no sub.
	/// </summary>
	public System.Collections.Hashtable htShemotAzamim
		= new System.Collections.Hashtable();
	public CEnhancedObject(b4p b4p) {
		this.b4p = b4p;
	}
	// Runs htSubs[subName] when the program has that sub; mouse subs take x and y.
	public void RunSub(string subName, params object[] args) {
		// A missing key gives null from the Hashtable, which is how subs the program lacks are
		// skipped.
		System.Delegate sub = (System.Delegate)b4p.htSubs[subName];
		if (sub != null) {
			// DynamicInvoke throws when args do not fit the sub's parameters, and an exception
			// from the sub comes back wrapped in a TargetInvocationException.
			sub.DynamicInvoke(args);
		}
	}
	// The one handler of library objects' events: the sender is {object, "EventName"}.
	public void MetapelEruim(object sender, System.EventArgs e) {
		object[] source = (object[])sender;
		string name = (string)htShemotAzamim[source[0]];
		if (name != null) {
			// Example: a sender {bar, "ValueChanged"}, with bar stored under "scroll1", runs
			// "scroll1_valuechanged" with no arguments; e is never read.
			RunSub(name + "_" + ((string)source[1]).ToLower(b4p.cul));
		}
	}
	public void AddRunTimeEvent(object target, string name, string eventName, string subName) {
		foreach (System.Reflection.EventInfo ev in target.GetType().GetEvents()) {
			// The names are compared ignoring case under b4p.cul, so "click" matches Click; the
			// handler drops sender and e and runs subName with no arguments.
			if (string.Compare(ev.Name, eventName, true, b4p.cul) == 0) {
				ev.AddEventHandler(target, new System.EventHandler(
					delegate(object sender, System.EventArgs e) { RunSub(subName); }));
			}
		}
	}
	public object GetControlStringOrRef(string module, string name) {
		// A missing key gives null rather than an exception.
		return b4p.htControls["_" + Other.FixRuntimeControlName(name, module)];
	}
}
// A screen of the program: a back layer and a fore layer (b4p.transColor is transparent in
// it) drawn under the controls. Only one form is shown at a time.
public class CEnhancedForm : System.Windows.Forms.Form {
	private b4p b4p;
	public string name;
	public System.Drawing.Graphics graphics;
	public System.Drawing.Graphics foreGraphics;
	private System.Drawing.Bitmap backLayer;
	private System.Drawing.Bitmap foreLayer;
	private bool foreLayerShown;
	private System.Drawing.Imaging.ImageAttributes transparent
		= new System.Drawing.Imaging.ImageAttributes();
	/// <summary>
	/// The form that was shown when this one took over; close() shows it again.
	/// </summary>
	private CEnhancedForm previous;
	public CEnhancedForm(b4p b4p) {
		this.b4p = b4p;
		// Square layers, as wide and as high as the screen's larger side, hold either orientation.
		System.Drawing.Rectangle screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
		// On a 240 x 320 screen both layers are 320 x 320, so they still cover the window after
		// the screen turns.
		int side = System.Math.Max(screen.Width, screen.Height);
		backLayer = new System.Drawing.Bitmap(side, side);
		foreLayer = new System.Drawing.Bitmap(side, side);
		graphics = System.Drawing.Graphics.FromImage(backLayer);
		foreGraphics = System.Drawing.Graphics.FromImage(foreLayer);
		// The fore layer starts as all transColor, so the colour key hides it until something is
		// drawn on it.
		foreGraphics.Clear(b4p.transColor);
		// The low and high keys are the same colour, so only pixels of exactly b4p.transColor
		// become transparent.
		transparent.SetColorKey(b4p.transColor, b4p.transColor);
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		Bounds = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
		// All painting happens in OnPaint and is double-buffered; with the empty
		// OnPaintBackground, the window is never erased before the layers are copied onto it.
		SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
			| System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer
			| System.Windows.Forms.ControlStyles.UserPaint, true);
	}
	public bool ForeLayer {
		get { return foreLayerShown; }
		set { foreLayerShown = value; Invalidate(); }
	}
	public void AddEvents() {
		MouseDown += delegate(object sender, System.Windows.Forms.MouseEventArgs e) {
			// X and Y are relative to the form's client area and are passed as strings formatted
			// with b4p.cul.
			b4p.CEnhancedObject.RunSub(name + "_mousedown", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul)); };
		MouseMove += delegate(object sender, System.Windows.Forms.MouseEventArgs e) {
			b4p.CEnhancedObject.RunSub(name + "_mousemove", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul)); };
		MouseUp += delegate(object sender, System.Windows.Forms.MouseEventArgs e) {
			b4p.CEnhancedObject.RunSub(name + "_mouseup", e.X.ToString(b4p.cul), e.Y.ToString(b4p.cul)); };
	}
	// This form becomes the screen shown; the one it covers comes back when it closes.
	public void show() {
		if (b4p.mainForm == null) {
			b4p.mainForm = this;
		}
		// Showing the form that is already on screen leaves previous as it is but still runs the
		// _show sub. Example: showing A, then B, then A again sets A.previous to B, so closing A
		// returns to B.
		if (b4p.shownForm != this) {
			previous = b4p.shownForm;
			b4p.shownForm = this;
			// The new form is shown before the old one is hidden, so some form stays visible
			// throughout.
			Show();
			if (previous != null) {
				previous.Hide();
			}
		}
		b4p.CEnhancedObject.RunSub(name + "_show");
	}
	public void close() {
		// The main form really closes, and OnFormClosed then runs its _close sub and ends the
		// program.
		if (this == b4p.mainForm) {
			Close();
			return;
		}
		Hide();
		// previous comes back only if this form was the one on screen, yet the _close sub runs
		// either way.
		if (b4p.shownForm == this) {
			b4p.shownForm = previous;
			if (previous != null) {
				previous.Show();
			}
		}
		b4p.CEnhancedObject.RunSub(name + "_close");
	}
	protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) {
		// When the user closes any form other than the main one, the close becomes a hide through
		// close(), so the form can be shown again; once quitFlag is set, every form may really
		// close.
		if (this != b4p.mainForm && !b4p.quitFlag) {
			e.Cancel = true;
			close();
		}
		base.OnFormClosing(e);
	}
	protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e) {
		base.OnFormClosed(e);
		if (this == b4p.mainForm) {
			b4p.CEnhancedObject.RunSub(name + "_close");
			b4p.CloseProgram();
		}
	}
	protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e) {
	}
	protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
		// The back layer is drawn at pixel size from the top left, and whatever lies beyond the
		// window is clipped.
		e.Graphics.DrawImageUnscaled(backLayer, 0, 0);
		if (foreLayerShown) {
			e.Graphics.DrawImage(foreLayer, new System.Drawing.Rectangle(0, 0, foreLayer.Width,
				foreLayer.Height), 0, 0, foreLayer.Width, foreLayer.Height,
				System.Drawing.GraphicsUnit.Pixel, transparent);
		}
		// Paint handlers run after both layers have been drawn, so they draw on top.
		base.OnPaint(e);
	}
	// A filled box from (x1, y1) to (x2, y2): b4p.cs always asks for a filled box.
	public void line(System.Drawing.Graphics g, int x1, int y1, int x2, int y2,
			System.Drawing.Color color, bool box, bool fill) {
		using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color)) {
			// The corners may come in either order: (10, 20) to (4, 8) fills from (4, 8) with
			// width 6 and height 12.
			g.FillRectangle(brush, System.Math.Min(x1, x2), System.Math.Min(y1, y2),
				System.Math.Abs(x2 - x1), System.Math.Abs(y2 - y1));
		}
		// Drawing goes to a layer bitmap rather than the window, so Invalidate asks for the
		// repaint that copies it onto the screen.
		Invalidate();
	}
	public void drawString(System.Drawing.Graphics g, string text, int size, int x1, int y1,
			int x2, int y2, System.Drawing.Color color) {
		// size is in points, the Font constructor's default unit, with the form's font family.
		using (System.Drawing.Font font = new System.Drawing.Font(Font.FontFamily, size)) {
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color)) {
				g.DrawString(text, font, brush, new System.Drawing.RectangleF(x1, y1, x2 - x1, y2 - y1));
			}
		}
		Invalidate();
	}
	public void drawImage(System.Drawing.Graphics g, System.Drawing.Bitmap image, int x, int y) {
		// Passing the image's own width and height draws it pixel for pixel; without them GDI+
		// would scale it by the image's resolution.
		g.DrawImage(image, x, y, image.Width, image.Height);
		Invalidate();
	}
}
public class CEnhancedMenu : System.Windows.Forms.MenuItem {
	private b4p b4p;
	public string name;
	public CEnhancedMenu(b4p b4p) {
		this.b4p = b4p;
	}
	// A form gets the item in its main menu, a menu item as a sub-item.
	public void AddToObject(string parent) {
		object o = b4p.htControls[parent];
		// Anything that is not a Form is cast to MenuItem, so a parent of another type throws, and
		// so does a missing key.
		if (o is System.Windows.Forms.Form) {
			System.Windows.Forms.Form form = (System.Windows.Forms.Form)o;
			// The first item added to a form creates that form's main menu.
			if (form.Menu == null) {
				form.Menu = new System.Windows.Forms.MainMenu();
			}
			form.Menu.MenuItems.Add(this);
		} else {
			((System.Windows.Forms.MenuItem)o).MenuItems.Add(this);
		}
	}
	public void AddEvents() {
		Click += delegate { b4p.CEnhancedObject.RunSub(name + "_click"); };
	}
}
public class CEnhancedLabel : System.Windows.Forms.Label {
	public string name;
	public CEnhancedLabel(b4p b4p) {
	}
}
public class CEnhancedTextBox : System.Windows.Forms.TextBox {
	private b4p b4p;
	public string name;
	public CEnhancedTextBox(b4p b4p) {
		this.b4p = b4p;
	}
	public bool multiline {
		get { return Multiline; }
		set { Multiline = value; }
	}
	public void AddEvents() {
		GotFocus += delegate { b4p.CEnhancedObject.RunSub(name + "_gotfocus"); };
		LostFocus += delegate { b4p.CEnhancedObject.RunSub(name + "_lostfocus"); };
	}
}
public class CEnhancedButton : System.Windows.Forms.Button {
	private b4p b4p;
	public string name;
	public CEnhancedButton(b4p b4p) {
		this.b4p = b4p;
	}
	public void AddEvents() {
		Click += delegate { b4p.CEnhancedObject.RunSub(name + "_click"); };
	}
}
public class CEnhancedPanel : System.Windows.Forms.Panel {
	private b4p b4p;
	public string name;
	public CEnhancedPanel(b4p b4p) {
		this.b4p = b4p;
	}
	public void AddEvents() {
		Click += delegate { b4p.CEnhancedObject.RunSub(name + "_click"); };
	}
}
public class CEnhancedImage : System.Windows.Forms.PictureBox {
	private b4p b4p;
	public string name;
	public CEnhancedImage(b4p b4p) {
		this.b4p = b4p;
	}
	public System.Drawing.Bitmap MyBitmap {
		// The cast throws if Image holds an image that is not a Bitmap.
		get { return (System.Drawing.Bitmap)Image; }
		set { Image = value; }
	}
	// "ccenterimage" centres the image; other modes draw it from the top left corner.
	public string MyImageMode {
		set {
			// The comparison is exact and case-sensitive.
			SizeMode = value == "ccenterimage" ? System.Windows.Forms.PictureBoxSizeMode.CenterImage
				: System.Windows.Forms.PictureBoxSizeMode.Normal;
		}
	}
	public void AddEvents() {
		Click += delegate { b4p.CEnhancedObject.RunSub(name + "_click"); };
	}
}
// A grid whose DataSource is the table that B4PSQL's ExecuteTable fills.
public class CEnhancedTable : System.Windows.Forms.DataGrid {
	private b4p b4p;
	public string name;
	public CEnhancedTable(b4p b4p, string name) {
		this.b4p = b4p;
		this.name = name;
		// The grid always starts with an empty table, so dataTable is not null until DataSource is
		// replaced.
		DataSource = new System.Data.DataTable();
	}
	public System.Data.DataTable dataTable {
		get { return (System.Data.DataTable)DataSource; }
	}
	public string GetCell(string column, int row, bool asText) {
		// row counts in DefaultView order, which follows any sort or filter, not the order of
		// Rows; a DBNull cell gives an empty string.
		return System.Convert.ToString(dataTable.DefaultView[row][column], b4p.cul);
	}
	public void AddEvents() {
		Click += delegate { b4p.CEnhancedObject.RunSub(name + "_click"); };
	}
}
}
