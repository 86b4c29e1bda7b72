namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Shared visibility rule for texts: a text with something other than white space is visible;
    /// invert turns it the other way.
    /// </summary>
    public static class StringToVisibilityConverter
    {
        public static bool Convert(string value, bool invert)
        {
            return !string.IsNullOrWhiteSpace(value) != invert;
        }
    }
}
