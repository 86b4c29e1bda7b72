/*
 * Carries the gif the user selected, set from the primary constructor.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Gif;

namespace Eltaria.Mobile.Core.Messenging.Gifs;

public class GifSelectedMessage(object sender, GifItemSdo selectedGif) : MvxMessage(sender)
{
    public GifItemSdo SelectedGif { get; set; } = selectedGif;
}
