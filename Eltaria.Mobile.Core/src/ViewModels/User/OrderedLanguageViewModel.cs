/*
 * Wraps one OrderedLanguageSdo as a selectable row with change notification. It tells its optional
 * parent SelectPreferedLanguagesViewModel about every selection change. The one-argument
 * constructor leaves Parent null, and then that notification is skipped.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.ModelForClientEndpoint.Filters.Filters;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class OrderedLanguageViewModel : MvxNotifyPropertyChanged, ISelectableViewModel
	{
		#region Fields

		private SelectPreferedLanguagesViewModel _parent;
		private bool _isSelected;
		private bool _isSelecting;
		private OrderedLanguageSdo _language;

		#endregion

		#region Constructors

		public OrderedLanguageViewModel(SelectPreferedLanguagesViewModel parent, OrderedLanguageSdo language)
		{
			Language = language;
			Parent = parent;
		}

		public OrderedLanguageViewModel(OrderedLanguageSdo language)
		{
			Language = language;
		}

		#endregion

		#region Properties

		public SelectPreferedLanguagesViewModel Parent
		{
			get => _parent;
			set => SetProperty(ref _parent, value);
		}


		/// <summary>
		/// The setter does not compare old and new values. Every assignment calls the parent's
		/// TriggerSelectedChanged before raising IsSelected, even when the value stays the same.
		/// </summary>
		public bool IsSelected
		{
			get => _isSelected;
			set
			{
				_isSelected = value;
				Parent?.TriggerSelectedChanged();
				RaisePropertyChanged(() => IsSelected);
			}
		}

		/// <summary>
		/// A separate flag from IsSelected, with ordinary change notification only when the value
		/// differs.
		/// </summary>
		public bool IsSelecting
		{
			get => _isSelecting;
			set => SetProperty(ref _isSelecting, value);
		}

		public OrderedLanguageSdo Language
		{
			get => _language;
			set => SetProperty(ref _language, value);
		}

		#endregion
	}
}
