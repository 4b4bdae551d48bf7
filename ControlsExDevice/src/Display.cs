using System;
using System.Windows.Forms;
namespace ControlsExDevice
{   
	public class Display
	{ 
		/// <summary>
		/// The screen's size in pixels, read anew each time so a rotation shows.
		/// </summary>
		public int Height {get{return Screen.PrimaryScreen.Bounds.Height;}}
		public int Width {get{return Screen.PrimaryScreen.Bounds.Width;}}
	}
}
