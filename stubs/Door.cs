// Stand-in for the Door library that b4p.cs calls: only the members it calls, written from its callers.
using System.ComponentModel;
using System.Windows.Forms;

namespace Door {
public class Object {
	Control control;
	public Object(bool flag) {
	}
	public void FromControl(Control control) {
		this.control = control;
	}
	/// <summary>
	/// Sets the named property of the control from the string, converted to the property's type.
	/// </summary>
	public void SetProperty(string name, string value) {
		PropertyDescriptor p = TypeDescriptor.GetProperties(control)[name];
		p.SetValue(control, p.Converter.ConvertFromInvariantString(value));
	}
}
}
