/*
 * Models the box that holds loose puzzle tiles as an item on the board. A tile belongs to the
 * chest when its ParentChestNumber is 1, whatever its position. Such a tile is either shown on the
 * board inside the chest rectangle or taken out of puzzle.Tiles into a hidden list. Shake moves
 * every shown chest tile into that list, then brings a random batch back. Between BeginDrag and
 * EndDrag, moving the chest moves its shown tiles with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Galdanor.Puzzle.PicturePuzzle {
	/// <summary>
	/// Selection, snapping, rotation, chest membership and parent number are fixed values here, and
	/// their setters ignore what they are given.
	/// </summary>
	class TileChest : IPuzzleItem {

		public const String TYPE_ID = "Chest";

		/// <summary>
		/// Inner wall margin; IsOverChest and CatchItem keep a tile's whole rectangle inside it.
		/// </summary>
		private const int BORDER_WIDTH = 12;

		/// <summary>
		/// Width of the edge band that HitTestDragBorder reports and Draw_AsRectangle outlines.
		/// </summary>
		private const int DRAG_BORDER_WIDTH = 24;

		private Point m_Location = new Point(16, 16);

		private Size m_Size;

		/// <summary>
		/// How many hidden tiles one ShowSomeItems call brings back; AutoAdaptForTileCount and
		/// ReadFrom can replace it.
		/// </summary>
		private int m_VisibleCount = 50;

		/// <summary>
		/// Tiles taken out of puzzle.Tiles; created on first use by HiddenTiles, and null counts as
		/// zero.
		/// </summary>
		private PuzzleItemList m_HiddenTiles;

		/// <summary>
		/// Set only between BeginDrag and EndDrag; the Location setter moves these tiles along.
		/// </summary>
		private PuzzleItemList m_DragTiles;

		private Image m_Image;

		private Random m_Random = new Random();

		/// <summary>
		/// A value of 1 draws a plain rectangle; any other value draws the chest image.
		/// </summary>
		private int m_ChestMode;

		public TileChest() {
			m_Size = new Size(600, 800);
			m_Image = Properties.Resources.chest;
		}

		public PuzzleItemList HiddenTiles {
			get {
				if (m_HiddenTiles == null) {
					m_HiddenTiles = new PuzzleItemList();
				}
				return m_HiddenTiles;
			}
		}

		public int HiddenTileCount {
			get {
				if (m_HiddenTiles == null) {
					return 0;
				}
				return m_HiddenTiles.Count;
			}
		}

		public bool IsSelected {
			get {
				return false;
			}
			set {
			}
		}

		public bool IsSnapped {
			get {
				return false;
			}
			set {
			}
		}

		public int VisibleCount {
			get {
				return m_VisibleCount;
			}
			set {
				m_VisibleCount = value;
			}
		}

		public bool CanBeInChest {
			get {
				return false;
			}
		}

		public int ParentChestNumber {
			get {
				return 0;
			}
			set {
			}
		}

		public int ChestMode {
			get {
				return m_ChestMode;
			}
			set {
				m_ChestMode = value;
			}
		}

		/// <summary>
		/// Picks size and batch size from the tile count by strict upper bounds: 500 tiles fails
		/// the first two tests and gets 600x900 with 100 shown, and 3000 or more reaches the
		/// largest box.
		/// </summary>
		public void AutoAdaptForTileCount(int count) {
			if (count < 50) {
				// kleine Schachtel
				m_Size = new Size(400, 600);
				m_VisibleCount = 50;
				return;
			}
			if (count < 200) {
				m_Size = new Size(500, 750);
				m_VisibleCount = 70;
				return;
			}
			if (count < 800) {
				m_Size = new Size(600, 900);
				m_VisibleCount = 100;
				return;
			}
			if (count < 1500) {
				m_Size = new Size(700, 1050);
				m_VisibleCount = 150;
				return;
			}
			if (count < 3000) {
				m_Size = new Size(800, 1200);
				m_VisibleCount = 200;
				return;
			}
			// sehr große Schachtel
			m_Size = new Size(1000, 1500);
			m_VisibleCount = 250;
		}

		/// <summary>
		/// A tile is collected only if it can be in a chest, is not snapped, has ParentChestNumber
		/// 0 or less, and fits within 80% of the chest on both axes. For a 600x900 chest the limits
		/// are 480 and 720. Collected tiles stay in puzzle.Tiles and are only moved and flagged.
		/// </summary>
		public bool CollectAll(Puzzle puzzle) {
			if (puzzle == null) {
				return false;
			}
			bool anyChanged = false;
			Size size;
			foreach (IPuzzleItem tile in puzzle.Tiles) {
				if (tile.CanBeInChest) {
					if (!tile.IsSnapped) {
						if (tile.ParentChestNumber <= 0) {
							size = tile.Size;
							if (size.Width <= (m_Size.Width * 8) / 10) {
								if (size.Height <= (m_Size.Height * 8) / 10) {
									tile.Location = GetRandomChestPositionFor(tile);
									tile.ParentChestNumber = 1;
									anyChanged = true;
								}
							}
						}
					}
				}
			}
			return anyChanged;
		}

		public bool IsOverChest(IPuzzleItem item) {
			if (item == null) {
				return false;
			}
			// Unlike the other tests, this one checks the type id rather than CanBeInChest, and it
			// needs the whole tile inside the inner margin.
			if (item.ObjectTypeId != PuzzleTile.TYPE_ID) {
				// kein Puzzle-Teil
				return false;
			}
			Point pos = item.Location;
			Size size = item.Size;
			if (pos.X < m_Location.X + BORDER_WIDTH) {
				// Teil links von Schachtel
				return false;
			}
			if (pos.Y < m_Location.Y + BORDER_WIDTH) {
				// Teil über Schachtel
				return false;
			}
			if (pos.X + size.Width > m_Location.X + m_Size.Width - BORDER_WIDTH) {
				// Teil rechts von Schachtel
				return false;
			}
			if (pos.Y + size.Height > m_Location.Y + m_Size.Height - BORDER_WIDTH) {
				// Teil unter Schachtel
				return false;
			}
			return true;
		}

		/// <summary>
		/// Membership is the flag alone, so a tile flagged 1 counts even if it lies outside the
		/// rectangle.
		/// </summary>
		public bool IsInChest(IPuzzleItem item) {
			if (item == null) {
				return false;
			}
			if (!item.CanBeInChest) {
				// keine Puzzle-Teil
				return false;
			}
			return item.ParentChestNumber == 1;
		}

		/// <summary>
		/// Only the tile's centre has to fall within the chest, and the edges count as inside.
		/// </summary>
		public bool IsNearlyOverChest(IPuzzleItem item) {
			if (item == null) {
				return false;
			}
			if (!item.CanBeInChest) {
				// kein Puzzle-Teil
				return false;
			}
			Point pos = item.Location;
			Size size = item.Size;
			int midX = pos.X + size.Width / 2;
			if (midX < m_Location.X || midX > m_Location.X + m_Size.Width) {
				return false;
			}
			int midY = pos.Y + size.Height / 2;
			if (midY < m_Location.Y || midY > m_Location.Y + m_Size.Height) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the tile list instead of removing entries while the foreach runs. Hidden tiles
		/// are deselected and keep their flag of 1.
		/// </summary>
		public void HideAllItems(Puzzle puzzle) {
			if (puzzle == null) {
				return;
			}
			PuzzleItemList newList = new PuzzleItemList();
			foreach (IPuzzleItem item in puzzle.Tiles) {
				if (IsInChest(item)) {
					item.IsSelected = false;
					HiddenTiles.Add( item );
				} else {
					newList.Add( item );
				}
			}
			puzzle.Tiles = newList;
		}

		/// <summary>
		/// Uses a 13-pixel margin. For a chest at X 16 and 600 wide, a 60-wide tile gives usedWidth
		/// 514, so Next yields 0..513 and X falls in 29..542 before grid alignment. When the free
		/// space is under 2, the offset is 0.
		/// </summary>
		public Point GetRandomChestPositionFor(IPuzzleItem tile) {
			int borderWidthUsed = 13;
			int leftBorder = m_Location.X + borderWidthUsed;
			int usedWidth = m_Size.Width - tile.Size.Width - 2 * borderWidthUsed;
			int x = usedWidth < 2 ? 0 : m_Random.Next( usedWidth );
			int topBorder = m_Location.Y + borderWidthUsed;
			int usedHeight = m_Size.Height - tile.Size.Height - 2 * borderWidthUsed;
			int y = usedHeight < 2 ? 0 : m_Random.Next( usedHeight );
			int xx = leftBorder + x;
			int yy = topBorder + y;
			return Helper.AlignPositionToGrid( new Point( xx, yy ) );
		}

		/// <summary>
		/// If fewer than 125% of the batch size remain, all of them are shown so no small remainder
		/// is left. With a batch of 100, 124 hidden shows 124, while 125 shows 100. Each chosen
		/// tile gets a random rotation 0..3, the active layer and a new position, and is then
		/// removed from the hidden list.
		/// </summary>
		public void ShowSomeItems(Puzzle puzzle) {
			if (puzzle == null) {
				return;
			}
			int count = m_VisibleCount;
			if (HiddenTiles.Count < (m_VisibleCount * 5) / 4) {
				count = HiddenTiles.Count;
			}
			for(int i = 0; i < count; ++i) {
				int n = HiddenTiles.Count;
				// Guards the case where the list runs out before count is reached.
				if (n < 1) {
					return;
				}
				int ip = m_Random.Next(n);
				IPuzzleItem item = HiddenTiles[ip];
				puzzle.Tiles.Add(item);
				item.Rotation = m_Random.Next( 4 );
				item.ParentChestNumber = 1;
				item.Layer = puzzle.ActiveLayer;
				item.IsSelected = false;
				item.Location = GetRandomChestPositionFor(item);
				HiddenTiles.RemoveAt(ip);
			}
		}

		/// <summary>
		/// Hiding first puts the shown tiles back into the pool, so the batch is drawn from all
		/// chest tiles.
		/// </summary>
		public void Shake(Puzzle puzzle) {
			HideAllItems(puzzle);
			ShowSomeItems(puzzle);
		}

		/// <summary>
		/// Only a tile with ParentChestNumber exactly 0 whose centre is over the chest and that
		/// fits within 80% of it is caught. It is then pushed inside the walls.
		/// </summary>
		public bool CatchItem(IPuzzleItem item) {
			if (item == null) {
				return false;
			}
			if (!item.CanBeInChest) {
				// keine Puzzle-Teil
				return false;
			}
			if (item.ParentChestNumber != 0) {
				// Teil wird gefangen oder ist bereits gefangen
				return false;
			}
			if (!IsNearlyOverChest(item)) {
				return false;
			}
			Size size = item.Size;
			if (size.Width > (m_Size.Width * 8) / 10) {
				// Teil ist zu groß
				return false;
			}
			if (size.Height > (m_Size.Height * 8) / 10) {
				// Teil ist zu groß
				return false;
			}
			int xw;
			int yw;
			int minx, maxx, miny, maxy;
			Point pos = item.Location;
			xw = pos.X;
			yw = item.Location.Y;
			// Clamps one pixel inside the margin. For a chest at X 16, 600 wide, and a 60-wide
			// tile, X ends up in 29..543.
			minx = m_Location.X + BORDER_WIDTH + 1;
			if (xw < minx) {
				xw = minx;
			}
			maxx = m_Location.X + m_Size.Width - size.Width - BORDER_WIDTH - 1;
			if (xw > maxx) {
				xw = maxx;
			}
			miny = m_Location.Y + BORDER_WIDTH + 1;
			if (yw < miny) {
				yw = miny;
			}
			maxy = m_Location.Y + m_Size.Height - size.Height - BORDER_WIDTH - 1;
			if (yw > maxy) {
				yw = maxy;
			}
			item.Location = new Point( xw, yw );
			item.ParentChestNumber = 1;
			return true;
		}

		public PuzzleItemList GetTilesInChest(Puzzle puzzle) {
			PuzzleItemList ch = new PuzzleItemList();
			if (puzzle != null) {
				if (puzzle.Tiles != null) {
					foreach (IPuzzleItem item in puzzle.Tiles) {
						if (IsInChest(item)) {
							ch.Add(item);
						}
					}
				}
			}
			return ch;
		}

		/// <summary>
		/// Returns true for every point outside the inner rectangle, including points outside the
		/// chest, so it does not say on its own whether the point is on the chest.
		/// </summary>
		public bool HitTestDragBorder(int x, int y) {
			if (x >= m_Location.X + DRAG_BORDER_WIDTH) {
				if (x < m_Location.X + m_Size.Width - DRAG_BORDER_WIDTH) {
					if (y >= m_Location.Y + DRAG_BORDER_WIDTH) {
						if (y < m_Location.Y + m_Size.Height - DRAG_BORDER_WIDTH) {
							return false;
						}
					}
				}
			}
			return true;
		}

		#region IPuzzleItem Members

		public string ObjectTypeId {
			get {
				return TYPE_ID;
			}
		}

		/// <summary>
		/// Shifts each drag tile by the same delta before storing the new position. A zero move
		/// returns early and touches nothing.
		/// </summary>
		public Point Location {
			get {
				return m_Location;
			}
			set {
				int dx = value.X - m_Location.X;
				int dy = value.Y - m_Location.Y;
				if (dx == 0 && dy == 0) {
					return;
				}
				if (m_DragTiles != null) {
					foreach (IPuzzleItem tile in m_DragTiles) {
						tile.Location = new Point( tile.Location.X + dx, tile.Location.Y + dy );
					}
				}
				m_Location = value;
			}
		}

		public int Rotation {
			get {
				return 0;
			}
			set {
			}
		}

		public Size Size {
			get {
				return m_Size;
			}
		}

		public bool HitTest(int x, int y) {
			if (x >= m_Location.X) {
				if (x < m_Location.X + m_Size.Width) {
					if (y >= m_Location.Y) {
						if (y < m_Location.Y + m_Size.Height) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the same bounds test as HitTest.
		/// </summary>
		public bool SecondHitTest( int x, int y ) {
			if (x >= m_Location.X) {
				if (x < m_Location.X + m_Size.Width) {
					if (y >= m_Location.Y) {
						if (y < m_Location.Y + m_Size.Height) {
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The offset is added before zooming, and zoom is a percentage. Location 16, dx 4 and zoom
		/// 50 give left 10, and a width of 600 becomes 300.
		/// </summary>
		public virtual RectangleF ComputeBoundingDrawBox(Graphics graphics, int dx, int dy, int zoom) {
			int drawX = m_Location.X + dx;
			int drawY = m_Location.Y + dy;
			float drawWidth = (float) m_Size.Width * zoom / 100.0f; 
			float drawHeight = (float) m_Size.Height * zoom / 100.0f;
			float left = (float)drawX * zoom / 100.0f;
			float top = (float)drawY* zoom / 100.0f;
			return new RectangleF( left, top, drawWidth, drawHeight );
		}

		public void Draw(Graphics graphics, int dx, int dy, int zoom) {
			if (m_ChestMode == 1) {
				Draw_AsRectangle( graphics, dx, dy, zoom );
			} else {
				Draw_AsImage( graphics, dx, dy, zoom );
			}
		}

		/// <summary>
		/// The inner outline is inset by the drag band scaled to the zoom. The count text sits in
		/// the middle half and is drawn twice, silver and then black one pixel up and left, to give
		/// a shadow.
		/// </summary>
		public void Draw_AsRectangle(Graphics graphics, int dx, int dy, int zoom) {
			int drawX = m_Location.X + dx;
			int drawY = m_Location.Y + dy;
			float drawWidth = (float)m_Size.Width * zoom / 100.0f;
			float drawHeight = (float)m_Size.Height * zoom / 100.0f;
			float left = (float)drawX * zoom / 100.0f;
			float top = (float)drawY * zoom / 100.0f;
			RectangleF drawRect = new RectangleF( left, top, drawWidth, drawHeight );
			float delta = (float) DRAG_BORDER_WIDTH * zoom / 100.0f;
			RectangleF dragRect = new RectangleF( left + delta, top + delta, drawWidth - 2 * delta, drawHeight - 2 * delta );
			graphics.FillRectangle( Brushes.Gray, drawRect );
			graphics.DrawRectangle( Pens.Black, drawRect.Left, drawRect.Top, drawRect.Width, drawRect.Height );
			graphics.DrawRectangle( Pens.Black, dragRect.Left, dragRect.Top, dragRect.Width, dragRect.Height );
			if (HiddenTiles.Count > 0) {
				String text = String.Format(System.Globalization.CultureInfo.CurrentCulture, "Noch {0} versteckte Teile\nSchachtel Schütteln, um weitere Teile anzuzeigen", HiddenTiles.Count );
				int y=(int)(top + drawHeight / 4.0f);
				int x=(int)(left + drawWidth / 4.0f);
				int w=(int)(drawWidth/2.0f);
				int h=(int)(drawHeight/2.0f);
				Rectangle textRect = new Rectangle( x, y, w, h );
				graphics.DrawString( text, SystemFonts.DialogFont, Brushes.Silver, textRect );
				textRect = new Rectangle( x - 1, y - 1, w, h );
				graphics.DrawString( text, SystemFonts.DialogFont, Brushes.Black, textRect );
			}
		}

		/// <summary>
		/// Builds the picture and text at 1:1 so the text scales with the chest, then disposes the
		/// temporary bitmap after drawing it.
		/// </summary>
		public void Draw_AsImage(Graphics graphics, int dx, int dy, int zoom) {
			// kleines Bitmap im Verhältnis 1 : 1 aufbauen und dann im zoom-Maßstab zeichnen
			Bitmap b = new Bitmap(m_Size.Width, m_Size.Height);
			using (Graphics g = Graphics.FromImage(b)) {
				g.DrawImage( m_Image, 0, 0, m_Size.Width, m_Size.Height );
				if (HiddenTiles.Count > 0) {
					String text = String.Format( System.Globalization.CultureInfo.CurrentCulture, "Noch {0} versteckte Teile\nSchachtel Schütteln, um weitere Teile anzuzeigen", HiddenTiles.Count );
					Rectangle textRect = new Rectangle(m_Size.Width / 4, m_Size.Height / 4, m_Size.Width / 2, m_Size.Height / 2 );
					g.DrawString( text, SystemFonts.DialogFont, Brushes.Silver, textRect );
					textRect = new Rectangle( m_Size.Width / 4 - 1, m_Size.Height / 4 - 1, m_Size.Width / 2, m_Size.Height / 2 );
					g.DrawString( text, SystemFonts.DialogFont, Brushes.Black, textRect );
				}
			}
			int drawX = m_Location.X + dx;
			int drawY = m_Location.Y + dy;
			float drawWidth = (float)m_Size.Width * zoom / 100.0f;
			float drawHeight = (float)m_Size.Height * zoom / 100.0f;
			float left = (float)drawX * zoom / 100.0f;
			float top = (float)drawY * zoom / 100.0f;
			RectangleF drawRect = new RectangleF( left, top, drawWidth, drawHeight );
			graphics.DrawImage( b, drawRect );
			b.Dispose();
		}

		public IPuzzleItem Join(IPuzzleItem other) {
			return null;
		}

		/// <summary>
		/// ChestMode is not written, and the Tiles node appears only when hidden tiles exist.
		/// </summary>
		public void WriteTo(XmlElementWriter writer) {
			writer.AddPointValue( "Loc", m_Location );
			writer.AddSizeValue( "Size", m_Size );
			writer.AddIntegerValue( "VisibleCount", m_VisibleCount );
			if (HiddenTiles.Count > 0) {
				XmlElementWriter childNode = writer.AddNode( "Tiles" );
				m_HiddenTiles.WriteTo( childNode );
			}
		}

		/// <summary>
		/// VisibleCount falls back to 50. Without a Tiles node, the existing hidden list is kept
		/// rather than cleared.
		/// </summary>
		public void ReadFrom(XmlElementReader reader) {
			m_Location = reader.GetPoint( "Loc" );
			m_Size = reader.GetSize( "Size" );
			m_VisibleCount = reader.GetInteger( "VisibleCount", false, 50 );
			XmlElementReader tilesReader = reader.GetItem( "Tiles", false );
			if (tilesReader != null) {
				m_HiddenTiles = new PuzzleItemList();
				m_HiddenTiles.ReadFrom( tilesReader );
			}
		}

		public bool CanBeInForeground {
			get {
				return false;
			}
		}

		public bool CanRotate {
			get {
				return false;
			}
		}

		/// <summary>
		/// Snapshots the tiles flagged as in the chest at drag start; tiles caught later are not
		/// added.
		/// </summary>
		public void BeginDrag(Puzzle puzzle) {
			m_DragTiles = GetTilesInChest( puzzle );
		}

		/// <summary>
		/// Clears the snapshot so later Location changes move only the chest.
		/// </summary>
		public bool EndDrag(Puzzle puzzle) {
			m_DragTiles = null;
			return false;
		}

		/// <summary>
		/// The chest reports itself in every layer and always reports layer 0.
		/// </summary>
		public virtual bool VisibleInAllLayers {
			get { return true; }
		}

		public virtual int Layer { get { return 0; } set { } }

		#endregion

	}

}
