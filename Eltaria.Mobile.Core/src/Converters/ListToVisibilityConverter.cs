using System.Collections;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Shared visibility rule for lists: a list holding at least one item is visible, a null or
    /// empty one is not; invert turns it the other way.
    /// </summary>
    public static class ListToVisibilityConverter
    {
        public static bool Convert(IList value, bool invert)
        {
            return (value != null && value.Count > 0) != invert;
        }
    }
}
