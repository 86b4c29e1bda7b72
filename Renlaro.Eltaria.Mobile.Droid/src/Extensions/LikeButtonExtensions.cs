/*
 * Gets a LikeButton's orientation from its XML attribute set. On first use, reflection over the
 * Styleable class nested in the resource type fills two static properties: the attribute array and
 * the orientation attribute's index. Each call then obtains styled attributes with that array and
 * keeps the value found at that index.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using Orientation = Android.Widget.Orientation;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class LikeButtonExtensions
    {
        /// <summary>
        /// Flipped before the lookups, so reflection is tried only on the first call.
        /// </summary>
        private static bool areBindingResourcesInitialized;

        private static int[] LikeButtonGroupId { get; set; }
        private static int LikeButtonOrientation { get; set; }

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

            // The array is what ObtainStyledAttributes receives. LikeButton_Orientation is an
            // index into it, compared against GetIndex below.
            LikeButtonGroupId = (int[])stylableType.GetField("LikeButton").GetValue(null);
            LikeButtonOrientation = (int)stylableType.GetField("LikeButton_Orientation").GetValue(null);
        }

        public static Orientation ReadLikeButtonOrientation(this LikeButton likeButton, Context context, IAttributeSet attrs)
        {
            TryInitializeBindingResourcePaths();

            TypedArray a = null;
            // Without the attribute the value stays 0, which is Orientation.Horizontal.
            var orientation = 0;
            try
            {
                a = context.ObtainStyledAttributes(attrs, LikeButtonGroupId);
                var attrCount = a.IndexCount;
                for (int idx = 0; idx < attrCount; idx++)
                {
                    var attr = a.GetIndex(idx);
                    if (attr == LikeButtonOrientation)
                    {
                        orientation = a.GetInt(attr, 0);
                    }
                }
            }
            finally
            {
                // Recycling sits in finally, so it also happens when reading throws.
                a?.Recycle();
            }
            
            return (Orientation) orientation;
        }
    }
}
