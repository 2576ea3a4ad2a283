using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;

namespace Microsoft.WelcomeCenter
{
    public class CustomList : OwnerDrawnList
    {
        private static readonly Pen LINE_PEN = new Pen(Color.DarkGray);
        private static readonly SolidBrush HIGHLIGHT_BRUSH = new SolidBrush(SystemColors.Highlight);
        private static readonly SolidBrush SELECTED_BRUSH = new SolidBrush(SystemColors.HighlightText);
        private static readonly SolidBrush NORMAL_BRUSH = new SolidBrush(SystemColors.WindowText);
        
        private SolidBrush BACK_BRUSH;
        private Font textFont;

        private static readonly string TALL_STRING = "Ly";
        private Rectangle imageRect;
        private int textHeight;

        // dimensions for images
        private const int IMG_H = 32;
        private const int IMG_W = 32;

        // horizontal offset of the image within an item
        private const int IMG_OFFSETX = 5;

        // offset for text 
        private const int TEXT_OFFSETX = 10;

        // size of text
        private const int TEXT_SIZE = 12;

        // beginning & ending pixel for owner drawn line
        private const int LINE_START_PIXEL = 1;
        private const int LINE_STOP_PIXEL = 2;

        private FontStyle fontStyle;
        private bool stopDraw;

        public CustomList()
        {
            // Chinese, Korean and Japanese captions use a regular weight; all other languages use
            // bold.
            CultureInfo ci = CultureInfo.CurrentUICulture;
            string twoLetterLanguageName = ci.TwoLetterISOLanguageName;
            if (twoLetterLanguageName.Equals("zh") || twoLetterLanguageName.Equals("ko") || twoLetterLanguageName.Equals("ja"))
            {
                fontStyle = FontStyle.Regular;
            }
            else
            {
                fontStyle = FontStyle.Bold;
            }

            // set font size and color
            textFont = new Font(Font.Name, TEXT_SIZE, fontStyle);
            // Kept as a field and rebuilt in the BackColor setter so the background fill follows
            // the current color.
            BACK_BRUSH = new SolidBrush(this.BackColor);

            // initialize image size and offset. 
            imageRect = new Rectangle(0, 0, this.Images.ImageSize.Width, this.Images.ImageSize.Height);
            // Fixed row height; the 32-pixel icon is drawn 8 pixels down, leaving 8 below it.
            ItemHeight = 48;

            SelectedIndexChanged += new EventHandler(HandleSelectedIndexChanged);
        }

        /// <summary>
        /// if the list is resize, the font size should be reset
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            // Base first so the buffer and scrollbar match the new size before scrolling and
            // measuring.
            base.OnResize(e);
            this.EnsureVisible(SelectedIndex);
            SetFontSize();
        }

        /// <summary>
        /// sets the correct font size according to screen & what's written on it
        /// </summary>
        public void SetFontSize()
        {
            // Nothing to measure; textHeight keeps its previous value.
            if (Items.Count == 0)
            {
                return;
            }
            string longestString = "";
            Int32 fontHeight = 0, longestStringLength = 0;
            String tallestString = TALL_STRING;

            // Text width is the control width less the scrollbar, the 32-pixel icon, the 5-pixel
            // icon offset and the text offset, then cut to 90%.
            Int32 stringMaxLength = this.Size.Width - ScrollBar.Width - IMG_W - IMG_OFFSETX - TEXT_OFFSETX;
            stringMaxLength = (stringMaxLength * 9) / 10;

            // get the font size first
            textFont.Dispose();
            textFont = GetTestFont();
            Graphics g = Graphics.FromImage(this.Buffer);
            SizeF strSize = g.MeasureString(TALL_STRING, textFont);
            fontHeight = (Int32)strSize.Height;
            
            foreach (ListItem item in Items)
            {
				SizeF titleSize = g.MeasureString(item.Title, textFont);
                Int32 strCurrLength = (Int32)titleSize.Width;

                Int32 fontHeightSingle = (Int32)titleSize.Height;

                if (fontHeightSingle > fontHeight)
                {
                    tallestString = item.Title;
                    fontHeight = fontHeightSingle;
                }

                if (strCurrLength > longestStringLength)
                {
                    longestString = item.Title;
                    longestStringLength = strCurrLength;
                }
            }

            // First tries whole titles on one line, capped at the icon height.
            fontHeight = CalcFontSize(longestString, tallestString, stringMaxLength, IMG_H);
            
            // At 16 pixels or less a single line would be too small, so titles are measured as two
            // halves with a 20-pixel cap on each line.
            if (fontHeight <= 16)
            {
                // need a smaller font: re-calc using splitted text
                longestString = "";
                longestStringLength = 0;
                textFont.Dispose();
                textFont = GetTestFont();

                foreach (ListItem item in Items)
                {
                    // Splitting at a space near the middle yields the longer half, approximating
                    // the widest wrapped line.
                    string split = GetLongestHalf(item.Title);

                    SizeF splitStrSize = g.MeasureString(split, textFont);
                    Int32 strCurrLength = (Int32)splitStrSize.Width;

                    if (strCurrLength > longestStringLength)
                    {
                        longestString = split;
                        longestStringLength = strCurrLength;
                    }
                }
                
                fontHeight = CalcFontSize(longestString, tallestString, stringMaxLength, 20);
            }

            g.Dispose();
            textHeight = fontHeight;
        }

