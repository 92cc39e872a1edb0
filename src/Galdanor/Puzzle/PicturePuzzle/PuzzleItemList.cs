/*
 * A list of puzzle items that saves itself as XML child elements, one per item, named by the
 * item's ObjectTypeId. ReadFrom rebuilds the list from such elements, choosing the class by
 * element name and letting each new item read its own element. Only names equal to one of the five
 * TYPE_ID constants produce an item.
 */
namespace Galdanor.Puzzle.PicturePuzzle
{
    using System.Collections.Generic;

    internal class PuzzleItemList : List<IPuzzleItem>
    {
        public void WriteTo(XmlElementWriter node)
        {
            foreach (IPuzzleItem item in this)
            {
                XmlElementWriter childWriter = node.AddNode(item.ObjectTypeId);
                item.WriteTo(childWriter);
            }
        }

        public void ReadFrom(XmlElementReader node)
        {
            // The list is cleared before the null check, so a null node leaves an empty list
            // rather than the old items.
            this.Clear();
            if (node == null)
            {
                return;
            }

            foreach (XmlElementReader childReader in node.SubItems)
            {
                IPuzzleItem item = null;
                switch (childReader.Name)
                {
                    case PuzzleTile.TYPE_ID:
                        item = new PuzzleTile();
                        break;
                    case PuzzleMultiTile.TYPE_ID:
                        item = new PuzzleMultiTile();
                        break;
                    case PreviewPicture.TYPE_ID:
                        item = new PreviewPicture();
                        break;
                    case TileChest.TYPE_ID:
                        item = new TileChest();
                        break;
                    case Urkunde.TYPE_ID:
                        item = new Urkunde();
                        break;
                    // Elements with any other name are skipped without error, so they are dropped
                    // from the list.
                    default:
                        break;
                }
                if (item != null)
                {
                    // Each item reads its own child element before it is added.
                    item.ReadFrom(childReader);
                    this.Add(item);
                }
            }
        }
    }
}
