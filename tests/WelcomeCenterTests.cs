/*
 * Tests CustomList, both as Example builds it and as List builds it. Rows are 48 pixels high, and
 * 260 pixels holds five whole rows. Judging by the assertions, VisibleItems is the first visible
 * row and the row after the last: {0, 5} shows rows 0 to 4. Private fields are read by reflection,
 * key presses go through PreProcessMessage as in the message loop, and painting is checked on a
 * bitmap from DrawToBitmap. The last test reads the strings and the failure cases of
 * NativeResourceManager.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WelcomeCenter;
using Xunit;

public class WelcomeCenterTests
{
    /// <summary>
    /// The resource library is read from beside the test assembly.
    /// </summary>
    static readonly string Library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "strings.txt");

    static CustomList ExampleList()
    {
        // The manager is disposed once the form is built. The list is the form's only control, so
        // it is Controls[0].
        using (NativeResourceManager resources = new NativeResourceManager(Library))
            return (CustomList)new Example(resources).Controls[0];
    }

    // Joined as the example joins it: a size first, inside a margin, then RePopulate.
    static CustomList List(int width, params string[] titles)
    {
        CustomList list = new CustomList();
        // The same height and margin as the example, with a chosen width. An icon index of -1
        // gives each row no icon.
        list.Bounds = new Rectangle(20, 20, width, 260);
        TutorialList tutorials = new TutorialList();
        foreach (string title in titles)
            tutorials.Add(title, new TutorialEntry(title, -1));
        list.RePopulate(tutorials, 0);
        return list;
    }

    static float FontSize(CustomList list)
    {
        return ((Font)typeof(CustomList).GetField("textFont", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list)).Size;
    }

    // As the message loop hands a key to the list: one that the form takes as a dialog key never
    // reaches OnKeyDown.
    static void Key(CustomList list, Keys key)
    {
        // 0x100 is WM_KEYDOWN. If the form takes the key as a dialog key, OnKeyDown never runs, so
        // the arrow tests pass only if the list keeps the arrow keys for itself.
        Message message = Message.Create(list.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        if (!list.PreProcessMessage(ref message))
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(key) });
    }

    static Color Painted(CustomList list, int x, int y)
    {
        using (Bitmap bitmap = new Bitmap(list.Width, list.Height))
        {
            list.DrawToBitmap(bitmap, new Rectangle(0, 0, list.Width, list.Height));
            return bitmap.GetPixel(x, y);
        }
    }

    [Fact]
    public void ShowsTheTutorialList()
    {
        CustomList list = ExampleList();
        // Each item's Tag holds its TutorialEntry; icon 1 comes from 1 % 3.
        Assert.Equal(7, list.Items.Count);
        Assert.Equal("Connect to a network", list.Items[1].Title);
        Assert.Equal(1, list.Items[1].IconIndex);
        Assert.Equal("Connect to a network", ((TutorialEntry)list.Items[1].Tag).Name);
        Assert.Equal(0, list.SelectedIndex);
        Assert.Equal(new int[] { 0, 5 }, list.VisibleItems);
        Assert.True(FontSize(list) > 0);
    }

    [Fact]
    public void RePopulateKeepsItemsAndSelectionOnBadInput()
    {
        CustomList list = List(280, "One", "Two", "Three");
        list.SelectedIndex = 2;
        // An empty list is refused, and the three rows stay.
        Assert.False(list.RePopulate(new TutorialList(), 0));
        Assert.Equal(3, list.Items.Count);
        TutorialList other = new TutorialList();
        foreach (string title in new string[] { "A", "B", "C" })
            other.Add(title, new TutorialEntry(title, 0));
        // For three items, 7 is out of range, yet the call succeeds and the selection ends at 2.
        Assert.True(list.RePopulate(other, 7));
        Assert.Equal("B", list.Items[1].Title);
        Assert.Equal(2, list.SelectedIndex);
    }

    [Fact]
    public void ClicksAndArrowKeysSelect()
    {
        CustomList list = ExampleList();
        // Shown, with the list focused, so that the form takes any dialog key.
        using (Form form = list.FindForm())
        {
            form.Show();
            list.Focus();
            // With no scroll, y = 48 * 2 + 5 = 101 falls in row 2.
            Assert.True(list.HandleClick(10, 48 * 2 + 5));
            Assert.Equal(2, list.SelectedIndex);
            // Ten Downs stop at the last row, 6, and scroll the least needed, to {2, 7}; ten Ups
            // return to {0, 5}.
            for (int i = 0; i < 10; i++)
                Key(list, Keys.Down);
            Assert.Equal(6, list.SelectedIndex);
            Assert.Equal(new int[] { 2, 7 }, list.VisibleItems);
            for (int i = 0; i < 10; i++)
                Key(list, Keys.Up);
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal(new int[] { 0, 5 }, list.VisibleItems);
        }
    }

    [Fact]
    public void ScrollingMovesTheLeastAndClicksCountIt()
    {
        CustomList list = ExampleList();
        // Showing row 5 scrolls by one to {1, 6} and returns true. Row 3 is already visible, so
        // that call returns false.
        Assert.True(list.EnsureVisible(5));
        Assert.Equal(new int[] { 1, 6 }, list.VisibleItems);
        Assert.False(list.EnsureVisible(3));
        // After the scroll, y = 5 lands on row 1, so the click counts the scroll.
        Assert.True(list.HandleClick(10, 5));
        Assert.Equal(1, list.SelectedIndex);
        list.EnsureVisible(6);
        Assert.Equal(new int[] { 2, 7 }, list.VisibleItems);
        // y = 245 is screen row 5, which after the scroll to {2, 7} is index 7; no such item
        // exists, so the click is refused.
        Assert.False(list.HandleClick(10, 48 * 5 + 5));
        Assert.Equal(1, list.SelectedIndex);
        Assert.True(list.EnsureVisible(0));
        Assert.Equal(new int[] { 0, 5 }, list.VisibleItems);
    }

    [Fact]
    public void FitsTheFontAndPaints()
    {
        // Both a narrower list and a longer title shrink the fitted font.
        CustomList list = List(280, "Mail", "Music");
        float wide = FontSize(list);
        list.Width = 140;
        Assert.True(FontSize(list) < wide);
        Assert.True(FontSize(List(280, "Synchronize your contacts and calendar with the desktop")) < wide);

        // The selected row 0 is painted in Highlight; row 2 at y = 106 shows the background.
        Assert.Equal(SystemColors.Highlight.ToArgb(), Painted(list, 1, 1).ToArgb());
        Assert.Equal(list.BackColor.ToArgb(), Painted(list, 1, 48 * 2 + 10).ToArgb());
        // While StopDrawing is true, the new colour is not painted; setting it false paints it.
        list.StopDrawing = true;
        list.BackColor = Color.Red;
        Assert.NotEqual(Color.Red.ToArgb(), Painted(list, 1, 48 * 2 + 10).ToArgb());
        list.StopDrawing = false;
        Assert.Equal(Color.Red.ToArgb(), Painted(list, 1, 48 * 2 + 10).ToArgb());
    }

    [Fact]
    public void ResizesDownToNothing()
    {
        CustomList list = List(280, "Mail", "Music", "Photos");
        list.SelectedIndex = 2;
        FieldInfo buffer = typeof(OwnerDrawnList).GetField("buffer", BindingFlags.NonPublic | BindingFlags.Instance);
        Bitmap old = (Bitmap)buffer.GetValue(list);
        // At width 40 the font shrinks to 1. The old buffer is disposed, and reading Width from a
        // disposed Bitmap throws ArgumentException.
        list.Width = 40;
        Assert.Equal(1, FontSize(list));
        Assert.Throws<ArgumentException>(() => old.Width);
        // Shrinking to nothing and back must not fail, and the selected row 2 is still highlighted
        // afterwards.
        list.Size = Size.Empty;
        list.Size = new Size(280, 260);
        Assert.Equal(SystemColors.Highlight.ToArgb(), Painted(list, 1, 48 * 2 + 10).ToArgb());
    }

    [Fact]
    public void ReadsTheStringsOfAResourceLibrary()
    {
        NativeResourceManager resources = new NativeResourceManager(Library);
        Assert.Equal("Tutorials", resources.Title);
        Assert.Equal("Back", resources.Back);
        Assert.Equal("View", resources.View);
        Assert.Equal("Error", resources.Error);
        Assert.Equal("The wizard could not be started.", resources.ErrorWizard);
        Assert.Equal("Plug-in disabled", resources.DisabledPlugin);
        Assert.Equal("Plug-in enabled", resources.EnabledPlugin);
        // An id absent from the library gives null. A second Dispose does not throw, and a missing
        // file throws FileNotFoundException.
        Assert.Null(resources.GetString(0x5008));
        resources.Dispose();
        resources.Dispose();
        Assert.Throws<FileNotFoundException>(() => new NativeResourceManager(Library + ".missing"));
    }
}
