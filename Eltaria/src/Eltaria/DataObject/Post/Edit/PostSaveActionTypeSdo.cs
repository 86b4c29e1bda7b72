/*
 * Actions a post save can request, from Draft at 0 through Refuse at 6.
 */
namespace Eltaria.DataObject.Post.Edit
{
    public enum PostSaveActionTypeSdo
    {
        Draft, Preview, StandBy, Publish, Delete, Archive, Refuse
    }
}
