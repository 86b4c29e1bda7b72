/*
 * Two-way binding between a nullable selected index in the view model and the focused position of
 * a carousel RecyclerView. Values from the view model scroll the carousel and, for a video item,
 * set its IsFocused flag. Position changes raised by the carousel's FocusedPositionChanged event
 * flow back through FireValueChanged.
 */
using System;
using System.Linq;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Carousel;
using Eltaria.Mobile.Core.ViewModels.Medias;

 namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Carousel
{
    public class MediaSelectedIndexMvxCarouselRecyclerViewTargetBinding : MvxAndroidTargetBinding<MvxCarouselRecyclerView, int?>
    {
        /// <summary>
        /// Records whether the event handler is attached, so Dispose detaches it only after
        /// SubscribeToEvents has run.
        /// </summary>
        private bool _subscribed;

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.TwoWay;

        public MediaSelectedIndexMvxCarouselRecyclerViewTargetBinding(MvxCarouselRecyclerView target) : base(target)
        {
        }

        protected override void SetValueImpl(MvxCarouselRecyclerView target, int? value)
        {
            // Out-of-range indexes are ignored. With 3 items, only 0, 1 and 2 move the carousel;
            // null, -1 or 3 do nothing.
            if (target != null && value != null && target.ItemsSource != null && value >= 0 && value < target.ItemsSource.Count())
            {
                target.SetCurrentItem((int)value);
                // Only video view models get their focus flag set; other media items are just
                // scrolled to.
                if (target.ItemsSource.ElementAt((int)value) is EltariaMediaVideoViewModel eltariaMediaVideoViewModel)
                {
                    eltariaMediaVideoViewModel.IsFocused = true;
                }
            }
        }

        public override void SubscribeToEvents()
        {
            _subscribed = true;
            Target.FocusedPositionChanged += TargetOnFocusedPositionChanged;
        }

        private void TargetOnFocusedPositionChanged(object sender, int i)
        {
            FireValueChanged(i);
        }

        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);
            // The carousel event is detached only on explicit disposal, and only if
            // SubscribeToEvents attached it.
            if (isDisposing && Target != null && _subscribed)
            {
                Target.FocusedPositionChanged -= TargetOnFocusedPositionChanged;
                _subscribed = false;
            }
        }
    }
}
