/*
 * A TimePicker that exposes a TimeSpan Value and a ValueChanged event for binding. It uses Hour
 * and Minute on API levels above 22 and CurrentHour and CurrentMinute below that. The change
 * listener is registered on the first write to Value, so ValueChanged fires only after a value has
 * been set once.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Java.Lang;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.MvxTimePicker")]
    public class MvxTimePicker : TimePicker, TimePicker.IOnTimeChangedListener
    {
        private bool _initialized;

        public MvxTimePicker(Context context)
                : base(context)
        {
        }

        public MvxTimePicker(Context context, IAttributeSet attrs)
                : base(context, attrs)
        {
        }

        protected MvxTimePicker(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
        {
        }

        public event EventHandler ValueChanged;

        public TimeSpan Value
        {
            get
            {
                // SDK levels above 22 read Hour and Minute; older levels read the boxed
                // CurrentHour and CurrentMinute.
                if ((int)Build.VERSION.SdkInt > 22)
                    return new TimeSpan(Hour, Minute, 0);

                return new TimeSpan((int)CurrentHour, (int)CurrentMinute, 0);
            }
            set
            {
                // The first write registers this object as the listener, and the flag stops it
                // being registered again.
                if (!_initialized)
                {
                    SetOnTimeChangedListener(this);
                    _initialized = true;
                }

                if ((int)Build.VERSION.SdkInt > 22)
                {
                    // Only parts that differ are written. Going from 9:30 to 9:45 sets only
                    // Minute, and a value of 1 day 2 hours sets hour 2, since days and seconds are
                    // ignored.
                    if (Hour != value.Hours)
                        Hour = value.Hours;

                    if (Minute != value.Minutes)
                        Minute = value.Minutes;
                }
                else
                {
                    if ((int)CurrentHour != value.Hours)
                        CurrentHour = new Integer(value.Hours);

                    if ((int)CurrentMinute != value.Minutes)
                        CurrentMinute = new Integer(value.Minutes);
                }
            }
        }

        public void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            // The event passes null arguments, so handlers read Value to get the time.
            ValueChanged?.Invoke(this, null);
        }
    }
}
