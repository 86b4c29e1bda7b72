/*
 * Shows a campaign type on an ImageView by filling and outlining its background with one colour
 * and loading a matching logo into it through Glide. Each case sets the stroke and the fill to the
 * same colour, so the outline blends into the fill. Bird and Cocorico have their own colour and
 * logo, and every other value falls to the default case.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Campaign;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    class CampaignTypeImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, TypeCampaignSdo>
    {
        public CampaignTypeImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, TypeCampaignSdo value)
        {
            // The background must be a GradientDrawable or null. With a null background the ?.
            // calls skip the colours and only the logo loads, while any other drawable type makes
            // this cast throw InvalidCastException.
            var background = (GradientDrawable)target.Background;
            switch (value)
            {
                case TypeCampaignSdo.Bird:
                    background?.SetStroke(12, Color.ParseColor("#f17a73"));
                    background?.SetColor(Color.ParseColor("#f17a73"));
                    // The Glide request starts from AndroidService.Instance.Context and loads into
                    // target, so it replaces the image but not the background coloured just above.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                        .Load(Resource.Drawable.cigogne_logo_white_trans)
                        .Into(target);
                    break;
                case TypeCampaignSdo.Cocorico:
                    background?.SetStroke(12, Color.ParseColor("#eb251b"));
                    background?.SetColor(Color.ParseColor("#eb251b"));
                    GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                        .Load(Resource.Drawable.logo_double_coq)
                        .Into(target);
                    break;
                // Catches every value other than Bird and Cocorico, including values outside the
                // named members.
                default: //Rooster
                    background?.SetStroke(12, Color.ParseColor("#67BD52"));
                    background?.SetColor(Color.ParseColor("#67BD52"));
                    GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                        .Load(Resource.Drawable.logo_coq)
                        .Into(target);
                    break;
            }
        }
    }
}
