using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dbasic {
public class CEnhancedObject {
	b4p b4p;
	public Hashtable htShemotAzamim = new Hashtable();
	public CEnhancedObject(b4p b4p) {
		this.b4p = b4p;
	}
	/// <summary>
	/// The control that initialize() stored in htControls: ("main", "FormDualBOOT") gives
	/// "__main_formdualboot".
	/// </summary>
	public object GetControlStringOrRef(string module, string name) {
		return b4p.htControls[("__" + module + "_" + name).ToLower(b4p.cul)];
	}
	/// <summary>
	/// Hooks the named event of the object to the sub of that name in htSubs, when htSubs holds it.
	/// </summary>
	public void AddRunTimeEvent(object o, string name, string eventName, string subName) {
		b4p.del0 sub = b4p.htSubs[subName] as b4p.del0;
		if (sub == null) return;
		o.GetType().GetEvent(eventName).AddEventHandler(o, new EventHandler(delegate(object s, EventArgs e) { sub(); }));
	}
}
public class Other {
	public Other(b4p b4p) {
	}
	/// <summary>
	/// Read through a FileStream, so backslash paths work under MONO_IOMAP; the copy lets the file go.
	/// </summary>
	public Bitmap GetBitmapFromString(string path) {
		using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
		using (Bitmap bmp = new Bitmap(fs)) return new Bitmap(bmp);
	}
	public void Shell(string file, string args) {
		Process.Start(file, args);
	}
}
}
namespace Dbasic.Collections {
public class CHtControls : Hashtable {
}
public class CCompareNumbers {
}
}
namespace Dbasic.Streams {
public interface IStream {
	void Close();
}
}
namespace Dbasic.EnhancedControls {
public interface IEnhancedControl {
	void AddRunTimeEvent(string eventName, string subName);
}
/// <summary>
/// The client area is the handheld screen the layout was made for. The background is a bitmap that
/// graphics and MyBitmap draw on.
/// </summary>
public class CEnhancedForm : Form {
	b4p b4p;
	public string name;
	public Graphics graphics;
	public CEnhancedForm(b4p b4p) {
		this.b4p = b4p;
		ClientSize = new Size(480, 650);
		BackgroundImage = new Bitmap(480, 650);
		graphics = Graphics.FromImage(BackgroundImage);
		FormClosed += delegate(object s, FormClosedEventArgs e) { if (this == b4p.mainForm) b4p.CloseProgram(); };
	}
	public Image MyBitmap {
		get { return BackgroundImage; }
		set { graphics.DrawImage(value, 0, 0, value.Width, value.Height); Invalidate(); }
	}
	public void AddEvents() {
		b4p.CEnhancedObject.AddRunTimeEvent(this, name, "Click", name + "_click");
	}
	/// <summary>
	/// The first form shown becomes the main form; the b4p constructor runs the shown form.
	/// </summary>
	public void show() {
		if (b4p.mainForm == null) b4p.mainForm = this;
		b4p.shownForm = this;
		Show();
	}
}
public class CEnhancedLabel : Label {
	public string name;
	public CEnhancedLabel(b4p b4p) {
	}
	/// <summary>
	/// True: the form's background shows through.
	/// </summary>
	public bool Transparent {
		get { return BackColor == Color.Transparent; }
		set { if (value) BackColor = Color.Transparent; }
	}
}
public class CEnhancedImage : PictureBox {
	b4p b4p;
	public string name;
	public CEnhancedImage(b4p b4p) {
		this.b4p = b4p;
	}
	public Image MyBitmap {
		get { return Image; }
		set { Image = value; }
	}
	public string MyImageMode {
		get { return SizeMode == PictureBoxSizeMode.CenterImage ? "cCenterImage" : ""; }
		set { SizeMode = value == "cCenterImage" ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal; }
	}
	public void AddEvents() {
		b4p.CEnhancedObject.AddRunTimeEvent(this, name, "Click", name + "_click");
	}
}
/// <summary>
/// A clickable area over the form's background.
/// </summary>
public class CEnhancedImageButton : Control {
	b4p b4p;
	public string name;
	public string imageMode;
	public CEnhancedImageButton(b4p b4p) {
		this.b4p = b4p;
		SetStyle(ControlStyles.SupportsTransparentBackColor, true);
	}
	public bool Transparent {
		get { return BackColor == Color.Transparent; }
		set { if (value) BackColor = Color.Transparent; }
	}
	public void AddEvents() {
		b4p.CEnhancedObject.AddRunTimeEvent(this, name, "Click", name + "_click");
	}
}
public class CEnhancedTimer : System.Windows.Forms.Timer {
	b4p b4p;
	public string name;
	public CEnhancedTimer(b4p b4p) {
		this.b4p = b4p;
	}
	public void AddEvents() {
		b4p.CEnhancedObject.AddRunTimeEvent(this, name, "Tick", name + "_tick");
	}
}
}
