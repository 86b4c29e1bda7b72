/*
 * Shows a GIF picker as a bottom-sheet dialog that opens fully expanded and fills the window.
 * OnCreateDialog registers the fragment as the dialog's show listener, so OnShow can expand the
 * sheet. OnCreateView inflates a bound layout with the theme background. OnViewCreated fills a
 * ViewPager from CreateTabs, whose single tab hosts a GifChooserTabFragment backed by a loaded
 * ChatGiphyViewModel. OnResume stretches the dialog window to match its parent in both directions.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs;
using Google.Android.Material.BottomSheet;
using MvvmCross;
using MvvmCross.DroidX.Material;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Gifs;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxDialogFragmentPresentation(Cancelable = true, EnterAnimation = Resource.Animation.enter_from_bottom, ExitAnimation = Resource.Animation.exit_to_bottom)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.gifs.GifChooserFragment")]
    internal class GifChooserFragment : MvxBottomSheetDialogFragment<GifChooserViewModel>, IDialogInterfaceOnShowListener
    {
        /// <summary>
        /// Set in SetupTabs from the inflated layout's view_pager.
        /// </summary>
        private ViewPager _viewPager;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            
            // Inflated without a parent; the dialog window hosts the result.
            View view = this.BindingInflate(Resource.Layout.fragment_gif_chooser, null);
            
            // The window background is made transparent, so only the view's themed background
            // color shows.
            Dialog.Window.DecorView.SetBackgroundResource(global::Android.Resource.Color.Transparent);
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            return view;
        }

        public override void OnViewCreated(View view, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetupTabs();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Width and height are changed after base.OnResume, and assigning Attributes again
            // applies the new size to the window.
            WindowManagerLayoutParams wm = Dialog.Window.Attributes;
            wm.Width = WindowManagerLayoutParams.MatchParent;
            wm.Height = WindowManagerLayoutParams.MatchParent;
            Dialog.Window.Attributes = wm;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The base dialog is cast to BottomSheetDialog, and OnShow relies on that type as
            // well.
            Dialog dialog = (BottomSheetDialog)base.OnCreateDialog(savedInstanceState);
            dialog.SetOnShowListener(this);
            return dialog;
        }

        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            return new List<MvxViewPagerFragmentAdapter.FragmentInfo>
            {
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    // The tab's view model is created lazily by LoadViewModel through the
                    // view-model loader, with a new ChatGiphyViewModel.Navigation parameter and no
                    // saved state.
                    FragmentType = typeof(GifChooserTabFragment),
                    Title = string.Empty,
                    LoadViewModel = () =>
                    {
                        return AndroidService.Instance.ViewModelLoader.LoadViewModel<ChatGiphyViewModel.Navigation>(
                                       new MvxViewModelRequest(typeof(ChatGiphyViewModel), null, null),
                                       new ChatGiphyViewModel.Navigation(),
                                       null);
                    }
                }
            };
        }

        public void SetupTabs()
        {
            // Returns without changes if there is no view yet.
            if (View == null)
            {
                return;
            }
            
            List<MvxViewPagerFragmentAdapter.FragmentInfo> fragments = CreateTabs();
            _viewPager = View.FindViewById<ViewPager>(Resource.Id.view_pager);
            // Only entries with ShowBeVisible set reach the adapter; it uses the child fragment
            // manager, so the tab fragments belong to this dialog.
            MvxViewPagerFragmentAdapter adapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager, fragments.Where(f => f.ShowBeVisible).ToList());
            _viewPager.Adapter = adapter;
        }

        public void OnShow(IDialogInterface dialog)
        {
            // The sheet view is looked up by design_bottom_sheet in the dialog, and its behavior
            // is switched to expanded so it opens at full height instead of collapsed.
            BottomSheetBehavior bottomSheetBehavior = BottomSheetBehavior.From(((BottomSheetDialog)dialog).FindViewById(Resource.Id.design_bottom_sheet));
            bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
        }
    }
}
