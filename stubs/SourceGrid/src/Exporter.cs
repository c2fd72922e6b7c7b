// Stand-in for SourceGrid's image exporter, which no registry serves: draws cells of a Grid into
// a Bitmap, whatever part of the grid is scrolled into view.
using System.Drawing;

namespace SourceGrid.Exporter
{
    public class Image
    {
        public Bitmap Export(Grid iGrid, Range iRange)
        {
            Size lSize = iGrid.GetSize(iRange);
            Bitmap lBitmap = new Bitmap(lSize.Width, lSize.Height);
            using (Graphics lGraphics = Graphics.FromImage(lBitmap))
            {
                lGraphics.Clear(System.Drawing.Color.White);
                iGrid.Paint(lGraphics, iRange);
            }
            return lBitmap;
        }
    }
}
