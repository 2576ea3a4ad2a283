// Stand-in for the FormLib library that b4p.cs calls: only the members it calls, written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace FormLib {
public class FormLib {
	Form form;
	public FormLib(Form form, object b4p) {
		this.form = form;
	}
	/// <summary>
	/// True: the form fills the screen without a border. False: it stays a window.
	/// </summary>
	public void FullScreen(bool full) {
		form.FormBorderStyle = full ? FormBorderStyle.None : FormBorderStyle.Sizable;
		form.WindowState = full ? FormWindowState.Maximized : FormWindowState.Normal;
	}
	/// <summary>
	/// Same size and style in the named font; an unknown font falls back as WinForms does.
	/// </summary>
	public void ChangeFont(Control control, string fontName) {
		control.Font = new Font(fontName, control.Font.Size, control.Font.Style);
	}
}
}
