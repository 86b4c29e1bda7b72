/*
 * Where a post moderation request comes from: the wall or a worker.
 */
namespace Eltaria.DataObject.Post.Moderation
{
    public enum ModeratePostContextSdo
    {
        Wall,
        ModerateCrossOrgPostWorker
    }
}
