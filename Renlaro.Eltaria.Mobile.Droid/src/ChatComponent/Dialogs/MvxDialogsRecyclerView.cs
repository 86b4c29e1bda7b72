/*
 * A RecyclerView for the dialog list that reads its look from layout attributes and wires up a
 * dialogs adapter when it is built. Both shorter constructors chain to the four-argument one with
 * a new MvxDialogsRecyclerViewAdapter. That constructor parses Style first so the adapter can be
 * handed it, then sets the item template. On attach to a window it supplies a vertical layout
 * manager if none exists and sets a new item animator.
 */
using Android.Content;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Dialogs
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view by that name.
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.dialogs.MvxDialogsRecyclerView")]
    public sealed class MvxDialogsRecyclerView : MvxRecyclerView
    {
        public MvxDialogsRecyclerViewStyle Style { get; set; }
        public MvxDialogsRecyclerView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        public MvxDialogsRecyclerView(Context context, IAttributeSet attrs, int defStyle)
            : this(context, attrs, defStyle, new MvxDialogsRecyclerViewAdapter())
        {
        }

        public MvxDialogsRecyclerView(Context context, IAttributeSet attrs, int defStyle, MvxDialogsRecyclerViewAdapter adapter)
            : base(context, attrs, defStyle)
        {
            // Parsed before the null check, so Style is set even when no adapter is passed.
            ParseStyle(context, attrs);

            if (adapter == null)
                return;

            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            adapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(itemTemplateId);
            adapter.SetStyle(Style);
            Adapter = adapter;

            // The selector above keeps the raw attribute value, so when the attribute is absent
            // (0) only ItemTemplateId is switched to item_dialog.
            if (0 == itemTemplateId)
                itemTemplateId = Eltaria.Mobile.Droid.Resource.Layout.item_dialog;

            ItemTemplateId = itemTemplateId;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            if (GetLayoutManager() == null)
            {
                var linearLayoutManager = new CatchExceptionLinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
                SetLayoutManager(linearLayoutManager);
            }

            // A fresh animator replaces any earlier one on every attach. Change animations are
            // off, so updated rows are redrawn in place without a cross-fade.
            var itemAnimator = new DefaultItemAnimator
            {
                SupportsChangeAnimations = false
            };
            SetItemAnimator(itemAnimator);
        }

        private void ParseStyle(Context context, IAttributeSet attrs)
        {
            Style = MvxDialogsRecyclerViewStyle.Parse(context, attrs);
        }
    }
}
