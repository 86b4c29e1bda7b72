/*
 * Runs the first step of sharing an idea as a page in the root activity's content frame. The
 * action bar has a send item that shows only while the view model's CanSend is true. OnStart sets
 * that item from the current CanSend value, and the PropertyChanged handler, subscribed in
 * OnViewModelSet, rebuilds the menu whenever CanSend changes afterwards. Choosing the send item
 * starts ShowNextStepCommand. The action bar also gets a close icon and the step title, and
 * InitLayout themes the form fields and the add-channel button.
 */
using System.ComponentModel;

using AndroidX.AppCompat.App;

using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.Attributes;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.Extensions;

using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Ugc.Idea;

using ResourceString = Eltaria.Mobile.EmbeddedResources.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Ugc
{
    /// <summary>
    /// Placed into content_frame of the activity hosting RootViewModel, and the third argument adds
    /// the transaction to the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, int.MinValue, int.MinValue, int.MinValue,
    int.MinValue, int.MinValue, null, false, null, "", MvxPopBackStack.Inclusive, false )]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ugc.ShareIdeaStep1Fragment")]
    public class ShareIdeaStep1Fragment : FragmentBase<ShareIdeaStep1ViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_shareidea_step1;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();


        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                // Subscribed each time a view model is set; the handler reads ViewModel, so the
                // view model has to stay assigned while it listens.
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored. A CanSend change rebuilds the whole action bar
            // menu, so CanSend turning true makes the send item appear and turning false hides it.
            if (e.PropertyName == nameof(ViewModel.CanSend))
            {
                // The hosting Activity must be a RootActivity, or this cast throws.
                var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(ViewModel.CanSend).Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogger.Instance.TrackView(this);
        }

        public override void OnStart()
        {
            base.OnStart();

            // Sets the menu from the current value each time the fragment starts, because the
            // handler reacts only to later changes.
            if (ViewModel.CanSend)
            {
                var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(true).Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
            else
            {
                var eltariaActionBar = new EltariaActionBarBuilder().ShowUgcSend(false).Build();
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_UgcSend)
            {
                // Started without awaiting, so the menu callback returns at once.
                ViewModel.ShowNextStepCommand.ExecuteAsync();
            }

            // Returns true for every item, so no selection is passed on for further handling.
            return true;
        }

        /// <summary>
        /// SetBackArrow runs first so that the close icon set next replaces its indicator.
        /// </summary>
        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
            ((AppCompatActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close);
        }

        protected override void SetSupportActionBarTitle()
        {
            ((AppCompatActivity)Activity).SupportActionBar.Title = ResourceString.TxtShareIdeaTitle;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            InitLayout();
        }

        private void InitLayout()
        {
            var editTextView = this.View.FindViewById<EditText>(Resource.Id.edit_text);
            editTextView.FormatViewEdit();

            var titleFormTextView = this.View.FindViewById<TextView>(Resource.Id.title_form_label);
            titleFormTextView.FormatViewTitle();

            var characterLeftTextView = this.View.FindViewById<TextView>(Resource.Id.character_left_form_label);
            characterLeftTextView.FormatViewText();
            ((GradientDrawable)characterLeftTextView.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var textFormTextView = this.View.FindViewById<TextView>(Resource.Id.text_form_label);
            textFormTextView.FormatViewText();
            ((GradientDrawable)textFormTextView.Background).SetColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var categoryFormTextView = this.View.FindViewById<TextView>(Resource.Id.category_form_label);
            categoryFormTextView.FormatViewText();

            var channelsFormTextView = this.View.FindViewById<TextView>(Resource.Id.channels_form_label);
            channelsFormTextView.FormatViewText();

            var addChannelButton = this.View.FindViewById<ImageButton>(Resource.Id.add_channel_button);
            // The button is filled with the buttons colour, and its icon is tinted with the button
            // text colour.
            addChannelButton.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            addChannelButton.SetColorFilter(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
        }
    }
}
