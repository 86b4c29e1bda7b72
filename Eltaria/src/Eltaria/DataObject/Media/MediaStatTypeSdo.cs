/*
 * Two stat kinds; View is 0 and Download is 1.
 */
namespace Eltaria.DataObject.Media;

public enum MediaStatTypeSdo
{
  View,
  Download
}
