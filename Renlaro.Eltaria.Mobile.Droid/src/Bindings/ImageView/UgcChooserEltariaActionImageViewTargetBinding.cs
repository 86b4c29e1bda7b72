/*
 * For a non-null action, cancels any pending Glide request on the image view, then loads the
 * drawable resource named for that action, resolving the name with ToDrawableResourceId on every
 * bind. A null view or null action does nothing. No colour filter is set or cleared here, so the
 * icons keep whatever tint the view already carries.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.UserPublishing;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Maps a publishing action to its 48dp icon.
    /// </summary>
    public class UgcChooserEltariaActionImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, EltariaActionType?>
    {
        public UgcChooserEltariaActionImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(global::Android.Widget.ImageView target, EltariaActionType? value)
        {
            // A null action returns before the clear, so the view keeps whatever image it showed
            // last.
            if(target != null && value.HasValue)
            {
                // Clearing first cancels an earlier load, so a recycled view never ends up with a
                // previous action's icon once this load starts.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                switch (value)
                {
                    case EltariaActionType.Link:
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                            .Load("userpublishing_link_48dp".ToDrawableResourceId())
                            .Into(target);
                        break;
                    case EltariaActionType.Pictures:
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                            .Load("userpublishing_image_48dp".ToDrawableResourceId())
                            .Into(target);
                        break;
                    case EltariaActionType.Idea:
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                            .Load("userpublishing_idea_48dp".ToDrawableResourceId())
                            .Into(target);
                        break;
                    case EltariaActionType.Kudos:
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                            .Load("userpublishing_kudo_48dp".ToDrawableResourceId())
                            .Into(target);
                        break;
                    // Any undefined action value throws, so a new enum member needs its own case
                    // here.
                    default:
                        // The view was already cleared before this throw, so it is left empty.
                        throw new ArgumentOutOfRangeException(nameof(value), value, null);
                }
            }
        }
    }
}
