// Stand-ins for the handheld runtime's small control libraries (ProgressBar, ScrollBar,
// fgControls), each a Windows Forms control on the parent that the program passes.
using System;
using System.Windows.Forms;
namespace ProgressBar
{
	public class ProgressBar
	{
		private System.Windows.Forms.ProgressBar bar = new System.Windows.Forms.ProgressBar();
		public ProgressBar(object parent, int left, int top, int width, int height)
		{
			bar.SetBounds(left, top, width, height);
			((Control)parent).Controls.Add(bar);
		}
		public int Width {get{return bar.Width;} set{bar.Width = value;}}
		public int Maximum {get{return bar.Maximum;} set{bar.Maximum = value;}}
		public int Value {get{return bar.Value;} set{bar.Value = value;}}
		public void Refresh() {bar.Refresh();}
	}
}
namespace ScrollBar
{
	public class ScrollBar
	{
		private System.Windows.Forms.ScrollBar bar;
		public ScrollBar(object parent, int left, int top, int width, int height, bool vertical)
		{
			bar = vertical ? (System.Windows.Forms.ScrollBar)new VScrollBar() : new HScrollBar();
			bar.SetBounds(left, top, width, height);
			bar.ValueChanged += delegate { if (ValueChanged != null) ValueChanged(new object[]{this, "ValueChanged"}, null); };
			((Control)parent).Controls.Add(bar);
		}
		public event EventHandler ValueChanged;
		public int Left {get{return bar.Left;} set{bar.Left = value;}}
		public int Height {get{return bar.Height;} set{bar.Height = value;}}
		public int Minimum {get{return bar.Minimum;} set{bar.Minimum = value;}}
		public int Maximum {get{return bar.Maximum;} set{bar.Maximum = value;}}
		public int SmallChange {get{return bar.SmallChange;} set{bar.SmallChange = value;}}
		public int LargeChange {get{return bar.LargeChange;} set{bar.LargeChange = value;}}
		public int Value {get{return bar.Value;} set{bar.Value = value;}}
	}
}
namespace fgControls
{
	public class fgControls
	{
		public class fgTextBox
		{
			private TextBox box;
			public fgTextBox(TextBox box) {this.box = box;}
			/// <summary>
			/// 0: none, 1: a single line, 2: 3D.
			/// </summary>
			public int BorderStyle {get{return (int)box.BorderStyle;} set{box.BorderStyle = (System.Windows.Forms.BorderStyle)value;}}
		}
	}
}
