/*
 * Image-view binding presets. Each method stores an action that, on Apply, loads an icon by name
 * through a local image binding and may tint it, either by colour name or by colour value.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter.StaticBindingDescriptions
{
    public class StaticImageViewBindingDescription : StaticBindingDescription<ImageView>
    {
        public StaticImageViewBindingDescription(int viewId) : base(viewId)
        {
        }

        public void Load(string iconName)
        {
            // A new target binding is made on every Apply, and the icon name is captured by the
            // closure.
            BindingAction = imageView =>
            {
                new LocalImageViewTargetBinding(imageView).SetValue(iconName);
            };
        }

        public void TintByColorName(string iconName, string colorName)
        {
            BindingAction = imageView =>
            {
                new LocalImageViewTargetBinding(imageView).SetValue(iconName);
                new TintResourcesImageViewTargetBinding(imageView).SetValue(colorName);
            };
        }

        /// <summary>
        /// colorValue goes to the Hexa tint binding, whereas colorName above goes to the resources
        /// tint binding.
        /// </summary>
        public void TintByColorValue(string iconName, string colorValue)
        {
            BindingAction = imageView =>
            {
                new LocalImageViewTargetBinding(imageView).SetValue(iconName);
                new TintHexaImageViewTargetBinding(imageView).SetValue(colorValue);
            };
        }
    }
}
