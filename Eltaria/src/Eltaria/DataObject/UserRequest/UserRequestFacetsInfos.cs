namespace Eltaria.DataObject.UserRequest
{
    /// <summary>
    /// Counts of user requests per facet.
    /// </summary>
    public class UserRequestFacetsInfos
    {
    }
}
