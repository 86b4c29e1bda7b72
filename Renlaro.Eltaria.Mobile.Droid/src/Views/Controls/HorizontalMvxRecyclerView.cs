/*
 * An MvxRecyclerView that always lays its items out horizontally and takes its item template setup
 * from the XML attributes. The two- and three-argument constructors create a fresh
 * MvxRecyclerAdapter and pass it to the four-argument constructor, which does all the setup.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.AttributeHelpers;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.HorizontalMvxRecyclerView")]
    public sealed class HorizontalMvxRecyclerView : MvxRecyclerView
    {
        /// <summary>
        /// Conditional Preserve keeps this constructor from being linked away whenever the type
        /// itself is kept.
        /// </summary>
        [Preserve(Conditional = true)]
        public HorizontalMvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public HorizontalMvxRecyclerView(Context context, IAttributeSet attrs)
                : this(context, attrs, 0, new MvxRecyclerAdapter())
        {
        }

        public HorizontalMvxRecyclerView(Context context, IAttributeSet attrs, int defStyle)
                : this(context, attrs, defStyle, new MvxRecyclerAdapter())
        {
        }

        public HorizontalMvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
            // With a null adapter only the base is built; no layout manager, template selector or
            // adapter is applied.
            if (adapter == null)
                return;

            var recyclerViewLayoutManager = new LinearLayoutManager(context)
            {
                Orientation = LinearLayoutManager.Horizontal
            };
            SetLayoutManager(recyclerViewLayoutManager);

            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            // The selector is built from the view's attributes, with the template id read above as
            // its default.
            var selector = MvxRecyclerViewAttributeExtensions.BuildItemTemplateSelector(context, attrs, itemTemplateId);

            adapter.ItemTemplateSelector = selector;

            Adapter = adapter;
            // The template id is copied only when the default selector is in use, because any
            // other selector chooses templates itself.
            if (selector.GetType() == typeof(MvxDefaultTemplateSelector))
                ItemTemplateId = itemTemplateId;
        }
    }
}
