/*
 * Shows a post's social account display name in a text view, or the post's title when that name is
 * blank.
 */
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;

using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class SocialNetworkNameTextViewTargetBinding : MvxAndroidTargetBinding
    {
        public SocialNetworkNameTextViewTargetBinding(object target) : base(target)
        {
        }

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            Android.Widget.TextView v = target as Android.Widget.TextView;

            EltariaPostSdo p = value as EltariaPostSdo;

            // Without a post the view keeps whatever text it had.
            if (p == null)
            {
                return;
            }

            if (v != null)
            {
                // Visibility is never changed here, so a blank name and a blank title leave the
                // view showing empty text.
                v.Text = p.SocialAccountDisplayName.IsNullOrWhiteSpace() ? p.Title : p.SocialAccountDisplayName;
            }
        }
    }
}
