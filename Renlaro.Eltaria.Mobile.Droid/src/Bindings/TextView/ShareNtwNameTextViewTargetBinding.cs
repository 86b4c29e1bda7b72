/*
 * Sets a TextView's text to a display name for a social network enum value: two members map to
 * fixed resource strings, and any other member shows its enum name with the first letter
 * upper-cased. A null value or one that is not this enum leaves the view untouched.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class ShareNtwNameTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public ShareNtwNameTextViewTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetValueType
        {
            get { return typeof(Android.Widget.TextView); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (value != null)
            {
                var txtView = target as Android.Widget.TextView;
                // The as-cast to the nullable enum yields null for any value that is not a boxed
                // SocialNetworkNameSdo, which skips the update below.
                var ntwName = value as SocialNetworkNameSdo?;

                if (ntwName != null)
                {
                    txtView.FormatViewText();

                    switch (ntwName)
                    {
                        case SocialNetworkNameSdo.cms:
                            txtView.Text = ShareControl.TxtCmsNetworkName;
                            break;

                        case SocialNetworkNameSdo.nativemobile:
                            txtView.Text = ShareControl.TxtNativeMobileNetworkName;
                            break;

                        default:
                            // The member name is shown as declared, with only its first letter
                            // changed to upper case.
                            txtView.Text = value.ToString().ToFirstLetterUpperCase();
                            break;
                    }
                }
            }
        }
    }
}
