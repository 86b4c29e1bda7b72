namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Gifs
{
    public interface IGifChooserClickListener
    {
        /// <summary>
        /// The position is the tapped cell's adapter position, used as an index into the gif
        /// collection.
        /// The position is an index into the adapter's list of animated images.
        /// </summary>
        void OnGifClicked(int position);
    }
}
