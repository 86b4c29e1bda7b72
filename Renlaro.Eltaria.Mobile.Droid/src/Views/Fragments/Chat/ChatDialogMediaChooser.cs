/*
 * Shows a media chooser as a cancelable bottom sheet bound to MediaChooserViewModel. It inflates a
 * bound layout painted with the theme's view background color. When the user cancels the sheet, it
 * runs the view model's cancel command before the dialog's own cancel handling.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.Material;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Logging;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.Enum;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Eltaria.Mobile.Core.Services.Theme;
using Android.Content;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatDialogMediaChooser")]
    public class ChatDialogMediaChooser : MvxBottomSheetDialogFragment<MediaChooserViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            // Inflated with no parent, so the layout's root is not measured against a container;
            // BindingInflate attaches the layout's bindings to this fragment's binding context.
            View view = this.BindingInflate(Resource.Layout.fragment_chat_dialog, null);
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            // Runs the view model's cancel logic first, so that dismissing by back press or
            // tapping outside still reaches the view model instead of only closing the sheet.
            ViewModel.CancelCommand.Execute();
            base.OnCancel(dialog);
        }
    }
}
