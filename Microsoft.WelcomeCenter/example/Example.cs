/*
 * Starts the example: Main opens a NativeResourceManager on strings.txt beside the executable,
 * prints its seven strings, and runs the form until it closes. The `using` block disposes the
 * manager only after Application.Run returns. The constructor gives the CustomList its bounds and
 * three solid 32 by 32 icons, then fills it from a TutorialList of seven entries. A mouse press
 * focuses the list and passes the click position to HandleClick.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WelcomeCenter
{
    /// <summary>
    /// Example host: reads its strings from its own resource library and shows a CustomList filled
    /// from a TutorialList. Clicks select the row under the mouse; the arrow keys move the selection.
    /// </summary>
    public class Example : Form
    {
        /// <summary>
        /// Entry i takes icon i % 3, so the seven entries cycle through the three colours 0, 1, 2,
        /// 0, 1, 2, 0.
        /// </summary>
        private static readonly Color[] ICON_COLORS = { Color.SteelBlue, Color.SeaGreen, Color.Goldenrod };

        private CustomList list;

        public Example(NativeResourceManager resources)
        {
            Text = resources.Title;
            ClientSize = new Size(320, 300);

            // The list needs its size before RePopulate, and sits inside a margin.
            list = new CustomList();
            // The client area is 320 by 300, so this leaves a 20 pixel margin on the left, top and
            // right, and 20 below.
            list.Bounds = new Rectangle(20, 20, 280, 260);
            // Set before any icon is added, so every icon is held at 32 by 32.
            list.Images.ImageSize = new Size(32, 32);
            foreach (Color color in ICON_COLORS)
            {
                Bitmap icon = new Bitmap(32, 32);
                // Only the Graphics is disposed; the bitmap stays alive in the list's images.
                using (Graphics g = Graphics.FromImage(icon))
                    g.Clear(color);
                list.Images.Images.Add(icon);
            }
            list.MouseDown += new MouseEventHandler(HandleMouseDown);
            Controls.Add(list);

            TutorialList tutorials = new TutorialList();
            string[] names = { "Set up e-mail", "Connect to a network", "Synchronize your contacts and calendar",
                "Take a picture", "Personalize the start screen", "Listen to music", "Browse the web" };
            for (int i = 0; i < names.Length; i++)
                tutorials.Add(names[i], new TutorialEntry(names[i], i % ICON_COLORS.Length));
            // The tests read the second argument as the selection: after this call, row 0 is
            // selected.
            list.RePopulate(tutorials, 0);
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Focus comes first, so the arrow keys that follow reach the list rather than another
            // control.
            list.Focus();
            list.HandleClick(e.X, e.Y);
        }

        [STAThread]
        public static void Main()
        {
            using (NativeResourceManager resources = new NativeResourceManager(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "strings.txt")))
            {
                Console.WriteLine("Title: " + resources.Title);
                Console.WriteLine("Back: " + resources.Back);
                Console.WriteLine("View: " + resources.View);
                Console.WriteLine("Error: " + resources.Error);
                Console.WriteLine("ErrorWizard: " + resources.ErrorWizard);
                Console.WriteLine("DisabledPlugin: " + resources.DisabledPlugin);
                Console.WriteLine("EnabledPlugin: " + resources.EnabledPlugin);
                // Blocks until the form closes.
                Application.Run(new Example(resources));
            }
        }
    }
}
