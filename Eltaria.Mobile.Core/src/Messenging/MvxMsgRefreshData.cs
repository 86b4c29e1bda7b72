/*
 * A general refresh signal tagged with the view location it concerns.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Models;
using System;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Every use raises a compiler warning. The attribute's text asks for specific message types to
    /// be created in place of this one.
    /// </summary>
    [Obsolete("Ce message est utilisé à tout vas, essayons de ne plus l'utiliser et de créer des message spécifiques")]
    public class MvxMsgRefreshData: MvxMessage
    {
        public MvxMsgRefreshData(object sender, ViewLocation location)
            : base(sender)
        {
            Location = location;
        }

        public ViewLocation Location { get; }
    }
}
