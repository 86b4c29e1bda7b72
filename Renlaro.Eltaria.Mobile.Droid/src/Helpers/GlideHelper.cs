/*
 * Picks the Glide request manager for an image load. When the context is the root activity and
 * that activity's current fragment is an MvvmCross fragment, the load is tied to that fragment; in
 * every other case, and whenever creating the fragment-bound manager throws, the context itself is
 * used.
 */
using Android.Content;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Views.Fragments;
using System;
using RootActivity = Renlaro.Eltaria.Mobile.Droid.Views.Activities.RootActivity;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public static class GlideHelper
    {
        public static RequestManager WithCurrentFragmentOrDefaultContext(this Context context)
        {
            if (context != null)
            {
                if (context is RootActivity rootActivity && rootActivity.CurrentFragment != null)
                {
                    if (rootActivity.CurrentFragment is MvxFragment mvxFragment)
                    {
                        try
                        {
                            // A fragment-bound manager lets Glide pause or clear the fragment's
                            // requests along with the fragment's lifecycle.
                            return Glide.With(mvxFragment);
                        }
                        catch (Exception) // messy fix in case of lifecycle problem
                        {
                            return Glide.With(context);
                        }
                    }
                }
            }
            return Glide.With(context);
        }
    }
}
