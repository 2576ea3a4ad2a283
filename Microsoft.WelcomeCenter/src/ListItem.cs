namespace Microsoft.WelcomeCenter
{
    /// <summary>
    /// Immutable apart from Tag: the icon index and title are fixed at construction, so changing an
    /// entry means replacing the item.
    /// </summary>
    public class ListItem
    {
        private int icon;
        private string title;
        private object tag;

        /// <summary>
        /// Returns the index of the icon to display.
        /// </summary>
        public int IconIndex
        {
            get { return icon; }
        }
        
        /// <summary>
        /// Get the text to be displayed.
        /// </summary>
        public string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Sets or gets the Tag of the item. Like the Tag property of the WinForms controls, it has no 
        /// inherit meaning and you can use it you need to store additional info attach to an item.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// The icon index is not checked here; the painter skips the icon when it falls outside the
        /// image list, so -1 means no icon.
        /// </summary>
        public ListItem(string title, int index)
        {
            icon = index;
            this.title = title;
        }
    }
}
