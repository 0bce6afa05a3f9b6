using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;
using BrightIdeasSoftware;

namespace ElleLix
{
    /// <summary>
    /// Draw the given model in Tile view
    /// </summary>
    public class ItemRenderDetail : AbstractRenderer
    {
        internal Pen BorderPen = new Pen(Color.White);
        internal Brush TextBrush = new SolidBrush(Color.FromArgb(34, 34, 34));
        /// <summary>
        /// Shared system brushes, not owned by this renderer, so they must not be disposed.
        /// </summary>
        internal Brush HeaderTextBrush = Brushes.AliceBlue;
        internal Brush HeaderBackBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        internal Brush BackBrush = Brushes.MintCream;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Returning false leaves non-tile views and other list types to the default drawing.
        /// </summary>
        public override bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds,
                                        object rowObject)
        {
            ObjectListView olv = e.Item.ListView as ObjectListView;
            if (olv == null || olv.View != View.Tile)
                return false;

            // Allocate a buffer big enough to hold the data
            BufferedGraphics buffer =
                BufferedGraphicsManager.Current.Allocate(g, itemBounds);
            // Drawing goes to an offscreen buffer that uses the screen's coordinates and is copied
            // in one step by Render, so the tile does not flicker.
            g = buffer.Graphics;

            // Paint our buffer with the ListView's back color, which will serve as our background color
            g.Clear(olv.BackColor);

            // Copy the quality settings from the owning ObjectListView
            g.SmoothingMode = ObjectListView.SmoothingMode;
            g.TextRenderingHint = ObjectListView.TextRenderingHint;

            // Is this row selected?
            if (e.Item.Selected)
            {
                // Both branches use a transparent pen, so selection never changes the tile
                // outline.
                this.BorderPen = Pens.Transparent;
            }
            else
            {
                this.BorderPen = Pens.Transparent;
                this.HeaderBackBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
            }

            DrawBusinessCard(g, itemBounds, rowObject, olv, (OLVListItem)e.Item);

            buffer.Render();
            // Must follow Render; the buffer's contents are lost once it is disposed.
            buffer.Dispose();
            return true;
        }

        public void DrawBusinessCard(Graphics g, Rectangle itemBounds, object rowObject, ObjectListView olv,
                                     OLVListItem item)
        {
            // Draw the tile -- rounded corners with background and border
            itemBounds.Inflate(-2, -2);
            // A diameter of 20 gives 10 px corners.
            GraphicsPath path = GetRoundedRect(itemBounds, 20);
            g.FillPath(BackBrush, path);
            g.DrawPath(BorderPen, path);

            // We want to be able use the whole tile, but not draw outside it
            g.Clip = new Region(itemBounds);

            // Put a smaller area to hold all the tle's contents, and a bit of padding
            Rectangle contentArea = itemBounds;
            // Example: a 200x80 tile shrinks to 196x76 for the border and 188x68 for the content.
            contentArea.Inflate(-4, -4);

            // Draw the image part of the card
            DataRow dr = ((DataRowView)rowObject).Row;
            // Columns are read by position: 0 is the title and image key, 1 and 2 are the two
            // lower lines, so the table's column order must not change.
            String strSubject = dr.ItemArray[0].ToString();
            string email_address = dr.ItemArray[1].ToString();
            string order_number = dr.ItemArray[2].ToString();
            // Removes "S_" anywhere in the text, not just at the start: "S_1001" becomes "1001".
            order_number = order_number.Replace("S_", "");
            if (!String.IsNullOrWhiteSpace(strSubject))
            {
                // The image column is 25 px wide; a 50x40 image is drawn 25x20, while a narrower
                // one keeps its height and is stretched to 25.
                contentArea.Width = 25;
                Image image = (Image)frmMain.tablePeerStatus[strSubject];
                //scale it
                if (image.Width > contentArea.Width)
                    contentArea.Height = (int)(image.Height * ((float)contentArea.Width/(float) image.Width));
                else
                    contentArea.Height = image.Height;
                g.DrawImage(image, contentArea);
            }

            // The rest of the drawing is to the right of the image
            RectangleF textArea = contentArea;
            textArea.X += contentArea.Width + 4;
            // Text runs from 4 px right of the image to 4 px short of the tile's right edge.
            textArea.Width = itemBounds.Right - textArea.X - 4;


            // We'll draw the titles with ellpisis if they won't fit in the given area
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;

            // Draw the main title
            string strTitle = strSubject;
            // The current service needs at least one row in tableExtension, or the [0] indexer
            // throws.
            string exten_number = ConfigSettings.tableExtension.Select("service_Id = " + frmLogin.selectedservice)[0]["Number"].ToString().Trim();
            
            using (Font titleFont = new Font("Tahoma", 10))
            {
                SizeF sz = g.MeasureString(strTitle, titleFont, (int)textArea.Width, sf);
                RectangleF rect = textArea;
                rect.Height = sz.Height;
                var path2 = GetRoundedRect(rect, 15);
                // The user's own extension gets the list's selection color as its header; every
                // other tile gets dark grey.
                if (exten_number.Equals(strSubject))
                {
                    HeaderBackBrush = new SolidBrush(olv.SelectedBackColorOrDefault);
                }
                else
                {
                    HeaderBackBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
                }
                g.FillPath(HeaderBackBrush, path2);
                g.DrawString(strTitle, titleFont, HeaderTextBrush, textArea, sf);
                textArea.Y += sz.Height + 4;
            }

            // Now draw some lines from our list of strings
            using (Font lineFont = new Font("Tahoma", 7))
            {
                // Both lower lines advance by this height, measured from the first of them only.
                SizeF sz = g.MeasureString(email_address, lineFont, itemBounds.Width, sf);
                textArea.Height = sz.Height;
                sf.Alignment = StringAlignment.Center;
                strTitle = email_address;

                // We have to draw and recalc each line separately.
                // Calculating all lines together return the extents of *all* the strings, not each one.
                textArea.X = contentArea.X;
                // The lower lines span the full tile width from the content's left edge, below the
                // image rather than beside it.
                textArea.Width = itemBounds.Width - 4;
                textArea.Y += 4;

                g.DrawString(strTitle, lineFont, TextBrush, textArea, sf);
                textArea.Y += sz.Height + 2;

                strTitle = order_number;
                g.DrawString(strTitle, lineFont, TextBrush, textArea, sf);
                textArea.Y += sz.Height;
            }
        }

        /// <summary>
        /// Four quarter arcs run clockwise from the top-left corner, and CloseFigure joins them
        /// with straight edges. If the diameter exceeds the rect's width or height, the arcs
        /// overlap.
        /// </summary>
        private GraphicsPath GetRoundedRect(RectangleF rect, float diameter)
        {
            GraphicsPath path = new GraphicsPath();
            RectangleF arc = new RectangleF(rect.X, rect.Y, diameter, diameter);
            path.AddArc(arc, 180, 90);
            arc.X = rect.Right - diameter;
            path.AddArc(arc, 270, 90);
            arc.Y = rect.Bottom - diameter;
            path.AddArc(arc, 0, 90);
            arc.X = rect.Left;
            path.AddArc(arc, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
