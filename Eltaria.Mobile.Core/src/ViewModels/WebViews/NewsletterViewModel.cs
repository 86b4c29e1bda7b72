/*
 * Holds the URL for a newsletter web view. MvvmCross calls PrepareImpl before Initialize, so Nav
 * is set by the time Initialize copies Nav.Url into the bindable Url property.
 */
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.WebViews
{
    public class NewsletterViewModel : BaseViewModel<NewsletterViewModel.Navigation>
    {
        public Navigation Nav { get; set; }
        
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            // Fails if Nav is null, which happens if Initialize runs without PrepareImpl having
            // been given a parameter.
            Url = Nav.Url;

            return Task.CompletedTask;
        }

        #region Fields

        private string _url;

        #endregion

        #region Properties

        public string Url
        {
            get => _url;
            // Raises a change on every assignment, with no equality check.
            set
            {
                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        #endregion

        #region Constructors

        public NewsletterViewModel()
        {
        }

        #endregion

        #region Sub Classes

        public class Navigation
        {
            private Navigation()
            {
            }

            /// <summary>
            /// The only public way to build the argument, so callers must supply the URL up front.
            /// </summary>
            public Navigation(string url)
            {
                Url = url;
            }

            #region Properties

            public string Url { get; set; }

            #endregion
        }

        #endregion
    }
}
