/*
 * Maps a nullable invitation status to a status icon and a tint color, then loads the icon through
 * Glide and applies the tint with SrcIn. Colors come from app color resources, except for the sent
 * state, which uses the theme primary background color. A null status or null target changes
 * nothing and leaves the previous icon and tint.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Invitation;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class InvitationStatusIconImageViewTargetBinding
        : MvxAndroidTargetBinding<Android.Widget.ImageView, InvitationStatusSdo?>
    {
        public InvitationStatusIconImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, InvitationStatusSdo? value)
        {
            if (target is not null
                && value.HasValue)
            {
                int imgResId;
                Color color;

                // Each case assigns both imgResId and color, which C# requires before they are
                // used after the switch.
                switch (value.Value)
                {
                    case InvitationStatusSdo.PENDING:
                        imgResId = Resource.Drawable.invitation_status_pending;
                        color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.invitation_status_pending_color));
                        break;

                    case InvitationStatusSdo.Sent:
                        imgResId = Resource.Drawable.invitation_status_sent;
                        color = ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor();
                        break;

                    case InvitationStatusSdo.WAITING_USER_VERIFICATION:
                        imgResId = Resource.Drawable.ic_circular_check_24dp;
                        color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.invitation_status_joining_color));
                        break;

                    // ACCEPTED and Invited share the joined icon and the faded text color.
                    case InvitationStatusSdo.ACCEPTED:
                    case InvitationStatusSdo.Invited:
                        imgResId = Resource.Drawable.invitation_status_joined;
                        color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.generic_faded_text_color));
                        break;

                    // Any other status uses the faded text color, and int.MinValue is passed on as
                    // the resource id.
                    default:
                        imgResId = int.MinValue;
                        color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.generic_faded_text_color));
                        break;
                }

                // No Clear call comes before this load; Glide's Into replaces the earlier request
                // bound to the same view.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(imgResId).Into(target);
                target.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
