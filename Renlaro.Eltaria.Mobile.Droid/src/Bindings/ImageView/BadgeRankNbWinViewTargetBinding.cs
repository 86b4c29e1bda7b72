/*
 * Shows a badge's win count as text such as "X3" in a TextView bound to a MyBadgeSdo, and hides
 * the view when the count should not appear. The count is shown only when the badge is non-null,
 * IsRankNbWinDisplayed is true and RankNbWin is not zero; every other case sets the view to Gone.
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
    public class BadgeRankNbWinViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, MyBadgeSdo>
    {
        ////
        // Constructor
        ///
        public BadgeRankNbWinViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        ////
        // Privates
        ///

        protected override void SetValueImpl(Android.Widget.TextView target, MyBadgeSdo value)
        {
            if (value != null && value.IsRankNbWinDisplayed)
            {
                // A zero count is hidden rather than shown as "X0".
                if (value.RankNbWin == 0)
                {
                    target.Visibility = Android.Views.ViewStates.Gone;
                }
                else
                {
                    // FormatViewButtonCircle is called with bold style, size 15 and two empty
                    // strings before the text is set; for RankNbWin 3 the view then reads "X3".
                    target.FormatViewButtonCircle(TypefaceStyle.Bold, 15, "", "");
                    target.Text = "X" + value.RankNbWin.ToString();
                    target.Visibility = Android.Views.ViewStates.Visible;
                }
            }
            else
            {
                // Gone, not Invisible, so the hidden view takes no layout space.
                target.Visibility = Android.Views.ViewStates.Gone;
            }
        }
    }
}
