/*
 * Four contexts; Unknown is 0 and GhostPage is 3.
 */
namespace Eltaria.DataObject.Media;

public enum AssetStatContextSdo
{
  Unknown,
  MediaDrive,
  Wall,
  GhostPage
}
