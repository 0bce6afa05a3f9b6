using System.Drawing;

namespace ElleLix
{
    /// <summary>
    /// Draws the given model in Tile view with a large status image on top, the number below it
    /// and the name at the bottom; the rest of the tile is drawn as BusinessCardRenderer draws it.
    /// </summary>
    public class ItemRenderLargeIcon : BusinessCardRenderer
    {
        /// <summary>
        /// The image is drawn 32 px high, centred at the top of the tile; the texts go below it.
        /// </summary>
        protected override RectangleF DrawImage(Graphics g, Image image, Rectangle contentArea, Rectangle itemBounds)
        {
            Rectangle imageArea = contentArea;
            imageArea.Height = 32;
            if (image != null)
            {
                imageArea.Width = (int)(image.Width * ((float)imageArea.Height / (float)image.Height));
                imageArea.X = contentArea.X + (contentArea.Width - imageArea.Width) / 2;
                g.DrawImage(image, imageArea);
            }

            RectangleF textArea = contentArea;
            textArea.Y += imageArea.Height + 2;
            return textArea;
        }

        /// <summary>
        /// The name stays in the column of the header, under it.
        /// </summary>
        protected override RectangleF NameArea(RectangleF textArea, Rectangle contentArea, Rectangle itemBounds)
        {
            return textArea;
        }
    }
}
