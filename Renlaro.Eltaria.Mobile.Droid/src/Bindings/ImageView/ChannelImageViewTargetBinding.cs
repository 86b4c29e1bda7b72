/*
 * Binds a ChannelSdo to an ImageView and passes the channel to the
 * FormatAdapterUserOrChannelProfilePicture extension, which does all of the work; a null channel
 * or null view makes SetValueImpl return without touching the view.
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
using Eltaria.DataObject.Channel;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class ChannelImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, ChannelSdo>
    {
        ////
        // Constructor
        ///
        public ChannelImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        ////
        // Privates
        ///

        protected override void SetValueImpl(Android.Widget.ImageView target, ChannelSdo value)
        {
            // The target is checked as well because the extension is called on it; with either
            // value null, whatever picture the view already shows remains.
            if (value == null || target == null)
            {
                return;
            }

            target.FormatAdapterUserOrChannelProfilePicture(value);

        }


    }
}
