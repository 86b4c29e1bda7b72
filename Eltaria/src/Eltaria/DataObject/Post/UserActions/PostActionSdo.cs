/*
 * Lower-case action names on a post, valued by position from preview 0 to copy 8.
 */
namespace Eltaria.DataObject.Post.UserActions
{
    public enum PostActionSdo
    {
        // Pour les Posts Asbls
        preview,
        draft,
        submit,
        publish,
        refuse,
        archive,
        delete,
        bookmark,
        copy
    }
}
