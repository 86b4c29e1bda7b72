/*
 * Bindable description of a single GIF: its URL, pixel height and width, provider and name. Each
 * setter goes through SetProperty, so a bound view updates when a field is assigned. Height and
 * Width stay zero until set.
 */
using MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Models
{
    public class GifItemViewModel : MvxNotifyPropertyChanged
    {
        private string _gifUrl;
        public string GifUrl { get => _gifUrl; set => SetProperty(ref _gifUrl, value); }

        private int _height;
        public int Height { get => _height; set => SetProperty(ref _height, value); }

        private int _width;
        public int Width { get => _width; set => SetProperty(ref _width, value); }

        private string _provider;
        public string Provider { get => _provider; set => SetProperty(ref _provider, value); }

        private string _name;
        public string Name { get => _name; set => SetProperty(ref _name, value); }
    }
}
