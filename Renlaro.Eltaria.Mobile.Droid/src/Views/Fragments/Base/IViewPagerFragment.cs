/*
 * Fragment inside a view pager that gets selection and deselection calls and exposes its selected
 * state.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base
{
	public interface IViewPagerFragment
	{
        void OnSelected();
        void OnDeselected();
        bool IsSelected { get; }
    }
}
