/*
 * Callback that SnapOnScrollListener uses to report a newly snapped item position.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel
{
    public interface ISnapPositionChangeListener
    {
        void OnSnapPositionChange(int position);
    }
}
