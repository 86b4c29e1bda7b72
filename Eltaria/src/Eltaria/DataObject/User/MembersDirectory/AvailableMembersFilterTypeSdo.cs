/*
 * Shape of a members directory filter: a boolean or a list.
 */
namespace Eltaria.DataObject.User.MembersDirectory;

public enum AvailableMembersFilterTypeSdo
{ 
    Boolean = 0,
    List = 1
}
