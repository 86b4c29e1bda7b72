namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    public interface ISnapPositionChangeListener
    {
        /// <summary>
        /// Called with the new snap position when it changes.
        /// </summary>
        void OnSnapPositionChange(int position);
    }
}
