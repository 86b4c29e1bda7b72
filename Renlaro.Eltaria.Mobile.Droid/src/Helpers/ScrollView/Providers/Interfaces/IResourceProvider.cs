/*
 * Returns a resource id for a style attribute and offers a Recycle step.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Helpers.ScrollView.Providers.Interfaces
{
	public interface IResourceProvider
	{
        int GetResourceId(int defStyleAttr);
        void Recycle();
    }
}
