/*
 * Value kinds a privacy setting holds: Bool is 0, NullableInt 1.
 */
namespace Eltaria.DataObject.PrivacySettings
{
    public enum PrivacySettingValueTypeSdo
    {
        Bool,
        NullableInt
    }
}
