/*
 * Two contexts; MediaDrive is 0 here but 1 in AssetStatContextSdo.
 */
namespace Eltaria.DataObject.Media;

public enum MediaStatContextSdo
{
  MediaDrive,
  Post
}
