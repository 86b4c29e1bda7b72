/*
 * Binds a string view-model property to an MvxRecyclerView through MvvmCross, with the base class
 * holding the target view.
 */
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.MvxRecyclerView
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class LocalBackgroundMvxRecyclerViewTargetBinding : MvxAndroidTargetBinding<MvvmCross.DroidX.RecyclerView.MvxRecyclerView, string>
    {
        public LocalBackgroundMvxRecyclerViewTargetBinding(MvvmCross.DroidX.RecyclerView.MvxRecyclerView target)
            : base(target)
        {
        }

        /// <summary>
        /// The body is empty, so every value, null included, leaves the recycler view unchanged.
        /// </summary>
        protected override void SetValueImpl(MvvmCross.DroidX.RecyclerView.MvxRecyclerView target, string value)
        {
        }
    }
}
