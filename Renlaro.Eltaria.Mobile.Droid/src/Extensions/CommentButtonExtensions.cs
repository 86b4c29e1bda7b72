/*
 * Reads a CommentButton's orientation attribute from its XML attribute set. The styleable array
 * and the attribute's index are found once, by reflection on the app's generated resource type,
 * and cached in static properties. Each call then obtains styled attributes with that array and
 * takes the value at that index.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using Orientation = Android.Widget.Orientation;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class CommentButtonExtensions
    {
        /// <summary>
        /// Set on the first call, before the reflection lookups run, so they are attempted only
        /// once.
        /// </summary>
        private static bool areBindingResourcesInitialized;

        private static int[] CommentButtonGroupId { get; set; }
        private static int CommentButtonOrientation { get; set; }

        private static void TryInitializeBindingResourcePaths()
        {
            if (areBindingResourcesInitialized)
            {
                return;
            }
            areBindingResourcesInitialized = true;

            // Resolves the Styleable class nested in the type returned by
            // ResourceTypeFinder.Find(), and reads its static fields by name.
            var stylableType = AndroidService.Instance.ResourceTypeFinder
                .Find()
                .GetNestedType("Styleable");

            // The array holds the attribute ids passed to ObtainStyledAttributes.
            // CommentButton_Orientation is this attribute's position within that array, which is
            // what GetIndex returns.
            CommentButtonGroupId = (int[])stylableType.GetField("CommentButton").GetValue(null);
            CommentButtonOrientation = (int)stylableType.GetField("CommentButton_Orientation").GetValue(null);
        }

        public static Orientation ReadCommentButtonOrientation(this CommentButton commentButton, Context context, IAttributeSet attrs)
        {
            TryInitializeBindingResourcePaths();

            TypedArray a = null;
            // Stays 0 when the attribute is absent, and 0 casts to Orientation.Horizontal.
            var orientation = 0;
            try
            {
                a = context.ObtainStyledAttributes(attrs, CommentButtonGroupId);
                var attrCount = a.IndexCount;
                for (int idx = 0; idx < attrCount; idx++)
                {
                    var attr = a.GetIndex(idx);
                    if (attr == CommentButtonOrientation)
                    {
                        orientation = a.GetInt(attr, 0);
                    }
                }
            }
            finally
            {
                // Recycle runs even if reading throws, returning the TypedArray to the framework.
                a?.Recycle();
            }
            
            return (Orientation) orientation;
        }
    }
}
