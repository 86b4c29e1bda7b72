/*
 * Sets a view's background to the drawable resource whose name is the bound string. The name is
 * looked up in the app's package each time the value changes.
 */
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Views;


using Android.Views;

using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
	public class DrawableBackgroundViewTargetBinding : MvxAndroidTargetBinding<View, string>
	{
		public DrawableBackgroundViewTargetBinding(View target)
			: base(target)
		{
		}

		protected override void SetValueImpl(View target, string value)
		{
			if (target != null && value.IsNotNullOrWhiteSpace())
			{
				// GetIdentifier returns 0 for an unknown name, and SetBackgroundResource(0) clears
				// the background. A null view or a blank name leaves the background as it is.
				var backgroundId = AndroidService.Instance.Context.Resources.GetIdentifier(value, "drawable", AndroidService.Instance.Context.PackageName);
				target.SetBackgroundResource(backgroundId);
			}
		}
	}
}
