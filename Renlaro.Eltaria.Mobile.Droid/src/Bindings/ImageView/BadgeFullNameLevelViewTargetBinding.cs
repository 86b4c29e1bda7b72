/*
 * Shows a badge's level name in a bound TextView through MvvmCross: when the bound MyBadgeSdo is
 * set, SetValueImpl copies its LevelName into the view and makes the view visible.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Boolean = Java.Lang.Boolean;
using Renlaro.Eltaria.UI.UIAbstractions;
using Renlaro.eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Utils;
using Renlaro.eltaria.Mobile.Services;
using Renlaro.eltaria.Mobile.UI.Extensions;
using Renlaro.eltaria.UI.UIElements.Clients;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Bonusly;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.ViewModels.Messenger;
using Uri = Android.Net.Uri;
using Eltaria.DataObject.Subscriptions;
using Eltaria.DataObject.Badge;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class BadgeFullNameLevelViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, MyBadgeSdo>
    {
        ////
        // Constructor
        ///
        public BadgeFullNameLevelViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        ////
        // Privates
        ///

        protected override void SetValueImpl(Android.Widget.TextView target, MyBadgeSdo value)
        {
            // A null badge leaves the view untouched, so its text and visibility stay as the
            // previous value or the layout left them, and this binding never hides the view.
            if (value != null)
            {
                target.Text = value.LevelName;
                target.Visibility = Android.Views.ViewStates.Visible;
            }
        }
    }
}
