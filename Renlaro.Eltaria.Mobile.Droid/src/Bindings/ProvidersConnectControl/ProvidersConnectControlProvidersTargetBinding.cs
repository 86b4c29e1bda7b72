/*
 * Passes a list of access provider types from the view model to the providers control's Providers
 * property, one way only.
 */
using System;
using System.Collections.Generic;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.AuthAndRegister;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ProvidersConnectControl
{
    public class ProvidersConnectControlProvidersTargetBinding : MvxAndroidTargetBinding
    {
        public ProvidersConnectControlProvidersTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(List<AccessProviderTypeSdo>);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            // This is a direct cast, so a value that is not a List of AccessProviderTypeSdo
            // throws. Null passes through and is assigned as is.
            var accessProviderTypesSdos = (List<AccessProviderTypeSdo>)value;

            if (target is not Views.Controls.ProvidersConnectControl providersConnectControl)
            {
                return;
            }

            // The list is assigned by reference, not copied.
            providersConnectControl.Providers = accessProviderTypesSdos;
        }
    }
}
