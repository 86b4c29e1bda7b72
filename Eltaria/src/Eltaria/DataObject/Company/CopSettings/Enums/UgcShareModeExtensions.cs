/*
 * Maps each of the four share modes onto two separate answers: whether the share setting can be
 * edited, and what it defaults to. Together they form a 2x2 grid, e.g. ShareIsAlwaysOn is not
 * editable and defaults to true, while ShareIsEditableDefaultIsOff is editable and defaults to
 * false.
 */
namespace Eltaria.DataObject.Company.CopSettings.Enums
{
    public static class UgcShareModeExtensions
    {
        public static bool IsEditable(this UgcShareMode ugcShareMode)
        {
            switch (ugcShareMode)
            {
                case UgcShareMode.ShareIsEditableDefaultIsOn:
                case UgcShareMode.ShareIsEditableDefaultIsOff:
                    return true;
                case UgcShareMode.ShareIsAlwaysOff:
                case UgcShareMode.ShareIsAlwaysOn:
                    return false;
                default:
                    // Any value outside the four named modes, such as an undefined integer cast to
                    // the enum, throws instead of returning a default.
                    throw new System.ArgumentOutOfRangeException(nameof(ugcShareMode));
            }
        }

        public static bool GetDefaultParamForIsShareable(this UgcShareMode ugcShareMode)
        {
            switch (ugcShareMode)
            {
                case UgcShareMode.ShareIsEditableDefaultIsOn:
                case UgcShareMode.ShareIsAlwaysOn:
                    return true;
                case UgcShareMode.ShareIsEditableDefaultIsOff:
                case UgcShareMode.ShareIsAlwaysOff:
                    return false;
                default:
                    // Throws in the same way for values outside the four modes, so the two methods
                    // stay consistent.
                    throw new System.ArgumentOutOfRangeException(nameof(ugcShareMode));
            }
        }
    }
}
