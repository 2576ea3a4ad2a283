namespace Microsoft.WelcomeCenter
{
    /// <summary>
    /// One tutorial shown by CustomList: its title and the index of its icon in the list's images.
    /// </summary>
    public class TutorialEntry
    {
        private string name;
        private int imageIndex;

        /// <summary>
        /// Get the title of the tutorial.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Returns the index of the icon to display.
        /// </summary>
        public int ImageIndex
        {
            get { return imageIndex; }
        }

        public TutorialEntry(string name, int index)
        {
            this.name = name;
            imageIndex = index;
        }
    }
}
