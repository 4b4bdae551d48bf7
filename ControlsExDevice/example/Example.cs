using System;
using System.Windows.Forms;
namespace ControlsExDevice
{   
	// The library's short example: a calendar on a form, two dates in bold, and its events printed.
	public class Example
	{ 
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "MonthCalendar";
			MonthCalendar calendar = new MonthCalendar(form,5,5);
			calendar.BoldedDates = new double[]{DateTime.Today.Ticks,DateTime.Today.AddDays(7).Ticks};
			calendar.DateChanged += new EventHandler(Show);
			calendar.MouseDown += new EventHandler(Show);
			form.ClientSize = new System.Drawing.Size(calendar.Width + 10,calendar.Height + 10);
			Application.Run(form);
		}
		// Every event passes {calendar, "EventName"} as its sender.
		private static void Show(object sender,EventArgs e)
		{
			MonthCalendar calendar = (MonthCalendar)((object[])sender)[0];
			string name = (string)((object[])sender)[1];
			if(name == "DateChanged")
				Console.WriteLine("DateChanged: " + new DateTime((long)calendar.SelectionStart).ToShortDateString());
			else
				Console.WriteLine(name + ": button " + calendar.MouseButton + " at " + calendar.MouseX + "," + calendar.MouseY);
		}
	}
}
