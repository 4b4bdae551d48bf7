using System;
using System.Windows.Forms;
namespace ControlsExDevice
{   
	public class Notification
	{ 
		private Microsoft.WindowsCE.Forms.Notification box;
		private object[] ResponseSubmittedEventObject;
		private string response = "";
		public Notification()
		{
			box = new Microsoft.WindowsCE.Forms.Notification();
			// As in MonthCalendar: the sender is this wrapper and the event name, the EventArgs null.
			ResponseSubmittedEventObject = new object[]{this,"ResponseSubmitted"};
			box.ResponseSubmitted += new Microsoft.WindowsCE.Forms.ResponseSubmittedEventHandler(ResponseSubmittedEvent);
		}
		private void ResponseSubmittedEvent(object sender,Microsoft.WindowsCE.Forms.ResponseSubmittedEventArgs e)
		{
			// The answer is stored before the event fires so handlers can read Response.
			response = e.Response;
			if(ResponseSubmitted != null)
				ResponseSubmitted(ResponseSubmittedEventObject,null);
		}
		public string Caption {get{return box.Caption;} set{box.Caption=value;}}
		public int InitialDuration {get{return box.InitialDuration;} set{box.InitialDuration=value;}}
		/// <summary>
		/// The href of the link chosen last.
		/// </summary>
		public string Response {get{return response;}}
		public string Text {get{return box.Text;} set{box.Text=value;}}
		public bool Visible {get{return box.Visible;} set{box.Visible=value;}}
		public event EventHandler ResponseSubmitted;
	}
}
