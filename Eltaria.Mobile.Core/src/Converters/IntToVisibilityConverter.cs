namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Shared visibility rule for counts: more than zero is visible; invert turns it the other way.
    /// </summary>
    public static class IntToVisibilityConverter
    {
        public static bool Convert(int value, bool invert)
        {
            return (value > 0) != invert;
        }
    }
}
