/*
 * Declares a callback that is notified as each puzzle tile gets created.
 */
namespace Galdanor.Puzzle.PicturePuzzle
{
    interface IPuzzleCreationCallback
    {
        void TileCreated(int index, int sum);
    }
}
