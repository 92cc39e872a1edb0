using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace Galdanor.Puzzle.PicturePuzzle
{
  /// <summary>
  /// Represents a complete puzzle.
  /// </summary>
  internal class Puzzle
  {
    /// <summary>
    /// Name of the puzzle
    /// </summary>
    private String m_Name;
    private String m_FileName;
    private String m_LastSaveName;
    private String m_Copyright;

    /// <summary>
    /// the collection of all puzzle items (tiles, stones, preview picture, etc.)
    /// </summary>
    private PuzzleItemList m_Tiles;

    /// <summary>
    /// Time, when the game was started
    /// </summary>
    private DateTime m_StartTime;

    /// <summary>
    /// Time, when the puzzle was solved
    /// </summary>
    private DateTime m_EndTime;

    /// <summary>
    /// Width of the puzzle in tiles
    /// </summary>
    private int m_XCount;

    /// <summary>
    /// Height of the puzzle in tiles
    /// </summary>
    private int m_YCount;

    /// <summary>
    /// Preview picture
    /// </summary>
    private PreviewPicture m_Preview;

    /// <summary>
    /// TileChest
    /// </summary>
    private TileChest m_Chest;

    /// <summary>
    /// Reference to the Urkunde
    /// </summary>
    private Urkunde m_Urkunde;

    /// <summary>
    /// Last scroll position when game was saved
    /// </summary>
    private int m_LastScrollX;
    private int m_LastScrollY;

    /// <summary>
    /// Colors of the background on all layers
    /// if Alpha (A) is 0, then it's transparent
    /// </summary>
    private Color[] m_BackgroundColorLayer = new Color[10];

    /// <summary>
    /// If layer > 1, then there are tiles on the field
    /// that are hiden on other layers
    /// </summary>
    private int m_ActiveLayer;
    private PuzzleItemList m_HiddenLayerTiles;

    /// <summary>
    /// Last measure time
    /// </summary>
    private DateTime m_LastMeasureTime;

    /// <summary>
    /// Sum of time while puzzle is active (no pause)
    /// </summary>
    private int m_SumSeconds;

    /// <summary>
    /// Creates a new puzzle object
    /// </summary>
    public Puzzle()
    {
      m_BackgroundColorLayer = new Color[10];
      ResetBackColors(null);
      // Playing time is measured from here until UpdateSumSeconds first runs.
      m_LastMeasureTime = DateTime.Now;
    }

    /// <summary>
    /// Name of the puzzle
    /// </summary>
    public String Name
    {
      get
      {
        if (m_Name == null)
          m_Name = String.Empty;
        return m_Name;
      }
      set
      {
        m_Name = value;
      }
    }

    /// <summary>
    /// Name of the puzzle inclusive the copyright
    /// This name is used for the preview and for the urkunde (certificate)
    /// </summary>
    public string PreviewName
    {
      get
      {
        if (!String.IsNullOrEmpty(m_Copyright))
          return Name + " © " + m_Copyright;
        else
          return Name;
      }
    }

    /// <summary>
    /// Name of the puzzle inclusive the size
    /// </summary>
    public string Title
    {
      get
      {
        // With XCount 20 and YCount 15 this gives "Name 300 Teile (20 x 15)".
        return string.Format(CultureInfo.CurrentCulture,
          "{0} {1} Teile ({2} x {3})", Name, XCount * YCount,
          XCount, YCount);
     }
    }

    /// <summary>
    /// Time, when the game was started
    /// </summary>
    public DateTime StartTime
    {
      get { return m_StartTime; }
      set { m_StartTime = value; }
    }

    /// <summary>
    /// Time, when the puzzle was solved
    /// </summary>
    public DateTime EndTime
    {
      get { return m_EndTime; }
      set { m_EndTime = value; }
    }

    /// <summary>
    /// Sum of seconds while the puzzle was active
    /// </summary>
    public int SumSeconds
    {
      get { return m_SumSeconds; }
    }

    /// <summary>
    /// Name of the original image file
    /// </summary>
    public String FileName
    {
      get { return m_FileName; }
      set { m_FileName = value; }
    }

    /// <summary>
    /// Name of the last save (null = never saved)
    /// </summary>
    public String LastSaveName
    {
      get { return m_LastSaveName; }
      set { m_LastSaveName = value; }
    }

    /// <summary>
    /// Get the Chest storing hidden tiles
    /// </summary>
    public TileChest Chest
    {
      get
      {
        // This takes the first TileChest in the list. If there is none, a new one is created and
        // appended to the tiles. It stays null only while there is no tile list.
        if (m_Chest == null && m_Tiles != null)
        {
          foreach (IPuzzleItem item in m_Tiles)
          {
            m_Chest = item as TileChest;
            if (m_Chest != null)
              break;
          }

          if (m_Chest == null)
          {
            m_Chest = new TileChest();
            m_Tiles.Add(m_Chest);
          }
        }
        return m_Chest;
      }
    }

    /// <summary>
    /// Get the preview picture (null = none)
    /// </summary>
    public PreviewPicture Preview
    {
      get
      {
        // Only a found preview is cached, so a null result repeats the search on the next access.
        if (m_Preview == null && m_Tiles != null)
        {
          foreach (IPuzzleItem item in m_Tiles)
          {
            m_Preview = item as PreviewPicture;
            if (m_Preview != null)
              break;
          }
        }
        return m_Preview;
      }
    }

    /// <summary>
    /// Gets the reference to the Urkunde
    /// </summary>
    public Urkunde Urkunde
    {
      get
      {
        if (m_Urkunde == null && m_Tiles != null)
        {
          foreach (IPuzzleItem item in m_Tiles)
          {
            m_Urkunde = item as Urkunde;
            if (m_Urkunde != null)
              break;
          }
        }
        return m_Urkunde;
      }
    }

    /// <summary>
    /// Gets or sets the visibility of the preview picture
    /// </summary>
    public bool PreviewVisible
    {
      get 
      { 
        if(Preview == null)
          return false;
        return Preview.Visible; 
      }
      set 
      {
        if (Preview == null)
          return;
        Preview.Visible = value;
      }
    }

    /// <summary>
    /// Width of the whole puzzle in number of tiles
    /// </summary>
    public int XCount
    {
      get { return m_XCount; }
      set { m_XCount = value; }
    }
    /// <summary>
    /// Height of the whole puzzle in number of tiles
    /// </summary>
    public int YCount
    {
      get { return m_YCount; }
      set { m_YCount = value; }
    }
    /// <summary>
    /// Retrieves all tiles of the current layer
    /// </summary>
    public PuzzleItemList Tiles
    {
      get { return m_Tiles; }
      set { m_Tiles = value;}
    }

    /// <summary>
    /// Retrieves all the tiles located on hidden layers
    /// </summary>
    public PuzzleItemList HiddenLayerTiles
    {
      get 
      {
        if (m_HiddenLayerTiles == null)
          m_HiddenLayerTiles = new PuzzleItemList();

        return m_HiddenLayerTiles; 
      }
    }

    /// <summary>
    /// Copyright string
    /// </summary>
    public String Copyright
    {
      get { return m_Copyright; }
      set { m_Copyright = value; }
    }

    /// <summary>
    /// Used layer for game
    /// </summary>
    public int ActiveLayer
    {
      get { return m_ActiveLayer; }
      set 
      {
        // Assigning the current layer does nothing; any other value redistributes all items
        // between Tiles and HiddenLayerTiles.
        if (m_ActiveLayer == value)
          return;
        m_ActiveLayer = value;
        UpdateTilesLayer();
      }
    }

    /// <summary>
    /// Gets or sets the background color of the active layer
    /// </summary>
    public Color ActiveBackColor
    {
      get
      {
        int activeLayer = ActiveLayer;
        Color backColor = Color.Transparent;
        // Layers outside 0..9 and stored Transparent both show as DarkGreen, and the setter
        // ignores out-of-range layers.
        if (activeLayer < 0 || activeLayer > 9)
          backColor = Color.Transparent;
        else
          backColor = m_BackgroundColorLayer[activeLayer];
        if (backColor == Color.Transparent)
          backColor = Color.DarkGreen; // default value
        return backColor;
      }
      set
      {
        int activeLayer = ActiveLayer;
        if (activeLayer < 0 || activeLayer > 9)
          return;
        m_BackgroundColorLayer[activeLayer] = value;
      }
    }

    /// <summary>
    /// Last scroll position when game was saved
    /// </summary>
    public int LastScrollX
    {
      get { return m_LastScrollX; }
      set { m_LastScrollX = value; }
    }
    /// <summary>
    /// Last scroll position when game was saved
    /// </summary>
    public int LastScrollY
    {
      get { return m_LastScrollY; }
      set { m_LastScrollY = value; }
    }
    #region Color handling 
    void ResetBackColors(GameConfig cfg)
    {
      // Without a config all ten layers get DarkGreen. Otherwise cfg.BackgroundColorLayer must
      // hold at least ten entries.
      if (cfg == null)
      {
        for (int i = 0; i < 10; i++)
          m_BackgroundColorLayer[i] = Color.DarkGreen;
        return;
      }
      for (int i = 0; i < 10; i++)
        m_BackgroundColorLayer[i] = cfg.BackgroundColorLayer[i];
    }
    #endregion

    /// <summary>
    /// Measure sum seconds (time without pause)
    /// </summary>
    public void UpdateSumSeconds()
    {
      // A negative sum disables counting, which is the case after loading a file without
      // SumSeconds. A non-zero end time means solved, so counting stops.
      if (m_SumSeconds < 0)
        return;
      if (EndTime.Ticks != 0)
        return;
      // Only whole seconds are counted, and the reference time advances by exactly those. After
      // 2.7 s, 2 s are added and the 0.7 s carry over to the next call.
      int sec = (int)((DateTime.Now - m_LastMeasureTime).TotalSeconds);
      if (sec < 1)
        return;
      m_LastMeasureTime += new TimeSpan(0, 0, sec);
      // If a user opens a puzzle after some longer time, then some minutes
      // are added. This is wrong ... and therefore we set the maximum to 2 min.
      if (sec > 120)
        sec = 120;
      m_SumSeconds += sec;
    }

    /// <summary>
    /// Checks wheter the item is invisibly located over the chest
    /// </summary>
    /// <param name="item">PuzzleItem Tile or Stone</param>
    /// <returns></returns>
    private bool IsInChest(IPuzzleItem item)
    {
      if (item == null || m_Chest == null)
        return false;
      if (!item.CanBeInChest)
        return false;
      // A ParentChestNumber of 1 marks an item lying over the chest. The test uses the field, so
      // it is false until the chest has been looked up or assigned.
      return item.ParentChestNumber == 1; 
    }
    
    /// <summary>
    /// Moves the given hidden tiles to the current layer
    /// </summary>
    /// <param name="tiles">List of tiles to move</param>
    /// <param name="select">True = select the moved tiles</param>
    public void MoveTilesToCurrentLayer(List<IPuzzleItem> tiles, bool select)
    {
      if (tiles == null)
        return;
      foreach (IPuzzleItem item in tiles)
      {
        // Items that are not in the hidden list are ignored.
        if (HiddenLayerTiles.Contains(item))
        {
          Tiles.Add(item);
          item.Layer = m_ActiveLayer;
          HiddenLayerTiles.Remove(item);
          if(select)
            item.IsSelected = true;
        }
      }
    }

    /// <summary>
    /// Makes the layer visible belonging to m_ActiveLayer
    /// and hides the remaining layers
    /// </summary>
    private void UpdateTilesLayer()
    {
      // The combined list is a new object, so it survives the two Clear calls below.
      PuzzleItemList allItems = GetAllLayerTiles();
      
      Tiles.Clear();
      HiddenLayerTiles.Clear();
      foreach (IPuzzleItem item in allItems)
      {
        // Items over the chest and snapped items are pulled onto the active layer. Items visible
        // in all layers stay on the current layer but keep their own layer number.
        if (IsInChest(item))
        {
          item.Layer = m_ActiveLayer;
          Tiles.Add(item);
        }
        else if (item.IsSnapped)
        {
          item.Layer = m_ActiveLayer;
          Tiles.Add(item);
        }
        else if (item.VisibleInAllLayers)
          Tiles.Add(item);
        else if (item.Layer == m_ActiveLayer)
          Tiles.Add(item);
        else
          HiddenLayerTiles.Add(item);
      }
    }

    /// <summary>
    /// Get all tiles of visible and hidden layers 
    /// </summary>
    /// <returns></returns>
    public PuzzleItemList GetAllLayerTiles()
    {
      // Current-layer items come first in their order, followed by the hidden ones.
      PuzzleItemList allTiles = new PuzzleItemList();
      allTiles.AddRange(Tiles);
      allTiles.AddRange(HiddenLayerTiles);
      return allTiles;
    }

    /// <summary>
    /// Creates a puzzle from an image
    /// </summary>
    /// <param name="image">Source image</param>
    /// <param name="xsArea">X size of destination area</param>
    /// <param name="ysArea">Y size of destination area</param>
    /// <param name="cb">Callback interface to work in gui</param>
    public void CreateFromImage(Bitmap image, int xsArea, int ysArea, 
                IPuzzleCreationCallback cb, GameConfig cfg, LibraryPuzzle libPuzzle)
    {
      // tiles must be on layer 1 first to allow layer changing
      m_ActiveLayer = 1;

      PuzzleCreator cr = new PuzzleCreator();
      cr.CreatePuzzle(image, cb, cfg, libPuzzle);

      ResetBackColors(cfg);
      m_XCount = cr.XCount;
      m_YCount = cr.YCount;
      m_Tiles = new PuzzleItemList();
      m_Chest = cr.Chest;
      m_Preview = cr.Preview;
      m_Tiles.Add(m_Chest);
      m_Tiles.Add(m_Preview);

      m_Preview.PreviewText = PreviewName;

      // Both the chest and the preview sit left of the origin, at the wider width plus 16, rounded
      // to the grid. A 300 px chest and a 202 px preview give 316, which rounds to 320, so x =
      // -320.
      int width = RoundLocationToGrid(
        Math.Max(m_Chest.Size.Width, m_Preview.Size.Width) + 16);

      // The preview is shown only when the config asks for it on a new game and the library puzzle
      // does not forbid it.
      bool preview = cfg.PreviewMode == GameConfig.Preview.NewGame;
      if (preview && libPuzzle != null && libPuzzle.PreviewForbidden)
        preview = false;
      m_Preview.Visible = preview;

      // Whichever is visible goes on top; the other is placed below with a 16 px gap, rounded to
      // the grid.
      if (m_Preview.Visible)
      {
        m_Preview.Location = new Point(-width, 0);
        m_Chest.Location = new Point(-width, RoundLocationToGrid(m_Preview.Size.Height + 16));
      }
      else
      {
        m_Chest.Location = new Point(-width, 0);
        m_Preview.Location = new Point(-width, RoundLocationToGrid(m_Chest.Size.Height + 16));
      }

      // The view starts 16 px left of and above the topmost and leftmost of the two items.
      m_LastScrollX = Math.Min(m_Chest.Location.X, m_Preview.Location.X) - 16;
      m_LastScrollY = Math.Min(m_Chest.Location.Y, m_Preview.Location.Y) - 16;
      
      StartTime = DateTime.Now;
      m_SumSeconds = 0;
      
      ShakeChest();
    }

    /// <summary>
    /// Retruns the nearest number, located on the grid
    /// </summary>
    /// <param name="loc">Location to round</param>
    /// <returns></returns>
    public int RoundLocationToGrid(int loc)
    {
      // Rounds to the nearest multiple of 16, with halves going up: 7 gives 0, 8 gives 16, 23
      // gives 16, -9 gives -16. The arithmetic shift floors negative values.
      return (((loc + 8) >> 4) << 4);
    }
    /// <summary>
    /// Saves the puzzle to file
    /// </summary>
    /// <param name="filename">Name of file</param>
    public void SaveToFile(String filename)
    {
      // Brings the playing time up to date so that the saved sum is current.
      UpdateSumSeconds();
      XmlDocument doc = new XmlDocument();
      XmlElementWriter root = new XmlElementWriter(doc);
      XmlElementWriter xe = root.AddNode("Puzzle");

      xe.AddIntegerValue("XC", m_XCount);
      xe.AddIntegerValue("YC", m_YCount);
      // "BG" repeats the layer 1 colour; LoadFromFile uses it as the fallback for any missing
      // BG0..BG9.
      xe.AddColorValue("BG", m_BackgroundColorLayer[1]);
      for (int i = 0; i < 10; i++)
        xe.AddColorValue("BG" + i.ToString(), m_BackgroundColorLayer[i]);
      xe.AddDateTimeValue("Start", m_StartTime);
      xe.AddDateTimeValue("End", m_EndTime);
      xe.AddValue("Name", m_Name);
      xe.AddValue("File", m_FileName);
      xe.AddValue("Copyright", m_Copyright);
      xe.AddIntegerValue("Layer", m_ActiveLayer);
      xe.AddIntegerValue("ScrollX", m_LastScrollX);
      xe.AddIntegerValue("ScrollY", m_LastScrollY);
      xe.AddIntegerValue("SumSeconds", m_SumSeconds);
      
      XmlElementWriter xTiles = xe.AddNode("Tiles");

      // All layers are saved, not only the visible one.
      PuzzleItemList items = GetAllLayerTiles();
      items.WriteTo(xTiles);

      doc.Save(filename);
      m_LastSaveName = filename;
    }
    /// <summary>
    /// Loads the puzzle from file
    /// </summary>
    /// <param name="filename">Name of file</param>
    public void LoadFromFile(string filename)
    {
      m_Tiles = new PuzzleItemList();
      m_XCount = 0;
      m_YCount = 0;

      XmlDocument doc = new XmlDocument();
      doc.Load(filename);
      XmlElementReader root = new XmlElementReader(doc);
      XmlElementReader xe = root.GetItem("Puzzle");

      m_XCount = xe.GetInteger("XC");
      m_YCount = xe.GetInteger("YC");
      // A missing or transparent "BG" becomes DarkGreen, and each missing per-layer colour takes
      // that value.
      Color color1 = xe.GetColor("BG", false);
      if (color1 == Color.Transparent)
        color1 = Color.DarkGreen;
      for (int i = 0; i < 10; i++)
      {
        m_BackgroundColorLayer[i] = xe.GetColor("BG" + i.ToString(), false, Color.Transparent);
        if (m_BackgroundColorLayer[i] == Color.Transparent)
          m_BackgroundColorLayer[i] = color1;
      }
      m_StartTime = xe.GetDateTime("Start", false);
      m_EndTime = xe.GetDateTime("End", false);
      m_Name = xe.GetString("Name", false);
      m_FileName = xe.GetString("File", false);
      m_Copyright = xe.GetString("Copyright", false);
      m_ActiveLayer = xe.GetInteger("Layer", false, 1);
      m_LastScrollX = xe.GetInteger("ScrollX", false, 0);
      m_LastScrollY = xe.GetInteger("ScrollY", false, 0);
      // Restarting the measurement here keeps the time the file was closed out of the sum.
      m_LastMeasureTime = DateTime.Now;
      // Files without SumSeconds read as -1, which turns off time counting in UpdateSumSeconds.
      m_SumSeconds = xe.GetInteger("SumSeconds", false, -1);

      XmlElementReader xTiles = xe.GetItem("Tiles");
      m_Tiles = new PuzzleItemList();
      // Every item from the file lands in Tiles first. UpdateAfterLoad reads the chest from there,
      // and UpdateTilesLayer then splits the items by layer.
      m_Tiles.ReadFrom(xTiles);
      UpdateAfterLoad();
      // Dropping the old hidden list keeps hidden items of a previously loaded puzzle out of the
      // new one.
      m_HiddenLayerTiles = null;
      UpdateTilesLayer();
      m_LastSaveName = filename;
    }

    /// <summary>
    /// updates some internal fields after load
    /// </summary>
    void UpdateAfterLoad()
    {
      // Setting the parent object of the tiles of the chest:
      foreach (IPuzzleItem item in m_Tiles)
      {
        // -1 marks a chest parent that was never decided; it is derived from whether the item lies
        // over the chest.
        if (item.CanBeInChest && item.ParentChestNumber == -1)
        {
          if (Chest.IsOverChest(item))
            item.ParentChestNumber = 1;
          else
            item.ParentChestNumber = 0;
        }
      }
    }

    #region Operations to puzzle items
    /// <summary>
    /// Moves item to the front of all puzzle items
    /// </summary>
    /// <param name="item">Item to move</param>
    /// <returns>True = OK</returns>
    public bool MoveToFront(IPuzzleItem item)
    {
      if (item == null)
        return false;
      if (!item.CanBeInForeground)
        return false;
      // Index 0 is the front. Removing first keeps the item in the list only once.
      m_Tiles.Remove(item);
      m_Tiles.Insert(0, item);
      return true;
    }
    /// <summary>
    /// Moves tile to a new location
    /// </summary>
    /// <param name="tile">Tile to move</param>
    /// <param name="nx">X of new location</param>
    /// <param name="ny">Y of new location</param>
    public void MoveTile(IPuzzleItem tile, int nx, int ny)
    {
      if (tile == null)
        return;
      if (nx == tile.Location.X && ny == tile.Location.Y)
        return;
      tile.Location = new Point(nx, ny);
    }
    /// <summary>
    /// Moves all selected items to the specified layer
    /// </summary>
    /// <param name="layer">Layer to which the items are moved</param>
    /// <param name="showLayer">True = the new layer is made visible</param>
    /// <returns>True = something is changed</returns>
    public bool MoveSelectedItemsToLayer(int layer, bool showLayer)
    {
      // The same layer returns false. Any other layer returns true, even when no item was
      // selected.
      if (m_ActiveLayer == layer)
        return false;
      foreach (IPuzzleItem item in Tiles)
      {
        if (item.VisibleInAllLayers)
          continue;
        if (item.IsSnapped)
          continue;
        if (!item.IsSelected)
          continue;
        // The item is selected and can be put to other layer
        item.Layer = layer;
        // Items moved to another layer no longer belong to the chest.
        item.ParentChestNumber = 0;
      }
      // Only the ActiveLayer setter redistributes. Without showLayer the moved items stay in Tiles
      // until the next layer change.
      if (showLayer)
        ActiveLayer = layer;
      return true;
    }

    /// <summary>
    /// Marks the puzzle as solved
    /// </summary>
    public void SetSolved()
    {
      EndTime = DateTime.Now;
    }

    /// <summary>
    /// creates a new certificate
    /// </summary>
    public void CreateUrkunde(String name, Point location)
    {
      m_Urkunde = new Urkunde(name, this);
      m_Urkunde.Location = location;
      // The certificate goes to the front of all items.
      m_Tiles.Insert(0, m_Urkunde);
    }

    public bool CollectAll()
    {
      // Chest creates a chest whenever a tile list exists, so this is false only without one.
      if (Chest == null)
        return false;
      return Chest.CollectAll(this);
    }
    #endregion  Operations to puzzle items

    /// <summary>
    /// Makes the chest to shake indicating a new tile may be inside
    /// </summary>
    public void ShakeChest()
    {
      if (Chest == null)
        return;
      Chest.Shake(this);
    }

    /// <summary>
    /// Returns the number of all single tiles and multi tiles 
    /// excluding the stones
    /// </summary>
    /// <returns></returns>
    public int CountAllTiles()
    {
      // Hidden-layer items are counted without a type check. On the current layer only PuzzleTile
      // and PuzzleMultiTile items are counted.
      int numTiles = HiddenLayerTiles.Count;
      if (Chest != null)
        numTiles += Chest.HiddenTileCount;
      foreach (IPuzzleItem item in Tiles)
      {
        switch (item.ObjectTypeId)
        {
          case PuzzleTile.TYPE_ID:
          case PuzzleMultiTile.TYPE_ID:
            numTiles++;
            break;
        }
      }
      return numTiles;
    }
  }
}
