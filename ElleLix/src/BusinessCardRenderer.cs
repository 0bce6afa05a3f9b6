using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace ElleLix
{
    /// <summary>
    /// Draws the given model in Tile view as a small card: the status image on the left, the
    /// number as the title beside it and the name below.
    /// </summary>
    public class BusinessCardRenderer : AbstractRenderer
    {
        internal Pen BorderPen = Pens.Transparent;
        internal Brush TextBrush = new SolidBrush(Color.FromArgb(34, 34, 34));
        internal Brush HeaderTextBrush = Brushes.AliceBlue;
        internal Brush HeaderBackBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
        internal Brush BackBrush = Brushes.MintCream;

        /// <summary>
        /// Returning false leaves non-tile views and other list types to the default drawing.
        /// </summary>
        public override bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds,
                                        object rowObject)
        {
            ObjectListView olv = e.Item.ListView as ObjectListView;
            if (olv == null || olv.View != View.Tile)
                return false;

            BufferedGraphics buffer =
                BufferedGraphicsManager.Current.Allocate(g, itemBounds);
            g = buffer.Graphics;

            g.Clear(olv.BackColor);

            g.SmoothingMode = ObjectListView.SmoothingMode;
            g.TextRenderingHint = ObjectListView.TextRenderingHint;

            DrawTile(g, itemBounds, rowObject, olv);

            buffer.Render();
            buffer.Dispose();
            return true;
        }

        /// <summary>
        /// Draws the tile: the rounded background, the status image and texts placed by
        /// DrawImage, the number as a header and the name in the area NameArea gives.
        /// </summary>
        protected void DrawTile(Graphics g, Rectangle itemBounds, object rowObject, ObjectListView olv)
        {
            itemBounds.Inflate(-2, -2);
            GraphicsPath path = GetRoundedRect(itemBounds, 20);
            g.FillPath(BackBrush, path);
            g.DrawPath(BorderPen, path);

            g.Clip = new Region(itemBounds);

            Rectangle contentArea = itemBounds;
            contentArea.Inflate(-4, -4);

            // Columns are read by position as in ItemRenderDetail: 0 is the number and image key,
            // 1 the name.
            DataRow dr = ((DataRowView)rowObject).Row;
            String strSubject = dr.ItemArray[0].ToString();
            string strName = dr.ItemArray[1].ToString();

            RectangleF textArea = DrawImage(g, (Image)frmMain.tablePeerStatus[strSubject], contentArea, itemBounds);

            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Near;

            string exten_number = ConfigSettings.tableExtension.Select("service_Id = " + frmLogin.selectedservice)[0]["Number"].ToString().Trim();

            using (Font titleFont = new Font("Tahoma", 9))
            {
                SizeF sz = g.MeasureString(strSubject, titleFont, (int)textArea.Width, sf);
                RectangleF rect = textArea;
                rect.Height = sz.Height;
                var path2 = GetRoundedRect(rect, 15);
                // The user's own extension gets the list's selection color as its header.
                if (exten_number.Equals(strSubject))
                {
                    HeaderBackBrush = new SolidBrush(olv.SelectedBackColorOrDefault);
                }
                else
                {
                    HeaderBackBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
                }
                g.FillPath(HeaderBackBrush, path2);
                g.DrawString(strSubject, titleFont, HeaderTextBrush, textArea, sf);
                textArea.Y += sz.Height + 2;
            }

            using (Font lineFont = new Font("Tahoma", 7))
            {
                textArea = NameArea(textArea, contentArea, itemBounds);
                SizeF sz = g.MeasureString(strName, lineFont, (int)textArea.Width, sf);
                textArea.Height = sz.Height;
                g.DrawString(strName, lineFont, TextBrush, textArea, sf);
            }
        }

        /// <summary>
        /// The card draws the image 20 px wide on the left and returns the area beside it.
        /// </summary>
        protected virtual RectangleF DrawImage(Graphics g, Image image, Rectangle contentArea, Rectangle itemBounds)
        {
            contentArea.Width = 20;
            if (image != null)
            {
                if (image.Width > contentArea.Width)
                    contentArea.Height = (int)(image.Height * ((float)contentArea.Width / (float)image.Width));
                else
                    contentArea.Height = image.Height;
                g.DrawImage(image, contentArea);
            }

            RectangleF textArea = contentArea;
            textArea.X += contentArea.Width + 4;
            textArea.Width = itemBounds.Right - textArea.X - 4;
            return textArea;
        }

        /// <summary>
        /// The card writes the name across the whole tile, below the image and the header.
        /// </summary>
        protected virtual RectangleF NameArea(RectangleF textArea, Rectangle contentArea, Rectangle itemBounds)
        {
            textArea.X = contentArea.X;
            textArea.Width = itemBounds.Width - 4;
            return textArea;
        }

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
