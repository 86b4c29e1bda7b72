/*
 * Base class for launcher badge providers. SetBadge and ClearBadge do nothing here, so a provider
 * that does not override them leaves the icon unchanged. The helpers resolve the app's package and
 * launch component for subclasses.
 */
using System;
using Plugin.CurrentActivity;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge.Providers
{
	public class BadgeProvider
	{
		/// <summary>
		/// Prefers the current activity and falls back to the application context when no activity
		/// is available.
		/// </summary>
		protected Android.Content.Context mContext
		{
			get
			{
                if (CrossCurrentActivity.Current.Activity != null)
                    return CrossCurrentActivity.Current.Activity;
                else
                    return CrossCurrentActivity.Current.AppContext;
            }
		}

		/// <summary>
		/// Set current number for badge
		/// </summary>
		public virtual void SetBadge(int badgeNumber)
		{
		}

		public virtual void ClearBadge()
		{
		}

		public Android.Content.ComponentName GetComponentName()
		{
			return mContext.PackageManager.GetLaunchIntentForPackage(GetPackageName()).Component;
		}

		public string GetPackageName()
		{
			return mContext.PackageName;
		}

		protected string GetClassName()
		{
			return mContext.PackageManager.GetLaunchIntentForPackage(GetPackageName()).Component.ClassName;
		}
	}
}
