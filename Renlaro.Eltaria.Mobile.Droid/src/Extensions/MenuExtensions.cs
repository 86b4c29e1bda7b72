/*
 * Extension methods that drive the app's Android menus from shared app state. FormatEltariaMenu
 * shows or hides each action-bar item from the flags of an EltariaActionBar and tints its icon
 * with the theme's top-menu foreground color. The Toggle helpers swap the navigation drawer
 * between its regular entries and the companies or admin entries, based on the current company
 * parameters. ExpandSearch and CollapseSearch must be called as a pair: the first hides every
 * other item and records in a static list those that were visible, and the second restores exactly
 * those items and empties the list.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using System.Collections.Generic;
using System.Linq;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class MenuExtensions
    {
        /// <summary>
        /// Each item is looked up by id and skipped when the inflated menu lacks it, so one method
        /// can serve menus that contain only some of these ids. Visibility comes from the matching
        /// flag. ColorIcon then tints the icon whether or not the item ends up visible, so an item
        /// that is revealed later already has the theme color.
        /// </summary>
        public static void FormatEltariaMenu(this IMenu menu, Context context, EltariaActionBar menuOptions)
        {
            var menuItemEdit = menu.FindItem(Resource.Id.menuItem_EditMyEltaria);
            menuItemEdit?.SetVisible(menuOptions.ShowEditMyEltariaButton);
            ColorIcon(menuItemEdit);

            var menuItemAccept = menu.FindItem(Resource.Id.menuItem_AcceptMyEltariaButton);
            menuItemAccept?.SetVisible(menuOptions.ShowAcceptMyEltariaButton);
            ColorIcon(menuItemAccept);

            // The search item is never passed to ColorIcon; only its visibility is managed here.
            // ExpandSearch and CollapseSearch find it again through the same menuItem_Search id.
            var menuItemSearch = menu.FindItem(Resource.Id.menuItem_Search);
            var menuItemFacets = menu.FindItem(Resource.Id.menuItem_Facets);
            ColorIcon(menuItemFacets);

            // Search and facets are gated by the company first. With no current company
            // parameters, or with search disabled, both stay hidden whatever ShowSearchButton and
            // ShowFacetsButton say.
            if (EltariaApp.Instance.CurrentCompanyParameters?.IsSearchEnabled ?? false)
            {
                menuItemSearch?.SetVisible(menuOptions.ShowSearchButton);
                menuItemFacets?.SetVisible(menuOptions.ShowFacetsButton);  
            }
            else
            {
                menuItemSearch?.SetVisible(false);
                menuItemFacets?.SetVisible(false);
            }

            var menuItemShare = menu.FindItem(Resource.Id.menuItem_ShareOrDelete);
            menuItemShare?.SetVisible(menuOptions.ShowShareDeleteButton);
            ColorIcon(menuItemShare);

            var menuItemUserProfileSave = menu.FindItem(Resource.Id.menuItem_UserProfileSave);
            menuItemUserProfileSave?.SetVisible(menuOptions.ShowUserProfileSaveButton);
            ColorIcon(menuItemUserProfileSave);

            var menuItemUgcSend = menu.FindItem(Resource.Id.menuItem_UgcSend);
            menuItemUgcSend?.SetVisible(menuOptions.ShowUgcSend);
            ColorIcon(menuItemUgcSend);

            var menuItemUgcNext = menu.FindItem(Resource.Id.menuItem_UgcNext);
            menuItemUgcNext?.SetVisible(menuOptions.ShowUgcNext);
            ColorIcon(menuItemUgcNext);

            var menuItemRefresh = menu.FindItem(Resource.Id.menuItem_Refresh);
            menuItemRefresh?.SetVisible(menuOptions.ShowRefreshButton);
            ColorIcon(menuItemRefresh);

            var menuItemNsvSendInviteLabel = menu.FindItem(Resource.Id.menuItem_NsvSendInviteLabel);
            menuItemNsvSendInviteLabel?.SetVisible(menuOptions.ShowSendInviteButton);
            ColorIcon(menuItemNsvSendInviteLabel);

            var menuItemMembersFilters = menu.FindItem(Resource.Id.menuItem_MembersFilters);
            menuItemMembersFilters?.SetVisible(menuOptions.ShowMembersFiltersButton);
            ColorIcon(menuItemMembersFilters);

            var menuItemEnableSelection = menu.FindItem(Resource.Id.menuItem_EnableSelection);
            menuItemEnableSelection?.SetVisible(menuOptions.ShowEnableSelection);
            ColorIcon(menuItemEnableSelection);

            var menuItemFilters = menu.FindItem(Resource.Id.menuItem_Filters);
            menuItemFilters?.SetVisible(menuOptions.ShowFilesButton);
            ColorIcon(menuItemFilters);

            // The like and comment items are styled through their action view rather than through
            // ColorIcon. The action view must contain the image and counter views looked up below,
            // because their results are used directly. This "off" variant uses the filled
            // thumbs-up drawable; the LikesOn branch further down uses the outline drawable with
            // the same view ids.
            var buttonLikesOff = menu.FindItem(Resource.Id.menuItem_LikesOff);
            if (buttonLikesOff != null)
            {
                var buttonLikeOnImageView = buttonLikesOff.ActionView.FindViewById<ImageView>(Resource.Id.imageView_LikeOn);
                buttonLikeOnImageView.SetImageResource(Resource.Drawable.circle_thumbsup_fill);
                buttonLikeOnImageView.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                // Removing the view's background leaves only the tinted image drawn.
                buttonLikeOnImageView.Background = null;

                var buttonLikeOnTextView = buttonLikesOff.ActionView.FindViewById<TextView>(Resource.Id.textView_LikeOn);
                // Counts above 99 are capped: 42 gives "42", 99 gives "99", and both 100 and 150
                // give "+99".
                var labelLikeOn = (menuOptions.LikeNumber > 99)
                    ? "+99" : $"{menuOptions.LikeNumber}";
                buttonLikeOnTextView.Text = labelLikeOn;
                buttonLikeOnTextView.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                // A zero or negative count hides the counter with Gone, so it takes no space,
                // while the icon stays; LikeNumber 0 shows a bare thumbs-up.
                buttonLikeOnTextView.Visibility = menuOptions.LikeNumber <= 0 ? ViewStates.Gone : ViewStates.Visible;

                // Visibility is applied after the action view is fully styled, so a hidden item
                // already carries the current count if it is shown later.
                buttonLikesOff?.SetVisible(menuOptions.ShowLikeButton);
            }
            
            // Same styling as the likes item, driven by CommentNumber and the filled comment
            // drawable, with the same +99 cap and hide-on-zero-or-less rule.
            var buttonCommentsOff = menu.FindItem(Resource.Id.menuItem_CommentsOff);
            if (buttonCommentsOff != null)
            {
                var commentToOnImageView = buttonCommentsOff.ActionView.FindViewById<ImageView>(Resource.Id.imageView_CommentTo);
                commentToOnImageView.SetImageResource(Resource.Drawable.circle_comment_fill);
                commentToOnImageView.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                commentToOnImageView.Background = null;

                var commentToOnTextView = buttonCommentsOff.ActionView.FindViewById<TextView>(Resource.Id.textView_CommentTo);
                var commentToOnLabel = (menuOptions.CommentNumber > 99)
                    ? "+99" : $"{menuOptions.CommentNumber}";
                commentToOnTextView.Text = commentToOnLabel;
                commentToOnTextView.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                commentToOnTextView.Visibility = menuOptions.CommentNumber <= 0 ? ViewStates.Gone : ViewStates.Visible;

                buttonCommentsOff?.SetVisible(menuOptions.ShowCommentButton);
            }

            var menuItemShareOff = menu.FindItem(Resource.Id.menuItem_ShareOff);
            menuItemShareOff?.SetVisible(menuOptions.ShowShareButton);
            ColorIcon(menuItemShareOff);

            // The "on" like item reuses the view ids and counter rules of the "off" one, but uses
            // the outline drawable and its own ShowLikeOnButton flag. Both read LikeNumber, so
            // whichever is visible shows the same count.
            var buttonLikesOn = menu.FindItem(Resource.Id.menuItem_LikesOn);
            if (buttonLikesOn != null)
            {
                var buttonLikeOnImageView = buttonLikesOn.ActionView.FindViewById<ImageView>(Resource.Id.imageView_LikeOn);
                buttonLikeOnImageView.SetImageResource(Resource.Drawable.circle_thumbsup);
                buttonLikeOnImageView.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                buttonLikeOnImageView.Background = null;

                var buttonLikeOnTextView = buttonLikesOn.ActionView.FindViewById<TextView>(Resource.Id.textView_LikeOn);
                var labelLikeOn = (menuOptions.LikeNumber > 99) 
                    ? "+99" : $"{menuOptions.LikeNumber}";
                buttonLikeOnTextView.Text = labelLikeOn;
                buttonLikeOnTextView.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
                buttonLikeOnTextView.Visibility = menuOptions.LikeNumber <= 0 ? ViewStates.Gone : ViewStates.Visible;

                buttonLikesOn?.SetVisible(menuOptions.ShowLikeOnButton);
            }

            // CommentsOn only has its visibility set here; its icon and any action view are left
            // as inflated.
            var buttonCommentsOn = menu.FindItem(Resource.Id.menuItem_CommentsOn);
            buttonCommentsOn?.SetVisible(menuOptions.ShowCommentOnButton);

            var menuItemShareOn = menu.FindItem(Resource.Id.menuItem_ShareOn);
            menuItemShareOn?.SetVisible(menuOptions.ShowShareOnButton);
            ColorIcon(menuItemShareOn);

            var menuItemSort = menu.FindItem(Resource.Id.menuItem_Sort);
            menuItemSort?.SetVisible(menuOptions.ShowSortButton);
            ColorIcon(menuItemSort);

            var menuItemBookmarkOn = menu.FindItem(Resource.Id.menuItem_ChallengesBookmarkOn);
            menuItemBookmarkOn?.SetVisible(menuOptions.ShowBookmarkOnButton);
            ColorIcon(menuItemBookmarkOn);

            var menuItemBookmarkOff = menu.FindItem(Resource.Id.menuItem_ChallengesBookmarkOff);
            menuItemBookmarkOff?.SetVisible(menuOptions.ShowBookmarkOffButton);
            ColorIcon(menuItemBookmarkOff);

            var menuItemNsvSendToChatLabel = menu.FindItem(Resource.Id.menuItem_NsvSendToChatLabel);
            menuItemNsvSendToChatLabel?.SetVisible(menuOptions.ShowSendToChatButton);
            ColorIcon(menuItemNsvSendToChatLabel);

            var menuItemCloseLabel = menu.FindItem(Resource.Id.menuItem_CloseLabel);
            menuItemCloseLabel?.SetVisible(menuOptions.ShowInfoButton);
            ColorIcon(menuItemCloseLabel);

            var menuItemNextLabel = menu.FindItem(Resource.Id.menuItem_NextLabel);
            menuItemNextLabel?.SetVisible(menuOptions.ShowNextLabel);
            ColorIcon(menuItemNextLabel);

            var menuItemCreateGroupLabel = menu.FindItem(Resource.Id.menuItem_CreateGroupLabel);
            menuItemCreateGroupLabel?.SetVisible(menuOptions.ShowCreateGroupLabel);
            ColorIcon(menuItemCreateGroupLabel);

            var menuItemCommentChatToLabel = menu.FindItem(Resource.Id.menuItem_CommentChatToLabel);
            menuItemCommentChatToLabel?.SetVisible(menuOptions.ShowCommentChatToLabel);
            ColorIcon(menuItemCommentChatToLabel);

            var menuItemChatInfoLabel = menu.FindItem(Resource.Id.menuItem_ChatInfoLabel);
            menuItemChatInfoLabel?.SetVisible(menuOptions.ShowChatInfoButton);
            ColorIcon(menuItemChatInfoLabel);

            var menuItemArchiveLabel = menu.FindItem(Resource.Id.menuItem_ArchiveLabel);
            menuItemArchiveLabel?.SetVisible(menuOptions.ShowArchiveButton);
            ColorIcon(menuItemArchiveLabel);

            var menuItemChangeLabel = menu.FindItem(Resource.Id.menuItem_ChangeLabel);
            menuItemChangeLabel?.SetVisible(menuOptions.ShowChangeLabel);
            ColorIcon(menuItemChangeLabel);

            var menuItemDeleteLabel = menu.FindItem(Resource.Id.menuItem_DeleteLabel);
            menuItemDeleteLabel?.SetVisible(menuOptions.ShowDeleteLabel);
            ColorIcon(menuItemDeleteLabel);

            var menuItemCloseChatActionBarLabel = menu.FindItem(Resource.Id.menuItem_CloseChatActionBarLabel);
            menuItemCloseChatActionBarLabel?.SetVisible(menuOptions.ShowCloseButton);
            ColorIcon(menuItemCloseChatActionBarLabel);

            var menuItemChatActionBarLabel = menu.FindItem(Resource.Id.menuItem_ChatActionBarLabel);
            menuItemChatActionBarLabel?.SetVisible(menuOptions.ShowChatButton);
            ColorIcon(menuItemChatActionBarLabel);

            var menuItemKudoLabel = menu.FindItem(Resource.Id.menuItem_KudoLabel);
            menuItemKudoLabel?.SetVisible(menuOptions.ShowKudoButton);
            ColorIcon(menuItemKudoLabel);

            // The timeline-type option follows ShowCalendarButton, so the flag names on
            // EltariaActionBar do not always mirror the menu ids; check each pairing in this
            // method when adding or moving an item.
            var menuItemTimelineType = menu.FindItem(Resource.Id.optionsMenuTimelineType);
            menuItemTimelineType?.SetVisible(menuOptions.ShowCalendarButton);
            ColorIcon(menuItemTimelineType);

            var menuItemDownload = menu.FindItem(Resource.Id.menu_item_download);
            menuItemDownload?.SetVisible(menuOptions.ShowDownloadButton);
            ColorIcon(menuItemDownload);
        }

        /// <summary>
        /// Tints the item's icon with the theme's top-menu foreground color. Missing items and
        /// items with no icon are ignored, which is why callers pass FindItem results unchecked.
        /// </summary>
        private static void ColorIcon(IMenuItem menuItem)
        {
            if (menuItem?.Icon == null)
            {
                return;
            }

            // The Android color is cast to its packed ARGB int, the form that SetTint takes.
            menuItem.Icon.SetTint((int)ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Holds the items that were visible when ExpandSearch hid them. The list is static, so it
        /// is shared by every menu these methods are called on. CollapseSearch restores these items
        /// and clears the list, so the two calls must alternate for the record to stay meaningful.
        /// </summary>
        private static readonly List<IMenuItem> _itemsToGetBack = new List<IMenuItem>(); 

        /// <summary>
        /// Requires the menu to contain menuItem_Search with a SearchView as its action view;
        /// otherwise the lookup or the cast fails. When isFromEvent is true, the SearchView's
        /// iconified state is left alone and only the other items are hidden.
        /// </summary>
        public static void ExpandSearch(this IMenu menu, bool isFromEvent = false)
        {
            var searchItem = menu.FindItem(Resource.Id.menuItem_Search);
            var searchView = (SearchView)searchItem.ActionView;
            if (!isFromEvent)
            {
                // Setting Iconified to false expands the SearchView into its text field.
                searchView.Iconified = false;
            }
            
            for (var i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                if (item != searchItem)
                {
                    // Only items visible at this moment are recorded. A second ExpandSearch before
                    // CollapseSearch therefore adds nothing new, because everything else is
                    // already hidden, and the first call's record survives.
                    if (item.IsVisible)
                    {
                        _itemsToGetBack.Add(item);
                    }
                    item.SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Counterpart of ExpandSearch: each item other than search becomes visible exactly when it
        /// was recorded, so items that were hidden before the search stay hidden. If it is called
        /// without a prior ExpandSearch, the list is empty and every other item ends up hidden.
        /// </summary>
        public static void CollapseSearch(this IMenu menu, bool isFromEvent = false)
        {
            var searchItem = menu.FindItem(Resource.Id.menuItem_Search);
            var searchView = (SearchView)searchItem.ActionView;

            if (!isFromEvent)
            {
                searchView.Iconified = true;
            }
            
            for (var i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                if (item != searchItem)
                {
                    item.SetVisible(_itemsToGetBack.Contains(item));
                }
            }

            // Clearing resets the shared record for the next ExpandSearch. OnActionViewCollapsed
            // then notifies the SearchView that its action view was collapsed.
            _itemsToGetBack.Clear();
            searchView.OnActionViewCollapsed();
        }

        /// <summary>
        /// Returns the first checked item in index order, or null if none is checked. Only this
        /// menu's direct items are scanned, not the items inside submenus.
        /// </summary>
        public static IMenuItem GetSelectedItem(this IMenu menu)
        {
            for (var i = 0; i < menu.Size(); i++)
            {
                var menuItem = menu.GetItem(i);
                if (menuItem.IsChecked)
                {
                    return menuItem;
                }
            }
            return null;
        }

        /// <summary>
        /// ShowCompaniesMenu and HideCompaniesMenu only pick the direction; all the visibility
        /// rules live in ToggleCompaniesMenu.
        /// </summary>
        public static void ShowCompaniesMenu(this IMenu menu)
        {
            ToggleCompaniesMenu(menu, true);
        }

        public static void HideCompaniesMenu(this IMenu menu)
        {
            ToggleCompaniesMenu(menu, false);
        }

        /// <summary>
        /// With isVisible true, this shows the companies entry and hides the regular drawer
        /// entries; with false, it does the reverse. Entries whose company feature is off are not
        /// touched at all, so they keep whatever visibility they had. Requires UserCompanies and
        /// CurrentCompanyParameters to be set, since several checks read them without a null guard.
        /// </summary>
        private static void ToggleCompaniesMenu(this IMenu menu, bool isVisible)
        {
            // With one company or none, the companies entry is left as it is.
            if (EltariaApp.Instance.UserCompanies.Count > 1)
            {
                menu.FindItem(Resource.Id.menu_companies)?.SetVisible(isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters.ShowSmcMenu)
            {
                menu.FindItem(Resource.Id.menu_my_eltaria)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters.AreChallengeEnabled)
            {
                menu.FindItem(Resource.Id.menu_challenges)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters.CompetitionsEnabled)
            {
                menu.FindItem(Resource.Id.menu_competitions)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsForestEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_communities)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentUserProfile?.CanSubmitContent ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_galaxies)?.SetVisible(!isVisible);
            }

            // Notifications, special tags, surveys, blog and media gallery have no feature check
            // and always follow !isVisible.
            menu.FindItem(Resource.Id.menu_notifications)?.SetVisible(!isVisible);

            if (EltariaApp.Instance.CurrentCompanyParameters.IsBadgeEnabled)
            {
                menu.FindItem(Resource.Id.menu_my_badges)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled)
            {
                menu.FindItem(Resource.Id.menu_profile)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters.AreInvitationsEnabled)
            {
                menu.FindItem(Resource.Id.menu_invites)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsMyAppsEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_rewards)?.SetVisible(!isVisible);
            }

            var menu_surveys = menu.FindItem(Resource.Id.menu_surveys);
            var menu_blog = menu.FindItem(Resource.Id.menu_blog);
            var menu_media_gallery = menu.FindItem(Resource.Id.menu_media_gallery);

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsDocumentRepositoryEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_resources)?.SetVisible(!isVisible);
            }

            menu.FindItem(Resource.Id.menu_my_specialtags)?.SetVisible(!isVisible);

            menu_surveys?.SetVisible(!isVisible);
            menu_blog?.SetVisible(!isVisible);
            menu_media_gallery?.SetVisible(!isVisible);

            if (EltariaApp.Instance.MenuEntries.ShouldDisplayAdmin())
            {
                menu.FindItem(Resource.Id.menu_admin_access)?.SetVisible(!isVisible);
            }

            // Admin-only entries are hidden in both directions, so switching to or from the
            // companies list always leaves the admin section closed.
            menu.FindItem(Resource.Id.menu_certification_levels)?.SetVisible(false);
            menu.FindItem(Resource.Id.menu_create_challenge)?.SetVisible(false);
            menu.FindItem(Resource.Id.menu_configure_app)?.SetVisible(false);
            menu.FindItem(Resource.Id.menu_create_competition)?.SetVisible(false);
            menu.FindItem(Resource.Id.menu_certify_member)?.SetVisible(false);
            menu.FindItem(Resource.Id.menu_subscription_reports)?.SetVisible(false);
        }

        public static void ShowAdminMenu(this IMenu menu)
        {
            ToggleAdminMenu(menu, true);
        }

        public static void HideAdminMenu(this IMenu menu)
        {
            ToggleAdminMenu(menu, false);
        }

        /// <summary>
        /// Mirror of ToggleCompaniesMenu for the admin section. With isVisible true, it shows each
        /// admin entry that MenuEntries enables and hides the regular entries; with false, it hides
        /// the admin entries and restores the regular ones. Every company-parameter check here
        /// falls back to false, so with no current parameters the gated regular entries are left
        /// untouched.
        /// </summary>
        private static void ToggleAdminMenu(this IMenu menu, bool isVisible)
        {
            if (menu == null)
            {
                return;
            }

            var menuCertificationLevels = menu.FindItem(Resource.Id.menu_certification_levels);
            // An admin entry that MenuEntries does not enable keeps its current visibility: it is
            // neither shown nor hidden.
            if (EltariaApp.Instance.MenuEntries.IsEnabled(global::Eltaria.DataObject.Menus.MobileMenuIdSdo.MenuEntryCertificationLevel) && menuCertificationLevels != null)
            {
                menuCertificationLevels.SetVisible(isVisible);
            }

            var menuCreateChallenge = menu.FindItem(Resource.Id.menu_create_challenge);
            if (EltariaApp.Instance.MenuEntries.IsEnabled(global::Eltaria.DataObject.Menus.MobileMenuIdSdo.MenuEntryCreateChallenge) && menuCreateChallenge != null)
            {
                menuCreateChallenge.SetVisible(isVisible);
            }

            var menuConfigureApp = menu.FindItem(Resource.Id.menu_configure_app);
            if (EltariaApp.Instance.MenuEntries.IsEnabled(global::Eltaria.DataObject.Menus.MobileMenuIdSdo.MenuEntryConfigureApp) && menuConfigureApp != null)
            {
                menuConfigureApp.SetVisible(isVisible);
            }

            var menuCreateCompetition = menu.FindItem(Resource.Id.menu_create_competition);
            if (EltariaApp.Instance.MenuEntries.IsEnabled(global::Eltaria.DataObject.Menus.MobileMenuIdSdo.MenuEntryCreateCompetition) && menuCreateCompetition != null)
            {
                menuCreateCompetition.SetVisible(isVisible);
            }

            var menuCertifyMember = menu.FindItem(Resource.Id.menu_certify_member);
            if (EltariaApp.Instance.MenuEntries.IsEnabled(global::Eltaria.DataObject.Menus.MobileMenuIdSdo.MenuEntryCertifyMember) && menuCertifyMember != null)
            {
                menuCertifyMember.SetVisible(isVisible);
            }

            // Subscription reports has no MenuEntries check and always follows isVisible.
            menu.FindItem(Resource.Id.menu_subscription_reports)?.SetVisible(isVisible);

            if (EltariaApp.Instance.UserCompanies.Safe().Count > 1)
            {
                var menuCompanies = menu.FindItem(Resource.Id.menu_companies);
                // Here the companies entry can only be hidden, never revealed. Showing the admin
                // section gives false. Hiding it keeps the entry's current state, so a visible
                // entry stays visible and a hidden one stays hidden. Within this class, only
                // ShowCompaniesMenu reveals it.
                var showMenuBadge = !isVisible && (menuCompanies?.IsVisible ?? false);
                menuCompanies?.SetVisible(showMenuBadge);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.ShowSmcMenu ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_eltaria)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsMyAppsEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_rewards)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.AreChallengeEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_challenges)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.CompetitionsEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_competitions)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsForestEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_communities)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentUserProfile?.CanSubmitContent ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_galaxies)?.SetVisible(!isVisible);
            }

            menu.FindItem(Resource.Id.menu_notifications)?.SetVisible(!isVisible);

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsBadgeEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_my_badges)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsUserDetailPageEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_profile)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.AreInvitationsEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_invites)?.SetVisible(!isVisible);
            }

            if (EltariaApp.Instance.CurrentCompanyParameters?.IsDocumentRepositoryEnabled ?? false)
            {
                menu.FindItem(Resource.Id.menu_resources)?.SetVisible(!isVisible);
            }

            menu.FindItem(Resource.Id.menu_my_specialtags)?.SetVisible(!isVisible);

            var menu_surveys = menu.FindItem(Resource.Id.menu_surveys);
            var menu_blog = menu.FindItem(Resource.Id.menu_blog);
            var menu_media_gallery = menu.FindItem(Resource.Id.menu_media_gallery);

            menu_surveys?.SetVisible(!isVisible);
            menu_blog?.SetVisible(!isVisible);
            menu_media_gallery?.SetVisible(!isVisible);

            if (EltariaApp.Instance.MenuEntries.ShouldDisplayAdmin())
            {
                menu.FindItem(Resource.Id.menu_admin_access)?.SetVisible(!isVisible);
            }
        }

        /// <summary>
        /// Maps a menu entry key to the layout of its bottom navigation item. Any other key,
        /// including null, falls to the default and returns int.MinValue as the no-match value.
        /// </summary>
        public static int GetMenuCounterLayoutId(this string key)
        {
            switch (key)
            {
                case "MenuEntryHome":
                    return Resource.Layout.include_bottom_nav_item_home;
                case "MenuEntryNewsfeed":
                    return Resource.Layout.include_bottom_nav_item_newsfeed;
                case "MenuEntryLeaderboard":
                    return Resource.Layout.include_bottom_nav_item_leaderboard;
                case "MenuEntryChat":
                    return Resource.Layout.include_bottom_nav_item_chat;
                case "MenuEntryNotifications":
                    return Resource.Layout.include_bottom_nav_item_notifications;
                default:
                    return int.MinValue;
            }
        }
    }
}
