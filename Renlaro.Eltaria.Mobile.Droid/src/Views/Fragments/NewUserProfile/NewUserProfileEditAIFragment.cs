/*
 * Edits the AI profile settings on screen: a username field, a language spinner, a tone spinner
 * and a save button. OnViewModelSet subscribes to the view model's PropertyChanged, then
 * OnViewCreated registers a back handler and InitLayout themes each section and wires the
 * spinners' ItemSelected handlers. Picking a spinner item writes DefaultAICulture or DefaultToneId
 * to the view model, and changes to those properties move the spinner to match. A SaveNeeded
 * change re-runs InitSaveButton, and OnDestroy removes the PropertyChanged subscription.
 */
using System.ComponentModel;
using AndroidX.Activity;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.DataObject.Cognitive;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.Sections;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.Adapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
    /// <summary>
    /// Presents the fragment in RootViewModel's mainContent container, with slide animations for
    /// entering, leaving and popping; the true argument and the Inclusive flag set how MvvmCross's
    /// presenter treats the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.mainContent, true, Resource.Animation.enter_from_right, Resource.Animation.exit_to_left, Resource.Animation.enter_from_left, Resource.Animation.exit_to_right, popBackStackImmediateFlag: MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.NewUserProfileEditAIFragment")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage ("ApiDesign", "RS0016:Add public types and members to the declared API", Justification = "Project wide warning disabled in csproj")]
    public class NewUserProfileEditAIFragment : FragmentBase<NewUserProfileEditAIViewModel>
    {
        private Button _saveButton;

        protected override int FragmentId => Resource.Layout.fragment_newUserProfile_editAI;

        protected override int SelectedMenuEntryId => Resource.Id.lyNavMenuProfile;

        public NewUserProfileEditAIFragment() : base()
        {
        }

        /// <summary>
        /// The host must be a RootActivity; any other activity makes this cast throw.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.ViewEditAITitle);
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Subscribing here means changes that arrive before the view is built still reach the
            // handler, which drops them; OnDestroy removes this subscription.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            if (Activity is RootActivity rootActivity)
            {
                // The callback is registered against ViewLifecycleOwner, so the dispatcher drops
                // it when this fragment's view is destroyed. Without a RootActivity host, no back
                // handler is added.
                _onBackPressedCallback = new BackPressedCallback(rootActivity, ViewModel);
                rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }
            InitLayout(view);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // ViewModel is null if it was never set, and then there is nothing to unsubscribe.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Keeps the spinners in step with view model changes; changes arriving while there is
        /// no view are ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (View == null)
                return;
            // InitSaveButton re-reads SaveNeeded, so the button's visibility follows each change
            // of that flag.
            if (e.PropertyName == nameof(ViewModel.SaveNeeded))
            {
                InitSaveButton();
            }
            if (e.PropertyName == nameof(ViewModel.DefaultAICulture))
            {
                MvxSpinner aiSpinner = View.FindViewById<MvxSpinner>(Resource.Id.editAILanguageSpinner);
                if (aiSpinner != null && aiSpinner.Adapter != null)
                {
                    // Falls back to the entry whose CultureName is "en" when DefaultAICulture is
                    // not in the list. If neither exists, null goes to GetPosition, and a negative
                    // result leaves the spinner untouched.
                    var selectedLanguage = ViewModel.DisplayAILanguagesList.FirstOrDefault(l => l.CultureName == ViewModel.DefaultAICulture)
                                    ?? ViewModel.DisplayAILanguagesList.FirstOrDefault(l => l.CultureName == "en");

                    int displayPosition = aiSpinner.Adapter.GetPosition(selectedLanguage);
                    // SetSelection raises ItemSelected, whose handler writes DefaultAICulture
                    // back, so selecting only on a difference ends the loop. For example, a
                    // culture at index 2 with the spinner on 0 triggers SetSelection(2); the
                    // write-back then finds the spinner already on 2.
                    if (displayPosition >= 0 && aiSpinner.SelectedItemPosition != displayPosition)
                    {
                        aiSpinner.SetSelection(displayPosition);
                    }
                }
            }
            if (e.PropertyName == nameof(ViewModel.DefaultToneId))
            {
                MvxSpinner aiSpinner = View.FindViewById<MvxSpinner>(Resource.Id.editAIToneSpinner);
                if (aiSpinner != null && aiSpinner.Adapter != null)
                {
                    // Tones are matched by TonePromptId with no fallback, so an unknown id gives
                    // null, and a negative position leaves the selection as it is.
                    var selectedTone = ViewModel.AllToneList.FirstOrDefault(l => l.TonePromptId == ViewModel.DefaultToneId);

                    int displayPosition = aiSpinner.Adapter.GetPosition(selectedTone);
                    if (displayPosition >= 0 && aiSpinner.SelectedItemPosition != displayPosition)
                    {
                        aiSpinner.SetSelection(displayPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Routes back presses to the view model's Close; OnDestroy drops the view model reference
        /// so the callback no longer holds it.
        /// </summary>
        private class BackPressedCallback : BaseOnBackPressedCallback
        {
            private NewUserProfileEditAIViewModel _vm;

            public BackPressedCallback(Activity activity, NewUserProfileEditAIViewModel vm)
            {
                _vm = vm;
            }

            public override void HandleOnBackPressed()
            {
                // The null-conditional call turns a back press after OnDestroy into a no-op.
                _vm?.Close();
            }

            public override void OnDestroy()
            {
                _vm = null;
            }
        }

        #region --> Layout <--

        /// <summary>
        /// Runs from OnViewCreated, where the passed view and this.View are the same view. It ends
        /// by styling the save button.
        /// </summary>
        private void InitLayout(View view)
        {
            // Username
            EditText usernameText = view.FindViewById<EditText>(Resource.Id.editAIUsernameText);
            ThemeHelper.FormatViewEdit(usernameText);
            // A transparent background lets the container's border drawable, applied next, show
            // behind the field.
            usernameText.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            SetContainerBackground(Resource.Id.editAIUsernameLayout);

            // Username info
            var editAIUsernameInfoTextView = view.FindViewById<TextView>(Resource.Id.editAIUsernameInfoTextView);
            editAIUsernameInfoTextView.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            // Language
            SetContainerBackground(Resource.Id.editAILanguageLayout);

            var editAILanguageInfoTextView = view.FindViewById<TextView>(Resource.Id.editAILanguageInfoTextView);
            editAILanguageInfoTextView.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            EditText languageText = view.FindViewById<EditText>(Resource.Id.editAILanguageText);
            languageText.SetBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            ((TextView)languageText).SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            ThemeHelper.FormatSpinner(view.FindViewById<MvxSpinner>(Resource.Id.editAILanguageSpinner));
            MvxSpinner editAILanguageSpinner = view.FindViewById<MvxSpinner>(Resource.Id.editAILanguageSpinner);
            // Removing before adding keeps at most one AILanguageSelected subscription on this
            // spinner, even if InitLayout runs again on the same view.
            editAILanguageSpinner.ItemSelected -= AILanguageSelected;
            editAILanguageSpinner.ItemSelected += AILanguageSelected;

            // Tone
            SetContainerBackground(Resource.Id.editAIToneLayout);

            var editAIToneInfoTextView = view.FindViewById<TextView>(Resource.Id.editAIToneInfoTextView);
            editAIToneInfoTextView.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            EditText toneText = view.FindViewById<EditText>(Resource.Id.editAIToneText);
            toneText.SetBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            ((TextView)toneText).SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            ThemeHelper.FormatSpinner(view.FindViewById<MvxSpinner>(Resource.Id.editAIToneSpinner));
            MvxSpinner editAIToneSpinner = view.FindViewById<MvxSpinner>(Resource.Id.editAIToneSpinner);
            editAIToneSpinner.ItemSelected -= ToneSelected;
            editAIToneSpinner.ItemSelected += ToneSelected;

            // Loading
            RelativeLayout loadingLayout = this.View.FindViewById<RelativeLayout>(Resource.Id.editAILoadingLayout);
            loadingLayout.SetBackgroundColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            ProgressBar progressBar = view.FindViewById<ProgressBar>(Resource.Id.editAILoadingProgress);
            // The cast turns the Android colour into the packed ARGB int that SetTint expects.
            progressBar.IndeterminateDrawable.SetTint((int)global::Eltaria.Mobile.Theme.ThemeService.Instance.ProgressBarColor.ToAndroidColor());

            TextView errorTextView = view.FindViewById<TextView>(Resource.Id.editAILoadingInfo);
            // The loading info text shows ViewEditAIDesc and is made visible whatever its layout
            // default is.
            errorTextView.Text = ViewModel.ViewEditAIDesc;
            errorTextView.Visibility = ViewStates.Visible;
            ThemeHelper.FormatViewText(errorTextView);

            InitSaveButton();
        }

        /// <summary>
        /// Runs from InitLayout and on each SaveNeeded change. The cast to GradientDrawable
        /// requires button_rounded_backgorund to inflate to one, or it throws.
        /// </summary>
        private void InitSaveButton()
        {
            // Save
            _saveButton = View.FindViewById<Button>(Resource.Id.editAISaveButton);
            _saveButton.SetTextColor(global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            _saveButton.SetBackgroundResource(Resource.Drawable.button_rounded_backgorund);
            var saveButtonShaper = (global::Android.Graphics.Drawables.GradientDrawable)_saveButton.Background;
            saveButtonShaper.SetColor((int)global::Eltaria.Mobile.Theme.ThemeService.Instance.ButtonsColor.ToAndroidColor());
            // Dispose releases only the managed wrapper; the Java drawable stays on the button
            // with its colour.
            saveButtonShaper.Dispose();
            saveButtonShaper = null;
            _saveButton.Visibility = ViewModel.SaveNeeded ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// e.Position indexes DisplayAILanguagesList directly, so the spinner's item order must
        /// match that list. A null ViewModel or list makes the comparison false, and nothing is
        /// written.
        /// </summary>
        private void AILanguageSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e != null && ViewModel?.DisplayAILanguagesList?.Count > 0)
            {
                ViewModel.DefaultAICulture = ViewModel.DisplayAILanguagesList[e.Position].CultureName;
            }
        }

        /// <summary>
        /// Spinner positions must line up with AllToneList; for example, position 1 writes
        /// AllToneList[1].TonePromptId to DefaultToneId.
        /// </summary>
        private void ToneSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e != null && ViewModel?.AllToneList?.Count > 0)
            {
                ViewModel.DefaultToneId = ViewModel.AllToneList[e.Position].TonePromptId;
            }
        }

        /// <summary>
        /// Gives a section a bordered background tinted ViewLightGrayColor. It reads this.View, so
        /// it does nothing before the view exists.
        /// </summary>
        private void SetContainerBackground(int layoutId)
        {
            if (View == null)
                return;
            Drawable drawable = Context.GetDrawable(Resource.Drawable.editable_profile_border);
            drawable.SetTint((int)global::Eltaria.Mobile.Theme.ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
            View.FindViewById<RelativeLayout>(layoutId).Background = drawable;
            // Dispose frees only the C# peer; the tinted Java drawable remains as the layout's
            // background.
            drawable.Dispose();
            drawable = null;
        }

        #endregion
    }
}
