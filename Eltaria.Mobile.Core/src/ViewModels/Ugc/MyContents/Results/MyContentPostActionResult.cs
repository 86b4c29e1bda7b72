/*
 * Outcomes of an action on a post; None is zero, then Removed through Saved count up from one.
 */
namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results
{
    public enum MyContentPostActionResult
    {
        None = 0,
        Removed,
        ScheduledDateChanged,
        Published,
        Archived,
        Saved
    }
}
