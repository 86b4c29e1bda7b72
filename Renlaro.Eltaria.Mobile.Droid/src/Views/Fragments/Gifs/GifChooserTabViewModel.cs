/*
 * Holds the GIF list given through navigation. Prepare stores the navigation object and Initialize
 * copies its items into an observable collection. If the list is null or empty, Gifs stays unset.
 */
using MvvmCross.ViewModels;
using Eltaria.DataObject.Gif;
using Eltaria.Mobile.Core.ViewModels.Base;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs
{
    public class GifChooserTabViewModel : BaseViewModel<GifChooserTabViewModel.Navigation>
    {
        MvxObservableCollection<GifItemSdo> _gifs;

        public Navigation Nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            if (Nav.Gifs != null && Nav.Gifs.Safe().Any())
            {
                // A new collection is built from the list, and SetProperty then raises a change
                // notification for bound views.
                Gifs = new MvxObservableCollection<GifItemSdo>(Nav.Gifs);
            }

            return Task.CompletedTask;
        }

        public MvxObservableCollection<GifItemSdo> Gifs
        {
            get => _gifs;
            set => SetProperty(ref _gifs, value);
        }

        public class Navigation
        {
            public Navigation(IList<GifItemSdo> gifs)
            {
                Gifs = gifs;
            }

            public IList<GifItemSdo> Gifs { get; set; }
        }
    }
}
