using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Shows the poll's "ending in" countdown (its timer text with the time left, as the countdown
    /// view model writes it); a poll without an end date, or one already over, hides the label.
    /// </summary>
    public class PollCountdownTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public PollCountdownTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target == null || value == null)
            {
                return;
            }

            var countdown = new CountdownViewModel(value.PollInfos);

            if (countdown.ShouldBeDisplayed)
            {
                target.Visibility = ViewStates.Visible;
                target.TextFormatted = countdown.DisplayLabel.FromHtml();
            }
            else
            {
                target.Visibility = ViewStates.Gone;
            }
        }
    }
}
