/*
 * Resolves the orientation a SendToChatButton declares in XML. The first call looks up, by
 * reflection on the Styleable class of the resource type from ResourceTypeFinder, the button's
 * attribute array and the orientation entry's index, and stores both statically. Every call then
 * reads the styled attributes with that array and keeps the integer found at that index.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using Orientation = Android.Widget.Orientation;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class SendToChatButtonExtensions
    {
        /// <summary>
        /// Marked true before reflection runs, so the static properties are filled at most once.
        /// </summary>
        private static bool areBindingResourcesInitialized;

        private static int[] SendToChatButtonGroupId { get; set; }
        private static int SendToChatButtonOrientation { get; set; }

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

            // The int array is handed to ObtainStyledAttributes. The SendToChatButton_Orientation
            // value is a position inside that array, matched against GetIndex in the loop.
            SendToChatButtonGroupId = (int[])stylableType.GetField("SendToChatButton").GetValue(null);
            SendToChatButtonOrientation = (int)stylableType.GetField("SendToChatButton_Orientation").GetValue(null);
        }

        public static Orientation ReadSendToChatButtonOrientation(this SendToChatButton sendToChatButton, Context context, IAttributeSet attrs)
        {
            TryInitializeBindingResourcePaths();

            TypedArray a = null;
            // The default 0 is returned when the attribute is not set, and it maps to
            // Orientation.Horizontal.
            var orientation = 0;
            try
            {
                a = context.ObtainStyledAttributes(attrs, SendToChatButtonGroupId);
                var attrCount = a.IndexCount;
                for (int idx = 0; idx < attrCount; idx++)
                {
                    var attr = a.GetIndex(idx);
                    if (attr == SendToChatButtonOrientation)
                    {
                        orientation = a.GetInt(attr, 0);
                    }
                }
            }
            finally
            {
                // The finally block recycles the TypedArray even when a read fails.
                a?.Recycle();
            }
            
            return (Orientation) orientation;
        }
    }
}
