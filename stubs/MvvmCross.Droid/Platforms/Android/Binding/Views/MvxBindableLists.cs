// Stands in for MvvmCross's Android side: the bindable list views. MvxListView shows its adapter's
// ItemsSource and runs ItemClick / ItemLongClick with the clicked item; MvxSpinner shows its
// ItemsSource and runs HandleItemSelected with the selected item (the Android stand-in has no
// Spinner, so it is an adapter view of its own); MvxLinearLayout keeps one child view per item of
// its ItemsSource, following the source's changes.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                Adapter = adapter;
            }
            base.ItemClick += OnItemClick;
            base.ItemLongClick += OnItemLongClick;
        }

        protected MvxListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;
            set
            {
                var existing = Adapter;
                if (ReferenceEquals(existing, value))
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set => Adapter.ItemTemplateId = value;
        }

        public new ICommand ItemClick { get; set; }

        public new ICommand ItemLongClick { get; set; }

        private object ItemAt(int position) => (Adapter as MvxAdapter)?.GetRawItem(position);

        private void OnItemClick(object sender, ItemClickEventArgs e) => Execute(ItemClick, ItemAt(e.Position));

        private void OnItemLongClick(object sender, ItemLongClickEventArgs e) => e.Handled = Execute(ItemLongClick, ItemAt(e.Position));

        private static bool Execute(ICommand command, object item)
        {
            if (command == null || !command.CanExecute(item))
                return false;
            command.Execute(item);
            return true;
        }
    }

    public class MvxSpinner : AdapterView<ISpinnerAdapter>
    {
        private ISpinnerAdapter _adapter;

        public MvxSpinner(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxSpinner(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                // Only the item template is read from the layout attributes here. MvvmCross's
                // spinner also reads a drop-down item template into DropDownItemTemplateId; here
                // it stays 0, so drop-down rows are plain text views.
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                Adapter = adapter;
            }
            ItemSelected += OnItemSelected;
        }

        protected MvxSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override ISpinnerAdapter Adapter
        {
            get => _adapter;
            // The adapter is only stored. Unlike MvxListView's setter and MvvmCross's spinner,
            // this does not carry over the previous adapter's ItemsSource and template. Because
            // this view is a bare AdapterView with no layout code, it adds no item views of its
            // own.
            set => _adapter = value;
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => (Adapter as IMvxAdapter)?.ItemsSource;
            set => ((IMvxAdapter)Adapter).ItemsSource = value;
        }

        public ICommand HandleItemSelected { get; set; }

        private void OnItemSelected(object sender, ItemSelectedEventArgs e)
        {
            var item = (Adapter as MvxAdapter)?.GetRawItem(e.Position);
            var command = HandleItemSelected;
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }
    }

    public class MvxLinearLayout : LinearLayout
    {
        private IMvxAdapterWithChangedEvent _adapter;

        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxLinearLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            if (adapter != null)
            {
                adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
                Adapter = adapter;
            }
        }

        protected MvxLinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _adapter;
            set
            {
                var existing = _adapter;
                if (ReferenceEquals(existing, value))
                    return;
                if (existing != null)
                {
                    existing.DataSetChanged -= OnDataSetChanged;
                    if (value != null)
                    {
                        value.ItemsSource = existing.ItemsSource;
                        value.ItemTemplateId = existing.ItemTemplateId;
                    }
                }
                _adapter = value;
                if (value != null)
                    value.DataSetChanged += OnDataSetChanged;
                Refill();
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set => Adapter.ItemTemplateId = value;
        }

        private void OnDataSetChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (var i = 0; i < e.NewItems.Count; i++)
                        AddView(_adapter.GetView(e.NewStartingIndex + i, null, this), e.NewStartingIndex + i);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for (var i = 0; i < e.OldItems.Count; i++)
                        RemoveItemView(e.OldStartingIndex);
                    break;
                default:
                    Refill();
                    break;
            }
        }

        private void Refill()
        {
            while (ChildCount > 0)
                RemoveItemView(0);
            if (_adapter == null)
                return;
            for (var i = 0; i < _adapter.Count; i++)
                AddView(_adapter.GetView(i, null, this));
        }

        private void RemoveItemView(int index)
        {
            var child = GetChildAt(index);
            RemoveViewAt(index);
            (child as IMvxBindingContextOwner)?.ClearAllBindings();
        }
    }
}
