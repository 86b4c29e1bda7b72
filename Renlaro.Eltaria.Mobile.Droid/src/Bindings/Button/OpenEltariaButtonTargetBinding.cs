/*
 * Styles a button from an access-forms customization object by setting its fill, text and border
 * colors. An empty customization takes its colors from the theme's login/register form. Otherwise
 * the primary color fills the button and the secondary color is used for both the text and the
 * border. Both paths load the same drawable resource and then recolor it as a GradientDrawable.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Graphics.Drawables;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Button
{
    public class OpenEltariaButtonTargetBinding : MvxAndroidTargetBinding
    {
        public OpenEltariaButtonTargetBinding(object target) : base(target)
        {
        }

        /// <summary>
        /// TargetType declares the customization object as the type this binding expects.
        /// </summary>
        public override Type TargetType => typeof(AccessFormsCustomizationInfosSdo);

        protected override void SetValueImpl(object target, object value)
        {
            // A value of any other type becomes null through the as cast.
            var accessFormsCustomizationInfosSdo = value as AccessFormsCustomizationInfosSdo;

            if (target is not Android.Widget.Button button)
            {
                return;
            }

            if (accessFormsCustomizationInfosSdo.IsEmpty())
            {
                // Il faut qu'on s'adapte en fonction de la couleur de fond pour quelle soit visible dans le cadre écran une connection
                button.SetBackgroundResource(Resource.Drawable.main_button_background_empty_drawable);

                // This cast assumes the drawable resource inflates to a GradientDrawable. A
                // different drawable type would throw here.
                var backgroundDrawable = (GradientDrawable)button.Background;

                backgroundDrawable.SetColor(ThemeService.Instance.LoginRegisterFormBackgroundColor.ToAndroidColor());
                button.SetTextColor(ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());
                // The stroke is 2 density-independent pixels converted to pixels, with the density
                // truncated first. On a 2.75-density screen this gives 2 * 2 = 4 px.
                backgroundDrawable.SetStroke(2 * (int)(AndroidGlobals.ApplicationContext.Resources.DisplayMetrics.Density),
                    ThemeService.Instance.LoginRegisterFormItemsColor.ToAndroidColor());

                return;
            }

            // The background is reset to the same resource the empty path uses before it is
            // recolored.
            button.SetBackgroundResource(Resource.Drawable.main_button_background_empty_drawable);
            var gradientDrawable = (GradientDrawable)button.Background;

            if (accessFormsCustomizationInfosSdo is not null)
            {
                // Both colors must be strings Android can parse, such as #RRGGBB or #AARRGGBB, or
                // ParseColor throws.
                var primaryColor = Color.ParseColor(accessFormsCustomizationInfosSdo.PrimaryColor);
                var secondaryColor = Color.ParseColor(accessFormsCustomizationInfosSdo.SecondaryColor);

                gradientDrawable.SetColor(primaryColor.ToArgb());
                button.SetTextColor(secondaryColor);
                gradientDrawable.SetStroke(2 * (int)(AndroidGlobals.ApplicationContext.Resources.DisplayMetrics.Density), secondaryColor);
            }

            // Asks the button to redraw with the recolored drawable and text.
            button.Invalidate();
        }
    }
}
