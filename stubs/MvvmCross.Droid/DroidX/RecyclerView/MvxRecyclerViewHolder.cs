// Stands in for MvvmCross's Android side (DroidX RecyclerView): the holder of one item's view, with
// the item as the data context of its own binding context. While attached to the window it relays
// its item view's Click and LongClick as its own events (the adapter runs its item commands on them).
using System;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object DataContext { get; set; }
        int Id { get; set; }
        event EventHandler<EventArgs> Click;
        event EventHandler<EventArgs> LongClick;
        void OnAttachedToWindow();
        void OnDetachedFromWindow();
        void OnViewRecycled();
    }

    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        private readonly IMvxBindingContext _bindingContext;
        private IDisposable _itemViewClickSubscription;
        private IDisposable _itemViewLongClickSubscription;

        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            _bindingContext = context;
        }

        public MvxRecyclerViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        public IMvxBindingContext BindingContext
        {
            get => _bindingContext;
            set => throw new NotImplementedException("BindingContext is readonly in the list item");
        }

        public object DataContext
        {
            get => _bindingContext.DataContext;
            set => _bindingContext.DataContext = value;
        }

        public int Id { get; set; }

        public event EventHandler<EventArgs> Click;

        public event EventHandler<EventArgs> LongClick;

        public virtual void OnAttachedToWindow()
        {
            _itemViewClickSubscription ??= ItemView.WeakSubscribe(nameof(View.Click), OnItemViewClick);
            _itemViewLongClickSubscription ??= ItemView.WeakSubscribe<View, View.LongClickEventArgs>(nameof(View.LongClick), OnItemViewLongClick);
        }

        public virtual void OnDetachedFromWindow()
        {
            _itemViewClickSubscription?.Dispose();
            _itemViewClickSubscription = null;
            _itemViewLongClickSubscription?.Dispose();
            _itemViewLongClickSubscription = null;
        }

        public virtual void OnViewRecycled()
        {
            DataContext = null;
        }

        protected virtual void OnItemViewClick(object sender, EventArgs e) => Click?.Invoke(this, e);

        protected virtual void OnItemViewLongClick(object sender, View.LongClickEventArgs e)
        {
            var handler = LongClick;
            if (handler == null)
                return;
            handler(this, e);
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDetachedFromWindow();
                _bindingContext?.ClearAllBindings();
            }
            base.Dispose(disposing);
        }
    }
}
