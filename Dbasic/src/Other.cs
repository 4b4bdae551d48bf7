namespace Dbasic {
public interface IStream {
	void Close();
}
public interface IEnhancedControl {
	void AddRunTimeEvent(string eventName, string subName);
}
public class CCompareNumbers {
}
public class CStreamRandom : System.IO.FileStream, IStream {
	public CStreamRandom(string path, System.IO.FileMode mode, System.IO.FileAccess access)
		: base(path, mode, access) {
	}
}
public class Other {
	private b4p b4p;
	public Other(b4p b4p) {
		this.b4p = b4p;
	}
	public static string FixRuntimeControlName(string name, string module) {
		return "_" + module.ToLower(b4p.cul) + "_" + name.ToLower(b4p.cul);
	}
	// A Bitmap is given back as it is, "" clears (null), a file name is read from the
	// program's folder into a Bitmap that holds no lock on the file.
	public System.Drawing.Bitmap GetBitmapFromString(object image) {
		if (image is System.Drawing.Bitmap) {
			return (System.Drawing.Bitmap)image;
		}
		if ((string)image == "") {
			return null;
		}
		using (System.IO.Stream file = System.IO.File.OpenRead(
				System.IO.Path.Combine(b4p.b4pdir, (string)image))) {
			using (System.Drawing.Image read = System.Drawing.Image.FromStream(file)) {
				return new System.Drawing.Bitmap(read);
			}
		}
	}
	public void Shell(string file, string args) {
		System.Diagnostics.ProcessStartInfo start
			= new System.Diagnostics.ProcessStartInfo(file, args);
		start.UseShellExecute = false;
		System.Diagnostics.Process.Start(start);
	}
}
}
