using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Widget;
using Android.Util;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Provides a binding to assign the corect rounded background corners depending of the current alert state
    /// </summary>
    public class AlertStateBackgroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, GlobalNotificationStateSdo>
    {
        public AlertStateBackgroundTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        /// <summary>
        /// Picks a background colour for the alert state and paints it onto a rounded badge; a null
        /// target is ignored.
        /// </summary>
        protected override void SetValueImpl(Android.Widget.TextView target, GlobalNotificationStateSdo value)
        {
            if (target != null)
            {
                Color color;

                try
                {
                    // Any state not listed falls back to the same colour as Suspended.
                    switch (value)
                    {
                        case GlobalNotificationStateSdo.Suspended:
                            color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034157));
                            break;
                        case GlobalNotificationStateSdo.Planned:
                            color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034154));
                            break;
                        case GlobalNotificationStateSdo.Demo:
                            color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034171));
                            break;
                        default:
                            color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034157));
                            break;
                    }
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, 2131034157));
                }

                target.SetTextColor(ThemeService.Instance.PrimaryForegroundColor.ToAndroidColor());
                // Text size is set in points, so it stays fixed regardless of the user's font
                // scale.
                target.SetTextSize(ComplexUnitType.Pt, 6);
                // The background must be set first: the cast below expects the rounded_corners
                // drawable to be a GradientDrawable, and recolouring it tints this view's own
                // mutated copy of that shape instead of replacing it.
                target.SetBackgroundResource("rounded_corners".ToDrawableResourceId());
                ((GradientDrawable)target.Background.Mutate()).SetColor((int)color);
            }
        }
    }
}
