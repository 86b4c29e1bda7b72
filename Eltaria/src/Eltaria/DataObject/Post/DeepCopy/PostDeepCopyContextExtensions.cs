/*
 * Tests whether a deep-copy context is Duplicate.
 */
namespace Eltaria.DataObject.Post.DeepCopy;

public static class PostDeepCopyContextExtensions
{
    public static bool IsDuplicate(this PostDeepCopyContext pdcc)
        => pdcc == PostDeepCopyContext.Duplicate;
}
