/*
 * Tells header rows apart from item rows in the audience picker list.
 */
namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience
{
    public enum AudiencePickerItemType
    {
        Header,

        Item
    }
}
