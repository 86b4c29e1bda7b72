/*
 * Shows the first step of sharing a link: it styles the URL entry layout with theme colors, keeps
 * the action bar showing a next entry, and passes a tap on that entry to the view model's
 * next-step command. The action bar is built with the same single next entry in OnStart, in
 * ConfigureOptionsMenu and whenever the view model reports a CanSend change. The PropertyChanged
 * subscription is added in OnViewModelSet and removed in OnDestroyView. A back press removes the
 * auto draft while the draft post is still in draft state, then returns false so the press is not
 * reported as consumed.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System.ComponentModel;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Link;
using Eltaria.Mobile.EmbeddedResources;
using UgcTexts = Eltaria.Mobile.EmbeddedResources.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    /// <summary>
    /// Hosted in the content_frame container of the RootViewModel activity, and added to the back
    /// stack because the third argument is true.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.ShareLinkStep1Fragment")]
    public class ShareLinkStep1Fragment : FragmentBase<ShareLinkStep1ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_share_link_step1;
        protected override int SelectedMenuEntryId => StringExtensions.GetMenuEntryViewId("MenuEntryHome");
        
        /// <summary>
        /// Subscribes once per view model; OnDestroyView removes the same handler, so the two must
        /// stay paired or updates would reach a destroyed view.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CanSend changes rebuild the bar, and the bar built here does not read CanSend,
            // so it comes out the same whatever the new value is.
            if(e.PropertyName == nameof(ShareLinkStep1ViewModel.CanSend))
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override void OnDestroyView()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }
            base.OnDestroyView();
        }
        
        /// <summary>
        /// Each link of the chain (view model, draft, post, state) must be present and the state
        /// must equal draft before the auto draft is removed; otherwise nothing is removed.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (ViewModel?.UgcDraft?.Post != null)
            {
                if (ViewModel.UgcDraft.Post.State.HasValue)
                {
                    if (ViewModel.UgcDraft.Post.State.Value == PostSocStateSdo.draft)
                    {
                        UgcService.Instance.RemoveAutoDraft();
                    }
                }
            }
            
            // False in every case, whether or not a draft was removed.
            return false;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs after base.OnCreate, so the fragment is created before its view is logged.
            AppLogger.Instance.TrackView(this);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Rebuilt each time the fragment starts so that returning to this step restores its
            // own bar; skipped while no view model is attached.
            if (ViewModel != null)
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .Build();
                ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Both the menu item id and the txt_next view id count as next; any other id is
            // reported as handled without doing anything.
            if (item.ItemId != Resource.Id.menuItem_UgcNext && item.ItemId != Resource.Id.txt_next)
            {
                return true;
            }
            // Starts the command and returns without waiting for it to finish.
            ViewModel.ShowNextStepCommand.ExecuteAsync();
            
            return true;
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity) Activity).SetBackArrow();
            ((AppCompatActivity) Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_arrow_back_black_24dp);
        }
        
        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity) Activity).SupportActionBar.Title = UgcTexts.TxtShareLinkTitle;
        }

        /// <summary>
        /// Builds the same bar as OnStart so that it can be called from outside the fragment
        /// lifecycle.
        /// </summary>
        public void ConfigureOptionsMenu()
        {
            if (ViewModel != null)
            {
                EltariaActionBar eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowUgcNext()
                    .Build();
                ((RootActivity) Activity).FormatEltariaMenu(eltariaActionBar);
            }

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // InitLayout reads the View property, so it is skipped when no view was created.
            if (view ==  null)
            {
                return;
            }
            InitLayout();
        }
        
        /// <summary>
        /// Every id looked up here must exist in fragment_share_link_step1; a missing one would
        /// make FindViewById return null and the call after it would throw.
        /// </summary>
        private void InitLayout()
        {
            View.FindViewById<TextView>(Resource.Id.lbl_add_url_title).FormatViewText(TypefaceStyle.Bold);
            View.FindViewById<EditText>(Resource.Id.edit_text_url).FormatViewEdit();
            View.FindViewById<EditText>(Resource.Id.edit_text_url_title).FormatViewEdit();
            View.FindViewById<TextView>(Resource.Id.lbl_leave_message).FormatViewText();
            View.FindViewById<ImageView>(Resource.Id.image_add).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById(Resource.Id.list_separator_1).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

        }

    }

}
