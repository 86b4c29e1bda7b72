/*
 * Edits the signed-in user's profile: InitLayout themes the inflated form, wires phone, region and
 * scroll handlers, and fills a two-column choice grid through a static binding set. After the view
 * model is attached, ViewModel_PropertyChanged reacts to three properties: it rethemes the
 * languages container, moves the save action into the action bar when the inline save button is
 * scrolled out of sight, and opens a dialog for a phone confirmation code. Phone input is checked
 * on each keystroke against the selected region and pushed into the view model only when valid or
 * empty. A region picked from the bottom sheet comes back through the
 * indexSelectedFromRegionPicker setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Dialogs;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using Google.Android.Material.TextField;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.Edit;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile
{
	/// <summary>
	/// Hosted in RootViewModel's fragment container and added to the back stack, with separate
	/// enter, exit, pop-enter and pop-exit animations.
	/// </summary>
	[MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.fragment_container, true, Resource.Animation.enter_anim, Resource.Animation.exit_fade_user_profile, Resource.Animation.pop_enter_anim, Resource.Animation.exit_anim)]
	[Register("renlaro.eltaria.mobile.droid.views.fragments.newuserprofile.NewUserProfileEditFragment")]
	public class NewUserProfileEditFragment : FragmentBase<NewUserEditProfileViewModel>
	{
		private Button RegionCodeBtn;
		private EditText _phoneNumberEditText;
		public int _indexSelectedFromRegionPicker;
		private Button _saveButton;
		protected override int FragmentId { get { return Resource.Layout.user_profile_edit_fragment; } }
		protected override int SelectedMenuEntryId { get { return Resource.Id.action_settings; } }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			AppLogger.Instance.TrackView(this);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			
			InitLayout(view);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		/// <summary>
		/// Subscriptions made here are removed in OnDestroy. The picture handler is attached only
		/// if CurrentProfilePicture already exists when the view model is set.
		/// </summary>
		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
			
			if (ViewModel != null)
			{
				ViewModel.PropertyChanged += ViewModel_PropertyChanged;
				
				if (ViewModel.CurrentProfilePicture != null)
				{
					ViewModel.CurrentProfilePicture.PropertyChanged += CurrentProfilePicture_PropertyChanged;
				}
			}
		}

		private void CurrentProfilePicture_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ViewModel.CurrentProfilePicture.Image))
			{
				View?.Invalidate();
			}
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(NewUserEditProfileViewModel.SelectedUserContentLanguagesLabel))
			{
				SetContainerBackground(Resource.Id.languages_container);
			}

			// The View check matters because _saveButton is assigned only in InitLayout, after the
			// view has been created.
			if (e.PropertyName == nameof(NewUserEditProfileViewModel.SaveNeeded) && View != null)
			{
				// GetHitRect fills the rect, but GetLocalVisibleRect then overwrites it. Only its
				// return value is used, and that value is false when no part of the button is on
				// screen.
				if (ViewModel.SaveNeeded)
				{
					var scrollBounds = new Rect();
					_saveButton.GetHitRect(scrollBounds);

					if (!_saveButton.GetLocalVisibleRect(scrollBounds))
					{
						InitSaveButtonInActionBar(true);
					}
				}
				else
				{
					// When no save is needed, the action-bar save item is hidden whatever the
					// scroll position.
					InitSaveButtonInActionBar(false);
				}
			}

			if (e.PropertyName == nameof(NewUserEditProfileViewModel.IsDisplayPhoneNumberCodeInput))
			{
				if (ViewModel.IsDisplayPhoneNumberCodeInput)
				{
					// The EditText goes inside a FrameLayout so that its FrameLayout.LayoutParams
					// margins take effect inside the dialog's custom view.
					var edText = new EditText(Context);
					edText.FormatViewEdit();

					var frameLayout = new FrameLayout(Context);
					// The margins are dp values converted to pixels, for example 16 dp at
					// density 3 gives 48 px.
					var layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
					var density = Context.Resources.DisplayMetrics.Density;
					layoutParams.TopMargin = (int)(16 * density);
					layoutParams.LeftMargin = (int)(32 * density);
					layoutParams.RightMargin = (int)(32 * density);
					edText.LayoutParameters = layoutParams;
					frameLayout.AddView(edText);

					var builder = new AlertDialog.Builder(Context);
					builder.SetTitle(ViewModel.TxtNumberValidationProcessTitle);
					builder.SetIcon(Android.Resource.Drawable.IcDialogAlert);
					builder.SetMessage(ViewModel.TxtNumberValidationProcessMessage);
					builder.SetView(frameLayout);
					builder.SetPositiveButton(ViewModel.TxtNumberValidationProcessValidate, (sdr, args) =>
					{
						// An empty code sends nothing, and the dialog simply closes.
						if (!string.IsNullOrEmpty(edText.Text))
						{
							ViewModel.ConfirmPhoneNumberCommand.Execute(edText.Text);
						}
					});
					builder.Create().Show();
				}
			}
		}

		/// <summary>
		/// This only runs while a save is pending. The action-bar item is shown exactly when the
		/// inline button is fully scrolled off screen, and hidden again once any part of it
		/// returns.
		/// </summary>
		private void OnScrollChanged(object sender, NestedScrollView.ScrollChangeEventArgs e)
		{
			if (ViewModel.SaveNeeded)
			{
				var scrollBounds = new Rect();
				_saveButton.GetHitRect(scrollBounds);

				var visibleLocal = _saveButton.GetLocalVisibleRect(scrollBounds);

				InitSaveButtonInActionBar(visibleLocal == false);

			}
		}

		private void InitSaveButtonInActionBar(bool enable)
		{
			// The action bar is rebuilt with only the save-button flag set and applied through the
			// host, which this code assumes is a RootActivity.
			var eltariaActionBar = new EltariaActionBarBuilder()
				.ShowUserProfileSaveButton(enable)
				.Build();

			((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			if (ViewModel != null)
			{
				ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
				if (ViewModel.CurrentProfilePicture != null)
				{
					ViewModel.CurrentProfilePicture.PropertyChanged -= CurrentProfilePicture_PropertyChanged;
				}
			}
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Even after saving, the item is still passed on to the base implementation.
			if (item.ItemId == Resource.Id.menuItem_UserProfileSave)
			{
				ViewModel.SaveCommand.Execute();
			}

			return base.OnOptionsItemSelected(item);
		}

		protected override void SetSupportActionBarTitle()
		{
			((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.TitleView);
		}

		/// <summary>
		/// BackCommand is started without being awaited, and the method returns true whatever that
		/// command does.
		/// </summary>
		public override bool OnBackPressed()
		{
			ViewModel.BackCommand.ExecuteAsync();

			return true;
		}

		private void InitLayout(View view)
		{
			// Layout styling only; the order matters for one reason: _saveButton must be set by
			// InitSaveButton before any SaveNeeded or scroll event reaches the handlers above.
			view.FindViewById<View>(Resource.Id.viewTopRoundEdge).SetBackgroundColor(ThemeService.Instance.TopMenuBackgroundColor.ToAndroidColor());
			
			var btnEditPicprofile = view.FindViewById<ImageButton>(Resource.Id.btnEditPicprofile);
			
			btnEditPicprofile.FormatImageButton("#AA000000", "#FFFFFF");
			btnEditPicprofile.Background = ThemeHelper.GetCircleDrawable(Color.ParseColor("#AA000000"));
			
			view.FindViewById<TextInputLayout>(Resource.Id.tilFirstName).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilLastName).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilEmail).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilPassword).FormatTextInputAndLayout();

			view.FindViewById<TextView>(Resource.Id.tvForgotPassword).FormatViewLink();

			_phoneNumberEditText = view.FindViewById<EditText>(Resource.Id.etPhoneNumber);
			
			RegionCodeBtn = view.FindViewById<Button>(Resource.Id.btnRegionCode);
			// The circle drawable is tinted and set as the background. Disposing it afterwards
			// releases only the managed wrapper, while the button keeps its reference to the
			// native drawable.
			var circle = Context.GetDrawable(Resource.Drawable.circle);
			circle.SetTint(ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
			RegionCodeBtn.Background = circle;
			RegionCodeBtn.SetTextColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
			circle.Dispose();
			circle = null;
			RegionCodeBtn.Click += RegionCodeBtn_Click;
			_phoneNumberEditText.TextChanged += PhoneNumberTextChanged;
			
			view.FindViewById<TextInputLayout>(Resource.Id.tilAboryou).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilBirthday).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilGenderMale).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilGenderFemale).FormatTextInputAndLayout();
			view.FindViewById<TextInputLayout>(Resource.Id.tilGenderDecline).FormatTextInputAndLayout();
			
			SetContainerBackground(Resource.Id.invisibleness_container);
			view.FindViewById<TextView>(Resource.Id.txtInvisiblenessLabels).SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
			
			// This uses the fragment's View property rather than the view parameter. That property
			// is already set when OnViewCreated runs.
			var userContent = View.FindViewById<MvxRecyclerView>(Resource.Id.rcvInvisiblenessChoices);
			userContent.Adapter =
				new StaticBindableRecyclerAdapter(BindingContext as IMvxAndroidBindingContext,
					GetGroupsStaticBindingSet());
			// The choice cells are laid out two per row.
			userContent.SetLayoutManager(new GridLayoutManager(Context, 2));
			
			view.FindViewById<TextInputLayout>(Resource.Id.tilInvitationCode).FormatTextInputAndLayout();
			
			InitSaveButton(view);
			InitLanguagesContainer(view);
			InitCountryContainer();

			// The scroll listener drives the action-bar save item for the whole lifetime of the
			// view.
			view.FindViewById<NestedScrollView>(Resource.Id.scrollView).ScrollChange += OnScrollChanged;
		}

		private void InitCountryContainer()
		{
			// This returns silently if the view does not exist yet, so it must be called after
			// OnCreateView.
			if (this.View == null)
			{
				return;
			}

			SetContainerBackground(Resource.Id.country_container);
			this.View.FindViewById<TextView>(Resource.Id.txtCountryLabel).SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
			this.View.FindViewById<EditText>(Resource.Id.country_editText).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			this.View.FindViewById<EditText>(Resource.Id.country_editText).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
		}

		private void InitLanguagesContainer(View view)
		{
			SetContainerBackground(Resource.Id.related_languages_container);
			view.FindViewById<TextView>(Resource.Id.txtRelatedLanguagesLabel).SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
			view.FindViewById<EditText>(Resource.Id.etRelatedLanguages).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			view.FindViewById<EditText>(Resource.Id.etRelatedLanguages).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
			view.FindViewById<TextView>(Resource.Id.txtRelatedLanguagesAddButton).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
			view.FindViewById<TextView>(Resource.Id.txtRelatedLanguagesAddButton).SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
			
			SetContainerBackground(Resource.Id.languages_container);
			view.FindViewById<TextView>(Resource.Id.txtLanguagesLabels).SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());
			view.FindViewById<TextView>(Resource.Id.txtLanguagesAddButton).FormatViewLink();
		}

		private void InitSaveButton(View view)
		{
			_saveButton = view.FindViewById<Button>(Resource.Id.btnSave);
			_saveButton.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
			_saveButton.SetBackgroundResource(Resource.Drawable.save_bg);
			// This cast requires save_bg to inflate to a GradientDrawable; any other drawable type
			// throws here.
			var gradientDrawable = (GradientDrawable)_saveButton.Background;
			gradientDrawable.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
			gradientDrawable.Dispose();
			// The button's initial visibility follows SaveNeeded only at setup time; later changes
			// are handled by the property-changed handler.
			_saveButton.Visibility = ViewModel.SaveNeeded ? ViewStates.Visible : ViewStates.Gone;
		}

		/// <summary>
		/// This accepts only ids of RelativeLayout containers and does nothing before the view
		/// exists. It also runs again from the property handler whenever the languages label
		/// changes.
		/// </summary>
		private void SetContainerBackground(int layoutId)
		{
			if (View == null)
			{
				return;
			}

			var circle = Context.GetDrawable(Resource.Drawable.circle);
			circle.SetTint(ThemeService.Instance.ViewLightGrayColor.ToAndroidColor());
			View.FindViewById<RelativeLayout>(layoutId).Background = circle;
			circle.Dispose();
			circle = null;
		}

		/// <summary>
		/// There is a single entry keyed by the cell_group_item layout. Each cell gets a 15-size
		/// normal label and an image tinted with the theme button colour.
		/// </summary>
		private IDictionary<int, StaticBindingSet> GetGroupsStaticBindingSet()
		{
			var dictionary = new Dictionary<int, StaticBindingSet>();

			var bindingSet = new StaticBindingSet();
			bindingSet.Bind<TextView>(Resource.Id.txtLabel)
				.Do(textView => textView.FormatViewText(TypefaceStyle.Normal, 15));
			bindingSet.Bind<ImageView>(Resource.Id.imgBackgroundChoise)
				.Do(img => img.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor()));

			dictionary.Add(Resource.Layout.cell_group_item, bindingSet);

			return dictionary;
		}

		private void PhoneNumberTextChanged(object sender, TextChangedEventArgs e)
		{
			UpdatePhoneNumber();
		}

		/// <summary>
		/// The typed number is validated with the region's digit prefix placed in front of it,
		/// under the selected region code. A valid number restores the normal colour and is copied
		/// to the view model only if it differs, with the cursor moved to the end. Invalid text
		/// turns red and blocks saving, but the view model keeps its previous number. An empty
		/// field clears the number and is allowed to be saved.
		/// </summary>
		private void UpdatePhoneNumber()
		{
			if (ViewModel.IsValidPhoneNumber(ViewModel.PhoneNumberRegionDigitPrefix + _phoneNumberEditText.Text, ViewModel.PhoneNumberRegionCode))
			{
				_phoneNumberEditText.SetTextColor(ThemeService.Instance.EditForegroundColor.ToAndroidColor());

				if (ViewModel.PhoneNumber != _phoneNumberEditText.Text)
				{
					ViewModel.PhoneNumber = _phoneNumberEditText.Text;
					_phoneNumberEditText.SetSelection(_phoneNumberEditText.Text.Length);
				}

				ViewModel.CanSavePhoneNumber = true;
			}
			else
			{
				_phoneNumberEditText.SetTextColor(Color.Red);
				ViewModel.CanSavePhoneNumber = false;

				if (string.IsNullOrEmpty(_phoneNumberEditText.Text))
				{
					ViewModel.PhoneNumber = string.Empty;
					ViewModel.CanSavePhoneNumber = true;
				}
			}
		}

		private void RegionCodeBtn_Click(object sender, EventArgs e)
		{
			// The match is on the first tuple item, the region code. When nothing matches,
			// FirstOrDefault yields the default, and IndexOf returns -1 unless the list contains
			// that default.
			var selectedCountry = ViewModel.PhoneNumberSupportedRegions.FirstOrDefault(r => r.Item1 == ViewModel.PhoneNumberRegionCode);
			var indexSelected = ViewModel.PhoneNumberSupportedRegions.IndexOf(selectedCountry);

            // The fragment is passed to the dialog along with the current index so that the
            // existing region can be shown as selected.
            var bottomSheetListDialog = new BottomSheetListDialog(ViewModel.PhoneNumberSupportedRegions, this, indexSelected);
			bottomSheetListDialog.Show(FragmentManager, bottomSheetListDialog.Tag);
		}
		
		public int indexSelectedFromRegionPicker
		{
			get
			{
				return _indexSelectedFromRegionPicker;
			}
			set
			{
				_indexSelectedFromRegionPicker = value;
				// Negative indexes are stored but otherwise ignored. Non-negative indexes must be
				// inside PhoneNumberSupportedRegions, or the indexer throws.
				if (indexSelectedFromRegionPicker >= 0)
				{
					var country = ViewModel.PhoneNumberSupportedRegions[indexSelectedFromRegionPicker].Item1;
					if (country != null)
					{
						// The region code is updated before UpdatePhoneNumber runs, so the text
						// already typed is checked again against the new region. For example, a
						// number that was valid in the old region can turn red in the new one.
						ViewModel.PhoneNumberRegionCode = country;
						UpdatePhoneNumber();
						// The new code is written both to the app-wide current profile and to the
						// view model's copy of it.
						EltariaApp.Instance.CurrentUserProfile.PhoneCode = ViewModel.CurrentUserProfile.PhoneCode = country;
					}
				}
			}
		}
	}
}
