/*
 * Keeps two process-wide LfuCache instances, one from string keys to Android colors and one from
 * string keys to strings, each built on its first read through its property.
 */
using Android.Graphics;
using Android.Util;
using Eltaria.Mobile.Common.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches
{
    public static class GlobalCache
    {
        private static LfuCache<string, Color> _colorsCache;
        private static LfuCache<string,string> _textResourcesCache;

        public static LfuCache<string, Color> ColorsCache
        {
            get
            {
                // Built lazily on the first read; every later read returns the same instance,
                // constructed with 20 here and 50 for the text cache.
                if (_colorsCache == null)
                {
                    _colorsCache = new LfuCache<string, Color>(20);
                }

                return _colorsCache;
            }
        }

        public static LfuCache<string, string> TextResourcesCache
        {
            get
            {
                if (_textResourcesCache == null)
                {
                    _textResourcesCache = new LfuCache<string, string>(50);
                }

                return _textResourcesCache;
            }
        }
    }
}
