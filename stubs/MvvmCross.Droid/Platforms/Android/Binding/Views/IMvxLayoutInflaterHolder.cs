// Stands in for MvvmCross's Android side: what holds the layout inflater a binding context inflates with.
using Android.Views;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }
}
