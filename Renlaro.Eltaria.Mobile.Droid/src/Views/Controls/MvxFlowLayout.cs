/*
 * A FlowLayout whose children are built by an MvvmCross adapter and kept in step with its
 * collection-change events. Each add, remove or replace becomes view insertions or removals at the
 * matching indexes. Move and reset rebuild every child. When a child that owns a binding context
 * is removed, its bindings are cleared.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
	[Register("renlaro.eltaria.mobile.droid.views.controls.MvxFlowLayout")]
	public class MvxFlowLayout
		: FlowLayout
	{
		private IMvxAdapterWithChangedEvent _adapter;

		public MvxFlowLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			int itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);

			// The template id read from the attributes is given to the adapter, which creates a
			// view for each item.
			Adapter = new MvxAdapterWithChangedEvent(context);
			Adapter.ItemTemplateId = itemTemplateId;

			ChildViewRemoved += OnChildViewRemoved;
		}

		public IMvxAdapterWithChangedEvent Adapter
		{
			get => _adapter;
			// When one adapter replaces another, the new one takes over the old items source and
			// template id, and the change handler moves with it.
			set
			{
				IMvxAdapterWithChangedEvent oldValue = _adapter;
				if (oldValue == value)
					return;

                if (oldValue != null && value != null)
                {
                    oldValue.DataSetChanged -= AdapterOnDataSetChanged;
                    value.ItemsSource = oldValue.ItemsSource;
                    value.ItemTemplateId = oldValue.ItemTemplateId;
                }

                if (value != null)
				    value.DataSetChanged += AdapterOnDataSetChanged;

				_adapter = value;
			}
		}

		/// <summary>
		/// MvvmCross nulls this after binding, which forwards null to the adapter's items source.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;
			set => Adapter.ItemsSource = value;
		}

		public int ItemTemplateId
		{
			get => Adapter.ItemTemplateId;
			set => Adapter.ItemTemplateId = value;
		}

		private void OnChildViewRemoved(object sender, ChildViewRemovedEventArgs childViewRemovedEventArgs)
		{
			if (childViewRemovedEventArgs.Child is IMvxBindingContextOwner contextOwner)
				contextOwner.ClearAllBindings();
		}

		/// <summary>
		/// For example, adding 3 items at index 2 inserts views for items 2, 3 and 4 at those
		/// positions. A replace with equal old and new counts swaps views in place, while unequal
		/// counts rebuild everything.
		/// </summary>
		private void AdapterOnDataSetChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
		{
			switch (eventArgs.Action)
			{
				case NotifyCollectionChangedAction.Add:
					Add(Adapter, eventArgs.NewStartingIndex, eventArgs.NewItems.Count);
					break;
				case NotifyCollectionChangedAction.Remove:
					Remove(Adapter, eventArgs.OldStartingIndex, eventArgs.OldItems.Count);
					break;
				case NotifyCollectionChangedAction.Replace:
					if (eventArgs.NewItems.Count != eventArgs.OldItems.Count)
						Refill(Adapter);
					else
						Replace(Adapter, eventArgs.NewStartingIndex, eventArgs.NewItems.Count);
					break;
				case NotifyCollectionChangedAction.Move:
				case NotifyCollectionChangedAction.Reset:
					Refill(Adapter);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public void Refill(IAdapter adapter)
		{
			RemoveAllViews();
			var count = adapter.Count;
			for (var i = 0; i < count; i++)
			{
				// A null convert view is passed, so each refill creates every child afresh.
				AddView(adapter.GetView(i, null, this));
			}
		}

		public void Add(IAdapter adapter, int insertionIndex, int count)
		{
			for (var i = 0; i < count; i++)
			{
				AddView(adapter.GetView(insertionIndex + i, null, this), insertionIndex + i);
			}
		}

		public void Remove(IAdapter adapter, int removalIndex, int count)
		{
			// The same index is removed each time because later children shift left. Removing 2 at
			// index 1 removes the children that were at 1 and 2.
			for (var i = 0; i < count; i++)
			{
				RemoveViewAt(removalIndex);
			}
		}

		public void Replace(IAdapter adapter, int startIndex, int count)
		{
			// Each position is removed and then re-inserted at the same index, so the child count
			// does not change.
			for (var i = 0; i < count; i++)
			{
				RemoveViewAt(startIndex + i);
				AddView(adapter.GetView(startIndex + i, null, this), startIndex + i);
			}
		}
	}
}
