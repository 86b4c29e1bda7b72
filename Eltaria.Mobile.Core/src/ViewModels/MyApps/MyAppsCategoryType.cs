/*
 * Categories for apps; implicit numbering makes Recent zero and the default.
 */
namespace Eltaria.Mobile.Core.ViewModels.MyApps
{
    public enum MyAppsCategoryType
    {
        Recent,
        Favorite,
        All,
        Other
    }
}
