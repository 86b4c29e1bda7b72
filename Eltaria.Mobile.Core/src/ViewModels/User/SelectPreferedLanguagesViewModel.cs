/*
 * Edits the user's ordered list of preferred content languages: adding one through the
 * SelectLanguagesViewModel picker, reordering by moving items, and removing several in a selection
 * mode. Initialize wraps the user languages from Navigation in OrderedLanguageViewModel items, and
 * every edit sets HasChanged. On a finishing destroy that flag decides whether the pending close
 * task gets the new list or is canceled. On Android, toast messages are subscribed in the
 * constructor and unsubscribed on destroy.
 */
using System.Collections.ObjectModel;
using Diacritics.Extensions;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using static Eltaria.Mobile.Core.Services.Notifications.MvxMsgToast;
using Eltaria.Mobile.Common.Models.ToastMessaging;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class SelectPreferedLanguagesViewModel : BaseViewModel<SelectPreferedLanguagesViewModel.Navigation, SelectPreferedLanguagesResult>
	{
		public class Navigation
		{
			public Navigation(IEnumerable<OrderedLanguageSdo> userContentLanguages, IEnumerable<OrderedLanguageSdo> availableContentLanguages)
			{
				UserContentLanguages = userContentLanguages;
				AvailableContentLanguages = availableContentLanguages;
			}

            private Navigation()
            {
            }


            public IEnumerable<OrderedLanguageSdo> UserContentLanguages { get; set; }
			public IEnumerable<OrderedLanguageSdo> AvailableContentLanguages { get; set; }
		}

		#region Fields
		/// <summary>
		/// Set by each add, move or removal and never cleared in this class.
		/// </summary>
		private bool _hasChanged;
		private ObservableCollection<OrderedLanguageSdo> _availableContentLanguages;
		private ObservableCollection<OrderedLanguageViewModel> _userContentLanguages;
		private bool _isSelecting;
		#endregion

		public override Task Initialize() => InitializeLogic();

		public override void ViewDestroy(bool viewFinishing = true)
		{
			DoViewDestroy(viewFinishing);
			base.ViewDestroy(viewFinishing);
		}


		#region Properties
		public IMvxAsyncCommand ShowSelectLanguagesCommand => new MvxAsyncCommand(DoShowSelectLanguages);
		public IMvxAsyncCommand RemoveLanguagesCommand => new MvxAsyncCommand(DoRemoveLanguages);
		public IMvxAsyncCommand<OrderedLanguageViewModel> SelectItemCommand => new MvxAsyncCommand<OrderedLanguageViewModel>(DoSelectItem);
		/// <summary>
		/// Computed on read, so it is raised by hand wherever the list is replaced or its count
		/// changes.
		/// </summary>
		public bool ShouldShowAddLanguageLabel => !UserContentLanguages.Safe().Any();

		public bool HasChanged
		{
			get => _hasChanged;
			set => SetProperty(ref _hasChanged, value);
		}

		public ObservableCollection<OrderedLanguageSdo> AvailableContentLanguages
		{
			get => _availableContentLanguages;
			set => SetProperty(ref _availableContentLanguages, value);
		}

		public ObservableCollection<OrderedLanguageViewModel> UserContentLanguages
		{
			get => _userContentLanguages;
			set
			{
				SetProperty(ref _userContentLanguages, value);
				RaisePropertyChanged(() => ShouldShowAddLanguageLabel);
			}
		}

		public Navigation Nav { get; set; }

		public bool IsSelecting
		{
			get => _isSelecting;
			// Pushes the value to every current item and raises the change even when the value is
			// the same.
			set
			{
				_isSelecting = value;
				foreach (OrderedLanguageViewModel l in UserContentLanguages.Safe())
				{
					l.IsSelecting = value;
				}
				RaisePropertyChanged(() => IsSelecting);
			}
		}

        #endregion
        public SelectPreferedLanguagesViewModel()
		{
			if (EltariaApp.Instance.CurrentDevice.IsDroid)
			{
				EltariaMvxMessenger.Instance.Subscribe<MvxMsgToast>(ref ToastMessageSubscription, ToastReceived);
			}
		}

		#region Init methods
		protected override void PrepareImpl(Navigation parameter) => Nav = parameter;

		private Task InitializeLogic()
		{
			try
			{
				// Exceptions are logged and swallowed, leaving any property not yet assigned
				// unchanged.
				AvailableContentLanguages = new ObservableCollection<OrderedLanguageSdo>(Nav?.AvailableContentLanguages.Safe());
				UserContentLanguages = new ObservableCollection<OrderedLanguageViewModel>(Nav?.UserContentLanguages.Safe().ToViewModels(this).Safe());
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e);
			}
			return Task.CompletedTask;
		}

		private void DoViewDestroy(bool viewFinishing = true)
		{
			if (EltariaApp.Instance.CurrentDevice.IsDroid)
			{
				EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgToast>(ref ToastMessageSubscription);
			}
			// With changes the caller gets the languages in their current on-screen order; without
			// changes the task is canceled rather than returning the unchanged list.
			if (viewFinishing && CloseCompletionSource is not null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
			{
				if (HasChanged)
				{
					CloseCompletionSource?.SetResult(new SelectPreferedLanguagesResult
					{
						HasChanged = true,
						Languages = UserContentLanguages.Select(l => l.Language).ToList()
					});
				}
				else
				{
					CloseCompletionSource?.TrySetCanceled();
				}
			}
		}

		/// <summary>
		/// Moves rather than swaps: [fr, en, de] with (0, 2) becomes [en, de, fr]. Out-of-range
		/// positions throw.
		/// </summary>
		public void SwapItems(int fromPosition, int toPosition)
        {
			UserContentLanguages.Move(fromPosition, toPosition);
			HasChanged = true;
        }

		public void TriggerSelectedChanged() 
        {
			var selected = UserContentLanguages.Safe().Any(i => i.IsSelected);
			if (!selected)
			{
				IsSelecting = false;
			}
		}
		#endregion

		#region Commands execution
		private async Task DoShowSelectLanguages()
		{
			IsSelecting = false;
			foreach (OrderedLanguageViewModel userLanguage in UserContentLanguages.Safe())
			{
				userLanguage.IsSelected = false;
			}
			try
			{
				var userLanguages = UserContentLanguages.Where(l => l.Language != null).ToList();
				// Available languages whose CultureName matches a user language are hidden from
				// the picker: available [en, fr, de] with user [fr] gives [en, de]. toDelete holds
				// the same instances as AvailableContentLanguages, so Except removes them; it also
				// drops duplicates.
				var toDelete = AvailableContentLanguages.Where(l => userLanguages.Any(ul => ul.Language.Language.CultureName == l.Language.CultureName)).ToList();

				var result = await NavigationService.Instance.Navigate<SelectLanguagesViewModel, SelectLanguagesViewModel.Navigation,
					SelectLanguagesResult>(new SelectLanguagesViewModel.Navigation(AvailableContentLanguages.Except(toDelete)));
				// Only the result's first language is appended; a failed navigation or an empty
				// result list ends in the catch and is only logged.
				if (result != null)
				{
					UserContentLanguages.Add(new OrderedLanguageViewModel(this, result.Languages.First()));
					await RaisePropertyChanged(() => ShouldShowAddLanguageLabel);
					HasChanged = true;
				}
			}
			catch (Exception e)
			{
				AppLogger.Instance.TrackException(e);
			}
		}

		private async Task DoRemoveLanguages()
		{
			var selectedProducts = UserContentLanguages.Safe().Where(i => i.IsSelected).ToList();
			// Counts are integers, so this holds exactly when every item is selected, 0 of 0
			// included: with 3 items, 3 selected gives 0 and shows the toast, 2 selected gives 1
			// and removes them.
			if (Math.Abs(selectedProducts.Count - UserContentLanguages.Safe().Count) < 1)
			{
				ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, Eltaria.Mobile.EmbeddedResources.User.TxtOneLanguageRequiredLabel, ToastLength.Long);
			}
			else
			{
				// Supprimer les items des collections
				foreach (OrderedLanguageViewModel productViewModel in selectedProducts)
				{
					UserContentLanguages.Remove(productViewModel);
					// With nothing selected the loop never runs, so HasChanged stays as it was,
					// yet the notifications below are still raised.
					HasChanged = true;
				}
				await RaisePropertyChanged(() => UserContentLanguages);
				await RaisePropertyChanged(() => ShouldShowAddLanguageLabel);
				var selected = UserContentLanguages.Safe().Any(i => i.IsSelected);
				if (!selected)
				{
					IsSelecting = false;
				}
			}
		}

		private Task DoSelectItem(OrderedLanguageViewModel imageViewModel)
		{
			if (IsSelecting)
			{
				// Toggles only in selection mode, so taps outside it do nothing here; clearing the
				// last selection leaves the mode.
				imageViewModel.IsSelected = !imageViewModel.IsSelected;
				var selected = UserContentLanguages.Safe().Any(i => i.IsSelected);
				if (!selected)
				{
					IsSelecting = false;
				}
			}

			return Task.CompletedTask;
		}
        #endregion
    }
}
