// Stands in for MvvmCross's Android side (DroidX RecyclerView): what the adapter tells when it has
// bound a holder to the item at a position.
namespace MvvmCross.DroidX.RecyclerView.Model
{
    public class MvxViewHolderBoundEventArgs
    {
        public MvxViewHolderBoundEventArgs(int itemPosition, object dataContext, AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
        {
            ItemPosition = itemPosition;
            DataContext = dataContext;
            Holder = holder;
        }

        public int ItemPosition { get; }
        public object DataContext { get; }
        public AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder Holder { get; }
    }
}
