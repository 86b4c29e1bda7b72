/*
 * Delete outcomes, found or not found, for plain items and Cosmos items.
 */
namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed;

public enum UserFeedDeleteResultTypeSdo
{
    DeletedItem = 0,
    DeletedCosmosItem = 1,
    ItemNotFound = 2,
    CosmosItemNotFound = 3
}
