/*
 * Shows either the full or the shortened text of a comment, depending on the view model's
 * IsExpanded flag. The chosen text is passed to a mention parser component, which writes it into
 * the TextView.
 */
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Renlaro.Eltaria.Mobile.Droid.TextParsers.Mention;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class ExpandCommentTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, ExpandCommentViewModel>
    {
        #region Constructor

        public ExpandCommentTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        protected override void SetValueImpl(Android.Widget.TextView target, ExpandCommentViewModel value)
        {
            if (target is null || value is null)
                return;

            if (value.IsExpanded)
            {
                // A new parser component is built on each update, and nothing is kept between
                // calls.
                new AndroidMentionParserComponent(target, new MentionParser())
                    .SetValue(value.ExpandedComment);
                // The text length differs between the two states, so a new layout pass is
                // requested to let the view's height follow the new number of lines.
                target.RequestLayout();
            }
            else
            {
                new AndroidMentionParserComponent(target, new MentionParser())
                    .SetValue(value.CollapsedComment);
                target.RequestLayout();
            }
        }

        #endregion
    }
}
