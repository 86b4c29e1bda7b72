/*
 * A recycler view that creates a sectioned adapter by default, gives it item and header templates
 * read from the layout attributes, and lays it out with a vertical
 * CatchExceptionLinearLayoutManager. When one sectioned adapter replaces another through the
 * Adapter property, the new one takes over the items source, template selector, click commands and
 * header template. The old adapter is then cleared of its items source.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter;
using MvvmCross.Binding.Attributes;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.AttributeHelpers;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.mvxsectionedrecyclerview.MvxSectionedRecyclerView")]
    public class MvxSectionedRecyclerView : MvxRecyclerView
    {
        /// <summary>
        /// The Xamarin runtime uses this for an existing Java instance; it sets up no adapter,
        /// templates or layout manager.
        /// </summary>
        public MvxSectionedRecyclerView(nint javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public MvxSectionedRecyclerView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        /// <summary>
        /// Inflation from a layout arrives here with defStyle 0 and a new
        /// MvxSectionedRecyclerAdapter.
        /// </summary>
        public MvxSectionedRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs, defStyle, new MvxSectionedRecyclerAdapter())
        {
        }

        public MvxSectionedRecyclerView(Context context, IAttributeSet attrs, int defStyle, MvxSectionedRecyclerAdapter adapter)
            : base(context, attrs, defStyle, adapter)
        {
            // With a null adapter, only the base constructor's setup applies.
            if (adapter == null)
                return;

            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            var itemTemplateSelector = context.BuildItemTemplateSelector(attrs, itemTemplateId);
            var headerTemplateId = this.ReadHeaderTemplateId(context, attrs);

            // The adapter gets its templates before it is assigned, so the first bind already
            // knows both the item and header layouts.
            adapter.ItemTemplateSelector = itemTemplateSelector;
            adapter.HeaderTemplateId = headerTemplateId;
            Adapter = adapter;

            this.SetLayoutManager(new CatchExceptionLinearLayoutManager(context, RecyclerView.Vertical, false));

            // A layout that names no item template falls back to Android's SimpleListItem1.
            if (itemTemplateId == 0)
            {
                itemTemplateId = Android.Resource.Layout.SimpleListItem1;
            }

            // This checks the exact type, so a custom selector or a subclass of the default one
            // keeps its own choice, and ItemTemplateId is left unchanged.
            if (itemTemplateSelector.GetType() == typeof(MvxDefaultTemplateSelector))
            {
                ItemTemplateId = itemTemplateId;
            }
        }

        [MvxSetToNullAfterBinding]
        public new IMvxRecyclerAdapter Adapter
        {
            get { return base.Adapter as IMvxRecyclerAdapter; }
            set
            {
                // Reads the current adapter through the getter, which returns null if the base
                // adapter is not an IMvxRecyclerAdapter.
                IMvxRecyclerAdapter adapter = Adapter;
                if (adapter == value)
                    return;

                // The state carries over only when both the old and new adapters are sectioned.
                // Any other pair, including assigning null, goes through SetAdapter and nothing is
                // copied.
                if (value != null && adapter is not null
                    && value is MvxSectionedRecyclerAdapter sectionedRecyclerAdapter && adapter is MvxSectionedRecyclerAdapter previousSectionedRecyclerAdapter)
                {
                    sectionedRecyclerAdapter.ItemsSource = previousSectionedRecyclerAdapter.ItemsSource;
                    sectionedRecyclerAdapter.ItemTemplateSelector = previousSectionedRecyclerAdapter.ItemTemplateSelector;
                    sectionedRecyclerAdapter.ItemClick = previousSectionedRecyclerAdapter.ItemClick;
                    sectionedRecyclerAdapter.ItemLongClick = previousSectionedRecyclerAdapter.ItemLongClick;
                    sectionedRecyclerAdapter.HeaderTemplateId = previousSectionedRecyclerAdapter.HeaderTemplateId;

                    // Passing false keeps the existing view holders instead of removing and
                    // recycling them.
                    SwapAdapter((RecyclerView.Adapter)value, false);
                }
                else
                {
                    SetAdapter((RecyclerView.Adapter)value);
                }

                // This runs after the copy above, so the new adapter already holds the items
                // source when the old adapter's reference is cleared.
                if (adapter is not null)
                {
                    // prevent binding due to linkage on ItemsSource conversion...
                    adapter.ItemsSource = null;
                }
            }
        }
    }
}
