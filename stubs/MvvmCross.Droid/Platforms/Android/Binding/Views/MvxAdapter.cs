// Stands in for MvvmCross's Android side: the list adapter of the bindable list views. Each item's
// view is an MvxListItemView inflated from the item template, whose binding context has the item as
// data context (with no template, a plain text view showing the item). A source that notifies
// collection changes tells the adapter's observers (and DataSetChanged listeners) what changed.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
    {
        int SimpleViewLayoutId { get; set; }
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        int DropDownItemTemplateId { get; set; }
    }

    public interface IMvxAdapterWithChangedEvent : IMvxAdapter
    {
        event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
    }

    /// <summary>Carries a .NET item where Android wants a Java object.</summary>
    public class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object value)
        {
            Object = value;
        }

        public object Object { get; }

        public override string ToString() => Object?.ToString();
    }

    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;
        private IDisposable _subscription;
        private int _itemTemplateId;
        private int _dropDownItemTemplateId;

        public MvxAdapter(Context context) : this(context, null)
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext ?? new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
            SimpleViewLayoutId = global::Android.Resource.Layout.SimpleListItem1;
        }

        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public int SimpleViewLayoutId { get; set; }

        [MvxSetToNullAfterBinding]
        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                if (ReferenceEquals(_itemsSource, value))
                    return;
                _subscription?.Dispose();
                _subscription = null;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged observable)
                    _subscription = observable.WeakSubscribe<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>(nameof(INotifyCollectionChanged.CollectionChanged), OnItemsSourceCollectionChanged);
                NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                if (_itemTemplateId == value)
                    return;
                _itemTemplateId = value;
                if (_itemsSource != null)
                    NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public int DropDownItemTemplateId
        {
            get => _dropDownItemTemplateId;
            set
            {
                if (_dropDownItemTemplateId == value)
                    return;
                _dropDownItemTemplateId = value;
                if (_itemsSource != null)
                    NotifyDataSetChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public override int Count => _itemsSource?.Cast<object>().Count() ?? 0;

        public virtual int GetPosition(object item) => _itemsSource?.GetPosition(item) ?? -1;

        public virtual object GetRawItem(int position) => _itemsSource?.ElementAt(position);

        public override Java.Lang.Object GetItem(int position)
        {
            var item = GetRawItem(position);
            return item as Java.Lang.Object ?? new MvxJavaContainer(item);
        }

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent, ItemTemplateId);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent, DropDownItemTemplateId);

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
            => GetBindableView(convertView, GetRawItem(position), parent, templateId);

        /// <summary>Reuses a list item view of the same template (giving it the new item), else makes one.</summary>
        protected virtual View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            if (templateId == 0)
            {
                // SimpleViewLayoutId is never read here: with no template, a bare TextView is made
                // or reused. MvvmCross instead inflates the SimpleViewLayoutId layout
                // (SimpleListItem1 by default) to show the item's text.
                var textView = convertView as TextView ?? new TextView(Context);
                textView.Text = dataContext?.ToString();
                return textView;
            }
            if (convertView is MvxListItemView listItem && listItem.TemplateId == templateId)
            {
                listItem.DataContext = dataContext;
                return listItem;
            }
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged(e);

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();
    }

    public class MvxAdapterWithChangedEvent : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context)
        {
        }

        public MvxAdapterWithChangedEvent(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected MvxAdapterWithChangedEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            DataSetChanged?.Invoke(this, e);
        }
    }

    /// <summary>The view of one list item: its template inflated into it, bound to the item.</summary>
    public class MvxListItemView : FrameLayout, IMvxBindingContextOwner
    {
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context)
        {
            TemplateId = templateId;
            _bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            Content = _bindingContext.BindingInflate(templateId, this);
        }

        public int TemplateId { get; }

        public View Content { get; }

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
    }
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>
    /// MvvmCross's spinner hands out its adapter as an IMvxAdapter; here it is typed as the
    /// ISpinnerAdapter it is set as, so the position lookup is reached through this.
    /// </summary>
    public static class MvxSpinnerAdapterExtensions
    {
        public static int GetPosition(this ISpinnerAdapter adapter, object value) => (adapter as MvxAdapter)?.GetPosition(value) ?? -1;
    }
}
