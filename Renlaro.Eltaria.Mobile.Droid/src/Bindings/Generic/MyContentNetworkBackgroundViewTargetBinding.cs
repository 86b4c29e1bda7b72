using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Behind a shared content's picture: with no picture the network's logo stands on the
    /// network's colour (ntw_facebook_round, ...; the app blue for a network without one);
    /// otherwise the view is clear.
    /// </summary>
    public class MyContentNetworkBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, SocialNetworkContentItemViewModel>
    {
        public MyContentNetworkBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, SocialNetworkContentItemViewModel value)
        {
            if (target == null || value == null)
            {
                return;
            }

            if (value.Image.IsNotNullOrWhiteSpace() || value.TargetNetwork == null)
            {
                target.SetBackgroundColor(Color.Transparent);
                return;
            }

            var colorId = $"ntw_{value.TargetNetwork.Value.ToString().ToLowerInvariant()}_round".ToColorResourceId();
            target.SetBackgroundColor(new Color(ContextCompat.GetColor(target.Context, colorId)));
        }
    }
}