        /// <summary>
        /// get the font to be used for testing
        /// </summary>
        /// <returns></returns>
        public Font GetTestFont()
        {
            return new Font(Font.Name, 10, fontStyle);
        }

        /// <summary>
        /// get the font size of the biggest font that will fit into the space
        /// </summary>
        /// <param name="longStr"></param>
        /// <param name="tallStr"></param>
        /// <param name="maxLength"></param>
        /// <param name="maxHeight"></param>
        /// <returns>int</returns>
        public int CalcFontSize(string longStr, string tallStr, int maxLength, int maxHeight)
        {
            int fontHeight = 0;
            int longStrLength = 0;
            int fontScalar = 0;
            Graphics g = Graphics.FromImage(this.Buffer);

            // Grows the size one point at a time until the text is too wide or too tall, then
            // steps back one size.
            do
            {
                fontScalar += 1;

                // create a new font and re-measure
                textFont.Dispose();
                textFont = new Font(Font.Name, fontScalar, fontStyle);

                // Both limits are checked against the same font, so the result satisfies whichever
                // is tighter.
                SizeF strSize = g.MeasureString(longStr, textFont);
                longStrLength = (Int32)strSize.Width;

                SizeF strHeight = g.MeasureString(tallStr, textFont);
                fontHeight = (Int32)strHeight.Height;
            } while (longStrLength < maxLength && fontHeight < maxHeight);

            textFont.Dispose();
            // One size below the first failing size; if size 1 already fails, size 1 is kept.
            textFont = new Font(Font.Name, Math.Max(fontScalar - 1, 1), fontStyle);

            fontHeight = (Int32)g.MeasureString(tallStr, textFont).Height;
            g.Dispose();
            return fontHeight;
        }

        private string GetLongestHalf(string input)
        {
            int nOffset = 0;
            string longSubstring = input;

            // Searches outward from the middle for a space, trying the left side before the right
            // at each distance.
            while (((input.Length / 2) - nOffset) > 0)
            {
                if (input[(input.Length / 2) - nOffset] == ' ')
                {
                    // Splitting on the left keeps the right part, starting with the space.
                    longSubstring = input.Substring((input.Length / 2) - nOffset);
                    break;
                }
                else if (input[(input.Length / 2) + nOffset] == ' ')
                {
                    longSubstring = input.Substring(0, (input.Length / 2) + nOffset);
                    break;
                }

                ++nOffset;
            }
            // A title with no space near the middle comes back whole.
            return longSubstring;
        }

        /// <summary>
        /// While set, OnPaint returns without drawing, so callers can hold off painting during bulk
        /// updates.
        /// </summary>
        public bool StopDrawing
        {
            get { return this.stopDraw; }
            set { this.stopDraw = value; }
        }

        public bool HandleClick(int x, int y)
        {
            // If you're painting borders, take this into account
            int idx = y / ItemHeight;
            idx += ScrollBar.Value;

            // Clicks below the last item leave the selection unchanged.
            if (idx >= Items.Count)
                return false;

            SelectedIndex = idx;
            return true;
        }

        private void HandleSelectedIndexChanged(object sender, EventArgs e)
        {
            EnsureVisible(SelectedIndex);
        }

        public  override Color BackColor
        {
            get { return base.BackColor;}
            set 
            {
                base.BackColor = value;
                BACK_BRUSH.Dispose();
                BACK_BRUSH = new SolidBrush(base.BackColor);
            }
        }

        /// <summary>
        /// Left empty because OnPaint fills the whole buffer; drawing a background here would
        /// flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// We use Image Attributes to make the non-bmp source image we are about to draw
        /// true transparent. In the absence of this we'll get a solid white box around
        /// the icon. We do /not/ permanently set the _buffer graphics object attributes
        /// (we could, but we want this 'mix' of forgrounds and back grounds, so using attributes
        /// is our only option).
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Make sure the client is ready to paint
            if (this.StopDrawing) return;

