using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Shows the quiz post's text cut to 400 characters at a word boundary, as the
    /// call-to-action text does; a blank text hides the view.
    /// </summary>
    public class QuizzDescriptionTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public QuizzDescriptionTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target == null || value == null)
            {
                return;
            }

            if (value.Text.IsNotNullOrWhiteSpace())
            {
                target.Visibility = ViewStates.Visible;
                target.Text = value.Text.TruncateAtWord(400, true);
            }
            else
            {
                target.Visibility = ViewStates.Gone;
            }
        }
    }
}
