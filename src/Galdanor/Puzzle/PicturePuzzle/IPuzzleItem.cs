using System.Drawing;

namespace Galdanor.Puzzle.PicturePuzzle
{
	interface IPuzzleItem
	{
        string ObjectTypeId
        {
            get;
        }
		Point Location
		{
			get;
			set;
		}
        bool IsSelected
        {
            get;
            set;
        }
        bool IsSnapped
        {
            get;
            set;
        }
        Size Size
        {
            get;
        }
        bool HitTest(int x, int y);
        bool SecondHitTest(int x, int y);
		RectangleF ComputeBoundingDrawBox(Graphics graphics, int dx, int dy, int zoom);
		void Draw(Graphics graphics, int dx, int dy, int zoom);
        int Rotation
        {
            get;
            set;
        }
		/// <summary>
		/// Returns null when the two items cannot be combined; PuzzleMultiTile returns itself,
		/// grown to include other.
		/// </summary>
		IPuzzleItem Join(IPuzzleItem other);

        // To read and write the puzzle from and to the file
        void WriteTo(XmlElementWriter writer);
        void ReadFrom(XmlElementReader reader);

        bool CanBeInForeground
        {
            get;
        }
        bool CanRotate
        {
            get;
        }
        bool CanBeInChest
        {
            get;
        }
        /// <summary>
        /// For PuzzleMultiTile a value above 0 makes loading clear IsSnapped.
        /// </summary>
        int ParentChestNumber
        {
            get;
            set;
        }
        bool VisibleInAllLayers
        {
            get;
        }
        int Layer
        {
            get;
            set;
        }

        // Callback when item has been selected
        void BeginDrag(Puzzle puzzle);

        // Callback, when item has been moved and is "dropped"
        // Puzzle can decide to delete the item, if it has been dropped into the tray
        // Return true if delete, false if OK.
        bool EndDrag(Puzzle puzzle);
	}
}
