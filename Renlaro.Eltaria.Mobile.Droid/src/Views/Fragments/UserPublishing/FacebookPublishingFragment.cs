/*
 * Shows the Facebook publishing form and keeps the shared activity's action bar in step with it.
 * OnCreateView inflates the layout, caches it and registers the fragment as the text watcher of
 * the message field, so each edit starts a link-preview search. The send button's visibility
 * follows the view model's CanSend on every start and on each CanSend change; the PropertyChanged
 * subscription is added in OnViewModelSet and removed in OnDestroy. Tapping the send item runs the
 * next-steps command, and OnViewCreated applies theme colours once the layout exists.
 */
using Android.OS;
using Android.Views;
using Android.Text;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using AndroidX.AppCompat.App;

using AnDebug = Android.Util.Log;
using Eltaria.Mobile.Core.ViewModels.UserPublishing.Details;
using System;
using Eltaria.Mobile.Common.Extensions;
using Object = System.Object;
using ActionBar = Android.App.ActionBar;
using GoogleColor = Android.Graphics.Color;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.Controls.LinkPreviewBox;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Content;
using Android.Graphics;
using AndroidX.AppCompat.Content.Res;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserPublishing
{
    /// <summary>
    /// In MvvmCross terms the fragment is hosted in the root view model's container, added to the
    /// back stack, and given enter, exit, pop-enter and pop-exit animations.
    /// </summary>
    [MvxFragmentPresentation(
        typeof(RootViewModel),
        2131231443,
        true,
        2130772005,
        2130771969,
        2130771968,
        2130772013)]
    public class FacebookPublishingFragment : FragmentBase<FacebookPublishingViewModel>, ITextWatcher
    {
        /// <summary>
        /// Set in OnCreateView; AfterTextChanged uses it to find the message field.
        /// </summary>
        private View _view;

        protected override int FragmentId => 2131427494;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        /// <summary>
        /// Every edit looks for a link preview, passing the caret position and the view model's
        /// token so a pending search can be cancelled.
        /// </summary>
        public void AfterTextChanged(IEditable s)
        {
            // The same field the watcher is attached to, read again to get the caret position;
            // with a 12-character message and the caret at the end, SelectionStart is 12.
            EditText editText = _view.FindViewById<EditText>(2131231702);
            LinkPreviewBox.Instance.SearchForLinkPreview(s.ToString(), editText.SelectionStart, SocialNetworkNameSdo.facebook, ViewModel.CancellationToken);
        }
        /// <summary>
        /// ITextWatcher requires these two callbacks; they stay empty because the search needs only
        /// the finished text.
        /// </summary>
        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after) { }
        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count) { }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Subscribed after the base call; removed in OnDestroy.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only CanSend changes the action bar, toggling whether the send button is shown.
            if (e.PropertyName == "CanSend")
            {
                // Both branches build the same action bar and differ only in the send flag.
                if (ViewModel.CanSend)
                {
                    var _builder = new EltariaActionBarBuilder().ShowUgcSend(true).Build();
                    ((RootActivity)Activity).FormatEltariaMenu(_builder);
                }
                else
                {
                    var _builder = new EltariaActionBarBuilder().ShowUgcSend(false).Build();
                    ((RootActivity)Activity).FormatEltariaMenu(_builder);
                }

            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base class inflates the layout named by FragmentId.
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // The watcher is attached before the view is returned, so every edit from the first
            // one starts a search.
            InitLinkPreviewBox(_view);

            return _view;

        }

        public override void OnStart()
        {
            base.OnStart();
            // The send button is set again on every start because the menu belongs to the shared
            // activity and other screens may have changed it.
            if (ViewModel.CanSend)
            {
                var _builder = new EltariaActionBarBuilder().ShowUgcSend(true).Build();
                ((RootActivity)Activity).FormatEltariaMenu(_builder);
            }
            else
            {
                var _builder = new EltariaActionBarBuilder().ShowUgcSend(false).Build();
                ((RootActivity)Activity).FormatEltariaMenu(_builder);
            }

        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;

        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the send item runs the next-steps command; its task is not awaited.
            if(item.ItemId == Resource.Id.menuItem_UgcSend) 
            {
                ViewModel.ShowNextStepsCommand.ExecuteAsync(null);
            }
            // Returning true marks every menu item as handled, so none reaches the activity's
            // default handling, home/up included.
            return true;
        }

        private void InitLinkPreviewBox(View view)
        {
            EditText editText = view.FindViewById<EditText>(2131231702);
            // This fragment is the text watcher; only AfterTextChanged does any work.
            editText.AddTextChangedListener(this);
        }

        /// <summary>
        /// The network name is inserted into the localized title, with "facebook" becoming
        /// "Facebook" through ToFirstLetterUpperCase.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((AndroidX.AppCompat.App.AppCompatActivity)((MvxActivity)Activity)).SupportActionBar.Title = string.Format(
                global::Eltaria.Mobile.EmbeddedResources.UserPublishing.TxtUserPublishingTitle,
                SocialNetworkNameSdo.facebook.ToString().ToFirstLetterUpperCase()
            );
        }

        protected override void SetSupportActionLeftButton()
        {
            // The base class sets up the left button first, and then only its icon is swapped.
            base.SetSupportActionLeftButton();
            ((MvxActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(2131165448);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view there is nothing to colour, so theming is skipped.
            if (view == null)
            {
                return;
            }

            SetCustomColors();
        }

        private void SetCustomColors()
        {
            // The view returned by base.OnCreateView is read back through View, so these look-ups
            // need the layout to be inflated already.
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231707), Android.Graphics.TypefaceStyle.Normal, 15);

            // The icons are tinted with the theme's button colour, which keeps them matched to the
            // text formatted next to them.
            View.FindViewById<ImageView>(2131231701).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231705), Android.Graphics.TypefaceStyle.Normal, 15);

            View.FindViewById<ImageView>(2131231704).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            // The separator line between the option rows uses the theme's list separator colour.
            View.FindViewById<View>(2131231706).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            View.FindViewById<ImageView>(2131231699).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(2131231700), Android.Graphics.TypefaceStyle.Normal, 15);

            // The message field gets the theme's edit-text styling last, after the rows around it.
            ThemeHelper.FormatViewEdit(View.FindViewById<EditText>(2131231702));

        }
    }
}
