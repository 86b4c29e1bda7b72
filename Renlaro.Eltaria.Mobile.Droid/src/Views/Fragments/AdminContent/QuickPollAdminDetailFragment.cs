/*
 * Shows a quick poll to an admin in read-only form: a disabled, rounded, theme-colored title
 * field, a list of the poll's answers, and approve and reject buttons in the footer. The fragment
 * subscribes to the view model's property changes once the view model is set. When Answers changes
 * after InitLayout has built the list, a new adapter is built on the new list. OnStart sets the
 * action bar menu with the UGC send action hidden, the left button becomes a close icon, and the
 * toolbar is shown again when the view is destroyed.
 */
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true,
    Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut, int.MinValue, int.MinValue, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.admincontent.QuickPollAdminDetailFragment")]
    public class QuickPollAdminDetailFragment : FragmentBase<QuickPollAdminDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_admin_quickpoll;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        private QuickPollAnswerAdapter _adapter;

        private MvxRecyclerView AnswersRecyclerView;   

        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                // Removing the handler before adding it keeps exactly one subscription, even if
                // OnViewModelSet runs more than once for the same view model.
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }            
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {            
            // Answers can arrive after the adapter was built, so a new adapter is built on the new list;
            // before InitLayout there is no adapter and nothing to do.
            if (e.PropertyName == nameof(ViewModel.Answers))
            {
                //Answers have been update later, so we update the adapter dataset
                if (_adapter != null)
                {
                    _adapter = new QuickPollAnswerAdapter(ViewModel.Answers);
                    AnswersRecyclerView.SetAdapter(_adapter);
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            // The builder hides the UGC send action. The result reaches the menu only when the
            // host is a RootActivity; otherwise the null-conditional call leaves the menu as it
            // is.
            var eltariaActionBar = new EltariaActionBarBuilder()
                .ShowUgcSend(false)
                .Build();
            (Activity as RootActivity)?.FormatEltariaMenu(eltariaActionBar);
        }

        /// <summary>
        /// The close drawable is set after SetBackArrow, so it is the up indicator that ends up
        /// showing.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            (Activity as RootActivity)?.SetBackArrow();
            (Activity as AppCompatActivity)?.SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.ic_wof_close);            
        }

        /// <summary>
        /// The cast and SupportActionBar are used without null checks, so the host must be an
        /// AppCompatActivity that has a support action bar.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {            
            (Activity as AppCompatActivity).SupportActionBar.Title = global::Eltaria.Mobile.EmbeddedResources.Ugc.TxtShareQuikPollTitle;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no view there is nothing to look up, so the layout setup is skipped.
            if (view == null) return;

            InitLayout();
        }

        private void InitLayout()
        {
            //POST
            GradientDrawable drawable = new GradientDrawable();
            // This is a rounded fill in the theme's edit background color, with a corner radius of
            // 40 pixels, used as the title field's background.
            drawable.SetColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
            drawable.SetCornerRadius(40);

            View.FindViewById<EditText>(Resource.Id.quickpoll_title).FormatViewEdit();
            View.FindViewById<EditText>(Resource.Id.quickpoll_title).SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());            

            View.FindViewById<EditText>(Resource.Id.quickpoll_title).SetBackgroundResource(Resource.Drawable.test_rounded);
            View.FindViewById<EditText>(Resource.Id.quickpoll_title).Background = drawable;

            // Disabling the field shows the poll title but stops it from being edited.
            View.FindViewById<EditText>(Resource.Id.quickpoll_title).Enabled = false;

            AnswersRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.answer_list);
            // A spacing decoration of 10 is added once here, when the list is first looked up.
            AnswersRecyclerView.AddItemDecoration(new VerticalSpaceItemDecoration(10));
            // The adapter gets the Answers list as it is now; a later Answers change replaces
            // this adapter with one built on the new list.
            _adapter = new QuickPollAnswerAdapter(ViewModel.Answers);
            AnswersRecyclerView.SetAdapter(_adapter);

            //FOOTER
            View.FindViewById<TextView>(Resource.Id.button_approve).FormatViewButton();

            // The reject button is kept in a variable because its background is replaced further
            // down.
            var buttonReject = View.FindViewById<TextView>(Resource.Id.button_reject);
            buttonReject.FormatViewButton();

            //Background button
            var standardDrawable = new GradientDrawable();
            // The reject button gets its own rounded background with a fixed color instead of a
            // theme color.
            standardDrawable.SetCornerRadius(30);
            standardDrawable.SetColor("#BFFF0000".ToAndroidColor());
            buttonReject.Background = standardDrawable;
        }

        public override void OnDestroyView()
        {
            // The toolbar is shown again when this view goes away. The cast is unchecked, so the
            // host must be a RootActivity.
            base.OnDestroyView();
            (this.Activity as RootActivity).ShowToolbar(true);
        }
    }
}
