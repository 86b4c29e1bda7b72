/*
 * On Android versions below API 29, sets a TextView's cursor drawable by writing TextView's
 * private int field mCursorDrawableRes through JNI. On 29 and up it does nothing.
 */
using System;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class TextViewExtensions
    {
        public static void SetCursorDrawableId(this TextView view, int drawableId)
        {
            if ((int) Build.VERSION.SdkInt >= 29)
            {
                return;
            }

            try
            {
                // Any JNI failure, such as the field not existing on a device's TextView, is
                // logged and swallowed, leaving the cursor unchanged.
                var clazz = JNIEnv.FindClass(typeof(TextView));
                var fieldId = JNIEnv.GetFieldID(clazz, "mCursorDrawableRes", "I");
                JNIEnv.SetField(view.Handle, fieldId, drawableId);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
    }
}
