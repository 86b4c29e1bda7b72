/*
 * Contract for sharing a post link to Facebook, checking whether the app is installed, and
 * exposing a settable PostId.
 */
using System;
using Eltaria.Mobile.Core.ViewModels.ExternalShare;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface IFacebookClient
    {
        void ShareLink(string url, Guid postId, string code, Type viewModelFromType);
        bool IsInstalled();
        Guid PostId { get; set; }
    }
}
