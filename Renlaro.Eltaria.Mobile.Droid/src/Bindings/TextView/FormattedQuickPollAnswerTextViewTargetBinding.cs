/*
 * Writes a quick-poll answer into a TextView. The answer text is shown in bold, followed in
 * parentheses by its vote count and a singular or plural vote label.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class FormattedQuickPollAnswerTextViewTargetBinding : MvxAndroidTargetBinding
    {
        #region Constructor

        public FormattedQuickPollAnswerTextViewTargetBinding(object target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        public override System.Type TargetType => typeof(Android.Widget.TextView);

        protected override void SetValueImpl(object target, object value)
        {
            var textView = target as Android.Widget.TextView;
            var filterViewModel = value as FlashPollAnswerViewModel;
            if (filterViewModel is not null && textView is not null)
            {
                textView.FormatViewText(TypefaceStyle.Normal, 15f);
                string answerString;
                // The plural label is used only above one, so both 0 and 1 answers use the
                // singular label.
                if (filterViewModel.NbUserAnswers> 1)
                {
                    answerString = FlashPoll.TxtQuickPollVotesPluralLabel;
                }
                else
                {
                    answerString = FlashPoll.TxtQuickPollVotesSingularLabel;
                }
        
                // A non-breaking space keeps the count and label on one line. Example: Text "Yes"
                // with 3 answers gives "Yes (3", a non-breaking space, the plural label and ")".
                var finalText = new SpannableString($"{filterViewModel.Text} ({filterViewModel.NbUserAnswers}\u00A0{answerString})");
                // The bold span covers only the answer text, from index 0 to Text.Length, so for
                // "Yes" it covers characters 0 to 2. ExclusiveExclusive stops text inserted at
                // either edge from becoming bold.
                finalText.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, filterViewModel.Text.Length, SpanTypes.ExclusiveExclusive);
                // BufferType.Spannable keeps the span styling in the view's text.
                textView.SetText(finalText, Android.Widget.TextView.BufferType.Spannable);
            }
        }

        #endregion
    }
}
