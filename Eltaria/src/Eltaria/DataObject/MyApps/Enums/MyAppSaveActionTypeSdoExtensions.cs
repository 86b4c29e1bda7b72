/*
 * Predicates on a save action: draft and publish checks, with validation needed exactly when
 * publishing.
 */
namespace Eltaria.DataObject.MyApps.Enums
{
    public static class MyAppSaveActionTypeSdoExtensions
    {
        public static bool IsDraft(this MyAppSaveActionTypeSdo psa)
        {
            return psa == MyAppSaveActionTypeSdo.Draft;
        }

        public static bool IsPublishing(this MyAppSaveActionTypeSdo psa)
        {
            return psa == MyAppSaveActionTypeSdo.Publish;
        }

        public static bool IsValidationNeeded(this MyAppSaveActionTypeSdo psa)
        {
            // Delegates to IsPublishing, so Draft and every other non-Publish value skip
            // validation.
            return IsPublishing(psa);
        }
    }
}
