/*
 * Runs a full-screen boot chooser that either launches haret.exe from a configured storage folder
 * ("Booting Android") or closes with "Booting Windows", and can do either automatically after a
 * countdown. The constructor builds every control in initialize, sets the string globals in
 * _globals, then runs __main_app_start, which creates the FormLib, Door and Registry helpers,
 * reads the stored settings and starts a one-second timer when auto boot is on. Settings under
 * var__main_key are re-read and rewritten by each handler instead of being cached. The storage
 * folder comes from a second registry root, so every registry access is preceded by a RootKey
 * call. Every sub returns an empty string and reports its own exceptions through ShowError, and a
 * boot ends by closing mainForm or calling CloseProgram.
 */
using System;
using System.Collections;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Process = System.Diagnostics.Process;
using CPath = System.IO.Path;
using FType = System.IO.File;
using Dbasic.Collections;
using Dbasic.Streams;
using Dbasic.EnhancedControls;
using System.Threading;
using System.Reflection;
using System.Drawing;
using System.Data;
using System.Globalization;

namespace Dbasic {
public class b4p {
	/// <summary>
	/// Maps each sub name to its delegate (del0 or del1) and is filled once by initialize; a second
	/// initialize call would throw, because Hashtable.Add rejects duplicate keys.
	/// </summary>
	public Hashtable htSubs = new Hashtable();
	public EnhancedControls.CEnhancedForm mainForm;
	public EnhancedControls.CEnhancedForm shownForm;
	/// <summary>
	/// Holds every control and helper object under its generated name; ShowError and CloseProgram
	/// walk it, and __main_app_start adds the FormLib, Door and Registry helpers to it.
	/// </summary>
	public CHtControls htControls = new CHtControls();
	/// <summary>
	/// Fixed en-US culture used for every number-to-string conversion and parse, so registry
	/// integers and the countdown produce the same digits on any device locale.
	/// </summary>
	public static CultureInfo cul = new CultureInfo("en-US", false);
	public CEnhancedObject CEnhancedObject;
	public static double scaleX = 1;
	public static double scaleY = 1;
	public static bool autoScale = false;
    public const double fixX = 1;
    public const double fixY = 1;
	public ASCIIEncoding ae = new ASCIIEncoding();
	public System.Collections.CaseInsensitiveComparer caseNotCompare;
	public System.Collections.Comparer caseCompare;
	public CCompareNumbers numbersCompare;
	/// <summary>
	/// Set once the program is closing; after that ShowError returns true at once without showing a
	/// dialog.
	/// </summary>
	public bool quitFlag = false;
 public string sender = "";
	Other Other;
 public Color transColor = Color.Violet;
 public SolidBrush foreBrush = new SolidBrush(Color.Violet);
 /// <summary>
 /// Open streams by name; CloseProgram closes each one and then empties the table.
 /// </summary>
 public Hashtable htStreams = new Hashtable();
 Random rnd = new Random();
 string[] localVars;
 public string dateFormat;
 public string timeFormat;
	public string b4pdir;
	/// <summary>
	/// Holds the text "true" or "false". It starts as "true", the constructor sets it to "false"
	/// off Windows CE, and __main_app_start parses it with bool.Parse to decide full-screen mode.
	/// </summary>
	public static string cPPC;
	/// <summary>
	/// The thread that ran the constructor and therefore owns the message loop.
	/// </summary>
	public System.Threading.Thread tdRunning = null;
	public Exception lastError = null;

 /// <summary>
 /// All work happens in the constructor, which returns only after the shown form's message loop
 /// ends.
 /// </summary>
 static void Main(string[] args) {
        new b4p(args);
 }
 string[] var__main_args;
 Dbasic.EnhancedControls.CEnhancedForm __main_formdualboot;
 Dbasic.EnhancedControls.CEnhancedLabel __main_labelversion;
 Dbasic.EnhancedControls.CEnhancedImage __main_imgandroiddisable;
 Dbasic.EnhancedControls.CEnhancedImage __main_imgcheckfast;
 Dbasic.EnhancedControls.CEnhancedImage __main_imgcheckauto;
 Dbasic.EnhancedControls.CEnhancedImage __main_imgradiowm;
 Dbasic.EnhancedControls.CEnhancedImage __main_imgradioandroid;
 Dbasic.EnhancedControls.CEnhancedImageButton __main_btnfastboot;
 Dbasic.EnhancedControls.CEnhancedImageButton __main_btnautoboot;
 Dbasic.EnhancedControls.CEnhancedImageButton __main_btnautoandroid;
 Dbasic.EnhancedControls.CEnhancedImage __main_imageprogress;
 Dbasic.EnhancedControls.CEnhancedImageButton __main_btnbootandroid;
 Dbasic.EnhancedControls.CEnhancedImageButton __main_btnbootwindows;
 Dbasic.EnhancedControls.CEnhancedLabel __main_labelstatus;
 Dbasic.EnhancedControls.CEnhancedTimer __main_timer1;
 Dbasic.EnhancedControls.CEnhancedImageButton __main_btnautowindows;
 FormLib.FormLib __main_formlib1;
 Registry.Registry __main_reg;
 Door.Object __main_ofrm;
 /// <summary>
 /// These six globals start empty and get their real values in _globals before __main_app_start
 /// reads them.
 /// </summary>
 string var__main_buildversion = "";
 string var__main_keynand = "";
 string var__main_androidcheck = "";
 string var__main_keysdmemory = "";
 string var__main_key = "";
 /// <summary>
 /// Remaining seconds as a string: "10" by default, or "3" when fast boot is on; each timer tick
 /// decrements it.
 /// </summary>
 string var__main_countdown = "";

