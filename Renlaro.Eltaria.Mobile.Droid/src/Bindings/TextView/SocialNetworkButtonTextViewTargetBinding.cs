/*
 * Fills a TextView with the label of a social network button view model, then applies the shared
 * text formatting; a value of any other type, or a target that is not a TextView, leaves the view
 * unchanged.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class SocialNetworkButtonTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public SocialNetworkButtonTextViewTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetValueType
        {
            get { return typeof(Android.Widget.TextView); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var txtView = target as Android.Widget.TextView;
            var socialNtwButtonVm = value as SocialNetworkButtonViewModel;

            if (socialNtwButtonVm != null && txtView != null)
            {
                txtView.Text = socialNtwButtonVm.SocialNetworkNameLabel;
                // Here formatting runs after the text is set, the reverse of the order used by the
                // tag bindings.
                txtView.FormatViewText();
            }
        }
    }
}
