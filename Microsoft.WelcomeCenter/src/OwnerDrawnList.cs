using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WelcomeCenter
{
    /// <summary>
    /// A simple owner-drawn list control. It doesn't draw anything, but it does provide infrastructure for the subclassers, 
    /// for example, it keeps track of the things that needs to be drawn, the scrollbar, image array, etc.
    /// The subclasser just needs to wire draw logic into the OnPaint function.
    /// </summary>
    public class OwnerDrawnList : Control
    {
        /// <summary>
        /// Starts at 0 even when the list is empty, so SelectedItem throws until items exist.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Raised when the selection changes.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        private ImageList imageList;

        /// <summary>
        /// Override this function if your subclass needs to raise additional events when the selected index changes.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        private Bitmap buffer;

        private VScrollBar scrollbar;
        private List<ListItem> items;
        /// <summary>
        /// -1 until a subclass sets a real height; ReinitScrollBar divides by it, so a resize
        /// before that gives a page of one row.
        /// </summary>
        private int itemHeight = -1;

        public OwnerDrawnList()
        {
            scrollbar = new VScrollBar();
            ScrollBar.Parent = this;
            ScrollBar.Visible = true;
            ScrollBar.SmallChange = 1;
            ScrollBar.ValueChanged += new EventHandler(ScrollValueChanged);

            items = new List<ListItem>();
        }

        /// <summary>
        ///  returns the array of items managed by the list.
        /// </summary>
        public List<ListItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Return/sets the image list used by the control.
        /// </summary>
        public ImageList Images
        {
            // Created lazily so subclasses and callers can add images without assigning a list
            // first.
            get { if (imageList == null) imageList = new ImageList(); return imageList; }
            set { imageList = value; }
        }

        /// <summary>
        /// Returns the buffer that the subclasser draws into when handling OnPaint.
        /// </summary>
        protected Bitmap Buffer
        {
            // Created on first use and recreated on every resize, so its size follows the
            // control's, at least one pixel each way.
            get { if (buffer == null) CreateBuffer(); return buffer; }
        }

        /// <summary>
        /// Per the class name
        /// </summary>
        private class SelectionArgs : EventArgs
        {
            public int index;
            public SelectionArgs(int i)
            {
                index = i;
            }
        }

        /// <summary>
        /// Return/set the index of the currently selected item.
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set 
            {
                // Out-of-range values, including -1 and any value on an empty list, are silently
                // ignored and raise no event.
                if (value > -1 && value < Items.Count)
                {
                    selectedIndex = value;
                    OnSelectedIndexChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public ListItem SelectedItem
        {
            // Throws when the list is empty, since selectedIndex stays 0.
            get { return this.Items[selectedIndex]; }
        }

        /// <summary>
        /// Returns/sets the height of an item.
        /// </summary>
        protected virtual int ItemHeight
        {
            get { return itemHeight; }
            set { itemHeight = value; }
        }

        /// <summary>
        /// Returns the actual scrollbar. Subclass can use this to query min/max/value for their drawing algorithms.
        /// </summary>
        protected VScrollBar ScrollBar
        { 
            get { return scrollbar; }
        }

        /// <summary>
        /// Return the start/end of the visible range.
        /// </summary>
        public int[] VisibleItems
        {
            get
            {
                // The end value is exclusive: with Value 3 and DrawCount 5 this returns {3, 8},
                // covering items 3 to 7.
                int[] res = new int[] {
                    this.ScrollBar.Value,
                    this.ScrollBar.Value+DrawCount
                };
                return res;
            }
        }

        /// <summary>
        /// Return the number of items to draw based on the scroller.
        /// This value is NOT checked against # of items in the collection so don't use this directly
        /// for indexing.
        /// </summary>
        protected int DrawCount
        {
            // Special case here: If the value + the pagesize is more than max
            // then we have hit the bottom, so we need to draw based on the #
            // of list items -- otherwise we keep drawing blanks
            get 
            {
                // Near the bottom only the remaining rows count: Maximum 9, Value 7, LargeChange 5
                // gives 9 - 7 + 1 = 3.
                if ((ScrollBar.Value + ScrollBar.LargeChange) > ScrollBar.Maximum)
                    return ((ScrollBar.Maximum - ScrollBar.Value)+1);
                else
                    return ScrollBar.LargeChange;
            }
        }

        private void CreateBuffer()
        {
            if (buffer != null) buffer.Dispose();
            buffer = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
        }

        /// <summary>
        /// Any scroll change, from the user or from EnsureVisible, repaints the whole control.
        /// </summary>
        private void ScrollValueChanged(object o, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Ensure that an index is visible within the current scroller settings.
        /// </summary>
        /// <param name="index"></param>
        /// <returns>true IF the scroll position had to be moved</returns>
        public bool EnsureVisible(int index)
        {
            bool ret = false;
            // Scrolls the minimum needed: upward puts the index on the top row, downward on the
            // bottom row.
            if (index < ScrollBar.Value)
            {
                ScrollBar.Value = index;
                ret = true;
            }
            else if (index >= ScrollBar.Value+DrawCount)
            {
                // Index 12 with DrawCount 5 gives Value 8, so rows 8 to 12 are shown.
                ScrollBar.Value = (index-DrawCount)+1;
                ret = true;
            }
            // Refreshes even when nothing moved, so a selection change is always repainted.
            Refresh();
            return ret;
        }

        /// <summary>
        /// Handle up/down button presses for the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Maximum is Count - 1, so this stops at the last item; the setter would
                    // ignore any value past it.
                    if (SelectedIndex < ScrollBar.Maximum)
                        EnsureVisible(++SelectedIndex); // Causes a refresh (too)
                    break;
                case Keys.Up:
                    if (SelectedIndex > ScrollBar.Minimum)
                    {
                        EnsureVisible(--SelectedIndex); // Causes a refresh (too)
                    }
                    break;
            }
            base.OnKeyDown (e);
        }

        /// <summary>
        /// The up and down keys move the selection, so they come to OnKeyDown instead of moving the focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Up || keyData == Keys.Down)
                return true;
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// The buffer must be rebuilt before the scrollbar so painting triggered by scrollbar
        /// changes draws at the new size. An empty list leaves the scrollbar alone: its Maximum
        /// of -1 would drag Minimum and Value down to -1 for good.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            CreateBuffer();
            if (Items.Count > 0) ReinitScrollBar();
            base.OnResize(e);
        }

        protected void ReinitScrollBar()
        {
            int itemsInList;

            // # of visible items will never change
            // So the scroll amount for the pgup/pgdown never changes 
            // At least one row, even when none fits, or EnsureVisible would scroll past the end
            itemsInList = Math.Max(ClientSize.Height / ItemHeight, 1);
       
            ScrollBar.Bounds = new Rectangle(ClientSize.Width - ScrollBar.Width, 0, ScrollBar.Width, ClientSize.Height);

            // Initialize (or reinitialize) the scrollbar members
            // Account for the edge case where we've got more items in the window than there are items
            // in the collection. If this happens we need to hide the scrollbar (since you don't have to scroll)
            if (Items.Count > itemsInList)
            {
                ScrollBar.Visible = true;
                ScrollBar.LargeChange = itemsInList;
            }
            else
            {
                ScrollBar.Visible = false;
                // When everything fits, the page equals the item count so DrawCount covers the
                // whole list.
                ScrollBar.LargeChange = Items.Count;
            }

            // Range is 0..(Count-1)
            // Subtracting out PageSize seemed appealing but had the odd side effect of causing the
            // scroller to NOT draw any items or draw 1 item if # items less than pagesize. (We showed
            // a blank space instead). 
            ScrollBar.Maximum = (Items.Count-1);
        }
    }
    
}
