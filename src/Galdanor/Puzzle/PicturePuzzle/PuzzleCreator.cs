/*
 * Cuts a picture into square 64-pixel jigsaw tiles and packs them into a chest with a preview.
 * CreatePuzzle stores the image and settings and derives the grid size. It then draws one random
 * nose shape for every right edge and every bottom edge, and builds the tiles, the chest and the
 * preview in that order, because each step reads fields the step before it filled. Each tile is a
 * 112 by 112 ARGB bitmap: a 64 by 64 picture core with a 24-pixel margin on all sides, where the
 * tile's own noses reach out into the margin and its neighbours' noses cut transparent holes into
 * the core. The public properties stay null until CreatePuzzle has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace Galdanor.Puzzle.PicturePuzzle
{
    internal class PuzzleCreator : ImageUtil
    {
        /// <summary>
        /// Flag added to a nose index to mark the mirrored direction; a stored value at or above it
        /// is reflected, and value % NOSE_REFLECTED gives back the index into Noses.AllNoses, so
        /// that list must stay shorter than this.
        /// </summary>
        const int NOSE_REFLECTED = 0x3E8;

        Bitmap m_Image;
        ImageData m_SourceImageData;
        Random m_Random = new Random();

        IPuzzleCreationCallback m_CreationCallback;
        GameConfig m_GameConfig;
        LibraryPuzzle m_LibPuzzle;

        int m_XCount, m_YCount;
        /// <summary>
        /// Indexed by y * m_XCount + x; m_NoseX holds the nose of a cell's right edge and m_NoseY
        /// the nose of its bottom edge, so both tiles sharing an edge read the same entry.
        /// </summary>
        int[] m_NoseX, m_NoseY;
        int m_TileCount;
        List<PuzzleTile> m_Tiles;
        TileChest m_Chest;
        PreviewPicture m_Preview;

        public int XCount { get { return m_XCount; } }
        public int YCount { get { return m_YCount; } }
        public List<PuzzleTile> Tiles { get { return m_Tiles; } }
        public TileChest Chest { get { return m_Chest; } }
        public PreviewPicture Preview { get { return m_Preview; } }

        private void InitRandomNoses()
        {
            var noses = Noses.AllNoses;
            int nc = noses.Count;

            m_NoseX = new int[m_TileCount];
            m_NoseY = new int[m_TileCount];

            // The checkerboard parity sets the likely direction, since Next(10) != 0 holds 9 times
            // in 10. On an even cell the right edge is mostly reflected (hole in this tile) and
            // the bottom edge mostly not (nose out of this tile). Odd cells get the opposite, so
            // an even tile mostly has holes left and right and noses top and bottom.
            for (int x = 0; x < m_XCount; x++)
            {
                for (int y = 0; y < m_YCount; y++)
                {
                    // Entries for the last column's right edge and the last row's bottom edge are
                    // drawn too, but CreatePuzzleTile never reads them, since outer edges stay
                    // straight.
                    int s = x + y;
                    int p = y * m_XCount + x;

                    if ((s & 1) == 0)
                    {
                        var m1 = m_Random.Next(10) != 0 ? NOSE_REFLECTED : 0;
                        var m2 = m_Random.Next(10) != 0 ? 0 : NOSE_REFLECTED;

                        m_NoseX[p] = m_Random.Next(nc) + m1;
                        m_NoseY[p] = m_Random.Next(nc) + m2;
                    }
                    else
                    {
                        var m1 = m_Random.Next(10) != 0 ? 0 : NOSE_REFLECTED;
                        var m2 = m_Random.Next(10) != 0 ? NOSE_REFLECTED : 0;

                        m_NoseX[p] = m_Random.Next(nc) + m1;
                        m_NoseY[p] = m_Random.Next(nc) + m2;
                    }
                }
            }
        }

        private PuzzleTile CreatePuzzleTile(int x, int y)
        {
            // 112 * 112 bei 64 24
            // der innere Kern kann wie eine Kachel verwendet werden: 64 * 64

            const int TILE_WIDTH = 64;
            const int BORDER_WIDTH = 24;
            const int BORDER_WIDTH_1 = BORDER_WIDTH - 1;
            // With 64 and 24 this is 20, so a nose spans core pixels 20 to 43 along its edge and
            // starts at bitmap position 44 (NOSE_POS).
            const int NOSE_OFFSET = (TILE_WIDTH - BORDER_WIDTH) / 2;
            const int NOSE_POS = BORDER_WIDTH + NOSE_OFFSET;

            const int TW_P_BW = TILE_WIDTH + BORDER_WIDTH;
            const int FULL_WIDTH = TILE_WIDTH + 2 * BORDER_WIDTH;

            PuzzleTile result = new PuzzleTile();

            // Pixel position of the tile's core in the source; Location keeps this,
            // PictureLocation the grid cell.
            int srcX = TILE_WIDTH * x, srcY = TILE_WIDTH * y;

            result.Location = new Point(srcX, srcY);
            result.PictureLocation = new Point(x, y);

            // The margin starts out as zero, and only nose pixels are written into it below.
            var bits = new int[FULL_WIDTH * FULL_WIDTH];

            {
                // Kernbereich füllen

                for (int zi = 0; zi < TILE_WIDTH; zi++)
                {
                    int p = (zi + BORDER_WIDTH) * FULL_WIDTH + BORDER_WIDTH;

                    for (int zj = 0; zj < TILE_WIDTH; zj++)
                    {
                        bits[p++] = m_SourceImageData.GetPixelInt(srcX + zj, srcY + zi);
                    }
                }
            }

            // Left edge, shared with the right edge of cell x - 1. Reflected: the nose belongs to
            // this tile and is copied into the left margin from the 24 source columns just left of
            // the core. Otherwise the neighbour's nose cuts a hole into core columns 24 to 47.
            if (x > 0)
            {
                int p = y * m_XCount + (x - 1);
                int nose = m_NoseX[p];
                var n = Noses.AllNoses[nose % NOSE_REFLECTED];

                if (nose >= NOSE_REFLECTED)
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            // The mask is a 24 by 24 string in which a space is outside the nose.
                            // The right-edge block below uses the same k formula for each case, so
                            // both tiles shape the same outline.
                            int k = BORDER_WIDTH * i + BORDER_WIDTH_1 - j;

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + NOSE_POS) + i] = m_SourceImageData.GetPixelInt(srcX + i - BORDER_WIDTH, srcY + j + NOSE_OFFSET);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            int k = BORDER_WIDTH * (BORDER_WIDTH_1 - i) + BORDER_WIDTH_1 - j;

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + NOSE_POS) + i + BORDER_WIDTH] = ImageData.TransColor;
                            }
                        }
                    }
                }
            }

            // Right edge, the mirror of the left-edge case: reflected means the right neighbour
            // owns the nose, so core columns 64 to 87 become holes, matching source columns srcX +
            // 40 to srcX + 63. Otherwise the nose is copied into margin columns 88 to 111 from the
            // neighbour's pixels.
            if (x < m_XCount - 1)
            {
                int p = y * m_XCount + x;
                int nose = m_NoseX[p];
                var n = Noses.AllNoses[nose % NOSE_REFLECTED];

                if (nose >= NOSE_REFLECTED)
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            int k = BORDER_WIDTH * i + BORDER_WIDTH_1 - j;

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + NOSE_POS) + TILE_WIDTH + i] = ImageData.TransColor;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            var k = BORDER_WIDTH * (BORDER_WIDTH_1 - i) + BORDER_WIDTH_1 - j;

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + NOSE_POS) + TW_P_BW + i] = m_SourceImageData.GetPixelInt(srcX + TILE_WIDTH + i, srcY + j + NOSE_OFFSET);
                            }
                        }
                    }
                }
            }

            // Top edge, shared with the bottom edge of cell y - 1. Reflected: this tile owns the
            // nose and fills margin rows 0 to 23 from the source rows above. Otherwise rows 24 to
            // 47 of the core get a hole.
            if (y > 0)
            {
                int p = (y - 1) * m_XCount + x;
                int nose = m_NoseY[p];
                string n = Noses.AllNoses[nose % NOSE_REFLECTED];

                if (nose >= NOSE_REFLECTED)
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            int k = i + BORDER_WIDTH * j;

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * j + i + NOSE_POS] = m_SourceImageData.GetPixelInt(srcX + i + NOSE_OFFSET, srcY + j - BORDER_WIDTH);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            int k = i + BORDER_WIDTH * (BORDER_WIDTH_1 - j);

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + BORDER_WIDTH) + i + NOSE_POS] = ImageData.TransColor;
                            }
                        }
                    }
                }
            }

            // Bottom edge: reflected cuts a hole into rows 64 to 87, otherwise the nose fills rows
            // 88 to 111 from the tile below. The mask indexing matches the top-edge block of cell
            // y + 1.
            if (y < m_YCount - 1)
            {
                int p = y * m_XCount + x;
                int nose = m_NoseY[p];
                string n = Noses.AllNoses[nose % NOSE_REFLECTED];

                if (nose >= NOSE_REFLECTED)
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            int k = i + BORDER_WIDTH * j;

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + TILE_WIDTH) + i + NOSE_POS] = ImageData.TransColor;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < BORDER_WIDTH; i++)
                    {
                        for (int j = 0; j < BORDER_WIDTH; j++)
                        {
                            int k = i + BORDER_WIDTH * (BORDER_WIDTH_1 - j);

                            if (n[k] != ' ')
                            {
                                bits[FULL_WIDTH * (j + TW_P_BW) + i + NOSE_POS] = m_SourceImageData.GetPixelInt(srcX + i + NOSE_OFFSET, srcY + j + TILE_WIDTH);
                            }
                        }
                    }
                }
            }

            // Runs only after all pixels and holes of the tile are in place.
            ImageUtil.MakePuzzleBorders(m_GameConfig, bits);

            Bitmap newBm = new Bitmap(FULL_WIDTH, FULL_WIDTH, PixelFormat.Format32bppArgb);
            var bmpData = newBm.LockBits(new Rectangle(0, 0, FULL_WIDTH, FULL_WIDTH), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // One int per pixel fits Format32bppArgb directly; a row of 112 pixels is 448 bytes,
            // so the stride needs no padding and the array can be copied in one block.
            System.Runtime.InteropServices.Marshal.Copy(bits, 0, bmpData.Scan0, FULL_WIDTH * FULL_WIDTH);
            newBm.UnlockBits(bmpData);

            result.Image = newBm;

            return result;
        }

        private void CreateTiles()
        {
            m_Tiles = new List<PuzzleTile>();

            // x is the outer loop, so m_Tiles is in column order: the tile of cell (x, y) sits at
            // index x * m_YCount + y.
            for (int x = 0; x < m_XCount; x++)
            {
                for (int y = 0; y < m_YCount; y++)
                {
                    var tile = CreatePuzzleTile(x, y);
                    m_Tiles.Add(tile);

                    // The callback is optional and gets the number of tiles built so far and the
                    // total, for example 1 of 28 up to 28 of 28.
                    if (m_CreationCallback != null)
                    {
                        m_CreationCallback.TileCreated(m_Tiles.Count, m_TileCount);
                    }
                }
            }
        }

        /// <summary>
        /// fügt alle Teile sortiert in eine Truhe. Das Puzzle ist damit fertiggestellt
        /// Exakt den Rand der Truhe einhalten ist auch nicht nötig, 16 passt immer
        /// </summary>
        private void CreateChest()
        {
            m_Chest = new TileChest();
            m_Chest.Location = new Point(16, 16);
            // Needs m_TileCount, so it must run after CreatePuzzle has set the grid size.
            m_Chest.AutoAdaptForTileCount(m_TileCount);

            foreach (PuzzleTile t in m_Tiles)
            {
                m_Chest.HiddenTiles.Add(t);
            }
        }

        /// <summary>
        /// es wird eine Vorschau erstellt,
        /// die gespeichert wird als m_Preview
        /// </summary>
        private void CreatePreview()
        {
            // A library puzzle can still forbid the preview even when the mode allows it; with no
            // library puzzle only the mode decides.
            bool showPreview = m_GameConfig.PreviewMode < 2;
            if (showPreview && m_LibPuzzle != null && m_LibPuzzle.PreviewForbidden)
            {
                showPreview = false; // Vorschau ist verboten!
            }

            if (showPreview)
            {
                m_Preview = new PreviewPicture(m_Image);
            }
            else
            {
                // Gives a text-only preview instead of the picture, so m_Preview is never null
                // after this step.
                m_Preview = new PreviewPicture("Vorschau deaktiviert");
            }
        }

        public void CreatePuzzle(Bitmap image, IPuzzleCreationCallback cb, GameConfig cfg, LibraryPuzzle libPuzzle)
        {
            // Runs before any field is set, so an image it rejects leaves the creator's earlier
            // state untouched.
            ImageUtil.CheckImageForNewPuzzle(image);

            m_GameConfig = cfg;
            m_CreationCallback = cb;
            m_Image = image;
            m_LibPuzzle = libPuzzle;

            m_SourceImageData = new ImageData(image);

            var s = image.Size;
            // Integer division drops leftover pixels: a 500 by 300 image gives 7 by 4 = 28 tiles,
            // and its last 52 columns and 44 rows are never used. An image narrower or shorter
            // than 64 pixels gives no tiles at all.
            m_XCount = s.Width / 64; m_YCount = s.Height / 64;
            m_TileCount = m_XCount * m_YCount;

            // Must come before CreateTiles, which reads the nose arrays, and after the counts
            // above, which size them.
            InitRandomNoses();

            // in dieser Reihenfolge:
            CreateTiles();
            CreateChest();
            CreatePreview();
        }
	}
}
