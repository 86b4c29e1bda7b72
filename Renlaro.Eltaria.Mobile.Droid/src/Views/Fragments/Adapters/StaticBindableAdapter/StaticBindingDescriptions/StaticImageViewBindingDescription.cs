/*
 * Supplies ready-made image actions for the generic description. Each method replaces the stored
 * action with a closure that, when Apply runs, creates fresh target bindings on the found
 * ImageView and pushes the captured strings into them. Both tint variants set the icon first and
 * then the tint; they differ only in which tint binding receives the color string.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;

namespace Renlaro.eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter.StaticBindingDescriptions
{
    public class StaticImageViewBindingDescription : StaticBindingDescription<ImageView>
    {
        public StaticImageViewBindingDescription(int viewId) : base(viewId)
        {
        }

        /// <summary>
        /// The icon name is captured here but is only resolved by LocalImageViewTargetBinding when
        /// Apply runs.
        /// </summary>
        public void Load(string iconName)
        {
            BindingAction = imageView =>
            {
                var localImageViewTargetBinding = new LocalImageViewTargetBinding(imageView);
                localImageViewTargetBinding.SetValue(iconName);
            };
        }

        public void TintByColorName(string iconName, string colorName)
        {
            BindingAction = imageView =>
            {
                var localImageViewTargetBinding = new LocalImageViewTargetBinding(imageView);
                localImageViewTargetBinding.SetValue(iconName);
                var tintResourcesImageViewTargetBinding = new TintResourcesImageViewTargetBinding(imageView);
                tintResourcesImageViewTargetBinding.SetValue(colorName);
            };
        }

        public void TintByColorValue(string iconName, string colorValue)
        {
            BindingAction = imageView =>
            {
                var localImageViewTargetBinding = new LocalImageViewTargetBinding(imageView);
                localImageViewTargetBinding.SetValue(iconName);
                var tintHexaImageViewTargetBinding = new TintHexaImageViewTargetBinding(imageView);
                tintHexaImageViewTargetBinding.SetValue(colorValue);
            };
        }
    }
}
