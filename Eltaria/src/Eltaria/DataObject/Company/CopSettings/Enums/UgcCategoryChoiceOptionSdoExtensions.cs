/*
 * Supplies Optional as the default category choice option and reports a value as editable only
 * when it equals that same Optional value.
 */
namespace Eltaria.DataObject.Company.CopSettings.Enums
{
    public static class UgcCategoryChoiceOptionSdoExtensions
    {
        public static UgcCategoryChoiceOptionSdo GetDefault()
        {
            return UgcCategoryChoiceOptionSdo.Optional;
        }

        public static bool IsEditable(this UgcCategoryChoiceOptionSdo o)
        {
            return o == UgcCategoryChoiceOptionSdo.Optional;
        }
    }
}
