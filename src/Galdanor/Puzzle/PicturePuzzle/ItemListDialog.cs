namespace Galdanor.Puzzle.PicturePuzzle
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Class <c>ItemListDialog</c> implements the dialog that lists all puzzle
    /// items and allows to scroll to those items.
    /// </summary>
    internal partial class ItemListDialog: Form, IComparer<IPuzzleItem>
    {
        /// <summary>
        /// The puzzle that is edited, or <c>null</c> if no puzzle is edited.
        /// </summary>
        private Puzzle m_Puzzle;

        /// <summary>
        /// The control that displays and edits the puzzle, or <c>null</c> if
        /// it is not specified.
        /// </summary>
        private PuzzleControl m_PuzzleControl;

        /// <summary>
        /// Creates a new item list dialog.
        /// </summary>
        public ItemListDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the puzzle that is edited.
        /// </summary>
        /// <value>
        /// The puzzle that is to be edited.
        /// </value>
        internal Puzzle Puzzle
        {
            get
            {
                return this.m_Puzzle;
            }

            set 
            {
                // The list reloads only when a different puzzle is assigned. Reassigning the same
                // puzzle does not refresh it.
                if (this.m_Puzzle != value)
                {
                    this.m_Puzzle = value;
                    this.LoadItemList();
                    this.EnableDisableControls();
                }
            }
        }

        /// <summary>
        /// Gets or sets the puzzle control that is to be scrolled to the
        /// currently selected item.
        /// </summary>
        /// <value>
        /// The puzzle control that is displaying or editing the puzzle.
        /// </value>
        internal PuzzleControl PuzzleControl
        {
            get
            {
                return this.m_PuzzleControl;
            }

            set 
            {
                // Setting null keeps the previous puzzle and list and only disables centering.
                this.m_PuzzleControl = value;
                if (this.m_PuzzleControl != null)
                {
                    // Goes through the Puzzle setter, so the list reloads only if the control
                    // shows a different puzzle.
                    this.Puzzle = this.m_PuzzleControl.Puzzle;
                }

                this.EnableDisableControls();
            }
        }

        /// <summary>
        /// Adds an item to the item list that is constructed for the specified
        /// puzzle tile.
        /// </summary>
        /// <param name="tile">
        /// The puzzle tile to add to the list of items.
        /// </param>
        private void AddItem(
            IPuzzleItem tile, 
            string name, 
            int layer,
            string position, 
            string info)
        {
            ListViewItem item = new ListViewItem();
            item.Tag = tile;
            item.Text = name;
            ListViewItem.ListViewSubItem subItem =
                new ListViewItem.ListViewSubItem();
            item.SubItems.Add(subItem);
            // Layer codes: -2 means visible in all layers ("Alle"), 0 is shown as "10" to match
            // the sort order, positive layers are shown as numbers, and -1 or any other negative
            // value leaves the cell empty.
            if (layer == -2)
            {
                subItem.Text = "Alle";
            }
            else if (layer == 0)
            {
                subItem.Text = "10";
            }
            else if (layer > 0)
            {
                subItem.Text = layer.ToString();
            }
            else
            {
                subItem.Text = String.Empty;
            }
            subItem = new ListViewItem.ListViewSubItem();
            item.SubItems.Add(subItem);
            subItem.Text = position;
            subItem = new ListViewItem.ListViewSubItem();
            item.SubItems.Add(subItem);
            subItem.Text = info;
            this.listView1.Items.Add(item);
        }

        /// <summary>
        /// Adds an item to the item list that describes the specified puzzle
        /// item.
        /// </summary>
        /// <param name="item">
        /// The puzzle itm to be added to the list of items.
        /// </param>
        private void AddItem(IPuzzleItem item)
        {
            if (item == null)
            {
                return;
            }

            string name;
            string info = String.Empty;
            // Only tiles and multi-tiles take their real layer, which also overrides the "all
            // layers" code for them. A tile inside a chest always gets -1, so its layer cell is
            // blank.
            int layer = item.VisibleInAllLayers ? -2 : -1;
            switch (item.ObjectTypeId)
            {
                case PuzzleTile.TYPE_ID:
                    name = "Einzelteil";
                    layer = item.Layer;
                    if (item.ParentChestNumber > 0)
                    {
                        info = "In Schachtel";
                        layer = -1;
                    }

                    break;
                
                case PuzzleMultiTile.TYPE_ID:
                    name = "Zusammengesetztes Teil";
                    layer = item.Layer;
                    // The type id and runtime type are expected to match. If they don't, the info
                    // text simply stays empty.
                    PuzzleMultiTile multiTile = item as PuzzleMultiTile;
                    if (multiTile != null)
                    {
                        info = String.Format(
                            "{0} Teile",
                            multiTile.Count);
                    }

                    break;
                
                case TileChest.TYPE_ID:
                    name = "Schachtel";
                    TileChest chest = item as TileChest;
                    if (chest != null)
                    {
                        info = String.Format(
                            "{0} versteckte Teile",
                            chest.HiddenTiles.Count);
                    }

                    break;
                
                case Urkunde.TYPE_ID:
                    name = "Urkunde";
                    break;

                case PreviewPicture.TYPE_ID:
                    name = "Vorschaubild";
                    PreviewPicture preview = item as PreviewPicture;
                    if (preview != null)
                    {
                        info = preview.Visible ? String.Empty : "Unsichtbar";
                    }

                    break;
                default:
                    name = "Teil";
                    break;
            }

            Point location = item.Location;
            string position = String.Format(
                "{0}, {1}",
                location.X,
                location.Y);
            this.AddItem(item, name, layer, position, info);
        }

        /// <summary>
        /// Loads the item list from the current puzzle.
        /// </summary>
        private void LoadItemList()
        {
            this.listView1.Items.Clear();
            if (this.m_Puzzle == null)
            {
                return;
            }

            List<IPuzzleItem> itemList =
                new List<IPuzzleItem>(this.m_Puzzle.GetAllLayerTiles());
            // Sorts with Compare below: items outside chests first, then by layer, then by row and
            // column.
            itemList.Sort(this);

            // List all contained items in the puzzle.
            foreach (IPuzzleItem item in itemList)
            {
                this.AddItem(item);
            }
        }

        /// <summary>
        /// Centers the currently selected item in the puzzle control.
        /// </summary>
        private void CenterSelectedItem()
        {
            // Make sure we have a puzzle control for doing the scrolling.
            if (this.m_PuzzleControl == null)
            {
                return;
            }

            // Make sure there is a selected item in the item list.
            if (this.listView1.SelectedItems.Count < 1)
            {
                return;
            }

            // Get the item that is to be scrolled to.
            ListViewItem listItem = this.listView1.SelectedItems[0];
            // Tag holds the puzzle item stored by AddItem.
            IPuzzleItem item = listItem.Tag as IPuzzleItem;
            if (item == null)
            {
                return;
            }

            // Scroll the puzzle control to the selected item.
            this.m_PuzzleControl.ScrollTo(item);
        }

        /// <summary>
        /// Enables or disables the controls according to the current state of
        /// the fields that reference the puzzle control and the selected item.
        /// </summary>
        private void EnableDisableControls()
        {
            this.buttonCenterItem.Enabled = (this.m_PuzzleControl != null);
        }

        /// <summary>
        /// Handle the click event on the "Center Item" button.
        /// </summary>
        /// <param name="sender">
        /// The button object that sent the click event
        /// </param>
        /// <param name="e">
        /// The event arguments
        /// </param>
        private void buttonCenterItem_Click(object sender, EventArgs e)
        {
            this.CenterSelectedItem();
        }

        /// <summary>
        /// Handle the double-click event on the item list view.
        /// </summary>
        /// <param name="sender">
        /// The list view that sent the double-click event.
        /// </param>
        /// <param name="e">
        /// The event arguments that describe the double-click event.
        /// </param>
        private void listView1_MouseDoubleClick(
            object sender, 
            MouseEventArgs e)
        {
            // Only a left double-click scrolls. Other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                this.CenterSelectedItem();
            }
        }

        #region IComparer<IPuzzleItem> Members

        /// <summary>
        /// Compares x and y based on their desired positions in the list of
        /// puzzle items.
        /// </summary>
        /// <param name="x">
        /// The first item.
        /// </param>
        /// <param name="y">
        /// The second item.
        /// </param>
        /// <returns>
        /// A signed number indicating the relation between <c>x</c> and
        /// <c>y</c>.
        /// </returns>
        public int Compare(IPuzzleItem x, IPuzzleItem y)
        {
            // Check for null items.
            if (x == null || y == null)
            {
                // Null sorts before any item. AddItem skips nulls, so they never reach the list.
                if (x == null && y == null)
                {
                    return 0;
                }
                else if (x != null)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }

            // We sort chest items after all other items.
            bool xIsChestItem = x.ParentChestNumber > 0;
            bool yIsChestItem = y.ParentChestNumber > 0;
            if (xIsChestItem && !yIsChestItem)
            {
                return 1;
            }

            if (!xIsChestItem && yIsChestItem)
            {
                return -1;
            }

            // We sort by layers within each group. Layer 'all' is the lowest,
            // and layer '0' is converted to 10, so it is sorted like
            // layer '10'.
            int xLayer = x.VisibleInAllLayers ? -1 : x.Layer;
            if (xLayer == 0)
            {
                xLayer = 10;
            }

            int yLayer = y.VisibleInAllLayers ? -1 : y.Layer;
            if (yLayer == 0)
            {
                yLayer = 10;
            }

            if (xLayer < yLayer)
            {
                return -1;
            }

            if (xLayer > yLayer)
            {
                return 1;
            }

            // We do a two-stage sort: Compare y coordinates first. Items with
            // a smaller y coordinate are sorted before items with a greater y
            // coordinate. For items with the same y coordinate compare the x
            // coordinate.
            Point xLocation = x.Location;
            Point yLocation = y.Location;
            if (xLocation.Y < yLocation.Y)
            {
                return -1;
            }

            if (xLocation.Y == yLocation.Y)
            {
                if (xLocation.X < yLocation.X)
                {
                    return -1;
                }

                if (xLocation.X == yLocation.X)
                {
                    // Same layer and position compare equal. List.Sort is not stable, so such
                    // items may appear in either order.
                    return 0;
                }

                return 1;
            }

            return 1;
        }

        #endregion
    }
}
