/*
 * Seven mapping targets valued 0 to 6; Title is the default.
 */
namespace Eltaria.DataObject.ExternalSearch
{
    public enum ExternalSearchMappingTargetSdo
    {
        Title,
        Picture,
        Description,
        Url,
        Date,
        Username,
        Email
    }
}
