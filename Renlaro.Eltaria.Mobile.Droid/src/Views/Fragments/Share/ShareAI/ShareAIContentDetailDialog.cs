/*
 * Hosts a MvvmCross dialog fragment whose layout is inflated with binding support and then wired
 * in InitLayout: texts and buttons are styled, most fields are bound to the view model, and the
 * two spinners write the chosen language and tone back by hand. A PropertyChanged handler,
 * subscribed after the binding set is applied and removed in OnDestroyView, calls UpdateState to
 * reflect loading, the draft list and the selected language and tone. A selection sets the view
 * model, the change moves the spinner, and the spinner's echo matches and is ignored, so the loop
 * settles.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Share.ShareAI;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ShareAI
{
    /// <summary>
    /// The AI popin of a share: the generated text, editable, its drafts, the language and tone it
    /// is written in, and buttons to use it, generate it again or cancel. Cancelling, by its button
    /// or by back, closes the screen with an empty result.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.share.shareai.ShareAIContentDetailDialog")]
    public class ShareAIContentDetailDialog : MvxDialogFragment<ShareAIContentDetailViewModel>
    {
        public ShareAIContentDetailDialog() { }

        /// <summary>
        /// Used by the Xamarin.Android runtime when it wraps an existing Java instance of this
        /// fragment, so it must stay.
        /// </summary>
        protected ShareAIContentDetailDialog(IntPtr jniHandle, JniHandleOwnership transfer) : base(jniHandle, transfer)
        {
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs on every resume: the window is stretched to the screen width and sized to its
            // content in height, and the changed attributes are set back on the window so they
            // apply.
            var attributes = Dialog.Window.Attributes;
            attributes.Width = ViewGroup.LayoutParams.MatchParent;
            attributes.Height = ViewGroup.LayoutParams.WrapContent;
            Dialog.Window.Attributes = attributes;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is not used; the view returned is the one from BindingInflate, whose
            // layout bindings resolve against this fragment's view model.
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.dialog_share_ai_content_detail, null);
            Dialog.Window.DecorView.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            return view;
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
            // InitLayout subscribes again for every new view, so this removal keeps one
            // subscription per view.
            if (ViewModel != null)
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;

            base.OnDestroyView();
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            // Runs when the dialog is cancelled, by back for instance, not when it is dismissed;
            // the cancel button does not pass through here and calls CleanUp in its own handler.
            base.OnCancel(dialog);

            ViewModel?.CleanUp();
        }

        private void InitLayout(View view)
        {
            var title = view.FindViewById<TextView>(Resource.Id.share_ai_title);
            var content = view.FindViewById<EditText>(Resource.Id.share_ai_content_edit_text);
            var drafts = view.FindViewById<MvxRecyclerView>(Resource.Id.share_ai_drafts_recycler_view);
            var languageLabel = view.FindViewById<TextView>(Resource.Id.share_ai_language_label);
            var languages = view.FindViewById<MvxSpinner>(Resource.Id.share_ai_language_spinner);
            var toneLabel = view.FindViewById<TextView>(Resource.Id.share_ai_tone_label);
            var tones = view.FindViewById<MvxSpinner>(Resource.Id.share_ai_tone_spinner);
            var useButton = view.FindViewById<TextView>(Resource.Id.share_ai_use_button);
            var regenerateButton = view.FindViewById<TextView>(Resource.Id.share_ai_regenerate_button);
            var cancelButton = view.FindViewById<TextView>(Resource.Id.share_ai_cancel_button);

            title.FormatDialogTitle();
            content.FormatDialogEditText();
            languageLabel.FormatDialogText();
            toneLabel.FormatDialogText();
            useButton.FormatDialogButtonOk();
            regenerateButton.FormatDialogButtonOk();
            cancelButton.FormatDialogButtonCancel();

            // Set before set.Apply binds the drafts, so their rows are built from this layout.
            drafts.ItemTemplateId = Resource.Layout.item_share_ai_draft;

            // The language and tone chosen apply to the next generation.
            languages.ItemSelected += (sender, e) =>
            {
                // ElementAtOrDefault gives null for a position outside the list, or when the list
                // is not loaded yet, so such a selection changes nothing.
                var language = ViewModel?.DisplayLanguagesList?.ElementAtOrDefault(e.Position);
                // Android also raises ItemSelected for a selection made in code, as UpdateState
                // does; the equality check turns that echo into nothing instead of another change
                // of DefaultCulture.
                if (language != null && language.CultureName != ViewModel.DefaultCulture)
                    ViewModel.DefaultCulture = language.CultureName;
            };
            tones.ItemSelected += (sender, e) =>
            {
                var tone = ViewModel?.AllToneList?.ElementAtOrDefault(e.Position);
                if (tone != null && tone.TonePromptId != ViewModel.DefaultToneId)
                    ViewModel.DefaultToneId = tone.TonePromptId;
            };
            cancelButton.Click += (sender, e) => ViewModel?.CleanUp();

            var set = this.CreateBindingSet<ShareAIContentDetailDialog, ShareAIContentDetailViewModel>();
            set.Bind(title).For("Text").To(vm => vm.TitleLabel);
            set.Bind(content).For("Text").To(vm => vm.GeneratedContentStr);
            set.Bind(drafts).For(v => v.ItemsSource).To(vm => vm.GeneratedContentsExtended);
            set.Bind(drafts).For(v => v.ItemClick).To(vm => vm.UpdateDraftCommand);
            set.Bind(languageLabel).For("Text").To(vm => vm.LanguageLabel);
            set.Bind(languages).For(v => v.ItemsSource).To(vm => vm.DisplayLanguagesList);
            // Both spinners are disabled together while ShouldEnableEditParameters is false.
            set.Bind(languages).For(v => v.Enabled).To(vm => vm.ShouldEnableEditParameters);
            set.Bind(toneLabel).For("Text").To(vm => vm.ToneLabel);
            set.Bind(tones).For(v => v.ItemsSource).To(vm => vm.AllToneList);
            set.Bind(tones).For(v => v.Enabled).To(vm => vm.ShouldEnableEditParameters);
            set.Bind(useButton).For("Text").To(vm => vm.UseBtnLabel);
            set.Bind(useButton).For("Click").To(vm => vm.UseContentCommand);
            set.Bind(regenerateButton).For("Text").To(vm => vm.RegenerateBtnLabel);
            set.Bind(regenerateButton).For("Click").To(vm => vm.RegenerateContentCommand);
            set.Bind(cancelButton).For("Text").To(vm => vm.CancelBtnLabel);
            set.Apply();

            // Subscribed after Apply, with UpdateState called once by hand, because the handler
            // only reports later changes and the view must show the current loading, drafts,
            // language and tone from the start.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            UpdateState();
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these four properties touch what UpdateState sets; everything else on screen
            // follows the bindings.
            if (e.PropertyName is nameof(ViewModel.IsLoading) or nameof(ViewModel.ShouldShowDraftList)
                or nameof(ViewModel.DefaultCulture) or nameof(ViewModel.DefaultToneId))
                UpdateState();
        }

        /// <summary>
        /// Shows the loader while a draft is generated and the drafts once there are two, and
        /// selects the language and tone the next draft will use.
        /// </summary>
        private void UpdateState()
        {
            // Either can be null, for instance after the view is destroyed, and the method then
            // does nothing.
            if (View == null || ViewModel == null)
                return;

            View.FindViewById<ProgressBar>(Resource.Id.share_ai_progress).Visibility = ViewModel.IsLoading ? ViewStates.Visible : ViewStates.Gone;
            View.FindViewById<MvxRecyclerView>(Resource.Id.share_ai_drafts_recycler_view).Visibility = ViewModel.ShouldShowDraftList ? ViewStates.Visible : ViewStates.Gone;

            // FindIndex gives -1 when no language has DefaultCulture, and ?? gives -1 when the
            // list is null; the spinner then stays where it is. With languages [fr, en] and
            // DefaultCulture en, the index is 1, and a spinner on 0 moves to 1.
            var languageIndex = ViewModel.DisplayLanguagesList?.FindIndex(l => l.CultureName == ViewModel.DefaultCulture) ?? -1;
            var languages = View.FindViewById<MvxSpinner>(Resource.Id.share_ai_language_spinner);
            if (languageIndex >= 0 && languages.SelectedItemPosition != languageIndex)
                languages.SetSelection(languageIndex);

            var toneIndex = ViewModel.AllToneList?.FindIndex(t => t.TonePromptId == ViewModel.DefaultToneId) ?? -1;
            var tones = View.FindViewById<MvxSpinner>(Resource.Id.share_ai_tone_spinner);
            // Same rule as for the language: a tone missing from AllToneList, or a null list,
            // leaves the spinner as it is.
            if (toneIndex >= 0 && tones.SelectedItemPosition != toneIndex)
                tones.SetSelection(toneIndex);
        }
    }
}
