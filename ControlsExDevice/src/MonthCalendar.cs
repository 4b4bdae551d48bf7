/*
 * Wraps a Windows Forms MonthCalendar that the constructor places at the given position inside a
 * parent control. Its mouse, date and focus events are raised again as plain EventHandler events.
 * Each sender is a two-element array of this wrapper and the event name, and the arguments are
 * null. Mouse handlers record the latest position and buttons before raising, so subscribers read
 * MouseX, MouseY and MouseButton during the callback. Dates cross the public surface as doubles
 * holding DateTime tick counts.
 */
using System;
using System.Windows.Forms;
namespace ControlsExDevice
{   
	public class MonthCalendar : IDisposable 
	{ 
		private System.Windows.Forms.MonthCalendar box;
		/// <summary>
		/// Sender arrays are built once in the constructor and reused on every raise of the
		/// matching event.
		/// </summary>
		private object[] MouseDownEventObject;
		private object[] MouseMoveEventObject;
		private object[] MouseUpEventObject;
		private object[] DateChangedEventObject;
		private object[] GotFocusEventObject;
		private object[] LostFocusEventObject;
		private double[] boldticks;
		private DateTime[] bolddates;
		/// <summary>
		/// Written by all three mouse handlers before they raise, so they hold the position from
		/// the most recent mouse event of any kind.
		/// </summary>
		int mousex = 0;
		int mousey = 0;
		System.Windows.Forms.MouseButtons mouseb = System.Windows.Forms.MouseButtons.None;
		public MonthCalendar(Control name,int left, int top)
		{
			box = new System.Windows.Forms.MonthCalendar();
			MouseDownEventObject = new object[]{this,"MouseDown"};
			MouseMoveEventObject = new object[]{this,"MouseMove"};
			MouseUpEventObject = new object[]{this,"MouseUp"};
			DateChangedEventObject = new object[]{this,"DateChanged"};
			GotFocusEventObject = new object[]{this,"GotFocus"};
			LostFocusEventObject = new object[]{this,"LostFocus"};
			box.MouseDown += new System.Windows.Forms.MouseEventHandler(MouseDownEvent);
	   	    box.MouseMove += new System.Windows.Forms.MouseEventHandler(MouseMoveEvent);
			box.MouseUp += new System.Windows.Forms.MouseEventHandler(MouseUpEvent);
			box.DateChanged += new DateRangeEventHandler(DateChangedEvent);
			box.GotFocus += new EventHandler(GotFocusEvent);
			box.LostFocus += new EventHandler(LostFocusEvent);
			box.Top = top;
			box.Left = left;
			name.Controls.Add(box);
		}
		/// <summary>
		/// The position and button are stored first so a MouseDown subscriber reading MouseX,
		/// MouseY or MouseButton sees this event's values.
		/// </summary>
		private void MouseDownEvent(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			mousex = e.X;
			mousey = e.Y;
			mouseb = e.Button;
			if(MouseDown != null)
				MouseDown(MouseDownEventObject,null);
		}
		private void MouseMoveEvent(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			mousex = e.X;
			mousey = e.Y;
			mouseb = e.Button;
			if(MouseMove != null)
				MouseMove(MouseMoveEventObject,null);
		}
		private void MouseUpEvent(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			mousex = e.X;
			mousey = e.Y;
			mouseb = e.Button;
			if(MouseUp != null)
				MouseUp(MouseUpEventObject,null);
		}
		private void DateChangedEvent(object sender,EventArgs e)
		{
			if(DateChanged != null)
				DateChanged(DateChangedEventObject,null);
		}
		private void GotFocusEvent(object sender,EventArgs e)
		{
			if(GotFocus != null)
				GotFocus(GotFocusEventObject,null); 
		}
		private void LostFocusEvent(object sender,EventArgs e)
		{
			if(LostFocus != null)
				LostFocus(LostFocusEventObject,null);
		}
		/// <summary>
		/// The getter returns the array last assigned, not a value read back from the control, and
		/// it is null until a value is set.
		/// </summary>
		public double[] BoldedDates {
			get {
				return boldticks;
			}
			set {
				boldticks = value;
				// A null value throws here, after boldticks has already been replaced.
				bolddates = new DateTime[boldticks.Length];
				for(int i=0;i<boldticks.Length;i++)
					bolddates[i] = new DateTime((long)boldticks[i]);
				box.BoldedDates = bolddates;
			}
		}
		public System.Windows.Forms.MonthCalendar ControlRef {get{return box;}}
		public bool Enabled {get{return box.Enabled;} set{box.Enabled=value;}}
		/// <summary>
		/// The int maps directly onto the Day enum, where Monday is 0 through Sunday is 6 and
		/// Default is 7.
		/// </summary>
		public int FirstDayOfWeek {get{return ((int)box.FirstDayOfWeek);} set{box.FirstDayOfWeek=((System.Windows.Forms.Day)value);}}
		public int Height {get{return box.Height;}}
		public int Left {get{return box.Left;} set{box.Left=value;}}
		public int MaxSelectionCount {get{return box.MaxSelectionCount;} set{box.MaxSelectionCount=value;}}
		/// <summary>
		/// Packs the buttons into a bitmask: Left is 1, Right is 2 and Middle is 4. For example,
		/// left and middle held together give 5, and other buttons add nothing.
		/// </summary>
		public int MouseButton
		{
			get
			{
				int button = 0;
				if((mouseb & MouseButtons.Left) !=0)
				{
					button = button + 1;
				}
				if((mouseb & MouseButtons.Right) !=0)
				{
					button = button + 2;
				}
				if((mouseb & MouseButtons.Middle) != 0)
				{
					button = button + 4;
				}
				return(button);
			}
		}
		public int MouseX { 
			get {
				return mousex;
			}
		}
		public int MouseY { 
			get {
				return mousey;
			}
		}
		/// <summary>
		/// Doubles hold integers exactly only up to 2^53, so present-day tick counts near 6e17 can
		/// round-trip with their low-order ticks rounded.
		/// </summary>
		public double SelectionEnd {get{return box.SelectionEnd.Ticks;} set{box.SelectionEnd=new System.DateTime((long)value);}}
		public double SelectionStart {get{return box.SelectionStart.Ticks;} set{box.SelectionStart=new System.DateTime((long)value);}}
		public bool ShowToday {get{return box.ShowToday;} set{box.ShowToday=value;}}
		public bool ShowTodayCircle {get{return box.ShowTodayCircle;} set{box.ShowTodayCircle=value;}}
		public double TodayDate {get{return box.TodayDate.Ticks;} set{box.TodayDate=new System.DateTime((long)value);}}
		public int Top {get{return box.Top;} set{box.Top=value;}}
		public bool Visible {get{return box.Visible;} set{box.Visible=value;}}
		public int Width {get{return box.Width;}}
		/// <summary>
		/// The child is added inside the calendar itself, not to the parent passed to the
		/// constructor.
		/// </summary>
		public void AddControl(System.Windows.Forms.Control control)
		{
			box.Controls.Add(control);
		}
		public void BringToFront()
		{
			box.BringToFront();
		}
		public void Dispose() { 
		    // Removing a freshly created delegate works because delegates compare equal when their
		    // target and method match.
		    box.MouseDown -= new System.Windows.Forms.MouseEventHandler(MouseDownEvent);
			box.MouseMove -= new System.Windows.Forms.MouseEventHandler(MouseMoveEvent);
			box.MouseUp -= new System.Windows.Forms.MouseEventHandler(MouseUpEvent);
			box.DateChanged -= new DateRangeEventHandler(DateChangedEvent);
			box.GotFocus -= new EventHandler(GotFocusEvent);
			box.LostFocus -= new EventHandler(LostFocusEvent);
		}
		/// <summary>
		/// Each public event is raised with the shared sender array and null event arguments, never
		/// with the original Windows Forms arguments.
		/// </summary>
		public event EventHandler MouseDown;
		public event EventHandler MouseMove;
		public event EventHandler MouseUp;
		public event EventHandler DateChanged;
		public event EventHandler GotFocus;
		public event EventHandler LostFocus;
		public void Focus(){box.Focus();}
		public void Refresh(){box.Refresh();}
	}
}
