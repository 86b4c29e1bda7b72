// Stands in for MvvmCross's Android side (DroidX RecyclerView): a RecyclerView with an MvvmCross
// adapter. Its item template (or template selector) comes from the layout's attributes; ItemsSource,
// ItemClick, ItemLongClick and ItemTemplateId pass to the adapter, and a new adapter takes over what
// the old one had. Laid out (Layout, or ShowItems), it shows one child view per item: a holder made
// for the item's view type, bound to the item and attached, as Android's layout pass would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.DroidX.RecyclerView.AttributeHelpers;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.Views;

namespace MvvmCross.DroidX.RecyclerView
{
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        private readonly List<(Adapter adapter, ViewHolder holder)> _shownHolders = new List<(Adapter, ViewHolder)>();

        public MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new MvxRecyclerAdapter())
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
        {
            if (adapter == null)
                return;
            if (GetLayoutManager() == null)
                SetLayoutManager(new LinearLayoutManager(context));
            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            var itemTemplateSelector = MvxRecyclerViewAttributeExtensions.BuildItemTemplateSelector(context, attrs, itemTemplateId);
            adapter.ItemTemplateSelector = itemTemplateSelector;
            Adapter = adapter;
            if (itemTemplateSelector.GetType() == typeof(MvxDefaultTemplateSelector))
                ItemTemplateId = itemTemplateId;
        }

        public new IMvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as IMvxRecyclerAdapter;
            set
            {
                var existing = Adapter;
                if (ReferenceEquals(existing, value))
                    return;
                if (value != null && existing != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemClick = existing.ItemClick;
                    value.ItemLongClick = existing.ItemLongClick;
                    value.ItemTemplateSelector ??= existing.ItemTemplateSelector;
                    existing.ItemsSource = null;
                }
                SetAdapter(value as AndroidX.RecyclerView.Widget.RecyclerView.Adapter);
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                    adapter.ItemsSource = value;
            }
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateId ?? 0;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                    adapter.ItemTemplateId = value;
            }
        }

        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => Adapter?.ItemTemplateSelector;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                    adapter.ItemTemplateSelector = value;
            }
        }

        public ICommand ItemClick
        {
            get => Adapter?.ItemClick;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                    adapter.ItemClick = value;
            }
        }

        public ICommand ItemLongClick
        {
            get => Adapter?.ItemLongClick;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                    adapter.ItemLongClick = value;
            }
        }
    
        /// <summary>
        /// Each layout pass here rebuilds the view of every item through ShowItems. Android's
        /// RecyclerView works differently: its layout manager creates, binds and recycles holders
        /// only for the items that fit on screen.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
            ShowItems();
        }

        /// <summary>Lets the holders shown go (detached, recycled), then makes, binds and attaches one per item of the adapter.</summary>
        public virtual void ShowItems()
        {
            // ShowItems is not part of MvvmCross's MvxRecyclerView; it stands in for the
            // RecyclerView layout pass. Each holder shown before is detached and recycled through
            // the adapter it came from, even if the view's adapter has changed since. Then every
            // holder from LayOutItems is added as a child and attached to the current adapter.
            foreach (var (shownAdapter, holder) in _shownHolders)
            {
                shownAdapter.OnViewDetachedFromWindow(holder);
                shownAdapter.OnViewRecycled(holder);
            }
            _shownHolders.Clear();
            RemoveAllViews();
            var adapter = GetAdapter();
            foreach (var holder in LayOutItems())
            {
                AddView(holder.ItemView);
                adapter.OnViewAttachedToWindow(holder);
                _shownHolders.Add((adapter, holder));
            }
        }
    }
}
