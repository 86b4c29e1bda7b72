/*
 * Moderation configuration areas: sharing, UGC and comments, numbered 0 to 2.
 */
namespace Eltaria.DataObject.Moderation
{
    public enum ModerationConfigCategorySdo
    {
        Share = 0,
        UGC = 1,
        Comments = 2
    }
}
