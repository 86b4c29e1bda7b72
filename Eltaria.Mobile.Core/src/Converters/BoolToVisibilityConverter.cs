namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Shared visibility rule for booleans: true is visible; invert turns it the other way.
    /// </summary>
    public static class BoolToVisibilityConverter
    {
        public static bool Convert(bool value, bool invert)
        {
            return value != invert;
        }
    }
}
