/*
 * Shows a match post's prognosis countdown label in a TextView, coloured with the post's group
 * colour or else the theme's primary background colour. Nothing changes unless the target is a
 * TextView and the value is a MatchPostViewModel.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CompetitionTimerToStringConverter : MvxAndroidTargetBinding
    {
        public CompetitionTimerToStringConverter(object target) : base(target) { }

        public override Type TargetValueType
        {
            get { return typeof(Android.Widget.TextView); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var targetView = target as Android.Widget.TextView;
            var viewModel = value as MatchPostViewModel;

            if (viewModel != null && targetView != null)
            {
                ThemeHelper.FormatViewText(targetView, TypefaceStyle.Normal, 15);
                // Only null falls back to the theme colour; an empty GroupColor still goes to
                // ToAndroidColor.
                if (viewModel.GroupColor != null)
                {
                    // Any '#' is removed before conversion, so "#12AB34" is passed on as "12AB34".
                    targetView.SetTextColor(viewModel.GroupColor.Replace("#", string.Empty).ToAndroidColor());
                }
                else
                {
                    targetView.SetTextColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
                }

                targetView.Text = viewModel.PrognosisEndingInLabel;
            }
        }
    }
}