	 /// <summary>
	 /// Call order matters here: initialize must create the controls and _globals must set the
	 /// registry key paths before __main_app_start uses both. Any exception escaping these steps
	 /// ends in a single error dialog.
	 /// </summary>
	 public b4p(string[] args) {
		try {
			CEnhancedObject = new CEnhancedObject(this);
 Other = new Other(this);
dateFormat = "MM/dd/yyyy";
timeFormat = "HH:mm";
tdRunning = System.Threading.Thread.CurrentThread;
b4pdir = CPath.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
cPPC = "true";
// CodeBase comes back as a "file:\" URI on the device, and as "file:/dir" under Mono. The prefix is
// stripped to get a usable directory for the image files.
if (b4pdir.StartsWith("file:\\") || b4pdir.StartsWith("file:/")) {
	// For "file:/dir", index 5 is '/' and 5 characters are removed, leaving "/dir". For a "file:\"
	// prefix, index 5 is the backslash and all 6 prefix characters are removed.
	b4pdir = b4pdir.Remove(0,b4pdir[5] == '/' ? 5 : 6);
	// cPPC stays "true" on Windows CE, and also when CodeBase has neither prefix.
	if (System.Environment.OSVersion.Platform != PlatformID.WinCE) cPPC = "false";
}
var__main_args = args;
initialize();
_globals();
__main_app_start();
// Application.Run is reached only if a form has been shown; otherwise the constructor returns and
// the program ends.
if (shownForm!=null) Application.Run((Form)shownForm);
		} catch (Exception ex) {
			MessageBox.Show("Error loading program.\n" + ex.Message,"Basic4ppc", MessageBoxButtons.OK,MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}
	}
	/// <summary>
	/// Controls that implement IEnhancedControl bind the event themselves; any other object is
	/// bound through CEnhancedObject, which is also given its name.
	/// </summary>
	void AddRuntimeEvent(string name, string eventName, string subName) {
		if (htControls[name] is IEnhancedControl) ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
        else CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
	}
	/// <summary>
	/// Treats an empty string and "0" as equal in either order, so an unset value matches zero:
	/// ("", "0") and ("0", "") are both true, and every other pair uses plain string equality.
	/// </summary>
	public bool CompareEqual(string lSide, string rSide) {
		if (lSide == "" && rSide == "0" || lSide == "0" && rSide == "") return true;
		return lSide == rSide;
	}
	/// <summary>
	/// One-sided form: only an empty left side matches a right-hand "0", so ("0", "") is false. The
	/// subs below use it to test registry values and the countdown against literal strings.
	/// </summary>
	public bool LCompareEqual(string lSide, string rSide) {
		if (lSide == "" && rSide == "0") return true;
		return lSide == rSide;
	}
	/// <summary>
	/// Mirror of LCompareEqual: only a left-hand "0" matches an empty right side.
	/// </summary>
	public bool RCompareEqual(string lSide, string rSide) {
		if (lSide == "0" && rSide == "") return true;
		return lSide == rSide;
	}
	/// <summary>
	/// Returns true when the program is quitting, either already or because the user answered No,
	/// and false when the user chooses to continue; the subs here ignore the result.
	/// </summary>
	public bool ShowError(Exception ex, string subName) {
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		if (quitFlag) return true;
		// Any enabled System.Windows.Forms.Timer in htControls is paused while the dialog is open,
		// so no tick runs meanwhile; on Yes, only the timers paused here are re-enabled.
		ArrayList disabledTimers = new ArrayList();
		foreach (DictionaryEntry de in htControls) {
			object o = de.Value;
			if (o is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)o).Enabled) {
				((System.Windows.Forms.Timer)o).Enabled = false;
				disabledTimers.Add(o);
			}
		}
		if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No) {
			quitFlag = true;
			// mainForm may be null, in which case only quitFlag is set.
			if (mainForm != null) mainForm.Close();
			return true;
		} else {
			foreach (System.Windows.Forms.Timer tmr in disabledTimers)
				tmr.Enabled = true;
			return false;
		}
	}
	/// <summary>
	/// Tears down everything registered on this instance. Streams are closed, forms other than
	/// mainForm are closed, timers are stopped and every disposable object is disposed. Dispose
	/// errors are swallowed so that one failure does not stop the rest.
	/// </summary>
	public void CloseProgram() {
		quitFlag = true;
		shownForm = null;
		if (CEnhancedObject.htShemotAzamim!=null)
			CEnhancedObject.htShemotAzamim.Clear();
		foreach (DictionaryEntry de in htStreams)
			((IStream)de.Value).Close();
		htStreams.Clear();
		foreach (DictionaryEntry de in htControls) {
			object o = de.Value;
			if (o is EnhancedControls.CEnhancedForm && o != mainForm) ((EnhancedControls.CEnhancedForm)o).Close();
			else if (o is System.Windows.Forms.Timer) ((System.Windows.Forms.Timer)o).Enabled = false;
			try {if (o!=null && o is IDisposable) ((IDisposable)o).Dispose();} catch{}
		}
		// htControls is cleared only after the loop, because modifying a Hashtable during foreach
		// makes the enumerator throw.
		htControls.Clear();
		System.GC.Collect();
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
	}
 /// <summary>
 /// Sets the program-wide values. var__main_key is read under the first registry root, while the
 /// two storage profile paths are read under the second root.
 /// </summary>
 string _globals() {

var__main_androidcheck = "0";

// Default countdown of ten seconds; __main_app_start lowers it to 3 when fast boot is enabled.
var__main_countdown = "10";

var__main_key = "Software\\CyvoVik\\DualBOOT";

var__main_keysdmemory = "System\\StorageManager\\Profiles\\SDMemory";

var__main_keynand = "System\\StorageManager\\Profiles\\moviNAND";

var__main_buildversion = "v1.0.5.0";

 return "";
 }

