/*
 * xUnit tests that run the Dbasic program against a registry key and temp folders that each test
 * sets up. The constructor gives every test the same storage folders and settings, and Dispose
 * removes both. Run drives the live program by timers and hands each step the b4p object. The
 * helpers look up controls in htControls and raise protected click and tick handlers by
 * reflection. They identify an image by the colour of one pixel. xUnit runs the tests of one class
 * one after another, which is what lets them share the single registry key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Microsoft.Win32;
using Xunit;

// Each test makes its own registry and storage folders, then starts the program as Main does and
// acts on the live form from its message loop.
public class DbasicTests : IDisposable
{
    /// <summary>
    /// The full path with its root name, as Registry.SetValue and GetValue require.
    /// </summary>
    const string Key = "HKEY_CURRENT_USER\\Software\\CyvoVik\\DualBOOT";
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a fresh random folder.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly string card, nand;

    public DbasicTests()
    {
        // The card folder is not created here. Tests that want Android present create it through
        // Loader; without it the program reports Android missing.
        card = Path.Combine(root, "card");
        nand = Path.Combine(root, "nand");
        Directory.CreateDirectory(nand);
        // The leading slash is stripped, so /tmp/x/card is stored as tmp/x/card, the same form the
        // device stub writes.
        Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\SDMemory", "Folder", card.TrimStart('/'));
        Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\moviNAND", "Folder", nand.TrimStart('/'));
        // With all three flags at 0 and both storage values at 1, the program looks for the loader
        // in card/Android (see the first InlineData of StorageSettingsChooseTheLoadersPath).
        Settings(0, 0, 0);
        Set("StorageBootMode", 1);
        Set("AndroidBootFolder", 1);
    }

    public void Dispose()
    {
        // The `false` argument keeps a missing tree from throwing. The machine-wide folder values
        // stay behind, but the next constructor overwrites them.
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\CyvoVik", false);
        Directory.Delete(root, true);
    }

    static void Set(string name, int value)
    {
        Microsoft.Win32.Registry.SetValue(Key, name, value, RegistryValueKind.DWord);
    }

    static int Get(string name)
    {
        // A value the program deleted comes back null, and the cast to int then fails.
        return (int)Microsoft.Win32.Registry.GetValue(Key, name, null);
    }

    static void Settings(int autoBoot, int fastBoot, int androidBoot)
    {
        Set("AutoBootEnabled", autoBoot);
        Set("FastBootEnabled", fastBoot);
        Set("AutoBootAndroid", androidBoot);
    }

    // A loader that records its start in haret.exe.log beside it.
    static string Loader(string folder)
    {
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, "haret.exe");
        // A shell script; $0 is its own path, so it writes path + ".log", the file Started looks
        // for.
        File.WriteAllText(path, "#!/bin/sh\necho started > \"$0.log\"\n");
        // Marked executable so that the program can start it as a process.
        Process.Start("chmod", "+x " + path).WaitForExit();
        return path;
    }

    static bool Started(string loader)
    {
        // The loader runs in a separate process, so this polls up to 50 times at 100 ms, five
        // seconds in all.
        for (int i = 0; i < 50 && !File.Exists(loader + ".log"); i++)
            Thread.Sleep(100);
        return File.Exists(loader + ".log");
    }

    // Starts the program and runs each step from its message loop, one per tick of a timer of the
    // test's own (a tick does not re-enter while a step waits on a modal box); the main form is
    // closed once the steps are done. Returns the program.
    static b4p Run(params Action<b4p>[] steps)
    {
        // The program object is taken from the private b4p field of the first open form, the first
        // time a tick sees one.
        b4p program = null;
        Exception error = null;
        int next = 0;
        System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer();
        driver.Interval = 50;
        driver.Tick += delegate
        {
            // Nothing happens until the b4p constructor has shown its form.
            if (Application.OpenForms.Count == 0) return;
            Form main = Application.OpenForms[0];
            if (program == null)
                program = (b4p)typeof(CEnhancedForm).GetField("b4p", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            // Closing the main form makes the program close itself, which ends the message loop
            // and returns from the constructor below. This happens after the last step or after
            // the first error.
            if (next == steps.Length || error != null)
            {
                main.Close();
                return;
            }
            // next advances before the step runs, so a failing step is never retried, and only the
            // first error is kept.
            try { steps[next++](program); }
            catch (Exception e) { if (error == null) error = e; }
        };
        // An error box that no step expects fails the test instead of holding it.
        System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();
        watchdog.Interval = 1000;
        watchdog.Tick += delegate
        {
            // Any second open form is a box over the main form. Setting its DialogResult closes a
            // modal box.
            if (Application.OpenForms.Count < 2) return;
            if (error == null) error = new Exception("An error box was shown");
            Application.OpenForms[Application.OpenForms.Count - 1].DialogResult = DialogResult.No;
        };
        driver.Start();
        watchdog.Start();
        // The constructor runs the shown form's loop and returns only when the main form has
        // closed.
        new b4p(new string[0]);
        driver.Dispose();
        watchdog.Dispose();
        // Rethrows on the test thread and keeps the original stack trace.
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        return program;
    }

    static T Control<T>(b4p program, string name)
    {
        // Keys take the form "__main_" plus the lower-case control name, so callers pass
        // lower-case names.
        return (T)program.htControls["__main_" + name];
    }

    static void Click(b4p program, string name)
    {
        // OnClick is protected. Calling it raises Click just as a real click does, which runs the
        // sub that AddRunTimeEvent hooked to it.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(program.htControls["__main_" + name], new object[] { EventArgs.Empty });
    }

    static void Tick(b4p program)
    {
        // OnTick raises Tick whether or not the timer is enabled, so a step can advance the
        // countdown at once instead of waiting 1000 ms.
        typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(program.htControls["__main_timer1"], new object[] { EventArgs.Empty });
    }

    static Color Pixel(Image image)
    {
        // Each placeholder image is one colour throughout, so the pixel at (1, 1) identifies it.
        return ((Bitmap)image).GetPixel(1, 1);
    }

    // Whether the image control shows the named art: the "on" and "off" placeholders differ in colour.
    static bool Shows(b4p program, string name, string art)
    {
        // The art files are read from the program's own folder, b4pdir.
        using (Bitmap expected = new Bitmap(Path.Combine(program.b4pdir, art)))
            return Pixel(Control<CEnhancedImage>(program, name).Image) == expected.GetPixel(1, 1);
    }

    // The number of the progress image shown: runcc_progress-NN has a red of NN * 20.
    static int Progress(b4p program)
    {
        // For example, a red of 60 gives 3.
        return Pixel(Control<CEnhancedImage>(program, "imageprogress").Image).R / 20;
    }

    static string Status(b4p program)
    {
        return Control<Label>(program, "labelstatus").Text;
    }

    static bool AndroidEnabled(b4p program)
    {
        // The two Android buttons, the Android radio and the disabled image must all agree; any
        // mismatch fails the calling test here.
        bool enabled = Control<Control>(program, "btnbootandroid").Enabled;
        Assert.Equal(enabled, Control<Control>(program, "btnautoandroid").Enabled);
        Assert.Equal(enabled, Control<Control>(program, "imgradioandroid").Visible);
        Assert.Equal(!enabled, Control<Control>(program, "imgandroiddisable").Visible);
        return enabled;
    }

    [Fact]
    public void StartShowsTheSettingsAndArmsTheCountdown()
    {
        // With auto and fast boot both on and the loader present, the countdown starts at 3 with a
        // 1000 ms tick.
        Settings(1, 1, 1);
        Loader(Path.Combine(card, "Android"));
        Run(delegate(b4p p)
        {
            Assert.Equal("false", b4p.cPPC);
            Assert.Equal("CyvoVik DualBOOT", p.mainForm.Text);
            Assert.True(p.mainForm.TopMost);
            Assert.Equal("v1.0.5.0", Control<Label>(p, "labelversion").Text);
            Assert.True(Shows(p, "imgcheckauto", "checkbtn-on.jpg"));
            Assert.True(Shows(p, "imgcheckfast", "checkbtn-on.jpg"));
            Assert.True(Shows(p, "imgradioandroid", "radiobtn-on.jpg"));
            Assert.True(Shows(p, "imgradiowm", "radiobtn-off.jpg"));
            Assert.True(AndroidEnabled(p));
            Assert.Equal("", Status(p));
            CEnhancedTimer timer = Control<CEnhancedTimer>(p, "timer1");
            Assert.True(timer.Enabled);
            Assert.Equal(1000, timer.Interval);
            Assert.True(Control<Control>(p, "imageprogress").Visible);
            Assert.Equal(3, Progress(p));
        });
    }

    [Fact]
    public void StartWithoutTheLoaderDisablesAndroid()
    {
        // Android is chosen but the loader is absent, so the program writes 0 back and selects the
        // Windows radio.
        Settings(0, 0, 1);
        Run(delegate(b4p p)
        {
            Assert.False(AndroidEnabled(p));
            Assert.Equal("Android missing", Status(p));
            Assert.True(Shows(p, "imgcheckauto", "checkbtn-off.jpg"));
            Assert.True(Shows(p, "imgcheckfast", "checkbtn-off.jpg"));
            Assert.True(Shows(p, "imgradiowm", "radiobtn-on.jpg"));
            Assert.Equal(0, Get("AutoBootAndroid"));
            Assert.False(Control<CEnhancedTimer>(p, "timer1").Enabled);
            Assert.False(Control<Control>(p, "imageprogress").Visible);
        });
    }

    [Fact]
    public void AutoBootTurnsOffAndOn()
    {
        // Turning auto boot off also clears fast boot and the status line, and stops the
        // countdown. The check image toggles it too.
        Settings(1, 1, 0);
        Run(delegate(b4p p)
        {
            Assert.Equal("Android missing", Status(p));
            Click(p, "btnautoboot");
            Assert.Equal(0, Get("AutoBootEnabled"));
            Assert.Equal(0, Get("FastBootEnabled"));
            Assert.True(Shows(p, "imgcheckauto", "checkbtn-off.jpg"));
            Assert.True(Shows(p, "imgcheckfast", "checkbtn-off.jpg"));
            Assert.False(Control<CEnhancedTimer>(p, "timer1").Enabled);
            Assert.False(Control<Control>(p, "imageprogress").Visible);
            Assert.Equal("", Status(p));
            Click(p, "imgcheckauto");
            Assert.Equal(1, Get("AutoBootEnabled"));
            Assert.True(Shows(p, "imgcheckauto", "checkbtn-on.jpg"));
        });
    }

    [Fact]
    public void FastBootTurnsOnOnlyWithAutoBoot()
    {
        // After these toggles the countdown is off. With auto boot turned off, a click on fast
        // boot leaves it at 0.
        Settings(1, 0, 0);
        Run(delegate(b4p p)
        {
            Click(p, "btnfastboot");
            Assert.Equal(1, Get("FastBootEnabled"));
            Assert.True(Shows(p, "imgcheckfast", "checkbtn-on.jpg"));
            Click(p, "imgcheckfast");
            Assert.Equal(0, Get("FastBootEnabled"));
            Assert.True(Shows(p, "imgcheckfast", "checkbtn-off.jpg"));
            Assert.False(Control<CEnhancedTimer>(p, "timer1").Enabled);
            Assert.False(Control<Control>(p, "imageprogress").Visible);
            Click(p, "btnautoboot");
            Click(p, "btnfastboot");
            Assert.Equal(0, Get("FastBootEnabled"));
            Assert.True(Shows(p, "imgcheckfast", "checkbtn-off.jpg"));
        });
    }

    [Fact]
    public void DefaultSystemSwapsTheRadios()
    {
        // Pass 0 clicks the Android and Windows buttons; pass 1 clicks their radio images. Both
        // set the same registry value.
        Loader(Path.Combine(card, "Android"));
        Run(delegate(b4p p)
        {
            string[] android = { "btnautoandroid", "imgradioandroid" }, windows = { "btnautowindows", "imgradiowm" };
            for (int i = 0; i < 2; i++)
            {
                Click(p, android[i]);
                Assert.Equal(1, Get("AutoBootAndroid"));
                Assert.True(Shows(p, "imgradioandroid", "radiobtn-on.jpg"));
                Assert.True(Shows(p, "imgradiowm", "radiobtn-off.jpg"));
                Click(p, windows[i]);
                Assert.Equal(0, Get("AutoBootAndroid"));
                Assert.True(Shows(p, "imgradioandroid", "radiobtn-off.jpg"));
                Assert.True(Shows(p, "imgradiowm", "radiobtn-on.jpg"));
            }
        });
    }

    [Fact]
    public void BootWindowsCloses()
    {
        // The status label is captured, because the form is disposed by the time Run returns.
        Settings(1, 0, 0);
        string loader = Loader(Path.Combine(card, "Android"));
        Label status = null;
        b4p program = Run(delegate(b4p p) { status = Control<Label>(p, "labelstatus"); Click(p, "btnbootwindows"); });
        Assert.Equal("Booting Windows", status.Text);
        Assert.False(program.mainForm.TopMost);
        Assert.True(program.mainForm.IsDisposed);
        Assert.False(File.Exists(loader + ".log"));
    }

    [Fact]
    public void BootAndroidStartsTheLoaderAndCloses()
    {
        string loader = Loader(Path.Combine(card, "Android"));
        Label status = null;
        b4p program = Run(delegate(b4p p) { status = Control<Label>(p, "labelstatus"); Click(p, "btnbootandroid"); });
        Assert.True(Started(loader));
        Assert.Equal("Booting Android", status.Text);
        Assert.False(program.mainForm.TopMost);
        Assert.True(program.mainForm.IsDisposed);
    }

    [Fact]
    public void BootAndroidWithTheLoaderGoneStartsNothing()
    {
        // The loader is deleted after start-up, so the click finds it gone at boot time.
        string loader = Loader(Path.Combine(card, "Android"));
        Run(delegate(b4p p)
        {
            File.Delete(loader);
            Click(p, "btnbootandroid");
            Assert.Equal("Android missing", Status(p));
            Assert.False(AndroidEnabled(p));
            Assert.False(p.mainForm.IsDisposed);
        });
        Assert.False(File.Exists(loader + ".log"));
    }

    [Fact]
    public void CountdownBootsTheDefaultSystem()
    {
        // The countdown starts at 3: the first two ticks show 2 and 1, and the third boots the
        // default system, Android.
        Settings(1, 1, 1);
        string loader = Loader(Path.Combine(card, "Android"));
        Label status = null;
        b4p program = Run(
            delegate(b4p p) { status = Control<Label>(p, "labelstatus"); Tick(p); Assert.Equal(2, Progress(p)); },
            delegate(b4p p) { Tick(p); Assert.Equal(1, Progress(p)); Assert.False(File.Exists(loader + ".log")); },
            delegate(b4p p) { Tick(p); });
        Assert.True(Started(loader));
        Assert.Equal("Booting Android", status.Text);
        Assert.True(program.mainForm.IsDisposed);
    }

    [Fact]
    public void CountdownStopsWhenTheLoaderGoes()
    {
        // The loader is gone before the first tick. The program resets the default to Windows,
        // stops the countdown and, with quitFlag still false, keeps running.
        Settings(1, 1, 1);
        string loader = Loader(Path.Combine(card, "Android"));
        Run(delegate(b4p p)
        {
            File.Delete(loader);
            Tick(p);
            Assert.Equal("Android missing", Status(p));
            Assert.False(AndroidEnabled(p));
            Assert.Equal(0, Get("AutoBootAndroid"));
            Assert.False(Control<CEnhancedTimer>(p, "timer1").Enabled);
            Assert.False(Control<Control>(p, "imageprogress").Visible);
            Assert.False(p.quitFlag);
        });
    }

    [Fact]
    public void ProgressImagesCountDownFromTen()
    {
        // With fast boot off, the countdown starts at 10. Nine ticks show 9 to 1. The tenth sets
        // quitFlag and closes the form, so FormClosing records the last image, 0.
        Settings(1, 0, 0);
        List<int> shown = new List<int>();
        Label status = null;
        Run(delegate(b4p p)
        {
            status = Control<Label>(p, "labelstatus");
            CEnhancedImage progress = Control<CEnhancedImage>(p, "imageprogress");
            p.mainForm.FormClosing += delegate { shown.Add(Pixel(progress.Image).R / 20); };
            shown.Add(Progress(p));
            for (int i = 0; i < 10; i++)
            {
                Tick(p);
                if (!p.quitFlag) shown.Add(Progress(p));
            }
        });
        Assert.Equal(new int[] { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 }, shown);
        Assert.Equal("Booting Windows", status.Text);
    }

    [Fact]
    public void ClickingTheDisabledImageFindsTheLoaderAgain()
    {
        // No loader at first. A click on the disabled image searches again, and after Loader
        // creates one it enables Android.
        Run(delegate(b4p p)
        {
            Assert.False(AndroidEnabled(p));
            Click(p, "imgandroiddisable");
            Assert.False(AndroidEnabled(p));
            Loader(Path.Combine(card, "Android"));
            Click(p, "imgandroiddisable");
            Assert.True(AndroidEnabled(p));
            Assert.Equal("Android found!", Status(p));
        });
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ErrorBoxPausesTheTimersAndYesGoesOn(bool yes)
    {
        // Deleting AutoBootEnabled makes the click read a missing value, so the Registry stub
        // throws and the program shows its error box. The answer timer waits for a form other than
        // the main one and records whether timer1 was stopped behind it. Yes restarts the timer;
        // No sets quitFlag. After Run, both cases have shut down: the controls are disposed and
        // htControls is empty.
        Settings(1, 0, 0);
        CEnhancedTimer timer = null;
        Control button = null;
        bool pausedBehindTheBox = false;
        b4p program = Run(delegate(b4p p)
        {
            timer = Control<CEnhancedTimer>(p, "timer1");
            button = Control<Control>(p, "btnautoboot");
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 50;
            answer.Tick += delegate
            {
                Form box = Application.OpenForms[Application.OpenForms.Count - 1];
                if (box == p.mainForm) return;
                answer.Stop();
                pausedBehindTheBox = !timer.Enabled;
                box.DialogResult = yes ? DialogResult.Yes : DialogResult.No;
            };
            answer.Start();
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\CyvoVik\\DualBOOT", true).DeleteValue("AutoBootEnabled");
            Click(p, "btnautoboot");
            answer.Dispose();
            Assert.True(pausedBehindTheBox);
            Assert.Equal(yes, timer.Enabled);
            Assert.Equal(!yes, p.quitFlag);
        });
        Assert.True(program.quitFlag);
        Assert.False(timer.Enabled);
        Assert.True(button.IsDisposed);
        Assert.Empty(program.htControls);
    }

    [Fact]
    public void NoOnAnErrorBoxAtStartQuits()
    {
        // The value is missing before start-up, so the constructor's first read shows a box. Run
        // is not used here, because the test counts boxes itself.
        Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\CyvoVik\\DualBOOT", true).DeleteValue("FastBootEnabled");
        int boxes = 0;
        // Answers No to every box; the main form is left alone.
        System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
        answer.Interval = 50;
        answer.Tick += delegate
        {
            if (Application.OpenForms.Count == 0) return;
            Form box = Application.OpenForms[Application.OpenForms.Count - 1];
            // A box that already has an answer is skipped, so each box is counted once.
            if (box is CEnhancedForm || box.DialogResult != DialogResult.None) return;
            boxes++;
            box.DialogResult = DialogResult.No;
        };
        answer.Start();
        b4p program = new b4p(new string[0]);
        answer.Dispose();
        Assert.True(program.quitFlag);
        Assert.Empty(program.htControls);
        Assert.Equal(1, boxes);
    }

    [Theory]
    [InlineData(1, 1, "card", "Android")]
    [InlineData(1, 0, "card", "")]
    [InlineData(0, 1, "nand", "Android")]
    [InlineData(2, 2, "nand", "")]
    public void StorageSettingsChooseTheLoadersPath(int storageMode, int androidFolder, string storage, string folder)
    {
        // StorageBootMode 1 selects the card and any other value the nand. AndroidBootFolder 1
        // adds the Android folder, and any other value leaves the storage root, because
        // Path.Combine(x, "") returns x.
        Set("StorageBootMode", storageMode);
        Set("AndroidBootFolder", androidFolder);
        string loader = Loader(Path.Combine(Path.Combine(root, storage), folder));
        Run(delegate(b4p p)
        {
            Assert.True(AndroidEnabled(p));
            Click(p, "btnbootandroid");
        });
        Assert.True(Started(loader));
    }

    [Fact]
    public void EmptyEqualsZero()
    {
        // No constructor runs, so there is no form and no registry access; the comparisons need
        // none of that state.
        b4p program = (b4p)FormatterServices.GetUninitializedObject(typeof(b4p));
        // CompareEqual treats "" as 0 on either side. LCompareEqual does so only for its left
        // argument, and RCompareEqual only for its right.
        Assert.True(program.CompareEqual("", "0"));
        Assert.True(program.CompareEqual("0", ""));
        Assert.True(program.CompareEqual("1", "1"));
        Assert.False(program.CompareEqual("1", ""));
        Assert.True(program.LCompareEqual("", "0"));
        Assert.False(program.LCompareEqual("0", ""));
        Assert.True(program.RCompareEqual("0", ""));
        Assert.False(program.RCompareEqual("", "0"));
        Assert.False(program.LCompareEqual("1", "0"));
    }
}
