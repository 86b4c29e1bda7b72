/*
 * Treats only Public as viewable publicly. Every other visibility, including Org, counts as
 * private, so the two methods always return opposite results.
 */
namespace Eltaria.DataObject.Media
{
    public static class MediaVisibilitySdoExtensions
    {
        #region Methods

        public static bool CanBeViewedPublicly(this MediaVisibilitySdo mv)
        {
            return mv == MediaVisibilitySdo.Public;
        }

        public static bool IsPrivate(this MediaVisibilitySdo mv)
        {
            return mv != MediaVisibilitySdo.Public;
        }

        #endregion Methods
    }
}