/// <summary>
/// Every generated sub has this shape: the body runs inside try, any exception is reported through
/// ShowError under the sub's own name, and an empty string is returned either way. btnautoboot and
/// the checkbox image imgcheckauto placed inside it both toggle auto boot.
/// </summary>
string __main_btnautoboot_click() {
try {
 __main_functionautoboot();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_btnautoboot_click");
 return "";
}
}
/// <summary>
/// Delegate shapes for subs taking zero to three string arguments; initialize uses del0 and del1.
/// </summary>
public delegate string del0();
public delegate string del1(string a);
public delegate string del2(string a,string b);
public delegate string del3(string a,string b,string c);
/// <summary>
/// The Android radio image lies inside btnautoandroid, and clicking either one selects Android as
/// the auto-boot target.
/// </summary>
string __main_imgradioandroid_click() {
try {
 __main_radioandroidenable();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_imgradioandroid_click");
 return "";
}
}
/// <summary>
/// Launches haret.exe from the configured storage folder. StorageBootMode picks the
/// var__main_keysdmemory profile when it is 1 and the var__main_keynand profile otherwise, and
/// AndroidBootFolder decides whether haret.exe sits in an Android subfolder.
/// </summary>
string __main_bootandroid() {
try {
string var__local_storagedrive = "";

string var__local_storagemode = "";

string var__local_androidchild = "";

 __main_timer1.Enabled = false;

 __main_labelstatus.Text = "Booting Android";

// __main_reg keeps the last root that was set, so the settings under var__main_key are read after
// selecting the first root, and the storage folders are read only after switching to the second
// root.
__main_reg.RootKey(2147483649U);

// GetInt's result is turned into a string with the en-US culture, so a stored 1 compares equal to
// "1" below.
var__local_storagemode = __main_reg.GetInt(var__main_key, "StorageBootMode").ToString(b4p.cul);

var__local_androidchild = __main_reg.GetInt(var__main_key, "AndroidBootFolder").ToString(b4p.cul);

__main_reg.RootKey(2147483650U);

if (LCompareEqual(var__local_storagemode, "1")) {

   var__local_storagedrive = __main_reg.GetString(var__main_keysdmemory, "Folder");
}
else { 

   var__local_storagedrive = __main_reg.GetString(var__main_keynand, "Folder");
}

if (LCompareEqual(var__local_androidchild, "1")) {

   // The path is rooted at the device top level: with Folder "Storage Card" and AndroidBootFolder
   // 1 it runs \Storage Card\Android\haret.exe, otherwise \Storage Card\haret.exe.
   Other.Shell("\\" + var__local_storagedrive + "\\Android\\haret.exe", "");
}
else { 

   Other.Shell("\\" + var__local_storagedrive + "\\haret.exe", "");
}

// The form stays topmost for one more second after the launch, and then TopMost is cleared.
System.Threading.Thread.Sleep(1000);

 __main_ofrm.SetProperty("TopMost", "false");
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_bootandroid");
 return "";
}
}
/// <summary>
/// Used when haret.exe was not found. It disables the Android boot button, its auto-boot button and
/// its radio image, and shows the disable image over the Android side of the form. It then selects
/// Windows as the auto-boot target, which also writes AutoBootAndroid=0.
/// </summary>
string __main_disableandroidboot() {
try {
 __main_btnbootandroid.Enabled = false;

 __main_btnautoandroid.Enabled = false;

 __main_imgradioandroid.Enabled = false;

 __main_imgradioandroid.Visible = false;

 __main_imgandroiddisable.Visible = true;

 __main_radiowindowsenable();


 // enableandroidboot looks for this exact text to know it may replace it with "Android found!".
 __main_labelstatus.Text = "Android missing";
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_disableandroidboot");
 return "";
}
}
string __main_btnautowindows_click() {
try {
 __main_radiowindowsenable();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_btnautowindows_click");
 return "";
}
}
/// <summary>
/// Toggles auto boot from the stored value, not from the checkbox image. Turning it off also stops
/// any running countdown, hides the progress bar, clears the status and switches fast boot off,
/// because fast boot may only be on together with auto boot. Turning it on only writes 1 and does
/// not start the timer.
/// </summary>
string __main_functionautoboot() {
try {
string var__local_autoboot = "";


__main_reg.RootKey(2147483649U);

var__local_autoboot = __main_reg.GetInt(var__main_key, "AutoBootEnabled").ToString(b4p.cul);

if (LCompareEqual(var__local_autoboot, "1")) {

  __main_imgcheckauto.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-off.jpg");

  __main_reg.SetDWordValue(var__main_key, "AutoBootEnabled", 0);

  __main_timer1.Enabled = false;

  __main_imageprogress.Visible = false;


  __main_labelstatus.Text = "";

  __main_imgcheckfast.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-off.jpg");

  __main_reg.SetDWordValue(var__main_key, "FastBootEnabled", 0);
}
else { 

  __main_imgcheckauto.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-on.jpg");

  __main_reg.SetDWordValue(var__main_key, "AutoBootEnabled", 1);
}

 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_functionautoboot");
 return "";
}
}
/// <summary>
/// Selects Windows as the auto-boot target: it flips the two radio images and writes
/// AutoBootAndroid=0. The first root is selected again because an earlier call may have left
/// __main_reg on the second root.
/// </summary>
string __main_radiowindowsenable() {
try {
 __main_imgradiowm.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-on.jpg");

 __main_imgradioandroid.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-off.jpg");

__main_reg.RootKey(2147483649U);

__main_reg.SetDWordValue(var__main_key, "AutoBootAndroid", 0);
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_radiowindowsenable");
 return "";
}
}
/// <summary>
/// Reverses disableandroidboot, but leaves the selected auto-boot target and the registry
/// unchanged.
/// </summary>
string __main_enableandroidboot() {
try {
 __main_btnbootandroid.Enabled = true;

 __main_btnautoandroid.Enabled = true;

 __main_imgradioandroid.Enabled = true;

 __main_imgradioandroid.Visible = true;

 __main_imgandroiddisable.Visible = false;

// The status changes only if it still reads "Android missing", so texts such as "Booting Windows"
// are kept.
if (RCompareEqual(__main_labelstatus.Text, "Android missing")) {

  __main_labelstatus.Text = "Android found!";
}

 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_enableandroidboot");
 return "";
}
}
/// <summary>
/// Startup sub. It builds the helper objects and shows the stored AutoBootEnabled, FastBootEnabled
/// and AutoBootAndroid values in the images. It then checks for haret.exe and, if auto boot is on,
/// starts the countdown.
/// </summary>
string __main_app_start() {
try {
string var__local_fastboot = "";

string var__local_autoboot = "";

string var__local_androidboot = "";

 __main_formdualboot.Text = "CyvoVik DualBOOT";

// If a helper was already registered under this name, its entry in htShemotAzamim is removed
// before the new object replaces it, so that table does not keep the old object. The Door and
// Registry helpers below follow the same pattern.
if (htControls["__main_formlib1"] != null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_formlib1"]);
__main_formlib1 = new FormLib.FormLib((System.Windows.Forms.Form)(CEnhancedObject.GetControlStringOrRef("main", "FormDualBOOT")), this);
htControls["__main_formlib1"] = __main_formlib1;
CEnhancedObject.htShemotAzamim[__main_formlib1] = "__main_formlib1";

 // Full screen is used only when cPPC is "true", that is, on Windows CE.
 __main_formlib1.FullScreen(bool.Parse(cPPC.ToLower(b4p.cul)));

 __main_formlib1.ChangeFont((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "LabelStatus")), "HelveticaNeue LT 35 Thin");

 __main_formlib1.ChangeFont((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "LabelVersion")), "HelveticaNeue LT 35 Thin");


 __main_labelversion.Text = var__main_buildversion;

 __main_formdualboot.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\genydualboot-bg.jpg");

 __main_formdualboot.show();

if (htControls["__main_ofrm"] != null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_ofrm"]);
__main_ofrm = new Door.Object(false);
htControls["__main_ofrm"] = __main_ofrm;
CEnhancedObject.htShemotAzamim[__main_ofrm] = "__main_ofrm";

 __main_ofrm.FromControl((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "FormDualBOOT")));

 // The form is made topmost through the Door wrapper; bootandroid and bootwindows clear this
 // again.
 __main_ofrm.SetProperty("TopMost", "true");

if (htControls["__main_reg"] != null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_reg"]);
// __main_reg exists only from this point on, so subs that read or write settings must not run
// before __main_app_start gets here.
__main_reg = new Registry.Registry();
htControls["__main_reg"] = __main_reg;
CEnhancedObject.htShemotAzamim[__main_reg] = "__main_reg";

__main_reg.RootKey(2147483649U);

var__local_autoboot = __main_reg.GetInt(var__main_key, "AutoBootEnabled").ToString(b4p.cul);

var__local_fastboot = __main_reg.GetInt(var__main_key, "FastBootEnabled").ToString(b4p.cul);

var__local_androidboot = __main_reg.GetInt(var__main_key, "AutoBootAndroid").ToString(b4p.cul);

if (LCompareEqual(var__local_fastboot, "1")) {

  __main_imgcheckfast.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-on.jpg");

  // Fast boot shortens the countdown from 10 to 3 seconds.
  var__main_countdown = "3";
}
else { 

  __main_imgcheckfast.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-off.jpg");
}

if (LCompareEqual(var__local_androidboot, "1")) {

  __main_imgradiowm.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-off.jpg");

  __main_imgradioandroid.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-on.jpg");
}
else { 

  __main_imgradiowm.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-on.jpg");

  __main_imgradioandroid.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-off.jpg");
}


 __main_imgandroiddisable.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\androiddisable.jpg");

 // Launch flag "1": a missing haret.exe still disables the Android controls, but this call never
 // stops the timer or hides the progress bar, both of which are set up afterwards.
 __main_androidexistcheck("1");

if (LCompareEqual(var__local_autoboot, "1")) {

  __main_imgcheckauto.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-on.jpg");

  // The timer was created with a 500 ms interval; the countdown relies on one tick per second.
  __main_timer1.Interval = 1000;

  __main_timer1.Enabled = true;

  // Progress images use two digits: a countdown of 3 loads runcc_progress-03.bmp, and 10 loads
  // runcc_progress-10.bmp.
  if (LCompareEqual(var__main_countdown, "3")) {

   __main_imageprogress.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\runcc_progress-0" + var__main_countdown + ".bmp");
}
else { 

   __main_imageprogress.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\runcc_progress-" + var__main_countdown + ".bmp");
}

  __main_imageprogress.Visible = true;
}
else { 

  __main_imgcheckauto.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-off.jpg");
}
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_app_start");
 return "";
}
}
/// <summary>
/// Decides whether haret.exe exists at the configured location and updates the form to match. The
/// result is left in var__main_androidcheck ("1" found, "0" not) for callers such as
/// btnbootandroid_click. var__main_launch is "1" at startup and "0" otherwise.
/// </summary>
string __main_androidexistcheck(string var__main_launch) {
try {
string var__local_storagedrive = "";

string var__local_storagemode = "";

string var__local_androidchild = "";

string var__local_androidboot = "";

// Reset first so that a result from an earlier call cannot carry over into this one.
var__main_androidcheck = "0";

__main_reg.RootKey(2147483649U);

var__local_storagemode = __main_reg.GetInt(var__main_key, "StorageBootMode").ToString(b4p.cul);

var__local_androidchild = __main_reg.GetInt(var__main_key, "AndroidBootFolder").ToString(b4p.cul);

__main_reg.RootKey(2147483650U);

if (LCompareEqual(var__local_storagemode, "1")) {

   var__local_storagedrive = __main_reg.GetString(var__main_keysdmemory, "Folder");
}
else { 

   var__local_storagedrive = __main_reg.GetString(var__main_keynand, "Folder");
}

if (LCompareEqual(var__local_androidchild, "1")) {

// CPath.Combine returns its second argument unchanged when that argument is rooted, as a leading
// backslash is on Windows CE. So the check looks at the same device-root path that bootandroid
// runs, not at a path under b4pdir.
if (System.IO.File.Exists(CPath.Combine(b4pdir, "\\" + var__local_storagedrive + "\\Android\\haret.exe"))) {
var__main_androidcheck = "1";
}
}
else { 

if (System.IO.File.Exists(CPath.Combine(b4pdir, "\\" + var__local_storagedrive + "\\haret.exe"))) {
var__main_androidcheck = "1";
}
}

// Found: the controls are re-enabled, but the selected target is left as stored.
if (LCompareEqual(var__main_androidcheck, "1")) {

  __main_enableandroidboot();
}
else { 

if (LCompareEqual(var__main_androidcheck, "1")==false) {

  // The stored default is read before the disable routine selects Windows and writes 0.
  __main_reg.RootKey(2147483649U);

  var__local_androidboot = __main_reg.GetInt(var__main_key, "AutoBootAndroid").ToString(b4p.cul);

  __main_disableandroidboot();


// A running countdown is cancelled only when Android had been the auto-boot target, and only
// outside startup. With Windows selected, the countdown continues and will boot Windows.
if (LCompareEqual(var__local_androidboot, "1")) {

   __main_reg.SetDWordValue(var__main_key, "AutoBootAndroid", 0);

if (LCompareEqual(var__main_launch, "1")==false) {

    __main_timer1.Enabled = false;

    __main_imageprogress.Visible = false;
}

}

}
}
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_androidexistcheck");
 return "";
}
}
/// <summary>
/// Toggles fast boot. Turning it off stops the countdown, hides the progress bar and clears the
/// status. Turning it on succeeds only when AutoBootEnabled is 1; otherwise FastBootEnabled is
/// written as 0 again and the checkbox stays off. The 3-second countdown takes effect only at the
/// next start, because var__main_countdown is set in __main_app_start.
/// </summary>
string __main_functionfastboot() {
try {
string var__local_fastboot = "";

string var__local_autoboot = "";


__main_reg.RootKey(2147483649U);

var__local_autoboot = __main_reg.GetInt(var__main_key, "AutoBootEnabled").ToString(b4p.cul);

var__local_fastboot = __main_reg.GetInt(var__main_key, "FastBootEnabled").ToString(b4p.cul);

if (LCompareEqual(var__local_fastboot, "1")) {

  __main_imgcheckfast.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-off.jpg");

  __main_reg.SetDWordValue(var__main_key, "FastBootEnabled", 0);

  __main_timer1.Enabled = false;

  __main_imageprogress.Visible = false;


  __main_labelstatus.Text = "";
}
else { 

if (LCompareEqual(var__local_autoboot, "1")) {

  __main_imgcheckfast.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-on.jpg");

  __main_reg.SetDWordValue(var__main_key, "FastBootEnabled", 1);
}
else { 

  __main_imgcheckfast.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\checkbtn-off.jpg");

  __main_reg.SetDWordValue(var__main_key, "FastBootEnabled", 0);
}
}

 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_functionfastboot");
 return "";
}
}
/// <summary>
/// imgcheckfast lies inside btnfastboot, and both run functionfastboot.
/// </summary>
string __main_imgcheckfast_click() {
try {
 __main_functionfastboot();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_imgcheckfast_click");
 return "";
}
}
/// <summary>
/// Runs once per second during an auto-boot countdown. It decrements the countdown and re-checks
/// for haret.exe, and at zero it boots the selected system and closes.
/// </summary>
string __main_timer1_tick() {
try {
string var__local_androidboot = "";

// An empty countdown counts as 0; otherwise it is parsed with the en-US culture, so "10" becomes
// "9" and "3" becomes "2".
var__main_countdown = ((var__main_countdown==""?0:Double.Parse(var__main_countdown, b4p.cul))-1).ToString(b4p.cul);

 // Launch flag "0" lets the check stop this countdown if Android is the target and haret.exe has
 // vanished, but the rest of this tick still runs. A failed check also leaves AutoBootAndroid at
 // 0, so a final tick then boots Windows.
 __main_androidexistcheck("0");

if (LCompareEqual(var__main_countdown, "0")) {

  __main_reg.RootKey(2147483649U);

  var__local_androidboot = __main_reg.GetInt(var__main_key, "AutoBootAndroid").ToString(b4p.cul);

  // At zero the image is runcc_progress-00.bmp; the same "-0" prefix gives -09 down to -01 in the
  // branch below.
  __main_imageprogress.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\runcc_progress-0" + var__main_countdown + ".bmp");

if (LCompareEqual(var__local_androidboot, "1")) {

   __main_bootandroid();
}
else { 

   __main_bootwindows();
}

// When mainForm is null, CloseProgram does the teardown instead.
if (mainForm != null) {mainForm.Close();
}
 else
 {
   CloseProgram();
}
}
else { 

   __main_imageprogress.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\runcc_progress-0" + var__main_countdown + ".bmp");
}

 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_timer1_tick");
 return "";
}
}
/// <summary>
/// Boots Android only after a fresh check. If haret.exe is missing, the check has already disabled
/// the Android controls and the form stays open.
/// </summary>
string __main_btnbootandroid_click() {
try {

 __main_imageprogress.Visible = false;

 __main_androidexistcheck("0");

if (LCompareEqual(var__main_androidcheck, "1")) {

  __main_bootandroid();

if (mainForm != null) {mainForm.Close();
}
 else
 {
   CloseProgram();
}
}

 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_btnbootandroid_click");
 return "";
}
}
string __main_btnautoandroid_click() {
try {
 __main_radioandroidenable();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_btnautoandroid_click");
 return "";
}
}
/// <summary>
/// imgradiowm lies inside btnautowindows, and both select Windows as the auto-boot target.
/// </summary>
string __main_imgradiowm_click() {
try {
 __main_radiowindowsenable();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_imgradiowm_click");
 return "";
}
}
/// <summary>
/// Windows needs nothing launched: bootwindows only drops TopMost, stops the countdown and sets the
/// status, and then the program closes.
/// </summary>
string __main_btnbootwindows_click() {
try {

 __main_imageprogress.Visible = false;

 __main_bootwindows();

if (mainForm != null) {mainForm.Close();
}
 else
 {
   CloseProgram();
}
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_btnbootwindows_click");
 return "";
}
}
string __main_bootwindows() {
try {
 __main_ofrm.SetProperty("TopMost", "false");

 __main_timer1.Enabled = false;

 __main_labelstatus.Text = "Booting Windows";
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_bootwindows");
 return "";
}
}
/// <summary>
/// Tapping the disabled-Android image re-runs the check, so the Android controls return once
/// haret.exe is present.
/// </summary>
string __main_imgandroiddisable_click() {
try {
 __main_androidexistcheck("0");


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_imgandroiddisable_click");
 return "";
}
}
string __main_imgcheckauto_click() {
try {
 __main_functionautoboot();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_imgcheckauto_click");
 return "";
}
}
string __main_btnfastboot_click() {
try {
 __main_functionfastboot();


 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_btnfastboot_click");
 return "";
}
}
/// <summary>
/// Selects Android as the auto-boot target and, like radiowindowsenable, re-selects the first root
/// before writing AutoBootAndroid=1. Nothing here checks that haret.exe exists; androidexistcheck
/// resets the value to 0 when it is missing.
/// </summary>
string __main_radioandroidenable() {
try {
 __main_imgradiowm.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-off.jpg");

 __main_imgradioandroid.MyBitmap = Other.GetBitmapFromString(b4pdir + "\\radiobtn-on.jpg");

__main_reg.RootKey(2147483649U);

__main_reg.SetDWordValue(var__main_key, "AutoBootAndroid", 1);
 return "";
} catch (Exception _ex) {
 ShowError(_ex, "__main_radioandroidenable");
 return "";
}
}
 /// <summary>
 /// Registers every sub by name, then creates the form and its controls at fixed pixel positions.
 /// Each control is added to the form and to htControls under the same name as its field. This must
 /// run once, and before any sub that touches a control.
 /// </summary>
 void initialize() {
htSubs.Add("__main_radioandroidenable", new del0(__main_radioandroidenable));
htSubs.Add("__main_btnfastboot_click", new del0(__main_btnfastboot_click));
htSubs.Add("__main_imgcheckauto_click", new del0(__main_imgcheckauto_click));
htSubs.Add("__main_imgandroiddisable_click", new del0(__main_imgandroiddisable_click));
htSubs.Add("__main_bootwindows", new del0(__main_bootwindows));
htSubs.Add("__main_btnbootwindows_click", new del0(__main_btnbootwindows_click));
htSubs.Add("__main_imgradiowm_click", new del0(__main_imgradiowm_click));
htSubs.Add("__main_btnautoandroid_click", new del0(__main_btnautoandroid_click));
htSubs.Add("__main_btnbootandroid_click", new del0(__main_btnbootandroid_click));
htSubs.Add("__main_timer1_tick", new del0(__main_timer1_tick));
htSubs.Add("__main_imgcheckfast_click", new del0(__main_imgcheckfast_click));
htSubs.Add("__main_functionfastboot", new del0(__main_functionfastboot));
htSubs.Add("__main_androidexistcheck", new del1(__main_androidexistcheck));
htSubs.Add("__main_app_start", new del0(__main_app_start));
htSubs.Add("__main_enableandroidboot", new del0(__main_enableandroidboot));
htSubs.Add("__main_radiowindowsenable", new del0(__main_radiowindowsenable));
htSubs.Add("__main_functionautoboot", new del0(__main_functionautoboot));
htSubs.Add("__main_btnautowindows_click", new del0(__main_btnautowindows_click));
htSubs.Add("__main_disableandroidboot", new del0(__main_disableandroidboot));
htSubs.Add("__main_bootandroid", new del0(__main_bootandroid));
htSubs.Add("__main_imgradioandroid_click", new del0(__main_imgradioandroid_click));
htSubs.Add("__main_btnautoboot_click", new del0(__main_btnautoboot_click));
__main_formdualboot = new Dbasic.EnhancedControls.CEnhancedForm(this);
__main_formdualboot.name = "__main_formdualboot";
__main_formdualboot.Text = "";
__main_formdualboot.BackColor = Color.FromArgb(-2302756);
// Paints the form's drawing surface with its back colour before any bitmap is set.
__main_formdualboot.graphics.FillRectangle(new System.Drawing.SolidBrush(__main_formdualboot.BackColor), 0, 0, __main_formdualboot.Width, __main_formdualboot.Height);
__main_formdualboot.AddEvents();
htControls.Add("__main_formdualboot", __main_formdualboot);
__main_labelversion = new Dbasic.EnhancedControls.CEnhancedLabel(this);
__main_labelversion.name = "__main_labelversion";
__main_labelversion.Left = 416;
__main_labelversion.Top = 620;
__main_labelversion.Width = 64;
__main_labelversion.Height = 30;
__main_labelversion.Text = "";
__main_labelversion.BackColor = Color.FromArgb(-2302756);
__main_labelversion.ForeColor = Color.FromArgb(-16777216);
__main_labelversion.Enabled = true;
__main_labelversion.Visible = true;
__main_labelversion.Transparent = true;
__main_labelversion.Font = new System.Drawing.Font(__main_labelversion.Font.Name, 8, __main_labelversion.Font.Style);
__main_formdualboot.Controls.Add(__main_labelversion);
htControls.Add("__main_labelversion", __main_labelversion);
__main_imgandroiddisable = new Dbasic.EnhancedControls.CEnhancedImage(this);
__main_imgandroiddisable.name = "__main_imgandroiddisable";
__main_imgandroiddisable.Left = 240;
__main_imgandroiddisable.Top = 127;
__main_imgandroiddisable.Width = 240;
__main_imgandroiddisable.Height = 280;
__main_imgandroiddisable.BackColor = Color.FromArgb(-657956);
__main_imgandroiddisable.Enabled = true;
// Hidden until disableandroidboot shows it; it covers the Android side of the form, including the
// Android boot button.
__main_imgandroiddisable.Visible = false;
__main_imgandroiddisable.MyImageMode = "cCenterImage";
__main_imgandroiddisable.AddEvents();
__main_formdualboot.Controls.Add(__main_imgandroiddisable);
htControls.Add("__main_imgandroiddisable", __main_imgandroiddisable);
__main_imgcheckfast = new Dbasic.EnhancedControls.CEnhancedImage(this);
__main_imgcheckfast.name = "__main_imgcheckfast";
__main_imgcheckfast.Left = 110;
__main_imgcheckfast.Top = 512;
__main_imgcheckfast.Width = 42;
__main_imgcheckfast.Height = 36;
__main_imgcheckfast.BackColor = Color.FromArgb(-657956);
__main_imgcheckfast.Enabled = true;
__main_imgcheckfast.Visible = true;
__main_imgcheckfast.MyImageMode = "cCenterImage";
__main_imgcheckfast.AddEvents();
__main_formdualboot.Controls.Add(__main_imgcheckfast);
htControls.Add("__main_imgcheckfast", __main_imgcheckfast);
__main_imgcheckauto = new Dbasic.EnhancedControls.CEnhancedImage(this);
__main_imgcheckauto.name = "__main_imgcheckauto";
__main_imgcheckauto.Left = 110;
__main_imgcheckauto.Top = 444;
__main_imgcheckauto.Width = 42;
__main_imgcheckauto.Height = 36;
__main_imgcheckauto.BackColor = Color.FromArgb(-657956);
__main_imgcheckauto.Enabled = true;
__main_imgcheckauto.Visible = true;
__main_imgcheckauto.MyImageMode = "cCenterImage";
__main_imgcheckauto.AddEvents();
__main_formdualboot.Controls.Add(__main_imgcheckauto);
htControls.Add("__main_imgcheckauto", __main_imgcheckauto);
__main_imgradiowm = new Dbasic.EnhancedControls.CEnhancedImage(this);
__main_imgradiowm.name = "__main_imgradiowm";
__main_imgradiowm.Left = 100;
__main_imgradiowm.Top = 336;
__main_imgradiowm.Width = 32;
__main_imgradiowm.Height = 32;
__main_imgradiowm.BackColor = Color.FromArgb(-657956);
__main_imgradiowm.Enabled = true;
__main_imgradiowm.Visible = true;
__main_imgradiowm.MyImageMode = "cCenterImage";
__main_imgradiowm.AddEvents();
__main_formdualboot.Controls.Add(__main_imgradiowm);
htControls.Add("__main_imgradiowm", __main_imgradiowm);
__main_imgradioandroid = new Dbasic.EnhancedControls.CEnhancedImage(this);
__main_imgradioandroid.name = "__main_imgradioandroid";
__main_imgradioandroid.Left = 343;
__main_imgradioandroid.Top = 336;
__main_imgradioandroid.Width = 32;
__main_imgradioandroid.Height = 32;
__main_imgradioandroid.BackColor = Color.FromArgb(-657956);
__main_imgradioandroid.Enabled = true;
__main_imgradioandroid.Visible = true;
__main_imgradioandroid.MyImageMode = "cCenterImage";
__main_imgradioandroid.AddEvents();
__main_formdualboot.Controls.Add(__main_imgradioandroid);
htControls.Add("__main_imgradioandroid", __main_imgradioandroid);
__main_btnfastboot = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
__main_btnfastboot.name = "__main_btnfastboot";
__main_btnfastboot.Left = 60;
__main_btnfastboot.Top = 495;
__main_btnfastboot.Width = 360;
__main_btnfastboot.Height = 60;
__main_btnfastboot.Text = "";
__main_btnfastboot.BackColor = Color.FromArgb(-2830136);
__main_btnfastboot.ForeColor = Color.FromArgb(-16777216);
__main_btnfastboot.imageMode = "cCenterImage";
__main_btnfastboot.Transparent = true;
__main_btnfastboot.Enabled = true;
__main_btnfastboot.Visible = true;
__main_btnfastboot.Font = new System.Drawing.Font(__main_btnfastboot.Font.Name, 9, __main_btnfastboot.Font.Style);
__main_btnfastboot.AddEvents();
__main_formdualboot.Controls.Add(__main_btnfastboot);
htControls.Add("__main_btnfastboot", __main_btnfastboot);
__main_btnautoboot = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
__main_btnautoboot.name = "__main_btnautoboot";
__main_btnautoboot.Left = 60;
__main_btnautoboot.Top = 425;
__main_btnautoboot.Width = 360;
__main_btnautoboot.Height = 60;
__main_btnautoboot.Text = "";
__main_btnautoboot.BackColor = Color.FromArgb(-2830136);
__main_btnautoboot.ForeColor = Color.FromArgb(-16777216);
__main_btnautoboot.imageMode = "cCenterImage";
__main_btnautoboot.Transparent = true;
__main_btnautoboot.Enabled = true;
__main_btnautoboot.Visible = true;
__main_btnautoboot.Font = new System.Drawing.Font(__main_btnautoboot.Font.Name, 9, __main_btnautoboot.Font.Style);
__main_btnautoboot.AddEvents();
__main_formdualboot.Controls.Add(__main_btnautoboot);
htControls.Add("__main_btnautoboot", __main_btnautoboot);
__main_btnautoandroid = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
__main_btnautoandroid.name = "__main_btnautoandroid";
__main_btnautoandroid.Left = 245;
__main_btnautoandroid.Top = 330;
__main_btnautoandroid.Width = 230;
__main_btnautoandroid.Height = 80;
__main_btnautoandroid.Text = "";
__main_btnautoandroid.BackColor = Color.FromArgb(-2830136);
__main_btnautoandroid.ForeColor = Color.FromArgb(-16777216);
__main_btnautoandroid.imageMode = "cCenterImage";
__main_btnautoandroid.Transparent = true;
__main_btnautoandroid.Enabled = true;
__main_btnautoandroid.Visible = true;
__main_btnautoandroid.Font = new System.Drawing.Font(__main_btnautoandroid.Font.Name, 9, __main_btnautoandroid.Font.Style);
__main_btnautoandroid.AddEvents();
__main_formdualboot.Controls.Add(__main_btnautoandroid);
htControls.Add("__main_btnautoandroid", __main_btnautoandroid);
__main_imageprogress = new Dbasic.EnhancedControls.CEnhancedImage(this);
__main_imageprogress.name = "__main_imageprogress";
__main_imageprogress.Left = 50;
__main_imageprogress.Top = 565;
__main_imageprogress.Width = 380;
__main_imageprogress.Height = 22;
__main_imageprogress.BackColor = Color.FromArgb(-657956);
__main_imageprogress.Enabled = true;
// The progress bar stays hidden until __main_app_start starts an auto-boot countdown.
__main_imageprogress.Visible = false;
__main_imageprogress.MyImageMode = "cCenterImage";
__main_imageprogress.AddEvents();
__main_formdualboot.Controls.Add(__main_imageprogress);
htControls.Add("__main_imageprogress", __main_imageprogress);
__main_btnbootandroid = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
__main_btnbootandroid.name = "__main_btnbootandroid";
__main_btnbootandroid.Left = 240;
__main_btnbootandroid.Top = 100;
__main_btnbootandroid.Width = 240;
__main_btnbootandroid.Height = 190;
__main_btnbootandroid.Text = "";
__main_btnbootandroid.BackColor = Color.FromArgb(-2830136);
__main_btnbootandroid.ForeColor = Color.FromArgb(-16777216);
__main_btnbootandroid.imageMode = "cCenterImage";
__main_btnbootandroid.Transparent = true;
__main_btnbootandroid.Enabled = true;
__main_btnbootandroid.Visible = true;
__main_btnbootandroid.Font = new System.Drawing.Font(__main_btnbootandroid.Font.Name, 9, __main_btnbootandroid.Font.Style);
__main_btnbootandroid.AddEvents();
__main_formdualboot.Controls.Add(__main_btnbootandroid);
htControls.Add("__main_btnbootandroid", __main_btnbootandroid);
__main_btnbootwindows = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
__main_btnbootwindows.name = "__main_btnbootwindows";
__main_btnbootwindows.Left = 0;
__main_btnbootwindows.Top = 100;
__main_btnbootwindows.Width = 240;
__main_btnbootwindows.Height = 190;
__main_btnbootwindows.Text = "";
__main_btnbootwindows.BackColor = Color.FromArgb(-2830136);
__main_btnbootwindows.ForeColor = Color.FromArgb(-16777216);
__main_btnbootwindows.imageMode = "cCenterImage";
__main_btnbootwindows.Transparent = true;
__main_btnbootwindows.Enabled = true;
__main_btnbootwindows.Visible = true;
__main_btnbootwindows.Font = new System.Drawing.Font(__main_btnbootwindows.Font.Name, 9, __main_btnbootwindows.Font.Style);
__main_btnbootwindows.AddEvents();
__main_formdualboot.Controls.Add(__main_btnbootwindows);
htControls.Add("__main_btnbootwindows", __main_btnbootwindows);
__main_labelstatus = new Dbasic.EnhancedControls.CEnhancedLabel(this);
__main_labelstatus.name = "__main_labelstatus";
__main_labelstatus.Left = 120;
__main_labelstatus.Top = 590;
__main_labelstatus.Width = 240;
__main_labelstatus.Height = 50;
__main_labelstatus.Text = "";
__main_labelstatus.BackColor = Color.FromArgb(-2302756);
__main_labelstatus.ForeColor = Color.FromArgb(-16777216);
__main_labelstatus.Enabled = true;
__main_labelstatus.Visible = true;
__main_labelstatus.Transparent = true;
__main_labelstatus.Font = new System.Drawing.Font(__main_labelstatus.Font.Name, 12, __main_labelstatus.Font.Style);
__main_formdualboot.Controls.Add(__main_labelstatus);
htControls.Add("__main_labelstatus", __main_labelstatus);
// The timer is registered in htControls but not added to the form's controls. It stays off with a
// 500 ms interval until __main_app_start sets 1000 ms and enables it.
__main_timer1 = new Dbasic.EnhancedControls.CEnhancedTimer(this);
__main_timer1.name = "__main_timer1";
__main_timer1.Enabled = false;
__main_timer1.Interval = 500;
__main_timer1.AddEvents();
htControls.Add("__main_timer1", __main_timer1);
__main_btnautowindows = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
__main_btnautowindows.name = "__main_btnautowindows";
__main_btnautowindows.Left = 5;
__main_btnautowindows.Top = 330;
__main_btnautowindows.Width = 230;
__main_btnautowindows.Height = 80;
__main_btnautowindows.Text = "";
__main_btnautowindows.BackColor = Color.FromArgb(-2830136);
__main_btnautowindows.ForeColor = Color.FromArgb(-16777216);
__main_btnautowindows.imageMode = "cCenterImage";
__main_btnautowindows.Transparent = true;
__main_btnautowindows.Enabled = true;
__main_btnautowindows.Visible = true;
__main_btnautowindows.Font = new System.Drawing.Font(__main_btnautowindows.Font.Name, 9, __main_btnautowindows.Font.Style);
__main_btnautowindows.AddEvents();
__main_formdualboot.Controls.Add(__main_btnautowindows);
htControls.Add("__main_btnautowindows", __main_btnautowindows);
 }
}
}
