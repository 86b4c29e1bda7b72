/*
 * Builds the first quick-poll step in InitLayout: fields are styled and bound to the view model
 * through one binding set, the answers list runs on a hand-made QuickPollAnswerAdapter whose
 * events call back into the view model, and the rules spinner writes its choice back by hand. A
 * PropertyChanged handler, subscribed once in OnViewModelSet, keeps in step the parts that
 * bindings don't cover. The action bar is rebuilt on every OnStart and whenever CanSend changes,
 * and its send item runs ShowNextStepCommand.
 */
using System.ComponentModel;

using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;

using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Ugc;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using Eltaria.Mobile.EmbeddedResources;

using ResourceString = Eltaria.Mobile.EmbeddedResources.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    /// <summary>
    /// First step of a quick poll: question, answers, answer-count rule, publication window,
    /// channels and categories. Shown in RootViewModel's content_frame like the other UGC steps;
    /// the action bar's send button runs the next step while the poll can be sent.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, int.MinValue, int.MinValue, int.MinValue,
    int.MinValue, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false )]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.ShareQuickPollStep1Fragment")]
    public class ShareQuickPollStep1Fragment : FragmentBase<ShareQuickPollStep1ViewModel>
    {
        /// <summary>
        /// Lives only as long as the view: set in InitLayout and cleared in OnDestroyView; the
        /// handler checks it for null because the handler outlives the view.
        /// </summary>
        private QuickPollAnswerAdapter _answersAdapter;

        protected override int FragmentId => Resource.Layout.fragment_share_quickpoll_step1;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Tracked in OnCreate, so once per fragment instance and not once per recreated view.
            AppLogger.Instance.TrackView(this);
        }

        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                // Subscribed once per view model, not per view, so every branch of the handler has
                // to cope with a missing view or adapter.
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Keeps the send button, the answers list and the between-range row in step with the view
        /// model.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.CanSend) && Activity is RootActivity rootActivity)
            {
                // Showing or hiding send rebuilds the whole action bar; the type test also skips
                // this when the fragment has no RootActivity, for instance when detached.
                rootActivity.FormatEltariaMenu(new EltariaActionBarBuilder().ShowUgcSend(ViewModel.CanSend).Build());
            }
            else if (e.PropertyName == nameof(ViewModel.Answers) && _answersAdapter != null)
            {
                // The adapter gets the view model's new list and then redraws every row, as no
                // finer change information is available.
                _answersAdapter.UpdateItems(ViewModel.Answers);
                _answersAdapter.NotifyDataSetChanged();
            }
            else if (e.PropertyName == nameof(ViewModel.RuleChoosed) && View != null)
            {
                // A rule restored from the draft shows as the spinner's selection.
                var rules = View.FindViewById<MvxSpinner>(Resource.Id.quickpoll_rules_spinner);
                // Moving the spinner only when its position differs, together with the equality
                // check in its ItemSelected handler, keeps the two from setting each other in a
                // loop.
                if (rules.SelectedItemPosition != ViewModel.IndexSelectedRules)
                    rules.SetSelection(ViewModel.IndexSelectedRules);
            }
            else if (e.PropertyName == nameof(ViewModel.IsBetweenRangeVisible) && View != null)
            {
                View.FindViewById<View>(Resource.Id.quickpoll_between_range_layout).Visibility =
                    ViewModel.IsBetweenRangeVisible ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            // Rebuilt on every start, so the send button shows the current CanSend whenever the
            // screen becomes visible, whatever action bar was set before.
            var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel.CanSend).Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_UgcSend)
            {
                // The command is started without awaiting it, so this method returns at once.
                ViewModel.ShowNextStepCommand.ExecuteAsync();
            }

            // True for every item, so no menu selection goes any further, not only the send one.
            return true;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
            ((AppCompatActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close);
        }

        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity)Activity).SupportActionBar.Title = ResourceString.TxtShareQuikPollTitle;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            InitLayout(view);
        }

        public override void OnDestroyView()
        {
            // With the adapter cleared, an Answers change arriving after the view is gone is
            // ignored by the handler.
            _answersAdapter = null;

            base.OnDestroyView();
        }

        private void InitLayout(View view)
        {
            var userName = view.FindViewById<TextView>(Resource.Id.quickpoll_user_name);
            userName.FormatViewText(Android.Graphics.TypefaceStyle.Bold, 15);

            var question = view.FindViewById<EditText>(Resource.Id.quickpoll_question_edit_text);
            question.FormatViewEdit();
            question.Hint = WriteContentStrings.TxtQuestionPlaceholder;

            // The adapter copies its handlers into each row when the row is made, so they are
            // attached before it is given to the list.
            _answersAdapter = new QuickPollAnswerAdapter(ViewModel.Answers);
            // Removal goes through the command with the answer object the row holds.
            _answersAdapter.RemoveBtnClicked += (sender, answer) => ViewModel.RemoveAnAnswerCommand.Execute(answer);
            // Any edit of an answer only asks the view model to update its list; the edited answer
            // itself is not passed on.
            _answersAdapter.UpdateAnswerEvent += (sender, answer) => ViewModel.UpdateAnswersList();
            var answers = view.FindViewById<RecyclerView>(Resource.Id.quickpoll_answers_recycler_view);
            // A RecyclerView lays out nothing without a layout manager, so it is set along with
            // the adapter.
            answers.SetLayoutManager(new LinearLayoutManager(Context));
            answers.SetAdapter(_answersAdapter);

            var addAnswer = view.FindViewById<Button>(Resource.Id.quickpoll_add_answer_button);
            addAnswer.Text = WriteContentStrings.TxtUgcQuickPollAddAnswerBtnTitle;
            ThemeHelper.FormatButtonOk(addAnswer);

            var rules = view.FindViewById<MvxSpinner>(Resource.Id.quickpoll_rules_spinner);
            rules.ItemSelected += (sender, e) =>
            {
                // The range check skips a position of -1 or past the end of Rules; the equality
                // check skips the echo of SetSelection made by the handler.
                if (ViewModel?.Rules != null && e.Position >= 0 && e.Position < ViewModel.Rules.Count
                    && ViewModel.Rules[e.Position] != ViewModel.RuleChoosed)
                    ViewModel.RuleChoosed = ViewModel.Rules[e.Position];
            };

            var authorizedAnswers = view.FindViewById<EditText>(Resource.Id.quickpoll_authorized_answers_edit_text);
            var authorizedAnswersSecondary = view.FindViewById<EditText>(Resource.Id.quickpoll_authorized_answers_secondary_edit_text);
            authorizedAnswers.FormatViewEdit();
            authorizedAnswersSecondary.FormatViewEdit();

            var beginDate = view.FindViewById<TextView>(Resource.Id.quickpoll_begin_date_text);
            var endDate = view.FindViewById<TextView>(Resource.Id.quickpoll_end_date_text);
            var resetEndDate = view.FindViewById<ImageView>(Resource.Id.quickpoll_reset_end_date_button);
            beginDate.FormatViewText();
            endDate.FormatViewText();

            var channels = view.FindViewById<SuggestChannelsView>(Resource.Id.quickpoll_suggest_channels_view);
            var categories = view.FindViewById<SuggestCategoriesView>(Resource.Id.quickpoll_suggest_categories_view);

            // One set for all bound fields; none of them is bound until set.Apply runs.
            var set = this.CreateBindingSet<ShareQuickPollStep1Fragment, ShareQuickPollStep1ViewModel>();
            set.Bind(userName).For("Text").To(vm => vm.UserProfileName);
            set.Bind(question).For("Text").To(vm => vm.Question);
            set.Bind(addAnswer).For("Click").To(vm => vm.AddAnAnswerCommand);
            set.Bind(rules).For(v => v.ItemsSource).To(vm => vm.Rules);
            set.Bind(authorizedAnswers).For("Text").To(vm => vm.AuthorizedAnswers);
            set.Bind(authorizedAnswersSecondary).For("Text").To(vm => vm.AuthorizedAnswersSecondary);
            set.Bind(beginDate).For("Text").To(vm => vm.BeginDateLabel);
            // The date labels are plain TextViews: a date changes only through the picker
            // commands, and the labels show the view model's formatted text.
            set.Bind(beginDate).For("Click").To(vm => vm.ShowBeginDateTimePickerCommand);
            set.Bind(endDate).For("Text").To(vm => vm.EndDateLabel);
            set.Bind(endDate).For("Click").To(vm => vm.ShowEndDateTimePickerCommand);
            set.Bind(resetEndDate).For("Click").To(vm => vm.ResetEndDateCommand);
            // Channels and categories are child views, each bound to its own sub view model.
            set.Bind(channels).For(v => v.ViewModel).To(vm => vm.SuggestChannelsViewModel);
            set.Bind(categories).For(v => v.ViewModel).To(vm => vm.SuggestCategoriesViewModel);
            set.Apply();

            // Set once here because the handler only reacts to later changes of
            // IsBetweenRangeVisible.
            view.FindViewById<View>(Resource.Id.quickpoll_between_range_layout).Visibility =
                ViewModel.IsBetweenRangeVisible ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
