/*
 * Situations in which a post is deep copied, numbered 0 to 3.
 */
namespace Eltaria.DataObject.Post.DeepCopy
{
    public enum PostDeepCopyContext
    {
        Suggest,
        Picking,
        CrossOrgChannel,
        Duplicate
    }
}
