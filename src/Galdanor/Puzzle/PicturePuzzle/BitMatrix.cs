namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.Text;

    /// <summary>
    /// Class <c>BitMatrix</c> holds the filled places of a multi-tile.
    /// </summary>
    internal class BitMatrix
    {
        /// <summary>
        /// Indexed [x, y]: the first dimension holds the columns (XSize), the second the rows
        /// (YSize).
        /// </summary>
        private bool[,] m_Places;

        /// <summary>
        /// Creates a matrix with all places empty.
        /// </summary>
        public BitMatrix(int xSize, int ySize)
        {
            this.m_Places = new bool[xSize, ySize];
        }

        public int XSize
        {
            get { return this.m_Places.GetLength(0); }
        }

        public int YSize
        {
            get { return this.m_Places.GetLength(1); }
        }

        public bool this[int x, int y]
        {
            get { return this.m_Places[x, y]; }
            set { this.m_Places[x, y] = value; }
        }

        /// <summary>
        /// Gets the number of filled places.
        /// </summary>
        public int Count
        {
            get
            {
                int count = 0;
                foreach (bool place in this.m_Places)
                {
                    if (place)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Adds an empty row at the top.
        /// </summary>
        public void EnlargeTop()
        {
            // The old places shift down by one, so the new empty row becomes row 0.
            this.Enlarge(0, 1, 0, 1);
        }

        /// <summary>
        /// Adds an empty row at the bottom.
        /// </summary>
        public void EnlargeBottom()
        {
            // Nothing shifts, so the new row is appended at the highest y.
            this.Enlarge(0, 1, 0, 0);
        }

        /// <summary>
        /// Adds an empty column on the left.
        /// </summary>
        public void EnlargeLeft()
        {
            // The old places shift right by one, so the new empty column becomes column 0.
            this.Enlarge(1, 0, 1, 0);
        }

        /// <summary>
        /// Adds an empty column on the right.
        /// </summary>
        public void EnlargeRight()
        {
            this.Enlarge(1, 0, 0, 0);
        }

        /// <summary>
        /// Fills every place that is filled in the source, moved by x and y.
        /// </summary>
        public void UncheckedBlit(BitMatrix source, int x, int y)
        {
            // No bounds check is done. The source must fit at the offset, or
            // IndexOutOfRangeException is thrown. Places already filled stay filled, and nothing
            // is ever cleared.
            for (int sy = 0; sy < source.YSize; sy++)
            {
                for (int sx = 0; sx < source.XSize; sx++)
                {
                    if (source[sx, sy])
                    {
                        this.m_Places[sx + x, sy + y] = true;
                    }
                }
            }
        }

        public void WriteTo(XmlElementWriter writer)
        {
            writer.AddIntegerValue("XSize", this.XSize);
            writer.AddIntegerValue("YSize", this.YSize);
            // Places are stored row by row with x running fastest: a 2x2 matrix with only (1,0)
            // filled writes "0100".
            StringBuilder places = new StringBuilder(this.XSize * this.YSize);
            for (int y = 0; y < this.YSize; y++)
            {
                for (int x = 0; x < this.XSize; x++)
                {
                    places.Append(this.m_Places[x, y] ? '1' : '0');
                }
            }

            writer.AddValue("Places", places.ToString());
        }

        public void ReadFrom(XmlElementReader reader)
        {
            int xSize = reader.GetInteger("XSize");
            int ySize = reader.GetInteger("YSize");
            string places = reader.GetString("Places");
            this.m_Places = new bool[xSize, ySize];
            for (int y = 0; y < ySize; y++)
            {
                for (int x = 0; x < xSize; x++)
                {
                    // The string is read in the same order WriteTo writes it. A string shorter
                    // than XSize*YSize throws IndexOutOfRangeException, and any character but '1'
                    // reads as empty.
                    this.m_Places[x, y] = places[x + y * xSize] == '1';
                }
            }
        }

        /// <summary>
        /// Adds empty rows or columns; the old places move by dx and dy.
        /// </summary>
        private void Enlarge(int addX, int addY, int dx, int dy)
        {
            // The offsets dx and dy are never larger than addX and addY, so every old place fits
            // into the larger array.
            bool[,] places = new bool[this.XSize + addX, this.YSize + addY];
            for (int y = 0; y < this.YSize; y++)
            {
                for (int x = 0; x < this.XSize; x++)
                {
                    places[x + dx, y + dy] = this.m_Places[x, y];
                }
            }

            this.m_Places = places;
        }
    }
}
