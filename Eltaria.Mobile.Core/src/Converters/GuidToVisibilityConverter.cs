using System;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Shared visibility rule for Guids: any Guid but Guid.Empty is visible; invert turns it the
    /// other way.
    /// </summary>
    public static class GuidToVisibilityConverter
    {
        public static bool Convert(Guid value, bool invert)
        {
            return (value != Guid.Empty) != invert;
        }
    }
}
