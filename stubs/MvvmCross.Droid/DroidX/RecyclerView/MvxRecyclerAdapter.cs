// Stands in for MvvmCross's Android side (DroidX RecyclerView): the adapter that shows an
// ItemsSource. Each item gets its view type from the template selector; its holder is inflated from
// the layout of that type, with a binding context of its own whose data context is the item; a
// click or long click on an item runs ItemClick / ItemLongClick with the item. A source that
// notifies collection changes updates the list as it changes.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Extensions;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.DroidX.RecyclerView.Model;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerAdapter
    {
        bool ReloadOnAllItemsSourceSets { get; set; }
        IEnumerable ItemsSource { get; set; }
        IMvxTemplateSelector ItemTemplateSelector { get; set; }
        ICommand ItemClick { get; set; }
        ICommand ItemLongClick { get; set; }
        object GetItem(int viewPosition);
        int ItemTemplateId { get; set; }
        void NotifyDataSetChanged();
        void RegisterAdapterDataObserver(AndroidX.RecyclerView.Widget.RecyclerView.AdapterDataObserver observer);
    }

    public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
    {
        private IEnumerable _itemsSource;
        private IDisposable _subscription;
        private IMvxTemplateSelector _itemTemplateSelector;

        public MvxRecyclerAdapter() : this(null)
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(null, null);
        }

        public MvxRecyclerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(null, null);
        }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public bool ReloadOnAllItemsSourceSets { get; set; }

        public ICommand ItemClick { get; set; }

        public ICommand ItemLongClick { get; set; }

        public event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;

        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public virtual IMvxTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                if (ReferenceEquals(_itemTemplateSelector, value))
                    return;
                _itemTemplateSelector = value;
                if (_itemsSource != null)
                    NotifyDataSetChanged();
            }
        }

        public int ItemTemplateId
        {
            get => _itemTemplateSelector?.ItemTemplateId ?? 0;
            set
            {
                if (_itemTemplateSelector == null)
                    _itemTemplateSelector = new MvxDefaultTemplateSelector(value);
                else
                    _itemTemplateSelector.ItemTemplateId = value;
                if (_itemsSource != null)
                    NotifyDataSetChanged();
            }
        }

        public override int ItemCount => _itemsSource?.Cast<object>().Count() ?? 0;

        public override long GetItemId(int position) => position;

        public override int GetItemViewType(int position) => ItemTemplateSelector.GetItemViewType(GetItem(position));

        public virtual object GetItem(int viewPosition) => _itemsSource?.ElementAt(viewPosition);

        public virtual int GetPosition(object item) => _itemsSource?.GetPosition(item) ?? -1;

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent?.Context, BindingContext.LayoutInflaterHolder);
            return new MvxRecyclerViewHolder(InflateViewForHolder(parent, viewType, itemBindingContext), itemBindingContext)
            {
                Id = ItemTemplateSelector.GetItemLayoutId(viewType),
            };
        }

        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
            => bindingContext.BindingInflate(ItemTemplateSelector.GetItemLayoutId(viewType), parent, false);

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var dataContext = GetItem(position);
            if (holder is IMvxRecyclerViewHolder viewHolder)
            {
                viewHolder.DataContext = dataContext;
                if (viewHolder.Id == global::Android.Resource.Layout.SimpleListItem1 && holder.ItemView is TextView textView)
                    textView.Text = dataContext?.ToString();
                viewHolder.Click -= OnItemViewClick;
                viewHolder.LongClick -= OnItemViewLongClick;
                viewHolder.Click += OnItemViewClick;
                viewHolder.LongClick += OnItemViewLongClick;
            }
            OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, dataContext, holder));
        }

        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            (holder as IMvxRecyclerViewHolder)?.OnAttachedToWindow();
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            (holder as IMvxRecyclerViewHolder)?.OnDetachedFromWindow();
            base.OnViewDetachedFromWindow(holder);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            if (holder is IMvxRecyclerViewHolder viewHolder)
            {
                viewHolder.Click -= OnItemViewClick;
                viewHolder.LongClick -= OnItemViewLongClick;
                viewHolder.OnViewRecycled();
            }
            base.OnViewRecycled(holder);
        }

        protected virtual void OnMvxViewHolderBound(MvxViewHolderBoundEventArgs obj) => MvxViewHolderBound?.Invoke(obj);

        protected virtual void OnItemViewClick(object sender, EventArgs e) => ExecuteCommandOnItem(ItemClick, (sender as IMvxRecyclerViewHolder)?.DataContext);

        protected virtual void OnItemViewLongClick(object sender, EventArgs e) => ExecuteCommandOnItem(ItemLongClick, (sender as IMvxRecyclerViewHolder)?.DataContext);

        protected virtual void ExecuteCommandOnItem(ICommand command, object itemDataContext)
        {
            if (command != null && itemDataContext != null && command.CanExecute(itemDataContext))
                command.Execute(itemDataContext);
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (ReferenceEquals(_itemsSource, value) && !ReloadOnAllItemsSourceSets)
                return;
            _subscription?.Dispose();
            _subscription = null;
            _itemsSource = value;
            if (_itemsSource is INotifyCollectionChanged observable)
                _subscription = observable.WeakSubscribe<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>(nameof(INotifyCollectionChanged.CollectionChanged), OnItemsSourceCollectionChanged);
            NotifyDataSetChanged();
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged(e);

        /// <summary>The list position of an item of the source: the same index (no header views here).</summary>
        protected virtual int GetViewPosition(int itemsSourcePosition) => itemsSourcePosition;

        /// <summary>Tells the list what changed: the items added, removed, moved or replaced, or everything on a reset.</summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            // Positions go to the list as the source gives them, not through GetViewPosition, so
            // overriding it changes nothing here, unlike MvvmCross, which maps them through it.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                    break;
                case NotifyCollectionChangedAction.Move:
                    for (var i = 0; i < e.NewItems.Count; i++)
                        NotifyItemMoved(e.OldStartingIndex + i, e.NewStartingIndex + i);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
                    break;
                default:
                    NotifyDataSetChanged();
                    break;
            }
        }
    }
}
