/*
 * Extension methods that turn front-end app and category data objects into view models, one view
 * model per item, each built by passing the data object to its constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.MyApps.Front;
using Eltaria.Mobile.Core.ViewModels.MyApps;

namespace Eltaria.Mobile.Core.Services.MyApps
{
    public static class MyAppsExtensions
    {
        public static IEnumerable<MyAppsCategoryViewModel> ToViewModels(
            this IEnumerable<CategoryMyAppFrontListSdo> categories)
        {
            // Categories whose app list is null or empty are dropped before mapping, and ToList
            // returns a built list rather than a deferred query.
            return categories.Where(c => c.CategoryAppList?.Any() == true)?.Select(ToViewModel)?.ToList();
        }

        public static MyAppsCategoryViewModel ToViewModel(this CategoryMyAppFrontListSdo category)
        {
            return new MyAppsCategoryViewModel(category);
        }

        public static IEnumerable<MyAppsAppViewModel> ToViewModels(this IEnumerable<MyAppFrontSdo> apps)
        {
            // A null app sequence yields null rather than an empty list.
            return apps?.Select(ToViewModel).ToList();
        }

        public static MyAppsAppViewModel ToViewModel(this MyAppFrontSdo app)
        {
            return new MyAppsAppViewModel(app);
        }
    }
}
