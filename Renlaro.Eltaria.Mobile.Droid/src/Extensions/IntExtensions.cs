/*
 * Integer helpers for resource IDs: one tests whether an ID matches one of five bottom-menu
 * entries, the other resolves a color resource through the shared Android context.
 */
using Android.Graphics;
using AndroidX.Core.Content;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions;

public static class IntExtensions
{
    public static bool IsBottomMenuEntry(this int id)
    {
        // Each entry's ID is derived from its resource name on every call, not taken from the
        // Resource constants directly.
        if (id == nameof(Resource.Id.MenuEntryHome).GetMenuEntryViewId()
            || id == nameof(Resource.Id.MenuEntryChat).GetMenuEntryViewId()
            || id == nameof(Resource.Id.MenuEntryNewsfeed).GetMenuEntryViewId()
            || id == nameof(Resource.Id.MenuEntryNotifications).GetMenuEntryViewId()
            || id == nameof(Resource.Id.MenuEntryLeaderboard).GetMenuEntryViewId())
        {
            return true;
        }

        return false;
    }

    public static Color ToColor(this int id)
    {
        return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, id));
    }
}
