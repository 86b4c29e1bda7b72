/*
 * Four endorsement modes; Disable is 0, so an unset value means Disable.
 */
namespace Eltaria.DataObject.Company.Enumerations;

public enum EndorsementTypeSdo
{
    Disable,
    Mandatory,
    EnableIn,
    EnableOut
}
