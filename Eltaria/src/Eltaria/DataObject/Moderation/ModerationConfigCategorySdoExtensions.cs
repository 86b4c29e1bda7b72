/*
 * Extension on ModerationConfigCategorySdo that returns true for every category, ignoring its
 * value.
 */
namespace Eltaria.DataObject.Moderation
{
    public static class ModerationConfigCategorySdoExtensions
    {
        public static bool AlwaysUseOffensiveService(this ModerationConfigCategorySdo c)
        {
            return true;
        }
    }
}
