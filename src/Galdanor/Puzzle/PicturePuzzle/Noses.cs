namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Class <c>Noses</c> holds the shapes of the knobs of the tiles. Each
    /// shape is a mask of 24 x 24 characters, row by row; ' ' is outside the
    /// knob. Row 23 is the base of the knob on the edge of the tile, row 0
    /// its tip.
    /// </summary>
    internal static class Noses
    {
        /// <summary>
        /// Edge length of the square mask; a mask string therefore holds 24 * 24 = 576 characters.
        /// </summary>
        private const int SIZE = 24;

        private static List<string> s_AllNoses;

        /// <summary>
        /// Gets all knob shapes.
        /// </summary>
        public static List<string> AllNoses
        {
            get
            {
                // Built on first access only; every later call returns the same list instance, so
                // a change made by one caller is seen by all.
                if (s_AllNoses == null)
                {
                    s_AllNoses = new List<string>();
                    s_AllNoses.Add(CreateNose(8.0, 10.0, 0.0, 4.5));
                    s_AllNoses.Add(CreateNose(7.0, 10.0, 0.0, 4.0));
                    s_AllNoses.Add(CreateNose(8.5, 10.5, 1.0, 5.0));
                    s_AllNoses.Add(CreateNose(7.5, 9.5, -1.0, 4.0));
                }

                return s_AllNoses;
            }
        }

        /// <summary>
        /// Creates the mask of a knob: a round head on a neck that is narrower
        /// than the head and reaches down to the base.
        /// </summary>
        /// <param name="radius">Radius of the head</param>
        /// <param name="centerY">Row of the center of the head</param>
        /// <param name="shiftX">Shift of the head from the middle</param>
        /// <param name="neckHalfWidth">Half width of the neck</param>
        /// <returns>The mask</returns>
        private static string CreateNose(double radius, double centerY, double shiftX, double neckHalfWidth)
        {
            StringBuilder mask = new StringBuilder(SIZE * SIZE);
            for (int y = 0; y < SIZE; y++)
            {
                for (int x = 0; x < SIZE; x++)
                {
                    // Measured from pixel centres: SIZE / 2 is the integer 12, so column 0 gives
                    // -11.5 and column 23 gives 11.5.
                    double dx = x + 0.5 - (SIZE / 2);
                    double dy = y + 0.5 - centerY;
                    bool inHead = (dx - shiftX) * (dx - shiftX) + dy * dy <= radius * radius;
                    // The neck covers only rows at or below the head centre (dy >= 0), so it runs
                    // from the head down to the base row 23. With half width 4.5 it covers columns
                    // 7 to 16.
                    bool inNeck = dy >= 0 && dx >= -neckHalfWidth && dx <= neckHalfWidth;
                    mask.Append(inHead || inNeck ? '#' : ' ');
                }
            }

            return mask.ToString();
        }
    }
}
