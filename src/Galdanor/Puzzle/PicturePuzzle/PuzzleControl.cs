/*
 * Draws a picture puzzle and turns mouse and keyboard input into puzzle actions: dragging tiles
 * and groups, rubber-band selection, rotating, zooming, scrolling and switching layers. Tiles live
 * in world coordinates, and m_ScrollX/m_ScrollY plus ZoomFactorPercent convert them to and from
 * screen pixels. Index 0 of m_Puzzle.Tiles is the topmost item, and DoPaint rebuilds that list in
 * a fixed stacking order on every paint. Any code that holds m_LeftDragTileIndex must therefore
 * look it up again after the list is reordered. A left-button drag runs through OnMouseDown (pick
 * a tile and BeginDrag), OnMouseMove (move it on a 16-unit grid) and OnMouseUp (DropTiles).
 * DropTiles joins neighbours, lets the chest catch the tile, aligns it to the grid and snaps it,
 * and a join can end the game.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Galdanor.Puzzle.PicturePuzzle.Properties;

#endregion using

namespace Galdanor.Puzzle.PicturePuzzle
{
  internal class PuzzleControl : UserControl
  {
    /// <summary>
    /// The active puzzle; nearly every public member and input handler returns early while it is
    /// null.
    /// </summary>
    private Puzzle m_Puzzle;
    /// <summary>
    /// Cached result of the last solve check (DoPaint or DetectEndOfGame); while true, IsSnapped
    /// and DetectAutoSnap report no tile as snapped.
    /// </summary>
    private bool m_IsSolved;

    /// <summary>
    /// Index into m_Puzzle.Tiles of the tile under a left-button drag, or -1 when none; it must be
    /// looked up again after anything reorders the list (MoveToFront, a paint, a layer change).
    /// </summary>
    private int m_LeftDragTileIndex = -1;
    /// <summary>
    /// Offset in world units from the dragged tile's top-left corner to the point where it was
    /// grabbed, so the tile does not jump to the cursor.
    /// </summary>
    private int m_LeftDragDx;
    private int m_LeftDragDy;

    /// <summary>
    /// World coordinate shown at the control's top-left pixel.
    /// </summary>
    private int m_ScrollX;
    private int m_ScrollY;

    private bool m_RightScrolling;
    /// <summary>
    /// World point that was under the cursor when the right-button scroll began; OnMouseMove keeps
    /// it under the cursor.
    /// </summary>
    private int m_RightScrollX;
    private int m_RightScrollY;

    /// <summary>
    /// Index 0..12 into the ZoomFactorPercent table; 3 means 100%, and lower indices zoom in.
    /// </summary>
    private int m_ZoomFactor = 3;

    /// <summary>
    /// True while a left-button rubber-band selection is open; its corners are stored in world
    /// coordinates so they stay put when the view scrolls.
    /// </summary>
    private bool m_OpenRect;
    private int m_OpenRectX;
    private int m_OpenRectY;
    private int m_OpenRectX2;
    private int m_OpenRectY2;
    private bool m_ControlPressed;

    /// <summary>
    /// Last mouse position in screen pixels; Point.Empty (0,0) is treated as no known position by
    /// TurnTile().
    /// </summary>
    private Point m_RecentMousePos;

    private string m_LastPlayerName;

    private SoundPlayer m_SoundPlayerJoin;
    private SoundPlayer m_SoundPlayerSnap;

    private GameConfig m_Config;

    private IContainer components;

    /// <summary>
    /// Turns on double buffering because every mouse move invalidates tile rectangles, and loads
    /// the join and snap sounds from embedded resources.
    /// </summary>
    public PuzzleControl()
    {
      this.InitializeComponent();

      this.DoubleBuffered = true;
      this.BackColor = Color.DarkGreen;

      m_SoundPlayerJoin = new SoundPlayer(Resources.match);
      m_SoundPlayerSnap = new SoundPlayer(Resources.snap);
    }

    public GameConfig Config
    {
      get
      {
        // Created on first use, so reading Config never returns null; DoPaint and DoEndGame read
        // m_Config directly only after an earlier call in the same path has gone through this
        // getter.
        if (m_Config == null)
        {
          m_Config = new GameConfig();
        }
        return m_Config;
      }
      set { m_Config = value; }
    }

    public Puzzle Puzzle
    {
      get { return m_Puzzle; }
      set
      {
        // A new puzzle starts out as not solved; DoPaint recomputes the state on the next paint.
        m_Puzzle = value;
        m_IsSolved = false;
        this.Invalidate();
      }
    }

    public string LastPlayerName
    {
      get { return m_LastPlayerName; }
      set { m_LastPlayerName = value; }
    }

    public int MinZoomFactor { get { return 0; } }
    public int MaxZoomFactor { get { return 12; } }

    public int ZoomFactor
    {
      get { return m_ZoomFactor; }
      set
      {
        m_ZoomFactor = value;
        // Clamps to MinZoomFactor..MaxZoomFactor, so for example 15 becomes 12 (20%) and -2
        // becomes 0 (300%).
        if (m_ZoomFactor < 0)
        {
          m_ZoomFactor = 0;
        }
        if (m_ZoomFactor > this.MaxZoomFactor)
        {
          m_ZoomFactor = this.MaxZoomFactor;
        }
        this.Invalidate();
      }
    }

    public int ZoomFactorPercent
    {
      get
      {
        // Maps the zoom index to a scale in percent; the coordinate helpers divide or multiply by
        // this value, so it must never be zero.
        switch (m_ZoomFactor)
        {
          case 0: { return 300; }
          case 1: { return 200; }
          case 2: { return 150; }
          case 3: { return 100; }
          case 4: { return 90; }
          case 5: { return 80; }
          case 6: { return 70; }
          case 7: { return 60; }
          case 8: { return 50; }
          case 9: { return 40; }
          case 10: { return 30; }
          case 11: { return 25; }
          case 12: { return 20; }
        }
        return 100;
      }
    }

    public List<IPuzzleItem> SelectedTiles
    {
      get
      {
        // Builds a new list on each call in m_Puzzle.Tiles order, so callers can change the
        // puzzle's list while iterating it.
        var list = new List<IPuzzleItem>();
        if (m_Puzzle != null)
        {
          foreach (var item in m_Puzzle.Tiles)
          {
            if (item.IsSelected)
            {
              list.Add(item);
            }
          }
        }
        return list;
      }
    }

    public int SelectedTileCount
    {
      get
      {
        if (m_Puzzle == null)
        {
          return 0;
        }
        int count = 0;
        foreach (var item in m_Puzzle.Tiles)
        {
          if (item.IsSelected)
          {
            count++;
          }
        }
        return count;
      }
    }

    int TileCount
    {
      get
      {
        if (m_Puzzle == null)
        {
          return 0;
        }
        if (m_Puzzle.Tiles == null)
        {
          return 0;
        }
        return m_Puzzle.Tiles.Count;
      }
    }

    public bool IsSolved { get { return m_IsSolved; } }

    public int ActiveLayer
    {
      get
      {
        if (m_Puzzle == null)
        {
          return 0;
        }
        return m_Puzzle.ActiveLayer;
      }

      set
      {
        if (m_Puzzle == null)
        {
          return;
        }
        // Setting the current layer again is a no-op, so a tile being dragged is not moved a
        // second time.
        if (this.ActiveLayer == value)
        {
          return;
        }

        IPuzzleItem leftDragTile = null;
        List<IPuzzleItem> dragTiles = null;
        bool isSelected = false;
        // A tile dragged while switching layers is carried along: either the whole selection (when
        // it is selected) or just that tile.
        if (IsValidTileIndex(m_LeftDragTileIndex))
        {
          leftDragTile = m_Puzzle.Tiles[m_LeftDragTileIndex];
          isSelected = leftDragTile.IsSelected;
          if (isSelected)
          {
            dragTiles = this.SelectedTiles;
          }
          else
          {
            dragTiles = new List<IPuzzleItem>();
            dragTiles.Add(leftDragTile);
          }
        }

        // Cleared before the switch because MoveTilesToCurrentLayer may reorder m_Puzzle.Tiles;
        // the index is then looked up again by identity.
        m_LeftDragTileIndex = -1;

        m_Puzzle.ActiveLayer = value;

        if (leftDragTile != null)
        {
          m_Puzzle.MoveTilesToCurrentLayer(dragTiles, isSelected);
          m_LeftDragTileIndex = m_Puzzle.Tiles.IndexOf(leftDragTile);
        }

        this.Invalidate();
      }
    }

    public Color ActiveLayerBackColor
    {
      get
      {
        // Falls back to the control's BackColor when no puzzle is loaded.
        Color color = this.BackColor;
        if (m_Puzzle != null)
        {
          color = m_Puzzle.ActiveBackColor;
        }
        return color;
      }
    }

    public int PreviewZoom
    {
      get
      {
        if (m_Puzzle == null)
        {
          return 0;
        }
        if (m_Puzzle.Preview == null)
        {
          return 0;
        }
        return m_Puzzle.Preview.Zoom;
      }
      set
      {
        if (m_Puzzle == null)
        {
          return;
        }
        if (m_Puzzle.Preview == null)
        {
          return;
        }

        // An unchanged value returns early, and a hidden preview needs no repaint.
        if (this.PreviewZoom == value)
        {
          return;
        }

        m_Puzzle.Preview.Zoom = value;
        if (m_Puzzle.Preview.Visible)
        {
          this.Invalidate();
        }
      }
    }

    void DrawTiles(Graphics g, int zoomFactorPercent, List<IPuzzleItem> tiles)
    {
      if (tiles == null)
      {
        return;
      }

      // Die zuerst gezeichneten Teile liegen unten, die zum Schluss gezeichneten
      // Teile liegen oben.
      for (int i = tiles.Count - 1; i >= 0; i--)
      {
        // Walks from the highest index down to 0, so index 0 (the topmost item) is drawn last; it
        // reads m_Puzzle.Tiles, which DoPaint has just set to the list passed in.
        var tile = m_Puzzle.Tiles[i];
        if (this.IsInViewArea(g, zoomFactorPercent, tile))
        {
          tile.Draw(g, -m_ScrollX, -m_ScrollY, zoomFactorPercent);
        }
      }
    }

    void DoPaintBackground(Graphics g)
    {
      var color = this.ActiveLayerBackColor;
      using (var brush = new SolidBrush(color))
      {
        g.FillRectangle(brush, this.ClientRectangle);
      }
    }

    bool IsInViewArea(Graphics g, int zoomFactorPercent, IPuzzleItem tile)
    {
      if (tile == null)
      {
        return false;
      }
      // A tile is skipped only when its bounding box lies fully left, above, right or below the
      // client area; a box that overlaps by even one pixel is drawn.
      var r = tile.ComputeBoundingDrawBox(g, -m_ScrollX, -m_ScrollY,
        zoomFactorPercent);
      if (r.Right < 0 || r.Bottom < 0 ||
          r.Top > this.Height || r.Left > this.Width)
      {
        return false;
      }
      return true;
    }

    void DoPaint(Graphics g)
    {
      int tileCount = this.TileCount;
      if (tileCount < 1)
      {
        return;
      }

      // Copies the configured chest mode into the chest before it is drawn, and makes sure
      // m_Config is created before the direct m_Config reads further down.
      this.UpdateConfigBeforeDrawing();

      var color = this.ActiveLayerBackColor;
      int zoomFactorPercent = this.ZoomFactorPercent;

      if (this.Config.ShowPuzzleRectangle)
      {
        // A background whose R+G+B is below 256 counts as dark and gets a white outline; for
        // example DarkGreen (0,100,0) sums to 100, giving white.
        var pen = (color.R + color.G + color.B < 256) ? Pens.White : Pens.Black;
        // The target frame starts at world point (24,24) and covers 64 world units per tile column
        // and row; with XCount 10 at 50% the width is ((639*50)+50)/100 = 320 pixels.
        int x = GetScreenPosX(24);
        int y = GetScreenPosY(24);
        int width = UnzoomSize(m_Puzzle.XCount * 64 - 1);
        int height = UnzoomSize(m_Puzzle.YCount * 64 - 1);
        g.DrawRectangle(pen, x, y, width, height);
      }

      var tempSnapTiles = new List<IPuzzleItem>();
      var tempOtherTiles = new List<IPuzzleItem>();
      var tempChestTiles = new List<IPuzzleItem>();
      var tempDragTiles = new List<IPuzzleItem>();

      // The dragged tile is remembered by reference because its index changes when the list is
      // rebuilt below.
      IPuzzleItem leftDragTile = IsValidTileIndex(m_LeftDragTileIndex) ?
        m_Puzzle.Tiles[m_LeftDragTileIndex] : null;

      for (int i = 0; i < tileCount; i++)
      {
        var tile = m_Puzzle.Tiles[i];
        // The chest and the preview are left out of the sorting and put back at fixed places
        // afterwards.
        if ((tile.ObjectTypeId == TileChest.TYPE_ID) ||
            (tile.ObjectTypeId == PreviewPicture.TYPE_ID))
        {
          continue;
        }

        // Snapped tiles are collected first, so a snapped tile that is also selected or dragged
        // still ends up at the bottom.
        if (IsSnapped(tile))
        {
          tempSnapTiles.Add(tile);
          continue;
        }

        if (IsValidTileIndex(m_LeftDragTileIndex) &&
            ((i == m_LeftDragTileIndex) || tile.IsSelected))
        {
          // Das Teil wird von der Maus gezogen.
          // Zum Schluss zeichnen, damit es über allen
          // anderen Teilen liegt.
          tempDragTiles.Add(tile);
          continue;
        }

        // The remaining tiles split into loose tiles on the table and tiles held by a chest.
        if (!this.IsInChest(tile))
        {
          tempOtherTiles.Add(tile);
          continue;
        }

        tempChestTiles.Add(tile);
      }

      var puzzleTiles = new PuzzleItemList();

      // Vorschaubild an den Anfang der Liste einreihen, damit es oben liegt
      if (this.m_Config.PreviewAlwaysForeground)
      {
        // Final stacking from top to bottom: preview (when always in front), dragged tiles, chest
        // contents, chest, loose tiles, preview (otherwise), snapped tiles.
        puzzleTiles.Add(this.m_Puzzle.Preview);
      }

      puzzleTiles.AddRange(tempDragTiles);
      puzzleTiles.AddRange(tempChestTiles);
      puzzleTiles.Add(this.m_Puzzle.Chest);
      puzzleTiles.AddRange(tempOtherTiles);

      // Vorschaubild unter den übrigen Teilen einreihen
      if (!this.m_Config.PreviewAlwaysForeground)
      {
        puzzleTiles.Add(this.m_Puzzle.Preview);
      }

      puzzleTiles.AddRange(tempSnapTiles);

      // Diese Anweisungen können die Inhalte von m_Puzzle.Tiles
      // aktualisieren.
      // m_Puzzle.Tiles muss im folgenden Programmverlauf das IndexOf()
      // gerecht werden !

      m_Puzzle.Tiles = puzzleTiles;
      // Re-locates the drag index in the rebuilt list so the next mouse move still moves the same
      // tile.
      if (leftDragTile != null)
      {
        m_LeftDragTileIndex = puzzleTiles.IndexOf(leftDragTile);
      }

      DrawTiles(g, zoomFactorPercent, puzzleTiles);

      if (m_OpenRect)
      {
        int x = GetScreenPosX(m_OpenRectX);
        int x2 = GetScreenPosX(m_OpenRectX2);
        int y = GetScreenPosY(m_OpenRectY);
        int y2 = GetScreenPosY(m_OpenRectY2);

        // The rubber band can be drawn in any direction, so the corners are sorted before building
        // a Rectangle with non-negative size.
        Helper.MakeSortedOrder(ref x, ref x2);
        Helper.MakeSortedOrder(ref y, ref y2);

        var r = new Rectangle(x, y, x2 - x, y2 - y);
        // Yellow shows that Ctrl is held, meaning the rectangle will toggle selection instead of
        // replacing it.
        var colorFore = m_ControlPressed ? Color.Yellow : Color.White;
        using (Brush brush = new HatchBrush(HatchStyle.Percent50,
            colorFore, Color.Black))
        {
          using (Pen pen = new Pen(brush, 3))
          {
            g.DrawRectangle(pen, r);
          }
        }
      }

      {
        int anzTilesInSpielfeld = m_Puzzle.XCount * m_Puzzle.YCount;

        {
          // The count comes from the puzzle; fewer than 2 remaining pieces counts as solved and
          // also sets m_IsSolved, which turns snapping off.
          int anzTilesNochNichtGeloest = m_Puzzle.CountAllTiles();

          string text;
          if (anzTilesNochNichtGeloest < 2)
          {
            // Format item {1} is the total piece count (XCount*YCount), and {0} is the number of
            // pieces still left.
            text = string.Format(CultureInfo.CurrentCulture, "{1} Teile gesamt, gelöst",
              anzTilesNochNichtGeloest,
              anzTilesInSpielfeld);
            m_IsSolved = true;
          }
          else
          {
            text = string.Format(CultureInfo.CurrentCulture, "{1} Teile gesamt, {0} Teile noch übrig",
              anzTilesNochNichtGeloest,
              anzTilesInSpielfeld);
            m_IsSolved = false;
          }

          var size = g.MeasureString(text, this.Font);

          Brush brush = (color.R + color.G + color.B < 256) ?
            Brushes.White : Brushes.Black;
          Brush brush2 = (color.R + color.G + color.B < 256) ?
            Brushes.Black : Brushes.White;
          // Right-aligned: the measured text width is subtracted from the client width, for
          // example 800 - 230.4 gives 569, plus 1 is 570.
          int xp = (int)(this.ClientRectangle.Width - size.Width) + 1;
          this.DrawBorderedText(g, xp, 1, text, brush2, brush);

          int layer = m_Puzzle.ActiveLayer;
          // Layer 0 is shown to the user as layer 10.
          if (layer == 0)
          {
            layer = 10;
          }
          text = string.Format(CultureInfo.CurrentCulture,
            "Zoom: {0}%, Ebene {1}",
            this.ZoomFactorPercent, layer);
          this.DrawBorderedText(g, 1, 1, text, brush2, brush);
        }
      }
    }

    void UpdateConfigBeforeDrawing()
    {
      if (this.Config == null)
      {
        return;
      }
      this.Puzzle.Chest.ChestMode = this.Config.ChestMode;
    }

    void DrawBorderedText(Graphics g, int xp, int yp, string text,
      Brush brushBack, Brush brush)
    {
      // Drawing the text four times, offset one pixel up, left, right and down in the contrast
      // brush, and then once on top, gives the text an outline that stays readable on any
      // background.
      g.DrawString(text, this.Font, brushBack, xp, yp - 1);
      g.DrawString(text, this.Font, brushBack, xp - 1, yp);
      g.DrawString(text, this.Font, brushBack, xp + 1, yp);
      g.DrawString(text, this.Font, brushBack, xp, yp + 1);
      g.DrawString(text, this.Font, brush, xp, yp);
    }

    bool IsInChest(IPuzzleItem tile)
    {
      // Only items that can go into a chest and have a ParentChestNumber above 0 count as inside
      // one.
      if ((tile == null) || !tile.CanBeInChest)
      {
        return false;
      }
      return tile.ParentChestNumber > 0;
    }

    bool IsValidTileIndex(int index)
    {
      if (index < 0)
      {
        return false;
      }
      // Valid indices run from 0 to TileCount-1; -1 and any index left over from a shrunken list
      // fail here.
      return index < TileCount;
    }

    bool IsValidNotSnappedTileIndex(int index)
    {
      if (!IsValidTileIndex(index))
      {
        return false;
      }
      if (this.IsSnapped(index))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Prüft, ob ein Puzzleteil derzeit im Spielfeld gerastet ist.
    /// </summary>
    /// <param name="tileIndex"></param>
    /// <returns></returns>
    bool IsSnapped(int tileIndex)
    {
      if (!IsValidTileIndex(tileIndex))
      {
        return false;
      }
      return this.IsSnapped(m_Puzzle.Tiles[tileIndex]);
    }

    /// <summary>
    /// Prüft, ob ein Puzzleteil derzeit im Spielfeld gerastet ist.
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    bool IsSnapped(IPuzzleItem item)
    {
      if (item == null)
      {
        return false;
      }

      // A tile counts as snapped only while the puzzle is unsolved, the puzzle frame is shown and
      // AutoSnap is on; turning either setting off frees snapped tiles without clearing their
      // IsSnapped flag.
      if (this.m_IsSolved)
      {
        return false;
      }

      if (!this.Config.ShowPuzzleRectangle)
      {
        return false;
      }
      if (!this.Config.AutoSnap)
      {
        return false;
      }
      return item.IsSnapped;
    }

    bool DetectAutoSnap(IPuzzleItem item)
    {
      if (item == null)
      {
        return false;
      }

      if (this.m_IsSolved)
      {
        return false;
      }

      if (!this.Config.ShowPuzzleRectangle)
      {
        return false;
      }
      if (!this.Config.AutoSnap)
      {
        return false;
      }
      // Only unrotated multi-tiles can snap, and only when their location is exactly their picture
      // position times 64; PictureLocation (2,3), for example, needs Location (128,192).
      if (item.ObjectTypeId != PuzzleMultiTile.TYPE_ID)
      {
        // Die aktuelle Implementierung von AutoSnap funktioniert nur bei
        // gerade dargestellten MultiTiles
        return false;
      }
      if (item.Rotation != 0)
      {
        return false;
      }
      var multiTile = (PuzzleMultiTile)item;
      var position = multiTile.PictureLocation;
      var itemPos = item.Location;
      return (itemPos.X == (position.X * 64)) &&
             (itemPos.Y == (position.Y * 64));
    }

    bool AutoSnap(IPuzzleItem item)
    {
      if (item == null)
      {
        return false;
      }

      // The flag is written only when it changes, and the result is true only when the item has
      // just become snapped; a newly snapped item is also deselected.
      bool isSnapped = this.DetectAutoSnap(item);
      if (item.IsSnapped == isSnapped)
      {
        return false;
      }

      item.IsSnapped = isSnapped;
      if (isSnapped)
      {
        item.IsSelected = false;
      }
      return isSnapped;
    }

    bool AutoSnap(int index)
    {
      if (!IsValidTileIndex(index))
      {
        return false;
      }

      return this.AutoSnap(this.m_Puzzle.Tiles[index]);
    }

    int GetTileIndexAt(int x, int y, bool noChest)
    {
      int count = TileCount;

      // Scans from the top (index 0) and returns the first unsnapped hit. A snapped tile is
      // returned only when no unsnapped tile is under the point, so loose tiles always win over
      // tiles fixed in the frame.
      int tileIndexSnapped = -1;

      for (int i = 0; i < count; i++)
      {
        var tile = m_Puzzle.Tiles[i];

        if (!this.IsSnapped(tile))
        {
          if (tile.HitTest(x, y))
          {
            // With noChest, a hit on the chest gives -1 and does not look further down, so tiles
            // under the chest cannot be picked through it.
            if (noChest)
            {
              if (this.IsChest(tile))
              {
                return -1;
              }
            }

            return i;
          }
        }
        else if (tileIndexSnapped < 0)
        {
          if (tile.HitTest(x, y))
          {
            tileIndexSnapped = i;
          }
        }
      }

      return tileIndexSnapped;
    }

    int GetSecondHitTileIndexAt(int x, int y)
    {
      int count = TileCount;

      // Same top-to-bottom and unsnapped-first order as GetTileIndexAt, but it uses each item's
      // SecondHitTest and has no chest exclusion.
      int tileIndexSnapped = -1;

      for (int i = 0; i < count; i++)
      {
        var tile = m_Puzzle.Tiles[i];

        if (!this.IsSnapped(tile))
        {
          if (tile.SecondHitTest(x, y))
          {
            return i;
          }
        }
        else if (tileIndexSnapped < 0)
        {
          if (tile.SecondHitTest(x, y))
          {
            tileIndexSnapped = i;
          }
        }
      }

      return tileIndexSnapped;
    }

    /// <summary>
    /// Dreht das Bild um einen beliebigen Punkt
    /// </summary>
    /// <param name="tileIndex"></param>
    /// <param name="aroundPos"></param>
    void TurnTile(int tileIndex, Point aroundPos)
    {
      if (!IsValidNotSnappedTileIndex(tileIndex))
      {
        return;
      }

      var tile = m_Puzzle.Tiles[tileIndex];

      if (!tile.CanRotate)
      {
        return;
      }

      // An empty pivot means the tile turns in place; the old and the new screen rectangles are
      // both invalidated because the bounds can change with rotation.
      if (aroundPos.IsEmpty)
      {
        this.InvalidateTileRect(tile);
        tile.Rotation = tile.Rotation + 1;
        this.InvalidateTileRect(tile);
        return;
      }

      this.InvalidateTileRect(tile);

      var orgLoc = tile.Location;
      tile.Rotation = tile.Rotation + 1;

      var puzzleTile = tile as PuzzleTile;
      if (puzzleTile == null)
      {
        // Multi-Tiles manuell drehen, da sie abhängig vom angeklickten
        // Bildpunkt die Position verändern. Nach 4-maliger Drehung um
        // den angeklickten Punkt liegt immer die linke obere Ecke wieder
        // auf der selben Position wie vorher.
        var sz = tile.Size;
        int dx = aroundPos.X - orgLoc.X;
        int dy = aroundPos.Y - orgLoc.Y;
        tile.Location = new Point(
          ((aroundPos.X - sz.Width + dy) >> 4) << 4,
          ((aroundPos.Y - dx) >> 4) << 4);
      }

      this.InvalidateTileRect(tile);
    }

    /// <summary>
    /// Dreht das Bild um die zuletzt bekannte Mausposition
    /// </summary>
    /// <param name="tileIndex"></param>
    void TurnTile(int tileIndex)
    {
      if (!IsValidNotSnappedTileIndex(tileIndex))
      {
        return;
      }
      // The last mouse position is in screen pixels and is converted to world coordinates to serve
      // as the pivot.
      this.TurnTile(tileIndex, this.GetWorldPos(m_RecentMousePos));
    }

    public void TurnTile()
    {
      // A tile being dragged is turned first; otherwise the tile under the last mouse position is
      // used, skipping the chest and the preview, with the second hit test as a fallback.
      int index = m_LeftDragTileIndex;
      if (!IsValidTileIndex(index))
      {
        if (!m_RecentMousePos.IsEmpty)
        {
          int x = this.GetWorldPosX(m_RecentMousePos.X);
          int y = this.GetWorldPosY(m_RecentMousePos.Y);
          index = this.GetTileIndexAt(x, y, true);

          // Preview und Chest dürfen an dieser Stelle
          // nicht gedreht werden.
          if (this.IsChestOrPreview(index))
          {
            index = -1;
          }

          if (!IsValidTileIndex(index))
          {
            index = this.GetSecondHitTileIndexAt(x, y);
          }
        }

        if (!IsValidTileIndex(index))
        {
          return;
        }
      }

      this.TurnTile(index);
    }

    bool IsChest(IPuzzleItem item)
    {
      if (item == null)
      {
        return false;
      }
      return item.ObjectTypeId == TileChest.TYPE_ID;
    }

    bool IsChest(int tileIndex)
    {
      if (!IsValidTileIndex(tileIndex))
      {
        return false;
      }

      return IsChest(m_Puzzle.Tiles[tileIndex]);
    }

    bool IsChestOrPreview(int tileIndex)
    {
      if (!IsValidTileIndex(tileIndex))
      {
        return false;
      }
      var item = m_Puzzle.Tiles[tileIndex];
      return (item.ObjectTypeId == TileChest.TYPE_ID) ||
             (item.ObjectTypeId == PreviewPicture.TYPE_ID);
    }

    bool IsPreview(int tileIndex)
    {
      if (!IsValidTileIndex(tileIndex))
      {
        return false;
      }

      var item = m_Puzzle.Tiles[tileIndex];
      return item.ObjectTypeId == PreviewPicture.TYPE_ID;
    }

    public void ZoomIn()
    {
      // Zooming in lowers the index (larger percent), and the checks stop at the ends without
      // calling the setter.
      if (this.ZoomFactor > this.MinZoomFactor)
      {
        this.ZoomFactor--;
      }
    }

    public void ZoomOut()
    {
      if (this.ZoomFactor < this.MaxZoomFactor)
      {
        this.ZoomFactor++;
      }
    }

    int ZoomSize(int sizeInPixel)
    {
      // Converts screen pixels to world units with rounding: (pixels*100 + pct/2) / pct; at 50%,
      // 200 pixels become (20000+25)/50 = 400.
      return ((sizeInPixel * 100) + (this.ZoomFactorPercent / 2)) / this.ZoomFactorPercent;
    }

    int GetWorldPosX(int x)
    {
      // Screen to world: scale with rounding, then add the scroll offset; at 150% with scroll 0,
      // x=100 gives (10000+75)/150 = 67.
      return ((x * 100) + (this.ZoomFactorPercent / 2)) / this.ZoomFactorPercent + m_ScrollX;
    }

    int GetWorldPosY(int y)
    {
      return ((y * 100) + (this.ZoomFactorPercent / 2)) / this.ZoomFactorPercent + m_ScrollY;
    }

    Point GetWorldPos(Point screenCoordinates)
    {
      return new Point(
        GetWorldPosX(screenCoordinates.X),
        GetWorldPosY(screenCoordinates.Y));
    }

    int GetScreenPosX(int x)
    {
      // World to screen, the inverse of GetWorldPosX: at 150%, world 67 gives (67*150+50)/100 =
      // 101 pixels.
      return (((x - m_ScrollX) * this.ZoomFactorPercent) + 50) / 100;
    }

    int GetScreenPosY(int y)
    {
      return (((y - m_ScrollY) * this.ZoomFactorPercent) + 50) / 100;
    }

    int UnzoomSize(int sizeInWorld)
    {
      return ((sizeInWorld * this.ZoomFactorPercent) + 50) / 100;
    }

    public void TogglePreview()
    {
      if (m_Puzzle == null)
      {
        return;
      }
      if (m_Puzzle.Preview == null)
      {
        return;
      }

      // The preview and then the dragged tile are moved to the front in that order, so a tile held
      // during the toggle stays above the preview; the drag index is not looked up again here,
      // since the next paint rebuilds it.
      IPuzzleItem leftDragTile = null;
      if (IsValidTileIndex(m_LeftDragTileIndex))
      {
        leftDragTile = m_Puzzle.Tiles[m_LeftDragTileIndex];
      }

      m_Puzzle.PreviewVisible = !m_Puzzle.PreviewVisible;
      m_Puzzle.MoveToFront(m_Puzzle.Preview);
      if (leftDragTile != null)
      {
        m_Puzzle.MoveToFront(leftDragTile);
      }

      this.Invalidate();
    }

    Rectangle GetTileScreenRect(IPuzzleItem item)
    {
      if (item == null)
      {
        return Rectangle.Empty;
      }
      int width = this.UnzoomSize(item.Size.Width);
      int height = this.UnzoomSize(item.Size.Height);
      int x = GetScreenPosX(item.Location.X);
      int y = GetScreenPosY(item.Location.Y);
      // Grows the box by one pixel on each side so that rounding in the zoom math does not leave a
      // stale edge when repainting.
      return new Rectangle(x - 1, y - 1, width + 2, height + 2);
    }

    void InvalidateTileRect(IPuzzleItem item)
    {
      var r = this.GetTileScreenRect(item);
      // A null item gives an empty rectangle, and then the whole control is repainted.
      if (r.IsEmpty)
      {
        this.Invalidate();
        return;
      }

      this.Invalidate(r);
    }

    void InvalidateOpenRect()
    {
      int x = this.GetScreenPosX(m_OpenRectX);
      int x2 = this.GetScreenPosX(m_OpenRectX2);
      int y = this.GetScreenPosY(m_OpenRectY);
      int y2 = this.GetScreenPosY(m_OpenRectY2);

      Helper.MakeSortedOrder(ref x, ref x2);
      Helper.MakeSortedOrder(ref y, ref y2);

      int width = x2 - x;
      int height = y2 - y;
      // Invalidates only four 5-pixel-wide strips along the edges, centred on each edge, which
      // covers the 3-pixel dashed pen instead of repainting the whole area.
      this.Invalidate(new Rectangle(x - 2, y - 2, width + 4, 5));
      this.Invalidate(new Rectangle(x - 2, y2 - 2, width + 4, 5));
      this.Invalidate(new Rectangle(x - 2, y - 2, 5, height + 4));
      this.Invalidate(new Rectangle(x2 - 2, y - 2, 5, height + 4));
    }

    bool AutoJoin(IPuzzleItem joinTile)
    {
      var tiles = new List<IPuzzleItem>();
      tiles.Add(joinTile);

      tiles = this.AutoJoin(tiles);

      // True whenever the returned list differs from just the original tile, which means a join
      // removed or replaced it.
      if ((tiles.Count == 1) && (tiles[0] == joinTile))
      {
        return false;
      }
      return true;
    }

    List<IPuzzleItem> AutoJoin(IEnumerable<IPuzzleItem> joinTiles)
    {
      bool joined = false;
      // dropTiles starts as a copy of the input and ends up holding the items that are still on
      // the table after joining; it is the list returned.
      var dropTiles = new List<IPuzzleItem>(joinTiles);
      foreach (var dropTile in joinTiles)
      {
        if (!m_Puzzle.Tiles.Contains(dropTile))
        {
          continue;
        }

        // Joins greedily: each successful join puts the new piece on top at index 0 and uses it as
        // the next candidate, until no tile in the puzzle joins with it.
        for (var bigTile = dropTile; bigTile != null; /* */)
        {
          IPuzzleItem movedTile = null;
          foreach (var tile in m_Puzzle.Tiles)
          {
            var joinedTile = bigTile.Join(tile);
            if (joinedTile != null)
            {
              dropTiles.Remove(bigTile);
              dropTiles.Remove(tile);
              m_Puzzle.Tiles.Remove(bigTile);
              m_Puzzle.Tiles.Remove(tile);
              m_Puzzle.Tiles.Insert(0, joinedTile);
              // If either part was in chest number 1, the joined piece is marked as being in chest
              // 1 as well.
              if ((bigTile.ParentChestNumber == 1) ||
                  (tile.ParentChestNumber == 1))
              {
                joinedTile.ParentChestNumber = 1;
              }
              movedTile = joinedTile;
              joined = true;
              // The inner loop stops right after it changes m_Puzzle.Tiles, so enumeration never
              // goes on over a list that has been modified.
              break;
            }
          }
          if (movedTile == null)
          {
            if (!dropTiles.Contains(bigTile))
            {
              dropTiles.Add(bigTile);
            }
            break;
          }
          bigTile = movedTile;
        }
      }

      bool isSnapped = false;
      foreach (var tile in dropTiles)
      {
        // Items used up by a join are no longer in the puzzle and are skipped.
        if (!m_Puzzle.Tiles.Contains(tile))
        {
          continue;
        }

        // Bild soll im Hintergrundbild nur dann
        // gerastet dargestellt werden, wenn genau
        // dieses Bild zusammengesetzt wurde und
        // nicht schon vorher.
        // In letzterem Fall wird das multitile
        // nur gedreht.

        // je nach gesetzten Regeln rastet das Teil ein
        if (!this.AutoSnap(tile))
        {
          continue;
        }

        // Es genügt, wenn ein einziges Teil gerastet ist.
        // Alle anderen Teile sind dann mit diesem Teil verbunden
        // und damit automatisch zwangsgerastet
        isSnapped = true;
        break;
      }

      // Joining takes priority: it plays the join sound and checks for the end of the game; the
      // snap sound plays only when nothing joined.
      if (joined)
      {
        this.Invalidate();
        this.PlayJoinSound();

        if (this.DetectEndOfGame())
        {
          this.DoEndGame();
        }
      }
      else if (isSnapped)
      {
        this.PlaySnapSound();
      }
      return dropTiles;
    }

    void PlayJoinSound()
    {
      if (!this.Config.PlayJoinSound)
      {
        return;
      }

      m_SoundPlayerJoin.Play();
    }

    void PlaySnapSound()
    {
      if (!this.Config.PlayLockSound)
      {
        return;
      }

      m_SoundPlayerSnap.Play();
    }

    void DoEndGame()
    {
      bool addUrkunde = m_Config.CreateUrkunde;
      if (addUrkunde)
      {
        // A StartTime with zero ticks means no start time was recorded, and then no CreateUrkunde
        // is done even when it is enabled.
        if (m_Puzzle.StartTime.Ticks == 0)
        {
          addUrkunde = false;
        }
      }

      m_Puzzle.SetSolved();

      if (!addUrkunde)
      {
        MessageBox.Show("Herzlichen Glückwunsch!\n\n" +
                        "Du hast das Puzzle gelöst.",
          "Gelöst");
      }
      else
      {
        string s;
        using (var dlg = new SolvedDialog())
        {
          dlg.PlayerName = m_LastPlayerName;
          dlg.ShowDialog();
          // An empty or all-whitespace name entered in the dialog falls back to the previous
          // player name.
          s = dlg.PlayerName.Trim();
        }
        if (string.IsNullOrEmpty(s))
        {
          s = m_LastPlayerName;
        }
        m_LastPlayerName = s;

        // CreateUrkunde is placed 16 world units inside the current top-left corner of the view.
        var p = new Point(m_ScrollX + 16, m_ScrollY + 16);
        m_Puzzle.CreateUrkunde(s, p);
      }

      this.Invalidate();
    }

    bool DetectEndOfGame()
    {
      int count = m_Puzzle.CountAllTiles();
      // The game counts as solved when exactly one piece is left; this also clears m_IsSolved for
      // any other count.
      m_IsSolved = (count == 1);
      return m_IsSolved;
    }

    internal void StartPuzzle()
    {
      if (m_Puzzle != null)
      {
        // Restores the view saved by SaveToFile; the zoom field is set directly to 3 (100%)
        // without the setter, so no repaint is asked for here.
        m_ScrollX = m_Puzzle.LastScrollX;
        m_ScrollY = m_Puzzle.LastScrollY;
      }
      m_ZoomFactor = 3;
    }

    internal void StartPuzzle(Puzzle p)
    {
      this.Puzzle = p;
      this.StartPuzzle();
    }

    public void ScrollTo(int nx, int ny)
    {
      if ((nx != m_ScrollX) || (ny != m_ScrollY))
      {
        m_ScrollX = nx;
        m_ScrollY = ny;
        this.Invalidate();
      }
    }

    public void ScrollTo(IPuzzleItem item)
    {
      if (item == null)
      {
        return;
      }
      Point pos = item.Location;
      Size sz = item.Size;
      // Centres the item in the view: with the item at x=640, width 64, a control 800 pixels wide
      // and 100% zoom, destX = 640 + (64-800)/2 = 272.
      int destX = pos.X + (sz.Width - ZoomSize(this.Width)) / 2;
      int destY = pos.Y + (sz.Height - ZoomSize(this.Height)) / 2;
      this.ScrollTo(destX, destY);
      // An item bound to one layer also switches the view to that layer.
      if (!item.VisibleInAllLayers)
      {
        this.ActiveLayer = item.Layer;
      }
    }

    public void ShakeChest()
    {
      if (m_Puzzle == null)
      {
        return;
      }
      if (m_Puzzle.Chest == null)
      {
        return;
      }
      m_Puzzle.ShakeChest();
      this.Invalidate();
    }

    bool IsTileInRect(IPuzzleItem item, Rectangle rect)
    {
      // Only plain tiles and multi-tiles can be selected by the rubber band. The four tests keep
      // the tile's centre (location plus half its size) inside the rectangle, so a tile counts
      // when at least half of it is inside on each axis.
      if ((item.ObjectTypeId == PuzzleTile.TYPE_ID) ||
          (item.ObjectTypeId == PuzzleMultiTile.TYPE_ID))
      {
        var pos = item.Location;
        var size = item.Size;
        int xHalf = size.Width / 2;
        int yHalf = size.Height / 2;

        if (pos.X > rect.Right - xHalf)
        {
          return false;
        }
        if (pos.Y > rect.Bottom - yHalf)
        {
          return false;
        }
        if (pos.X < rect.Left - xHalf)
        {
          return false;
        }
        if (pos.Y < rect.Top - yHalf)
        {
          return false;
        }
        return true;
      }
      return false;
    }

    void SetSelectionFromOpenRectangle()
    {
      // Sorts the stored world corners in place, which leaves m_OpenRect* normalized after the
      // selection.
      Helper.MakeSortedOrder(ref m_OpenRectX, ref m_OpenRectX2);
      Helper.MakeSortedOrder(ref m_OpenRectY, ref m_OpenRectY2);

      var r = new Rectangle(m_OpenRectX, m_OpenRectY,
        m_OpenRectX2 - m_OpenRectX, m_OpenRectY2 - m_OpenRectY);

      foreach (var item in m_Puzzle.Tiles)
      {
        // Snapped tiles are always deselected, even when the rectangle covers them.
        if (this.IsSnapped(item))
        {
          item.IsSelected = false;
          continue;
        }

        // With Ctrl, tiles inside flip their selection and tiles outside keep theirs; without
        // Ctrl, the rectangle replaces the whole selection.
        if (m_ControlPressed)
        {
          if (this.IsTileInRect(item, r))
          {
            item.IsSelected = !item.IsSelected;
          }
        }
        else
        {
          item.IsSelected = this.IsTileInRect(item, r);
        }
      }

      this.Invalidate();
    }

    void UnselectAll()
    {
      foreach (var item in m_Puzzle.Tiles)
      {
        if (item.IsSelected)
        {
          item.IsSelected = false;
          this.InvalidateTileRect(item);
        }
      }
    }

    public void CollectAllToChest()
    {
      if (this.TileCount < 1)
      {
        return;
      }
      if (m_Puzzle.CollectAll())
      {
        this.Invalidate();
      }
    }

    void DropTiles(IEnumerable<IPuzzleItem> tiles)
    {
      foreach (var tile in tiles)
      {
        // EndDrag runs on each tile before any join, so joins see the tiles' final drop state.
        tile.EndDrag(m_Puzzle);
      }

      // Teile automatisch zusammenführen
      tiles = this.AutoJoin(tiles);

      foreach (var dropTile in tiles)
      {
        // Tiles that cannot go into a chest, or that snapped while joining, are only aligned to
        // the grid.
        if (!dropTile.CanBeInChest || dropTile.IsSnapped)
        {
          AlignTileToGrid(dropTile);
          continue;
        }

        if (!m_Puzzle.Chest.CatchItem(dropTile))
        {
          // Bild nicht in der Kiste gelandet ?
          this.AlignTileToGrid(dropTile);

          this.AutoSnap(dropTile);
        }
      }

      this.Invalidate();
    }

    void AlignTileToGrid(IPuzzleItem tile)
    {
      tile.Location = Helper.AlignPositionToGrid(tile.Location);
    }

    public void MoveSelectedItemsToLayer(int layer, bool showLayer)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      // Dropped before the move because MoveSelectedItemsToLayer may change or reorder
      // m_Puzzle.Tiles.
      m_LeftDragTileIndex = -1;

      if (m_Puzzle.MoveSelectedItemsToLayer(layer, showLayer))
      {
        this.Invalidate();
      }
    }

    public void SetActiveLayerBackColor(Color color)
    {
      if (m_Puzzle != null)
      {
        m_Puzzle.ActiveBackColor = color;
      }
      // Also sets the control's BackColor, which ActiveLayerBackColor falls back to when no puzzle
      // is loaded.
      this.BackColor = color;
      this.Invalidate();
    }

    public void SaveToFile(string fileName)
    {
      // Stores the current scroll into the puzzle so that StartPuzzle can restore the view after
      // loading.
      this.Puzzle.LastScrollX = this.m_ScrollX;
      this.Puzzle.LastScrollY = this.m_ScrollY;
      this.Puzzle.SaveToFile(fileName);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      this.DoPaint(e.Graphics);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      this.DoPaintBackground(e.Graphics);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      this.Invalidate();
      base.OnSizeChanged(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      base.OnMouseDown(e);

      // Each mouse, wheel and key input updates the puzzle's time counter first.
      m_Puzzle.UpdateSumSeconds();

      if (e.Button == MouseButtons.Left)
      {
        int x = this.GetWorldPosX(e.X);
        int y = this.GetWorldPosY(e.Y);
        // The drag target is looked up with the chest excluded, then by the second hit test; the
        // chest itself can only come back from the second hit test.
        m_LeftDragTileIndex = this.GetTileIndexAt(x, y, true);
        if (!IsValidTileIndex(m_LeftDragTileIndex))
        {
          m_LeftDragTileIndex = this.GetSecondHitTileIndexAt(x, y);
        }

        if (IsValidTileIndex(m_LeftDragTileIndex))
        {
          // A snapped tile cannot be dragged, so the drag index is cleared.
          if (IsSnapped(m_LeftDragTileIndex))
          {
            // Gemeinsam mit einem anderen Teil gerastet ?
            m_LeftDragTileIndex = -1;
          }
        }

        if (IsValidTileIndex(m_LeftDragTileIndex))
        {
          var tile = m_Puzzle.Tiles[m_LeftDragTileIndex] as TileChest;
          if (tile != null)
          {
            // Kiste
            if (!tile.HitTestDragBorder(x, y))
            {
              m_LeftDragTileIndex = -1;
            }
          }
        }

        if (IsValidTileIndex(m_LeftDragTileIndex))
        {
          // wird vom Benutzer bewegt
          // soll also im Vordergrund angezeigt werden
          var dragTile = m_Puzzle.Tiles[m_LeftDragTileIndex];
          // Bringing the tile to the front reorders m_Puzzle.Tiles, so the index is looked up
          // again by reference.
          if (m_Puzzle.MoveToFront(dragTile))
          {
            m_LeftDragTileIndex = m_Puzzle.Tiles.IndexOf(dragTile);
          }

          if (m_ControlPressed)
          {
            // A Ctrl-click only toggles the tile's selection and does not start a drag.
            dragTile.IsSelected = !dragTile.IsSelected;
            m_LeftDragTileIndex = -1;
            InvalidateTileRect(dragTile);
          }
          else
          {
            m_LeftDragDx = x - dragTile.Location.X;
            m_LeftDragDy = y - dragTile.Location.Y;
            // Mouse capture keeps move and up events coming to this control when the cursor leaves
            // it during the drag.
            this.Capture = true;

            if (dragTile.IsSelected)
            {
              // Gruppe bewegen
              foreach (var item in m_Puzzle.Tiles)
              {
                if (item.IsSelected)
                {
                  item.BeginDrag(m_Puzzle);
                  // Starting a drag takes each moved tile out of its chest by setting
                  // ParentChestNumber to 0.
                  item.ParentChestNumber = 0;
                }
              }
              this.Invalidate();
            }
            else
            {
              // Dragging an unselected tile first clears any existing selection.
              this.UnselectAll();
              dragTile.BeginDrag(m_Puzzle);
              dragTile.ParentChestNumber = 0;
              InvalidateTileRect(dragTile);
            }
          }
        }
        else
        {
          m_OpenRect = true;

          this.Capture = true;
          // The rubber band starts as a zero-size rectangle at the click point in world
          // coordinates.
          m_OpenRectX = GetWorldPosX(e.X);
          m_OpenRectY = GetWorldPosY(e.Y);
          m_OpenRectX2 = m_OpenRectX;
          m_OpenRectY2 = m_OpenRectY;
        }
      }
      else if (e.Button == MouseButtons.Right)
      {
        // A right click during a left-button drag turns the dragged tile without trying to join
        // it; joining happens when it is dropped.
        if (IsValidTileIndex(m_LeftDragTileIndex) &&
            !IsChestOrPreview(m_LeftDragTileIndex))
        {
          this.TurnTile(m_LeftDragTileIndex);
          return;
        }

        // Normales Bild ?
        int x = GetWorldPosX(e.X);
        int y = GetWorldPosY(e.Y);
        var index = this.GetTileIndexAt(x, y, true);
        if (!IsValidTileIndex(index))
        {
          index = this.GetSecondHitTileIndexAt(x, y);
        }
        if (IsValidTileIndex(index) && !this.IsChestOrPreview(index))
        {
          // Turning a tile can line it up with a neighbour, so a join is tried right away.
          this.TurnTile(index);

          // Versuchen, das Bild mit benachbarten Teilen
          // zu verbinden
          var tile = m_Puzzle.Tiles[index];
          this.AutoJoin(tile);
          return;
        }

        // nirgendwo Bild ?
        m_RightScrolling = true;
        // Right-dragging on empty space scrolls: this is the world point under the cursor, since
        // ZoomSize(e.X) plus the scroll equals that world coordinate.
        m_RightScrollX = ZoomSize(e.X) + m_ScrollX;
        m_RightScrollY = ZoomSize(e.Y) + m_ScrollY;
        this.Capture = true;
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      // Stored before any check so that TurnTile() can pivot around the cursor even when no drag
      // is in progress.
      m_RecentMousePos = e.Location;

      base.OnMouseMove(e);
      if (IsValidNotSnappedTileIndex(m_LeftDragTileIndex))
      {
        // Bild mit der Maus bewegen
        Point pos = this.GetWorldPos(e.Location);
        // Tile positions are rounded to the nearest multiple of 16 via +7 then shift: 23 becomes
        // 30>>4=1, giving 16; 25 becomes 32.
        int x = (((pos.X - m_LeftDragDx) + 7) >> 4) << 4;
        int y = (((pos.Y - m_LeftDragDy) + 7) >> 4) << 4;

        // Grenzen einhalten
        if (x < -40960)
        {
          x = -40960;
        }
        if (x > 40960)
        {
          x = 40960;
        }
        if (y < -40960)
        {
          y = -40960;
        }
        if (y > 40960)
        {
          y = 40960;
        }

        var leftDragTile = m_Puzzle.Tiles[m_LeftDragTileIndex];
        // The group moves by how far the grabbed tile moved; a selected tile that is snapped stays
        // where it is.
        int dx = x - leftDragTile.Location.X;
        int dy = y - leftDragTile.Location.Y;
        if ((dx != 0) || (dy != 0))
        {
          if (leftDragTile.IsSelected)
          {
            // gesamte Auswahl zusammen bewegen
            foreach (var item in m_Puzzle.Tiles)
            {
              if (!item.IsSelected)
              {
                continue;
              }

              if (IsSnapped(item))
              {
                continue;
              }

              x = item.Location.X + dx;
              y = item.Location.Y + dy;

              // Invalidating before and after the move repaints both the old and the new area of
              // the tile.
              InvalidateTileRect(item);
              m_Puzzle.MoveTile(item, x, y);
              InvalidateTileRect(item);
            }
          }
          else
          {
            InvalidateTileRect(leftDragTile);
            m_Puzzle.MoveTile(leftDragTile, x, y);
            InvalidateTileRect(leftDragTile);
          }
        }
      }
      else if (m_OpenRect)
      {
        this.InvalidateOpenRect();
        m_OpenRectX2 = this.GetWorldPosX(e.X);
        m_OpenRectY2 = this.GetWorldPosY(e.Y);
        this.InvalidateOpenRect();
      }

      if (m_RightScrolling)
      {
        // Bild mit rechter Maustaste bewegen
        int x = m_RightScrollX - ZoomSize(e.X);
        int y = m_RightScrollY - ZoomSize(e.Y);
        this.ScrollTo(x, y);
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (m_Puzzle == null)
      {
        return;
      }
      m_Puzzle.UpdateSumSeconds();

      if (e.Button == MouseButtons.Left)
      {
        if (IsValidTileIndex(m_LeftDragTileIndex))
        {
          // Bild von der Maus gelöst
          // je nach Einstellung von Regeln aufraden oder
          // wieder an die genaue Bildschirmposition schnappen
          var dragTile = m_Puzzle.Tiles[m_LeftDragTileIndex];
          // Cleared before DropTiles, because joining and chest handling change m_Puzzle.Tiles and
          // the old index would no longer be valid.
          m_LeftDragTileIndex = -1;

          if (dragTile.IsSelected)
          {
            DropTiles(this.SelectedTiles);
          }
          else
          {
            var dropTiles = new List<IPuzzleItem>();
            dropTiles.Add(dragTile);
            DropTiles(dropTiles);
          }
        }
        else if (m_OpenRect)
        {
          m_OpenRectX2 = this.GetWorldPosX(e.X);
          m_OpenRectY2 = this.GetWorldPosY(e.Y);
          // The whole control is repainted to remove the dashed rectangle before the selection is
          // applied.
          this.Invalidate();
          m_OpenRect = false;
          this.SetSelectionFromOpenRectangle();
        }

        // Capture is kept while a right-button scroll is still going on.
        this.Capture = m_RightScrolling;
      }
      else if (e.Button == MouseButtons.Right)
      {
        if (m_RightScrolling)
        {
          // Bild durch rechte Maustaste verschieben
          m_RightScrolling = false;
          // Capture is released unless a left-button drag or rubber band is still active.
          this.Capture = IsValidTileIndex(m_LeftDragTileIndex) || m_OpenRect;
        }
      }
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      m_Puzzle.UpdateSumSeconds();
      // A negative wheel delta zooms out (index +1) and a positive one zooms in, clamped to 0..12.
      int nz = m_ZoomFactor + ((e.Delta < 0) ? 1 : -1);
      if (nz < 0)
      {
        nz = 0;
      }

      if (nz > this.MaxZoomFactor)
      {
        nz = this.MaxZoomFactor;
      }
      if (m_ZoomFactor != nz)
      {
        // gleiche Bildposition halten
        // wie vor dem Ändern des Zooms
        int oldWorldX = GetWorldPosX(e.X);
        int oldWorldY = GetWorldPosY(e.Y);

        m_ZoomFactor = nz;

        int newWorldX = GetWorldPosX(e.X);
        int newWorldY = GetWorldPosY(e.Y);

        m_ScrollX += (oldWorldX - newWorldX);
        m_ScrollY += (oldWorldY - newWorldY);

        this.Invalidate();
      }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      m_Puzzle.UpdateSumSeconds();

      // Handles single-character shortcuts: + and - zoom, t turns, p toggles the preview and s
      // shakes the chest.
      if (!e.Handled)
      {
        switch (e.KeyChar)
        {
          case '+':
            this.ZoomIn();
            e.Handled = true;
            break;

          case '-':
            this.ZoomOut();
            e.Handled = true;
            break;

          case 't':
            this.TurnTile();
            e.Handled = true;
            break;

          case 'p':
            this.TogglePreview();
            e.Handled = true;
            break;

          case 's':
            this.ShakeChest();
            e.Handled = true;
            break;
        }
      }
      base.OnKeyPress(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
      if (m_Puzzle == null)
      {
        return;
      }
      if (e.KeyCode == Keys.ControlKey)
      {
        // Key repeat sends KeyDown again while Ctrl is held; only the first one repaints the
        // rubber band, whose colour depends on Ctrl.
        if (!m_ControlPressed)
        {
          this.m_ControlPressed = true;
          if (m_OpenRect)
          {
            this.InvalidateOpenRect();
          }
        }
      }

      int newLayer = -1;

      switch (e.KeyCode)
      {
        case Keys.D0: { newLayer = 0; break; }
        case Keys.D1: { newLayer = 1; break; }
        case Keys.D2: { newLayer = 2; break; }
        case Keys.D3: { newLayer = 3; break; }
        case Keys.D4: { newLayer = 4; break; }
        case Keys.D5: { newLayer = 5; break; }
        case Keys.D6: { newLayer = 6; break; }
        case Keys.D7: { newLayer = 7; break; }
        case Keys.D8: { newLayer = 8; break; }
        case Keys.D9: { newLayer = 9; break; }
      }

      // Digit keys 0-9: Ctrl moves the selection to that layer and shows it, Ctrl+Shift moves it
      // without showing it, and with no modifier the active layer changes.
      if ((newLayer >= 0) && (newLayer <= 9))
      {
        if (e.Modifiers == Keys.Control)
        {
          this.MoveSelectedItemsToLayer(newLayer, true);
        }
        else if (e.Modifiers == (Keys.Control | Keys.Shift))
        {
          this.MoveSelectedItemsToLayer(newLayer, false);
        }
        else
        {
          this.ActiveLayer = newLayer;
        }
        e.Handled = true;
      }
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      base.OnKeyUp(e);
      if (e.KeyCode == Keys.ControlKey)
      {
        if (this.m_ControlPressed)
        {
          this.m_ControlPressed = false;
          if (m_OpenRect)
          {
            this.InvalidateOpenRect();
          }
        }
      }
    }

    protected override void OnLostFocus(EventArgs e)
    {
      if (m_Puzzle == null)
      {
        return;
      }
      base.OnLostFocus(e);
      // Losing focus resets the Ctrl state and cancels any rubber band, because the key-up and
      // mouse-up events may never arrive.
      if (this.m_ControlPressed)
      {
        this.m_ControlPressed = false;
      }
      if (m_OpenRect)
      {
        this.InvalidateOpenRect();
        m_OpenRect = false;
      }

      // Verwirrung vermeiden
      if (IsValidTileIndex(m_LeftDragTileIndex))
      {
        // The drag is dropped without DropTiles, so the tile stays where it is without joining,
        // grid alignment or snapping.
        m_LeftDragTileIndex = -1;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // PuzzleControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold,
        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
      this.Name = "PuzzleControl";
      this.Size = new System.Drawing.Size(250, 219);
      this.ResumeLayout(false);
    }

    #endregion Component Designer generated code
  }
}
