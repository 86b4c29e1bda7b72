/*
 * Edits the account section of the user profile as a pager page of the root activity, reading and
 * writing all state through ViewModel.Parent, which the profile pages share. OnViewModelSet
 * subscribes to the parent's property changes so the toolbar save button follows SaveNeeded, and
 * OnDestroy removes that subscription. OnViewCreated styles every label and field, attaches a
 * styled adapter for the social-network rows, and wires the region-code button and the phone
 * field. Each edit of the phone text is revalidated against the chosen region, and picking a
 * region updates the region code in the parent and in both profile objects. The save menu item
 * runs the parent's SaveCommand only when a save is pending and nothing is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Presentation;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.UserProfile;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Models.Api;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.UserProfile
{
    [MvxFragmentPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), 2131231435, true, popBackStackImmediateFlag: MvxPopBackStack.Inclusive)]
    public class UserProfileMyAccountFragment : MvxFragment<UserProfileMyAccountViewModel>, IViewPagerFragment, IBackPressedAwareFragment
    {
        /// <summary>
        /// Button that opens the region picker; it is themed and given its click handler in
        /// OnViewCreated.
        /// </summary>
        Button RegionCodeBtn;

        /// <summary>
        /// Kept after OnViewCreated so UpdatePhoneNumber can read it, recolour it and move its
        /// caret.
        /// </summary>
        private EditText _phoneNumberEditText;

        public override void OnViewModelSet()
        {
            // OnDestroy removes this same handler, so the parent view model stops calling into
            // this fragment once it is destroyed.
            base.ViewModel.Parent.PropertyChanged += ParentViewModelPropertyChanged;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            base.ViewModel.Parent.PropertyChanged -= ParentViewModelPropertyChanged;
            base.OnDestroy();
        }

        private void ParentViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SaveNeeded is handled: the menu is rebuilt so the save button is shown or
            // hidden to match it. The cast assumes a RootActivity host.
            if (e.PropertyName == nameof(ViewModel.Parent.SaveNeeded))
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowUserProfileSaveButton(base.ViewModel.Parent.SaveNeeded)
                    .Build();

                ((RootActivity)this.Activity).FormatEltariaMenu(actionBar);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);
            return this.BindingInflate(Resource.Layout.UserProfileMyAccount, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without a view there is nothing to look up or style, so the method stops here.
            if (view == null)
            {
                return;
            }

            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.textView67), 17);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView59), TypefaceStyle.Bold, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView58), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.ownerName));
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.password));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView51), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView53), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewCheckBox(view.FindViewById<AppCompatCheckBox>(Resource.Id.displayAsStealth));
            ThemeHelper.FormatViewCheckBox(view.FindViewById<AppCompatCheckBox>(Resource.Id.allowMessagesFromStrangers));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView48), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.email));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView49), TypefaceStyle.Normal, 15);
            

            // The phone field is looked up once and stored, unlike the other fields, because the
            // text-change handler needs it later.
            _phoneNumberEditText = view.FindViewById<EditText>(Resource.Id.publicPhoneNumber);
            ThemeHelper.FormatViewEdit(_phoneNumberEditText);

            ThemeHelper.FormatViewTitle(view.FindViewById<TextView>(Resource.Id.textView6), 17);
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView4), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.referralCode));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView5), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.contactName));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView3), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.contactEmail));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.contactPhoneNumberCode), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.contactPhoneNumber));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(Resource.Id.textView2), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewEdit(view.FindViewById<EditText>(Resource.Id.contactAltPhoneNumber));
            ThemeHelper.FormatViewText(view.FindViewById<TextView>(2131234094), TypefaceStyle.Normal, 15);

            // The social-network rows use a static-binding adapter that shares the fragment's
            // binding context; their styling comes from GetGroupsStaticBindingSet.
            var viewPagerGroups = base.View.FindViewById<MvxRecyclerView>(Resource.Id.contactSocialNetworkStaticRecyclerView);
            var viewPagerAdapter = new StaticBindableRecyclerAdapter(base.BindingContext as IMvxAndroidBindingContext, GetGroupsStaticBindingSet());
            viewPagerGroups.Adapter = viewPagerAdapter;
            RegionCodeBtn = view.FindViewById<Button>(Resource.Id.regionCodeBtn);
            RegionCodeBtn.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            RegionCodeBtn.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
            // Handlers are attached here because the button and field only exist once the layout
            // has been inflated.
            RegionCodeBtn.Click += RegionCodeBtn_Click;

            // Every text change goes through UpdatePhoneNumber, so validity colour and
            // CanSavePhoneNumber follow each keystroke.
            _phoneNumberEditText.TextChanged += PhoneNumberTextChanged;
        }

        public override void OnStart()
        {
            base.OnStart();

            // A page that is started but not selected leaves the toolbar alone, so only the page
            // being shown sets the activity's current fragment and its save button.
            if (this.Activity == null || IsSelected == false) 
                return;

            var actionBar = new EltariaActionBarBuilder()
                .ShowUserProfileSaveButton(base.ViewModel.Parent.SaveNeeded)
                .Build();

            ((RootActivity)this.Activity).CurrentFragment = this;
            ((RootActivity)this.Activity).FormatEltariaMenu(actionBar);
        }

        /// <summary>
        /// Set by OnSelected and OnDeselected. OnStart reads it to decide whether this page takes
        /// over the toolbar.
        /// </summary>
        public bool IsSelected { get; set; }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Saving needs all four conditions: the save item was tapped, changes are pending, no
            // upload is running and the parent is not busy. Otherwise the tap is swallowed, since
            // the method returns true for every item.
            if (item.ItemId == Resource.Id.action_save &&
                base.ViewModel.Parent.SaveNeeded &&
                !base.ViewModel.Parent.IsUploadInProgress &&
                !base.ViewModel.Parent.IsBusy)
            {
                ICommand command = base.ViewModel.Parent.SaveCommand;
                command.Execute(null);
            }

            return true;
        }

        /// <summary>
        /// Rows inflated from StaticComboRecyclerViewRow get normal 15-size text and a settings
        /// icon tinted with the theme's button colour.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetGroupsStaticBindingSet()
        {
            var set = new Dictionary<int, StaticBindingSet>();
            var rowStaticBindSet = new StaticBindingSet();

            rowStaticBindSet.Bind<TextView>(2131233228).Do(textView =>
            {
                ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15);
            });

            rowStaticBindSet.Bind<ImageView>(Resource.Id.settingsIcon).Do(img =>
            {
               img.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            });

            set.Add(Resource.Layout.StaticComboRecyclerViewRow, rowStaticBindSet);

            return set;
        }

        /// <summary>
        /// Marks the page selected and, if it is attached, makes it the activity's current fragment
        /// with a save button that mirrors SaveNeeded. This matches what OnStart does for a page
        /// that is already selected.
        /// </summary>
        public void OnSelected()
        {
            this.IsSelected = true;

            if (this.Activity != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowUserProfileSaveButton(base.ViewModel.Parent.SaveNeeded)
                    .Build();

                ((RootActivity)this.Activity).CurrentFragment = this;
                ((RootActivity)this.Activity).FormatEltariaMenu(actionBar);
            }
        }

        public void OnDeselected()
        {
            this.IsSelected = false;
        }

        /// <summary>
        /// Returns false for every press; this page adds no back handling of its own.
        /// </summary>
        public bool OnBackPressed()
        {
            return false;
        }

        void PhoneNumberTextChanged(object sender, TextChangedEventArgs e)
        {
            UpdatePhoneNumber();
        }

        /// <summary>
        /// The region's digit prefix is prepended before validation. For example, prefix 34 and
        /// text 612345678 are checked as 34612345678 against PhoneNumberRegionCode.
        /// </summary>
        void UpdatePhoneNumber()
        {
            if (base.ViewModel.Parent.IsValidPhoneNumber(base.ViewModel.Parent.PhoneNumberRegionDigitPrefix + _phoneNumberEditText.Text, base.ViewModel.Parent.PhoneNumberRegionCode))
            {
                _phoneNumberEditText.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());

                // The text is copied to the parent only when it differs, and the caret is then
                // moved to the end so the cursor stays after the last typed digit.
                if (base.ViewModel.Parent.PhoneNumber != _phoneNumberEditText.Text)
                {
                    base.ViewModel.Parent.PhoneNumber = _phoneNumberEditText.Text;
                    _phoneNumberEditText.SetSelection(_phoneNumberEditText.Text.Length);
                }

                base.ViewModel.Parent.CanSavePhoneNumber = true;
            }
            else
            {
                // An invalid number turns red and blocks saving of the phone number.
                _phoneNumberEditText.SetTextColor(Android.Graphics.Color.Red);
                base.ViewModel.Parent.CanSavePhoneNumber = false;

                // An empty field is the one invalid case allowed to save: it clears the stored
                // number instead of keeping the previous one.
                if (String.IsNullOrEmpty(_phoneNumberEditText.Text))
                {
                    base.ViewModel.Parent.PhoneNumber = string.Empty;
                    base.ViewModel.Parent.CanSavePhoneNumber = true;
                }
            }
        }

        /// <summary>
        /// Backing field for indexSelectedFromRegionPicker. Assigning the field directly skips the
        /// region update the property setter performs.
        /// </summary>
        public int _indexSelectedFromRegionPicker = 0;

        void RegionCodeBtn_Click(object sender, System.EventArgs e)
        {
            // Finds the entry whose Item1 equals the current region code so the picker opens on
            // it. If none matches, the default value is searched for instead, which gives -1 when
            // the list holds no such entry.
            var selectedPhoneRegion = base.ViewModel.Parent.PhoneNumberSupportedRegions.FirstOrDefault(r => r.Item1 == base.ViewModel.Parent.PhoneNumberRegionCode);
            var selectedIndex = base.ViewModel.Parent.PhoneNumberSupportedRegions.IndexOf(selectedPhoneRegion);
            // The dialog receives the region list, this fragment and the starting index.
            var dialog = new BottomSheetListDialog(base.ViewModel.Parent.PhoneNumberSupportedRegions, this, selectedIndex);
            dialog.Show(base.FragmentManager, dialog.Tag);
        }

        /// <summary>
        /// Setting a non-negative index switches the phone region; for example, index 3 takes Item1
        /// of entry 3, and a null code is ignored.
        /// </summary>
        public int indexSelectedFromRegionPicker
        {
            get { return _indexSelectedFromRegionPicker; }
            set
            {
                _indexSelectedFromRegionPicker = value;
                if (indexSelectedFromRegionPicker >= 0)
                {
                    var newPhoneNumberRegionCode = base.ViewModel.Parent.PhoneNumberSupportedRegions[indexSelectedFromRegionPicker].Item1;
                    if (newPhoneNumberRegionCode != null)
                    {
                        // The region is stored before UpdatePhoneNumber so the current text is
                        // revalidated under the new region.
                        base.ViewModel.Parent.PhoneNumberRegionCode = newPhoneNumberRegionCode;
                        UpdatePhoneNumber();
                        // The new code is then written to both the app-wide current profile and
                        // the parent's profile.
                        global::Eltaria.Mobile.Common.EltariaApp.Instance.CurrentUserProfile.PhoneCode = base.ViewModel.Parent.CurrentUserProfile.PhoneCode = newPhoneNumberRegionCode;
                    }
                }
            }
        }
        
    }
}
