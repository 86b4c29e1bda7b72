/*
 * Offers a list of content languages and closes with the one the user taps. The caller passes the
 * candidates in Navigation, PrepareImpl stores it, and Initialize copies the list into an
 * observable collection for binding. SelectLanguageCommand closes through NavigationService with a
 * one-item result. If the view is destroyed while finishing and the close task is still pending,
 * DoViewDestroy cancels it instead.
 */
using System.Collections.ObjectModel;
using MvvmCross.Commands;
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.User
{
	public class SelectLanguagesViewModel : BaseViewModel<SelectLanguagesViewModel.Navigation, SelectLanguagesResult>
	{
		public class Navigation
		{
			public Navigation(IEnumerable<OrderedLanguageSdo> availableContentLanguages)
			{
				AvailableContentLanguages = availableContentLanguages;
			}

            private Navigation()
            {
            }

            public IEnumerable<OrderedLanguageSdo> AvailableContentLanguages { get; set; }
		}

        private ObservableCollection<OrderedLanguageSdo> _availableContentLanguages;

        public override Task Initialize() => InitializeLogic();

        public override void ViewDestroy(bool viewFinishing = true)
        {
            DoViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }

        /// <summary>
        /// Each read builds a new command wrapping DoSelectLanguage.
        /// </summary>
        public IMvxAsyncCommand<OrderedLanguageSdo> SelectLanguageCommand => new MvxAsyncCommand<OrderedLanguageSdo>(DoSelectLanguage);

        #region Properties
        public ObservableCollection<OrderedLanguageSdo> AvailableContentLanguages
        {
            get => _availableContentLanguages;
            set => SetProperty(ref _availableContentLanguages, value);
        }

        public Navigation Nav { get; set; }
        #endregion

        #region Init methods
        protected override void PrepareImpl(Navigation parameter) => Nav = parameter;

        private Task InitializeLogic()
        {
            // When Nav or its list is null, AvailableContentLanguages stays null.
            if (Nav is not null && Nav.AvailableContentLanguages is not null)
            {
                AvailableContentLanguages = new ObservableCollection<OrderedLanguageSdo>(Nav.AvailableContentLanguages);
            }
            return Task.CompletedTask;
        }

        private void DoViewDestroy(bool viewFinishing = true)
        {
            // A close task that has already finished is left alone; only a pending one is
            // canceled.
            if (viewFinishing && CloseCompletionSource is not null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }
        }

        /// <summary>
        /// The result always holds exactly one language, which the preferred-languages screen reads
        /// with First().
        /// </summary>
        private Task DoSelectLanguage(OrderedLanguageSdo language) => NavigationService.Instance.Close(this, new SelectLanguagesResult { Languages = new List<OrderedLanguageSdo> { language } });
		#endregion
	}
}
