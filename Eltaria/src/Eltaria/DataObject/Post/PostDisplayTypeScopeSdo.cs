/*
 * Scopes of post display types: admin, UGC, or UGC from social networks.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostDisplayTypeScopeSdo
    {
        Admin, Ugc, UgcSocialNetwork
    }
}
