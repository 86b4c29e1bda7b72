// Stands in for MvvmCross's Android side (AppCompat): the drawer toggle of an activity's action bar;
// it also raises DrawerOpened, DrawerClosed and DrawerSlide as events.
using System;
using Android.App;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace MvvmCross.Platforms.Android.Views.AppCompat
{
    public class MvxActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public MvxActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public MvxActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, toolbar, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public event EventHandler<ActionBarDrawerEventArgs> DrawerOpened;

        public event EventHandler<ActionBarDrawerEventArgs> DrawerClosed;

        public event EventHandler<ActionBarDrawerSlideEventArgs> DrawerSlide;

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
            DrawerOpened?.Invoke(this, new ActionBarDrawerEventArgs(drawerView));
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            DrawerClosed?.Invoke(this, new ActionBarDrawerEventArgs(drawerView));
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            base.OnDrawerSlide(drawerView, slideOffset);
            DrawerSlide?.Invoke(this, new ActionBarDrawerSlideEventArgs(drawerView, slideOffset));
        }
    }

    public class ActionBarDrawerEventArgs : EventArgs
    {
        public ActionBarDrawerEventArgs(View drawerView)
        {
            DrawerView = drawerView;
        }

        public View DrawerView { get; }
    }

    public class ActionBarDrawerSlideEventArgs : ActionBarDrawerEventArgs
    {
        public ActionBarDrawerSlideEventArgs(View drawerView, float slideOffset) : base(drawerView)
        {
            SlideOffset = slideOffset;
        }

        public float SlideOffset { get; }
    }
}
