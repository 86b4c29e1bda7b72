/*
 * Declares a class with no members, so it holds no behaviour.
 */
using Android.Annotation;
using Android.Runtime;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class BottomNavigationViewHelper
    {
    }
}
