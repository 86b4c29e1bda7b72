/*
 * Fetches the orientation a ShareButton is given in XML attributes. Its styleable array and the
 * index of its orientation entry are read once by reflection from the generated resource type's
 * Styleable class and kept in static properties. Each call scans the obtained styled attributes
 * for that index.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using Orientation = Android.Widget.Orientation;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class ShareButtonExtensions
    {
        /// <summary>
        /// Becomes true before the reflection lookups, so they happen only on the first call.
        /// </summary>
        private static bool areBindingResourcesInitialized;

        private static int[] ShareButtonGroupId { get; set; }
        private static int ShareButtonOrientation { get; set; }

        private static void TryInitializeBindingResourcePaths()
        {
            if (areBindingResourcesInitialized)
            {
                return;
            }
            areBindingResourcesInitialized = true;

            var stylableType = AndroidService.Instance.ResourceTypeFinder
                .Find()
                .GetNestedType("Styleable");

            // ObtainStyledAttributes takes this id array. ShareButton_Orientation is the
            // orientation attribute's position in it, which GetIndex reports.
            ShareButtonGroupId = (int[])stylableType.GetField("ShareButton").GetValue(null);
            ShareButtonOrientation = (int)stylableType.GetField("ShareButton_Orientation").GetValue(null);
        }

        public static Orientation ReadShareButtonOrientation(this ShareButton shareButton, Context context, IAttributeSet attrs)
        {
            TryInitializeBindingResourcePaths();

            TypedArray a = null;
            // 0 is kept if the attribute is missing, and casts to Orientation.Horizontal.
            var orientation = 0;
            try
            {
                a = context.ObtainStyledAttributes(attrs, ShareButtonGroupId);
                var attrCount = a.IndexCount;
                for (int idx = 0; idx < attrCount; idx++)
                {
                    var attr = a.GetIndex(idx);
                    if (attr == ShareButtonOrientation)
                    {
                        orientation = a.GetInt(attr, 0);
                    }
                }
            }
            finally
            {
                // The TypedArray is recycled in finally, whether or not reading succeeded.
                a?.Recycle();
            }

            return (Orientation) orientation;
        }
    }
}
