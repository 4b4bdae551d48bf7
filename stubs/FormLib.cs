// Stand-in for the form library of the handheld runtime: form settings, fonts, alignment and
// context menus, on Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace FormLib
{
	public class FormLib
	{
		private Form form;
		public FormLib(Form form, object program)
		{
			this.form = form;
			form.Resize += delegate { if (Resize != null) Resize(new object[]{this, "Resize"}, null); };
		}
		public event EventHandler Resize;
		public int alCenter {get{return (int)HorizontalAlignment.Center;}}
		public bool MinimizeBox {get{return form.MinimizeBox;} set{form.MinimizeBox = value;}}
		/// <summary>
		/// Full screen: the form covers the whole screen without a border; noMenu also drops its menu.
		/// </summary>
		public void FullScreen(bool fullScreen, bool noMenu)
		{
			if (fullScreen) {
				form.FormBorderStyle = FormBorderStyle.None;
				form.Bounds = Screen.PrimaryScreen.Bounds;
			}
			if (noMenu)
				form.Menu = null;
		}
		public void SetFontStyle(object control, bool bold, bool italic, bool underline, bool strikeout)
		{
			Control c = (Control)control;
			c.Font = new Font(c.Font, (bold ? FontStyle.Bold : 0) | (italic ? FontStyle.Italic : 0)
				| (underline ? FontStyle.Underline : 0) | (strikeout ? FontStyle.Strikeout : 0));
		}
		/// <summary>
		/// alignment is a HorizontalAlignment value, as alCenter gives.
		/// </summary>
		public void TextAlignment(object control, int alignment)
		{
			ContentAlignment[] label = {ContentAlignment.TopLeft, ContentAlignment.TopRight, ContentAlignment.TopCenter};
			((Label)control).TextAlign = label[alignment];
		}
		public void AddContextMenu(object control, object menu)
		{
			((Control)control).ContextMenu = (System.Windows.Forms.ContextMenu)menu;
		}
	}
	public class ContextMenu
	{
		private System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();
		public System.Windows.Forms.ContextMenu Value {get{return menu;}}
		public string SelectedText;
		public event EventHandler Click;
		/// <summary>
		/// "-" adds a separator.
		/// </summary>
		public void AddItem(string text)
		{
			menu.MenuItems.Add(text, delegate(object sender, EventArgs e) {
				SelectedText = ((MenuItem)sender).Text;
				if (Click != null)
					Click(new object[]{this, "Click"}, null);
			});
		}
	}
}
