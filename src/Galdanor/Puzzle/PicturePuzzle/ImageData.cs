namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.Drawing;

    /// <summary>
    /// Class <c>ImageData</c> holds the pixels of the source image of a new
    /// puzzle as ARGB integers.
    /// </summary>
    internal class ImageData
    {
        /// <summary>
        /// The pixel value of a hole in a tile: fully transparent, as the empty
        /// background of the tile array.
        /// </summary>
        public const int TransColor = 0;

        /// <summary>
        /// Row length in ints comes from GetBitmapData and can exceed the image width.
        /// </summary>
        private int[] m_Data;

        private int m_IntPerRow;

        public ImageData(Bitmap image)
        {
            // The pixels are copied once here. Later changes to the bitmap are not seen.
            this.m_Data = Helper.GetBitmapData(image, out this.m_IntPerRow);
        }

        /// <summary>
        /// Gets the pixel at the given position as an ARGB integer.
        /// </summary>
        public int GetPixelInt(int x, int y)
        {
            return ImageUtil.GetPixelInt(this.m_Data, this.m_IntPerRow, x, y);
        }
    }
}
