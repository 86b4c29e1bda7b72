/*
 * Binds a boolean both ways to a FacetsView's slide-in state. Source values call ToggleMenu to
 * open or close it. The view's VisibilityChanged event, subscribed in the constructor, is
 * forwarded through FireValueChanged back to the source. Dispose removes that subscription.
 */
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.FacetsView
{    
    public class FacetsViewSlideInVisibilityTargetBinding : MvxAndroidTargetBinding
    {
        public FacetsViewSlideInVisibilityTargetBinding(Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall.FacetsView target) : base(target)
        {
            target.VisibilityChanged += VisibilityChanged;
        }

        public override Type TargetType
        {
            get
            {
                return typeof(bool);
            }
        }

        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.TwoWay;
            }
        }

        /// <summary>
        /// Skips forwarding when Target is no longer a FacetsView; otherwise the view's flag goes
        /// to the source unchanged.
        /// </summary>
        private void VisibilityChanged(object sender, bool value)
        {
            if(Target is not Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall.FacetsView)
            {
                return;
            }

            FireValueChanged(value);
        }

        protected override void SetValueImpl(object target, object value)
        {
            var view = target as Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall.FacetsView;
            // The unboxing cast needs a bool, so a null or differently typed value throws here,
            // before the view check.
            var isVisible = (bool)value;

            if(view is null)
            {
                return;
            }

            view.ToggleMenu(isVisible);
        }

        protected override void Dispose(bool isDisposing)
        {
            if(isDisposing)
            {
                var view = Target as Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall.FacetsView;
                if(view is not null)
                {
                    // Without this, the view's event would keep a reference to this binding and go
                    // on calling it after disposal.
                    view.VisibilityChanged -= VisibilityChanged;
                }
            }
            base.Dispose(isDisposing);
        }
    }
}
