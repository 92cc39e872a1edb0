using System;
using System.Windows.Forms;
using System.Globalization;

namespace Galdanor.Puzzle.PicturePuzzle
{
  /// <summary>
  /// Dialogbox, the shows information about the puzzle
  /// </summary>
  internal partial class PuzzleInfoDialog : Form
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public PuzzleInfoDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initializes the dialog
    /// </summary>
    /// <param name="puzzle">Data source dialog from the puzzle</param>
    public void InitializeFromPuzzle(Puzzle puzzle)
    {
      listView1.Items.Clear();
      if (puzzle == null)
        return;

      AddValue("Name", puzzle.Name);
      if(!String.IsNullOrEmpty(puzzle.Copyright))
        AddValue("Copyright", puzzle.Copyright);
      else
        AddValue("Copyright", "- keines -");
      AddValue("Größe", string.Format(CultureInfo.CurrentCulture,
        "{0} Teile ({1} x {2})", puzzle.XCount*puzzle.YCount, 
        puzzle.XCount, puzzle.YCount));
      if (!String.IsNullOrEmpty(puzzle.FileName))
        AddValue("Bilddatei", puzzle.FileName);
      if (!String.IsNullOrEmpty(puzzle.LastSaveName))
        AddValue("Spielstandsdatei", puzzle.LastSaveName);
      if (puzzle.StartTime.Ticks != 0)
        AddValue("Startzeit", puzzle.StartTime.ToString("F"));
      if (puzzle.EndTime.Ticks != 0)
        AddValue("Endzeit", puzzle.EndTime.ToString("F"));
      // Once the puzzle is solved, the duration runs from start to end; otherwise it runs up to
      // now. With no start time, no duration row appears.
      if (puzzle.StartTime.Ticks != 0 && puzzle.EndTime.Ticks != 0)
      {
        TimeSpan duration = puzzle.EndTime - puzzle.StartTime;
        AddValue("Dauer", Helper.ToReadableString(duration));
      }
      else if (puzzle.StartTime.Ticks != 0)
      {
        TimeSpan duration = DateTime.Now - puzzle.StartTime;
        AddValue("Dauer", Helper.ToReadableString(duration));
      }
      // A negative SumSeconds means the save file had no net time, since the loader defaults it to
      // -1, so the row is skipped. UpdateSumSeconds runs first so that the time since the last
      // measurement is included.
      if (puzzle.SumSeconds >= 0)
      {
        puzzle.UpdateSumSeconds();
        TimeSpan netto = new TimeSpan(0, 0, puzzle.SumSeconds);
        AddValue("Netto-Dauer", Helper.ToReadableString(netto));
      }

      TileChest chest = puzzle.Chest;
      int hiddenTileCount = 0;
      if (chest != null)
        hiddenTileCount = chest.HiddenTiles.Count;

      // Tiles still in the chest count as single tiles. For example, 3 hidden tiles plus 5
      // PuzzleTile items in Tiles gives 8. Only Tiles is scanned, so tiles on hidden layers are
      // not counted here.
      int tileCount = hiddenTileCount;
      int multiTileCount = 0;
      foreach (IPuzzleItem item in puzzle.Tiles)
      {
        switch (item.ObjectTypeId)
        {
          case PuzzleTile.TYPE_ID:
            tileCount++;
            break;
          case PuzzleMultiTile.TYPE_ID:
            multiTileCount++;
            break;
        }
      }
      AddValue("Einzelne Teile", tileCount);
      AddValue("Kombinierte Teile", multiTileCount);
      AddValue("Teileanzahl", tileCount + multiTileCount);
      AddValue("Versteckte Teile", hiddenTileCount);
    }

    private void AddValue(string name, string value)
    {
      // A null value becomes empty so the sub-item always gets a string.
      if (value == null)
        value = String.Empty;

      ListViewItem item = new ListViewItem(name);
      ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, value);
      item.SubItems.Add(subItem);
      listView1.Items.Add(item);
    }
    private void AddValue(string name, int value)
    {
      AddValue(name, value.ToString(CultureInfo.CurrentCulture));
    }
  }
}
