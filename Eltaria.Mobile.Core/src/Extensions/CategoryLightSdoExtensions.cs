/*
 * Turns category data objects into the view models used for category selection, choosable lists
 * and tags, either one at a time or as whole sequences. Each sequence method maps through its
 * single-item counterpart and then calls ToList, so the view models are built once at call time
 * instead of on every enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Eltaria.Mobile.Core.Extensions
{
	public static class CategoryLightSdoExtensions
    {
		 public static IEnumerable<SelectedCategoryViewModel> ToSelectedCategoryViewModels(this IEnumerable<CategoryLightSdo> categories, AdminContentPublishViewModel parentViewModel)
            => categories.Select(c => c.ToSelectedCategoryViewModel(parentViewModel)).ToList();

		 public static SelectedCategoryViewModel ToSelectedCategoryViewModel(this CategoryLightSdo category, AdminContentPublishViewModel parentViewModel)
            => new SelectedCategoryViewModel(category, parentViewModel);

         /// <summary>
         /// A category counts as selected when selectedCategories contains it under the default
         /// equality of CategoryLightSdo. selectedCategories is searched again for each available
         /// category.
         /// </summary>
         public static IEnumerable<ChoosableCategoryViewModel> ToChoosableCategoryViewModels(this IEnumerable<CategoryLightSdo> availableCategories,
             IEnumerable<CategoryLightSdo> selectedCategories)
             => availableCategories.Select(c => c.ToChoosableCategoryViewModel(selectedCategories.Contains(c))).ToList();

         public static ChoosableCategoryViewModel ToChoosableCategoryViewModel(this CategoryLightSdo category, bool isSelected)
             => new ChoosableCategoryViewModel(category, isSelected);

         public static TagElementViewModel ToTagElementViewModel(this CategoryLightSdo category)
            => new TagElementViewModel(category);

         public static IEnumerable<TagElementViewModel> ToTagElementViewModels(this IEnumerable<CategoryLightSdo> categories)
            => categories.Select(c => c.ToTagElementViewModel()).ToList();
	}
}