            // Color key the two images we plan to use for our OD rendering. Due to some TKs anomalies with
            // the PNG I had created, it's best to color key both of them, also saves CPU later.
            // This only effects the background tiles we draw
            ImageAttributes imgAttrs = new ImageAttributes();
            // White pixels in the icons become transparent so the highlight shows through.
            imgAttrs.SetColorKey(Color.White, Color.White);

            SolidBrush brush;
            Graphics g = Graphics.FromImage(Buffer);

            try
            {
                Rectangle rect = new Rectangle(0, 0, Size.Width, Size.Height);
                g.FillRectangle(BACK_BRUSH, rect);

                // y-position is the current y-position we are drawing our text at
                int y = 0;
                ListItem dataItem; // avoid indexing

                // Here's where we actually paint. For each item in the list,
                // paint it. There is special VScrollBar support here.
                // The following conditionals are in play
                // ((value...value+visible)>count) - The primary function of this loop, draw _LargeChange elements or until count

                for (int i = ScrollBar.Value; i <= ScrollBar.Value + DrawCount; i++)
                {
                    // In certain cases, i might go out of bounds during the margin conditions
                    if (i >= Items.Count)
                        break;

                    dataItem = Items[i];
                        
                    // Check the selected index: if selected, you need to draw the overlay brush
                    if (i == SelectedIndex)
                    {
                        // We are painting top down, but we still want the bluish background behind the text
                        g.FillRectangle(HIGHLIGHT_BRUSH, 0, y, rect.Width, ItemHeight);
                        // Highlight/Selected text has different fill color
                        brush = SELECTED_BRUSH;
                    }
                    else brush = NORMAL_BRUSH;

                    // Draw a line at the bottom of the tile
                    g.DrawLine(LINE_PEN, LINE_START_PIXEL, y + ItemHeight,
                    rect.Width, y + ItemHeight);

                    // Always draw image icon, on the left side, don't ask for permission first
                    if (Images.Images.Count > dataItem.IconIndex && dataItem.IconIndex > -1)
                        g.DrawImage(Images.Images[dataItem.IconIndex], 
                            new Rectangle(IMG_OFFSETX, y + 8, IMG_W, IMG_H), 
                            0, 0, IMG_W, IMG_H, GraphicsUnit.Pixel, imgAttrs);

                        // Center the text to the space       
                        Int32 hIdealWidth = rect.Width - ScrollBar.Width - IMG_W - IMG_OFFSETX - TEXT_OFFSETX;

                        // calc text start
                        Int32 vDraw = 0;
                        // Text too wide for one line starts a full text height above the middle so
                        // two lines fit; otherwise one line is centered.
                        Int32 vDrawTwoLines = y + ItemHeight / 2 - textHeight;
                        Int32 vDrawOneLine = y + ItemHeight / 2 - textHeight / 2;
                        Int32 vDrawHeight = 0;
                        
                        // What happens if the width of this string is greater than width of the control? we need wordwrap
                        // first, measure the width using the font
                        if (hIdealWidth <= g.MeasureString(dataItem.Title, textFont).Width)
                        {
                            vDraw = vDrawTwoLines;
                            vDrawHeight = (ItemHeight - (vDrawTwoLines - y));
                        }
                        else
                        {
                            vDraw = vDrawOneLine;
                            vDrawHeight = (ItemHeight - (vDrawOneLine - y));
                        }
                        g.DrawString(dataItem.Title, textFont, brush, 
                            new RectangleF(IMG_OFFSETX + IMG_W + TEXT_OFFSETX, 
                            vDraw, hIdealWidth, vDrawHeight));

                        y += ItemHeight;
                }
	        } 
            finally { if (g != null) g.Dispose(); imgAttrs.Dispose(); }
	        // Important: all painting to Buffer is finished. Now it needs to be written
	        // to the actual window client rect, using top-most Graphics object, e
	        e.Graphics.DrawImage(Buffer, 0, 0); // blt it back to the client origin
        }

        // Replaces the items with the entries of the tutorial list.

        public bool RePopulate(TutorialList tutorialList, int selectedIndex)
        {
            // Reset our item collection.. 
            if (tutorialList.Count == 0)
                return false;

            Items.Clear();
            foreach (TutorialEntry data in tutorialList.Values)
            {
                ListItem item = new ListItem(data.Name, data.ImageIndex);
                item.Tag = data;
                Items.Add(item);
            }
            // Fonts are sized before the scrollbar and selection are set up, because EnsureVisible
            // repaints.
            SetFontSize();
            ReinitScrollBar();
            // An out-of-range index is ignored, so the previous selection stays.
            SelectedIndex = selectedIndex;
            EnsureVisible(SelectedIndex);

            Invalidate();
            return true;
        }
    }
}
