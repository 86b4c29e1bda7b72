/*
 * Three actions; Unknown is 0, Create is 1 and Delete is 2.
 */
namespace Eltaria.DataObject.Media;

public enum MediaStorageStatActionTypeSdo
{
  Unknown,
  Create,
  Delete
}
