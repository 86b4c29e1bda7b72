/*
 * Settings a profile field can carry, numbered 1 to 5; no member is 0.
 */
namespace Eltaria.DataObject.User.Profile;

public enum UserProfileFieldsSettingsTypeSdo
{
    IsVisible = 1,
    IsMandatory = 2,
    IsSubscriptionField = 3,
    IsEditable = 4,
    IsEditableWhenEmpty = 5,
}
