/*
 * Display rule for a post: UserAbos (0), or forced on or forced off.
 */
namespace Eltaria.DataObject.Post
{
    public enum PostSocMyEltariaDisplaySdo
    {
        UserAbos,
        ForcedOn,
        ForcedOff
    }
}
