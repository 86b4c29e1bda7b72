/*
 * Fills a TextView with a flash poll's question, styled as normal text at size 15 and coloured
 * from the poll. Nothing changes unless the target is a TextView and the value is a
 * FlashPollPostViewModel.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    public class FlashPollQuestionViewTargetBinding : MvxAndroidTargetBinding
    {
        public FlashPollQuestionViewTargetBinding(object target)
            : base(target)
        {
        }

        public override Type TargetValueType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            var targetView = target as Android.Widget.TextView;
            var viewModel = value as FlashPollPostViewModel;

            if (viewModel != null && targetView != null)
            {
                ThemeHelper.FormatViewText(targetView, TypefaceStyle.Normal, 15);
                targetView.Text = viewModel.Question;
                // A blank TitleForeground falls back to the theme's poll title colour; either
                // string goes straight to Color.ParseColor.
                targetView.SetTextColor(Color.ParseColor(viewModel.TitleForeground.IsNullOrWhiteSpace() ? ThemeService.Instance.PollTitleForeground : viewModel.TitleForeground));
            }
        }
    }
}
