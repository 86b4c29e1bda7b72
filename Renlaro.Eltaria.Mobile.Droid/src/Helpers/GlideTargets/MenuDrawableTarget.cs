/*
 * Glide target that shows a loaded image as a menu item's icon.
 */
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Views;
using AndroidX.Core.View;
using Bumptech.Glide.Request.Target;
using Bumptech.Glide.Request.Transition;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers.GlideTargets
{
#pragma warning disable CS0672 // Le membre se substitue à un membre obsolète
    /// <summary>
    /// Glide calls OnResourceReady with the loaded result and OnLoadCleared when the request is
    /// cleared; both write to the menu item given to the constructor.
    /// </summary>
    public class MenuDrawableTarget : CustomTarget
#pragma warning restore CS0672 // Le membre se substitue à un membre obsolète
    {
        /// <summary>
        /// Every callback writes to this one item; it is set once and never replaced.
        /// </summary>
        private IMenuItem _menuItem;
        public MenuDrawableTarget(IMenuItem menuItem)
        {
            _menuItem = menuItem;
        }

#pragma warning disable CS0672 // Le membre se substitue à un membre obsolète
        /// <summary>
        /// The icon is replaced by the given placeholder, which may be null.
        /// </summary>
        public override void OnLoadCleared(Drawable p0)
#pragma warning restore CS0672 // Le membre se substitue à un membre obsolète
        {
            _menuItem.SetIcon(p0);
        }

#pragma warning disable CS0672 // Le membre se substitue à un membre obsolète
        public override void OnResourceReady(Object resource, ITransition transition)
#pragma warning restore CS0672 // Le membre se substitue à un membre obsolète
        {
            // Only Drawable results are applied; any other resource type leaves the current icon
            // unchanged.
            if (resource is Drawable drawable)
            {
                _menuItem.SetIcon(drawable);
            }
        }
    }
}
