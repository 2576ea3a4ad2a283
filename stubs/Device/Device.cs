// Stand-in for the handheld: writes the registry that the device and the program's installer would
// hold, and makes the storage folders, with a stand-in for the Android loader haret.exe on the
// storage card. It does nothing once the device is seeded, so what the program writes lasts.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

class Device {
	const string Key = "Software\\CyvoVik\\DualBOOT";
	static void Main(string[] args) {
		if (Registry.CurrentUser.OpenSubKey(Key) != null) return;
		string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DualBootDevice");
		string card = Path.Combine(root, "Storage Card");
		Directory.CreateDirectory(Path.Combine(card, "Android"));
		Directory.CreateDirectory(Path.Combine(root, "moviNAND"));
		string loader = Path.Combine(card, "Android/haret.exe");
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "haret.exe"), loader, true);
		Process.Start("chmod", "+x \"" + loader + "\"").WaitForExit();
		// The program reads "\<Folder>", so the folders are kept without their leading slash.
		Registry.SetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\SDMemory", "Folder", card.TrimStart('/'));
		Registry.SetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\moviNAND", "Folder", Path.Combine(root, "moviNAND").TrimStart('/'));
		foreach (string name in new string[] { "StorageBootMode", "AndroidBootFolder" })
			Registry.SetValue("HKEY_CURRENT_USER\\" + Key, name, 1, RegistryValueKind.DWord);
		foreach (string name in new string[] { "AutoBootEnabled", "FastBootEnabled", "AutoBootAndroid" })
			Registry.SetValue("HKEY_CURRENT_USER\\" + Key, name, 0, RegistryValueKind.DWord);
		Console.WriteLine("Device seeded: storage card at " + card);
	}
}
