/*
 * A drawer toggle that holds one action and runs it after the drawer has finished closing.
 * OnDrawerClosed posts the stored action and then clears it, so each action runs at most once, and
 * only on a close.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using AndroidX.AppCompat.Widget;
using Android.App;

using System;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.CustomActionBarDrawerToggle")]
    public class CustomActionBarDrawerToggle : ActionBarDrawerToggle
    {
        private Action _action;

        public CustomActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerDesc,
            int closeDrawerDesc) : base(activity, drawerLayout, toolbar, openDrawerDesc, closeDrawerDesc)
        {
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);

            if (null == this._action)
            {
                return;
            }

            // Handler() binds to the looper of the calling thread, and Post runs the action after
            // this callback returns.
            var handler = new Handler();
            handler.Post(this._action);
            this._action = null;
        }

        public void SetAction(Action action)
        {
            _action = action;
        }
    }
}
