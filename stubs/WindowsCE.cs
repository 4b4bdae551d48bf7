// Stand-in for Microsoft.WindowsCE.Forms, the handheld system's own forms library: the soft
// keyboard (InputPanel, a flag here) and the notification bubble (Notification, a small window
// with the caption, the text and one link per <a href>).
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		public bool Enabled;
	}
	public class ResponseSubmittedEventArgs : EventArgs
	{
		public ResponseSubmittedEventArgs(string response) {Response = response;}
		public string Response;
	}
	public delegate void ResponseSubmittedEventHandler(object sender, ResponseSubmittedEventArgs e);
	public class Notification
	{
		private Form bubble = new Form();
		private Label text = new Label();
		private FlowLayoutPanel links = new FlowLayoutPanel();
		private Timer timer = new Timer();
		private string html = "";
		public Notification()
		{
			bubble.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			bubble.ShowInTaskbar = false;
			bubble.TopMost = true;
			bubble.StartPosition = FormStartPosition.Manual;
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			bubble.Bounds = new Rectangle(screen.Left, screen.Bottom - 120, screen.Width, 120);
			text.Dock = DockStyle.Fill;
			text.TextAlign = ContentAlignment.MiddleCenter;
			links.Dock = DockStyle.Bottom;
			links.Height = 24;
			bubble.Controls.Add(text);
			bubble.Controls.Add(links);
			bubble.FormClosing += delegate(object sender, FormClosingEventArgs e) {
				if (e.CloseReason == CloseReason.UserClosing) {
					e.Cancel = true;
					bubble.Hide();
				}
			};
			timer.Tick += delegate { Visible = false; };
		}
		public event ResponseSubmittedEventHandler ResponseSubmitted;
		public string Caption {get{return bubble.Text;} set{bubble.Text = value;}}
		/// <summary>
		/// Milliseconds the bubble stays shown; 0 keeps it until it is answered.
		/// </summary>
		public int InitialDuration;
		/// <summary>
		/// HTML: &lt;br&gt; breaks a line, other tags are dropped, each &lt;a href="x"&gt; becomes a
		/// link that answers x.
		/// </summary>
		public string Text {
			get {return html;}
			set {
				html = value;
				links.Controls.Clear();
				foreach (Match link in Regex.Matches(value, "<a\\s+href=\"([^\"]*)\"[^>]*>(.*?)</a>", RegexOptions.IgnoreCase)) {
					LinkLabel label = new LinkLabel();
					label.Text = Regex.Replace(link.Groups[2].Value, "<[^>]*>", "");
					label.Tag = link.Groups[1].Value;
					label.AutoSize = true;
					label.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e) {
						Visible = false;
						if (ResponseSubmitted != null)
							ResponseSubmitted(this, new ResponseSubmittedEventArgs((string)((Control)sender).Tag));
					};
					links.Controls.Add(label);
				}
				string plain = Regex.Replace(value, "<a\\s[^>]*>.*?</a>", "", RegexOptions.IgnoreCase);
				text.Text = Regex.Replace(Regex.Replace(plain, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "").Trim();
			}
		}
		public bool Visible {
			get {return bubble.Visible;}
			set {
				timer.Stop();
				bubble.Visible = value;
				if (value && InitialDuration > 0) {
					timer.Interval = InitialDuration;
					timer.Start();
				}
			}
		}
	}
}
