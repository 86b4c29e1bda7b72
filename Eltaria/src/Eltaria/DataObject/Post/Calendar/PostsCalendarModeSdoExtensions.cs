/*
 * Classifies calendar modes. Month, week and week_compact form one set, and day, detail and
 * calendar_day form another; FilterStartAndEndDate accepts both sets. Every other mode yields
 * false from all five methods.
 */
namespace Eltaria.DataObject.Post.Calendar;

public static class PostsCalendarModeSdoExtensions
{
    /// <summary>
    /// IsCalendarMode, CheckMaxItemPerCell and IsSearchMultipleCallPossible test the same three
    /// modes but as separate lists, so editing one leaves the others unchanged.
    /// </summary>
    public static bool IsCalendarMode(this PostsCalendarModeSdo mode)
        => mode == PostsCalendarModeSdo.month ||
           mode == PostsCalendarModeSdo.week ||
           mode == PostsCalendarModeSdo.week_compact;

    public static bool CheckMaxItemPerCell(this PostsCalendarModeSdo mode)
        => mode == PostsCalendarModeSdo.month ||
           mode == PostsCalendarModeSdo.week ||
           mode == PostsCalendarModeSdo.week_compact;

    public static bool IsSearchMultipleCallPossible(this PostsCalendarModeSdo mode)
        => mode == PostsCalendarModeSdo.month ||
           mode == PostsCalendarModeSdo.week ||
           mode == PostsCalendarModeSdo.week_compact;

    public static bool IsDayView(this PostsCalendarModeSdo mode)
        => mode == PostsCalendarModeSdo.day ||
           mode == PostsCalendarModeSdo.detail ||
           mode == PostsCalendarModeSdo.calendar_day;

    /// <summary>
    /// Its six modes must be kept by hand as the union of both sets.
    /// </summary>
    public static bool FilterStartAndEndDate(this PostsCalendarModeSdo mode)
        => mode == PostsCalendarModeSdo.month ||
           mode == PostsCalendarModeSdo.week ||
           mode == PostsCalendarModeSdo.week_compact ||
           mode == PostsCalendarModeSdo.day ||
           mode == PostsCalendarModeSdo.detail ||
           mode == PostsCalendarModeSdo.calendar_day;
}
