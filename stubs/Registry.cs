// Stand-in for the Registry library that b4p.cs calls: only the members it calls, written from its
// callers, on Microsoft.Win32.Registry (which Mono keeps in files).
using Microsoft.Win32;

namespace Registry {
public class Registry {
	RegistryKey root = Microsoft.Win32.Registry.CurrentUser;
	/// <summary>
	/// Selects the root by its Win32 value: 2147483649U is HKEY_CURRENT_USER, 2147483650U
	/// HKEY_LOCAL_MACHINE.
	/// </summary>
	public void RootKey(uint key) {
		root = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)key), RegistryView.Default);
	}
	/// <summary>
	/// A missing key or value throws, so the caller's error box reports it.
	/// </summary>
	public int GetInt(string key, string value) {
		return (int)Open(key, value);
	}
	public string GetString(string key, string value) {
		return (string)Open(key, value);
	}
	public void SetDWordValue(string key, string value, int data) {
		using (RegistryKey k = root.CreateSubKey(key)) k.SetValue(value, data, RegistryValueKind.DWord);
	}
	object Open(string key, string value) {
		using (RegistryKey k = root.OpenSubKey(key)) {
			object o = k == null ? null : k.GetValue(value);
			if (o == null) throw new System.ArgumentException("Registry value not found: " + key + "\\" + value);
			return o;
		}
	}
}
}
