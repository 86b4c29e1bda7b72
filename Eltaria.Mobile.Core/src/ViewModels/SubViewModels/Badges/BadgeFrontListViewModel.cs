/*
 * Turns a list of badge-list data objects into exactly two view models. The element at index 0
 * becomes the unlocked list and the element at index 1 the locked list. Each view model keeps the
 * parent badges view model, its title and its badge list.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Badge.Front;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Badges;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Badges
{
  public static class BadgeFrontListExtensions
  {
    public static IList<BadgeFrontListViewModel> ToBadgeFrontListViewModels(this IList<BadgeFrontListSdo> badgeFrontLists, BadgesViewModel parent)
    {
      var badgeListViewModels = new List<BadgeFrontListViewModel>();


      // The list must hold at least two elements, because the indexer fails on a shorter list.
      // Elements past index 1 are ignored. The ?. only covers a null element, which gives a null
      // title and a null badge list.
      var unlockedBadgeFrontListViewModel = new BadgeFrontListViewModel(parent, badgeFrontLists[0]?.ListTitle, badgeFrontLists[0]?.BadgeListByCategory, BadgeState.Unlocked);
      var lockedBadgeFrontListViewModel = new BadgeFrontListViewModel(parent, badgeFrontLists[1]?.ListTitle, badgeFrontLists[1]?.BadgeListByCategory, BadgeState.Locked);

      badgeListViewModels.Add(unlockedBadgeFrontListViewModel);
      badgeListViewModels.Add(lockedBadgeFrontListViewModel);

      return badgeListViewModels;


    }
  }

  public class BadgeFrontListViewModel
  {
    public BadgeFrontListViewModel(BadgesViewModel parent, string title, IList<MyBadgeSdo> badges, BadgeState state)
    {
      Parent = parent;
      Badges = badges;
      Title = title;
      State = state;

    }

    public string Title { get; set; }

    public IList<MyBadgeSdo> Badges { get; set; }

    public BadgesViewModel Parent { get; set; }

    public BadgeState State { get; set; }
  }
}
