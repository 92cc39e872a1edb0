namespace Galdanor.Puzzle.PicturePuzzle
{
    using System;
    using System.Drawing;
    using System.IO;

    internal class LibraryPuzzle
    {
        private string m_LibraryFileName;

        private SimpleContainerFile.DirectoryEntry m_DirEntryImage;
        private SimpleContainerFile.DirectoryEntry m_DirEntryPreview;

        /// <summary>
        /// All three arguments are required, so the Read methods and metadata getters never meet a
        /// null path or entry.
        /// </summary>
        public LibraryPuzzle(string libFileName, SimpleContainerFile.DirectoryEntry dirImage, SimpleContainerFile.DirectoryEntry dirPreview)
        {
            if (libFileName == null)
            {
                throw new ArgumentNullException("libFileName");
            }

            if (dirImage == null)
            {
                throw new ArgumentNullException("dirImage");
            }

            if (dirPreview == null)
            {
                throw new ArgumentNullException("dirPreview");
            }

            this.m_LibraryFileName = libFileName;

            this.m_DirEntryImage = dirImage;
            this.m_DirEntryPreview = dirPreview;
        }

        public string Name
        {
            get
            {
                // If Name is null or empty, the Filename entry without its extension is used
                // instead, e.g. "autumn.jpg" gives "autumn"; if both are empty the Name value is
                // returned as it came.
                var result = this.MetaData["Name"];
                if (string.IsNullOrEmpty(result))
                {
                    string fileName = this.MetaData["Filename"];
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        result = Path.GetFileNameWithoutExtension(fileName);
                    }
                }

                return result;
            }
        }

        public string LibraryFileName { get { return this.m_LibraryFileName; } }

        public string Copyright { get { return this.MetaData["Copyright"]; } }

        /// <summary>
        /// Metadata is taken from the image entry only; the preview entry's metadata is never read.
        /// </summary>
        public SimpleMetaData MetaData { get { return this.m_DirEntryImage.MetaData; } }

        /// <summary>
        /// A missing PreviewForbidden entry counts as false because false is passed as the default.
        /// </summary>
        public bool PreviewForbidden { get { return this.MetaData.GetBool("PreviewForbidden", false); } }

        public string DefaultTileCountString { get { return this.MetaData["TileCount"]; } }

        public Bitmap ReadPreviewImage()
        {
            byte[] bitMapImage = SimpleContainerFile.ReadBlock(this.m_LibraryFileName, this.m_DirEntryPreview);
            return ImageUtil.RestoreBitmap(bitMapImage);
        }

        public Bitmap ReadPuzzleImage()
        {
            byte[] bitMapImage = SimpleContainerFile.ReadBlock(this.m_LibraryFileName, this.m_DirEntryImage);
            return ImageUtil.RestoreBitmap(bitMapImage);
        }
    }
}
