namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    /// <summary>
    /// Receives the adapter position each time the snapped item changes.
    /// </summary>
    public interface ISnapPositionChangeListener
    {
        void OnSnapPositionChange(int position);
    }
}
