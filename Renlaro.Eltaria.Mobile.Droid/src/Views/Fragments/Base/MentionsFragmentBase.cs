/*
 * Connects an EditText to the shared MentionBox singleton, which tracks mentions and suggestions.
 * A subclass calls InitMentions with its editor; the fragment then becomes the text watcher and
 * reports each change and the selection to MentionBox. MentionBox's added, deleted and cleaned
 * events rewrite the editor text with the watcher detached, so those edits are not reported back.
 * OnDestroyView detaches the watcher, unsubscribes and clears the singleton. The generic subclass
 * only adds a typed ViewModel.
 */
using System;
using Android.Text;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base
{
    public abstract class MentionsFragmentBase : FragmentBase, ITextWatcher
    {
        /// <summary>
        /// Null before InitMentions and after OnDestroyView; the mention handlers check for this.
        /// </summary>
        EditText ContentEditText;
        protected void InitMentions(EditText editText, bool initEltariaSearchService = true)
        {
            ContentEditText = editText;
            ContentEditText.AddTextChangedListener(this);
            MentionBoxViewHelper.InitMentionBoxView(this, ContentEditText, initEltariaSearchService);
            // MentionBox is a singleton that outlives the fragment, so these handlers are removed
            // in OnDestroyView. Call InitMentions once per view: each call adds another pair of
            // handlers, and OnDestroyView removes one pair.
            MentionBox.Instance.MentionAdded += MentionAdded;
            MentionBox.Instance.MentionDeleted += MentionDeleted;
        }
        void MentionAdded(object sender, CommentModifiedEventArgs args)
        {
            if (ContentEditText != null)
            {
                // Without detaching, the text written by DoMentionAdded would reach
                // AfterTextChanged and be sent to MentionBox as user input.
                ContentEditText.RemoveTextChangedListener(this);
                ContentEditText.DoMentionAdded(args);
                ContentEditText.AddTextChangedListener(this);
            }
        }
        void MentionDeleted(object sender, CommentModifiedEventArgs args)
        {
            if (ContentEditText != null)
            {
                ContentEditText.RemoveTextChangedListener(this);
                ContentEditText.DoMentionDeleted();
                ContentEditText.AddTextChangedListener(this);
            }
        }
        /// <summary>
        /// Protected so a subclass can attach it to its own clean-up event; it follows the same
        /// detach, edit and reattach order.
        /// </summary>
        protected void MentionCleaned(object sender, EventArgs e)
        {
            if (ContentEditText != null)
            {
                ContentEditText.RemoveTextChangedListener(this);
                ContentEditText.DoMentionCleaned();
                ContentEditText.AddTextChangedListener(this);
            }
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (ContentEditText != null)
            {
                ContentEditText.RemoveTextChangedListener(this);
                ContentEditText = null;
            }
            MentionBox.Instance.MentionAdded -= MentionAdded;
            MentionBox.Instance.MentionDeleted -= MentionDeleted;
            MentionBox.Instance.Cleanup();
        }
        /// <summary>
        /// async void: the caret is read before the await, and any exception is not returned to the
        /// caller. The result view is set up again if MentionBox reports it is not initialized.
        /// </summary>
        public async void AfterTextChanged(IEditable editable)
        {
            var selectionStart = ContentEditText.SelectionStart;
            if (!MentionBox.Instance.IsResultViewInit)
            {
                MentionBoxViewHelper.InitMentionBoxView(this, ContentEditText, true);
            }
            await MentionBox.Instance.UpdateCommentValue(editable.ToString(), selectionStart, 50);
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            // Reports the caret or replaced range before the edit. Example: start 2, count 1,
            // after 3 gives 2 + 1 == 3, so (3, 3) is sent. Example: typing one character at 5
            // gives start 5, count 0, after 1; 5 != 1, so (5, 5) is sent.
            if (start + count == after)
            {
                MentionBox.Instance.SelectionChanged(start + count, start + count);
            }
            else
            {
                MentionBox.Instance.SelectionChanged(start, start + count);
            }
        }

        /// <summary>
        /// Left empty; this watcher does its work in BeforeTextChanged and AfterTextChanged.
        /// </summary>
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }
    }

    public abstract class MentionsFragmentBase<TViewModel> : MentionsFragmentBase where TViewModel : MvxViewModel
    {
        /// <summary>
        /// Hides the base property. The "as" cast returns null when the base view model is not a
        /// TViewModel.
        /// </summary>
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
