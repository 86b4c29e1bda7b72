/*
 * Controls a header that can be stuck at a Y translation or freed, and sets it up by view id.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView
{
    public interface IStickyScrollPresentation
    {
        void FreeHeader();
        void StickHeader(int translationY);
        void InitHeaderView(int id);
    }

}
