/*
 * Shows each quick poll answer as a single-line editable text field. Each view holder receives the
 * adapter's RemoveBtnClicked and UpdateAnswerEvent delegates when it is created. When neither has
 * subscribers, rows are read-only and the remove button is hidden. Edits write back to the
 * answer's Name and raise the update event, and the remove button raises the remove event for
 * every answer except the first two. UpdateItems swaps the backing list without any Notify call.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters.Base;
using MvvmCross.DroidX.RecyclerView;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    [Register("renlaro.eltaria.mobile.droid.views.adapters.QuickPollAnswerAdapter")]
    public class QuickPollAnswerAdapter : RecyclerView.Adapter
    {
        private IList<QuickPollAnswerViewModel> _answers;
        public event EventHandler<QuickPollAnswerViewModel> RemoveBtnClicked;
        public event EventHandler<QuickPollAnswerViewModel> UpdateAnswerEvent;


        public QuickPollAnswerAdapter(IList<QuickPollAnswerViewModel> answers)
        {
            _answers = answers;
        }

        public void UpdateItems(IList<QuickPollAnswerViewModel> answers)
        {
            // Only the reference is replaced, so the RecyclerView shows the new list only after a
            // later refresh.
            _answers = answers;
        }

        public override int ItemCount => _answers.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var holderItem = (AnswerViewHolder)holder;

            var answerItem = _answers[position];

            holderItem.BindCategory(answerItem);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.row_ugc_label, parent, false);

            // The event delegates are read when the holder is created, so subscribers added later
            // never reach holders that already exist.
            return new AnswerViewHolder(view, RemoveBtnClicked, UpdateAnswerEvent);
        }


        private class AnswerViewHolder : RecyclerView.ViewHolder
        {
            readonly View _view;
            EditText _editText;
            private EventHandler<QuickPollAnswerViewModel> EventHandler;
            private EventHandler<QuickPollAnswerViewModel> UpdateAnswerClicked;
            private QuickPollAnswerViewModel Answer;

            public AnswerViewHolder(View itemView, EventHandler<QuickPollAnswerViewModel> _eventHandler, EventHandler<QuickPollAnswerViewModel> _updateEventHandler) : base(itemView)
            {
                _view = itemView;
                EventHandler = _eventHandler;
                UpdateAnswerClicked = _updateEventHandler;
            }

            public void BindCategory(QuickPollAnswerViewModel answer)
            {
                Answer = answer;

                _editText = _view.FindViewById<EditText>(Resource.Id.row_ugc_label_edit_text);

                _editText.FormatViewEdit();
                var gD = new Android.Graphics.Drawables.GradientDrawable();
                gD.SetColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
                gD.SetCornerRadius(40);
                _editText.SetBackgroundResource(Resource.Drawable.bg_edittext);
                _editText.Background = gD;
                // Padding of 15 dp horizontally and 8 dp vertically is converted to pixels; at
                // density 2.0 this gives 30 px and 16 px.
                _editText.SetPadding((int)(15 * AndroidService.Instance.DisplayMetrics.Density), (int)(8 * AndroidService.Instance.DisplayMetrics.Density), (int)(15 * AndroidService.Instance.DisplayMetrics.Density), (int)(8 * AndroidService.Instance.DisplayMetrics.Density));
                _editText.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
                _editText.Text = answer.Name;
                _editText.SetMaxLines(1); 

                

                // With no subscribers at all, the row is display-only: the field is disabled and
                // the remove button is hidden.
                if (EventHandler == null && UpdateAnswerClicked == null)
                {
                    _editText.Enabled = false;

                    var removeBtn = _view.FindViewById<ImageView>(Resource.Id.ugc_add_cta_add_choice_btn);
                    removeBtn.Visibility = ViewStates.Gone;
                }
                else
                {
                    _editText.Enabled = true;
                    // Unsubscribing before subscribing keeps a recycled holder from stacking
                    // duplicate handlers across rebinds.
                    _editText.AfterTextChanged -= EditTex_AfterTextChanged;
                    _editText.AfterTextChanged += EditTex_AfterTextChanged;

                    var removeBtn = _view.FindViewById<ImageView>(Resource.Id.ugc_add_cta_add_choice_btn);
                    // The answers at Index 0 and 1 get no remove button, so those two cannot be
                    // removed from this row.
                    if (answer.Index == 0 || answer.Index ==1)
                    {
                        removeBtn.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        removeBtn.Visibility = ViewStates.Visible;
                        removeBtn.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                        // Re-subscribing follows the same pattern as the text handler, so one
                        // click raises the remove event only once.
                        removeBtn.Click -= RemoveBtn_Click;
                        removeBtn.Click += RemoveBtn_Click;
                    }


                }
               
                _editText.Hint = WriteContentStrings.TxtUgcQuickPollAnswerTitle;
            
                
            }

            private void EditTex_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
            {
                // Answer is the model bound most recently, so edits always update the answer this
                // row currently shows.
                Answer.Name = _editText.Text;
                UpdateAnswerClicked(this, Answer);
            }

            private void RemoveBtn_Click(object sender, EventArgs e)
            {
                // The holder itself is passed as the sender, together with the bound answer, to
                // the adapter's remove subscribers.
                EventHandler(this, Answer);
            }
        }
    }
}
