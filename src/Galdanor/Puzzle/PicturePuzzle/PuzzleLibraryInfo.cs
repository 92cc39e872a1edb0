/*
 * Represents one library container file and reads it lazily. The container directory is loaded on
 * first access to Directory, and the puzzle list is built from that directory on first access to
 * Puzzles. A puzzle is formed by pairing each entry named "X.Image" with an entry named
 * "X.Preview". GetMenuImage loads a library icon from the container and shrinks it to fit a 128 by
 * 32 box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Galdanor;
using System.Drawing.Imaging;

namespace Galdanor.Puzzle.PicturePuzzle
{
    internal class PuzzleLibraryInfo
    {
        private string m_FileName;
        private SimpleContainerFile.Directory m_Directory;
        private List<LibraryPuzzle> m_Puzzles;

        public PuzzleLibraryInfo(string fileName)
        {
            m_FileName = fileName;
        }

        public string Name
        {
            get
            {
                if (m_FileName == null)
                {
                    return string.Empty;
                }

                // Name is the file name without folder or extension, so a file ending in
                // Animals.PuzzleLib is named "Animals".
                return System.IO.Path.GetFileNameWithoutExtension(m_FileName);
            }
        }

        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        public List<LibraryPuzzle> Puzzles
        {
            get
            {
                if (m_Puzzles == null)
                {
                    ReadLibrary();
                }
                return m_Puzzles;
            }
        }

        public SimpleContainerFile.Directory Directory
        {
            get
            {
                if (m_Directory == null)
                {
                    // The container is opened and parsed here. The first access to Directory,
                    // MetaData, Puzzles or GetMenuImage can therefore throw on a missing or
                    // invalid file; only GetMenuImage catches such errors.
                    m_Directory = SimpleContainerFile.ReadDirectory(m_FileName);
                }
                return m_Directory;
            }
        }

        public SimpleMetaData MetaData
        {
            get
            {
                return Directory.MetaData;
            }
        }

        private void ReadLibrary()
        {
            List<LibraryPuzzle> puzzles = new List<LibraryPuzzle>();
            // Built once so that each preview lookup is a dictionary hit; if names repeat, the
            // last entry with that name wins.
            IDictionary<string, SimpleContainerFile.DirectoryEntry> dictionary
                = Directory.ToDictionary();

            foreach (SimpleContainerFile.DirectoryEntry entry in Directory.Entries)
            {
                // The suffix test is case-sensitive, and an image with no matching preview entry
                // is skipped.
                if (entry.Name.EndsWith(".Image"))
                {
                    // Removes the six characters of ".Image", so "Tower.Image" looks for
                    // "Tower.Preview".
                    string previewName = entry.Name.Remove(entry.Name.Length - 6) + ".Preview";
                    SimpleContainerFile.DirectoryEntry preview;
                    if (dictionary.TryGetValue(previewName, out preview))
                    {
                        LibraryPuzzle puzzle = new LibraryPuzzle(m_FileName, entry, preview);
                        puzzles.Add(puzzle);
                    }
                }
            }

            m_Puzzles = puzzles;
        }

        public Bitmap GetMenuImage()
        {
            try
            {
                SimpleContainerFile.DirectoryEntry iconEntry;

                // get the icon. Prefer icon 32, else any other icon
                iconEntry = Directory.FindEntry("LibraryImage32");
                // Names are matched exactly and case-sensitively. The search order is 32, 64, 128,
                // the unsuffixed name, and then 16 as the last resort.
                if (iconEntry == null)
                {
                    iconEntry = Directory.FindEntry("LibraryImage64");
                }
                if (iconEntry == null)
                {
                    iconEntry = Directory.FindEntry("LibraryImage128");
                }
                if (iconEntry == null)
                {
                    iconEntry = Directory.FindEntry("LibraryImage");
                }
                if (iconEntry == null)
                {
                    iconEntry = Directory.FindEntry("LibraryImage16");
                }
                if (iconEntry == null)
                {
                    return null;
                }

                byte[] iconBytes = SimpleContainerFile.ReadBlock(m_FileName, iconEntry);

                Bitmap iconBitmap = ImageUtil.RestoreBitmap(iconBytes);
                if (iconBitmap == null)
                {
                    return null;
                }

                // scale, if necessary
                if (iconBitmap.Height > 32 || iconBitmap.Width > 128)
                {
                    // Uses the smaller of the two ratios so both sides fit within 128 by 32 with
                    // the aspect ratio kept. A 64x64 icon gives factors 2 and 0.5, so 0.5 is used
                    // and the result is 32x32; a 256x40 icon gives 0.5 and 0.8, so the result is
                    // 128x20. Images already inside the box are not enlarged.
                    double faktorW = 128d / iconBitmap.Width;
                    double faktorH = 32d / iconBitmap.Height;
                    double fakt = Math.Min(faktorW, faktorH);

                    int newW = (int)Math.Round(iconBitmap.Width * fakt, 0);
                    int newH = (int)Math.Round(iconBitmap.Height * fakt, 0);

                    Bitmap resized = ImageUtil.ScaleImage(iconBitmap, newW, newH);
                    // The unscaled bitmap is disposed once the scaled copy exists; the caller owns
                    // whichever bitmap is returned.
                    iconBitmap.Dispose();

                    iconBitmap = resized;
                }

                return iconBitmap;
            }
            catch
            {
            }
            // Any failure, from reading the container to decoding or scaling, ends here and
            // returns null, just as for a library without an icon.
            return null;
        }
    }
}
