/*
 * Declares contracts for two sharing controls: one holding a post with abort and share commands,
 * and a provider-connect popin that reports its outcome through events.
 */
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using System.Windows.Input;

namespace Eltaria.Mobile.Core.Controls.Interfaces
{
    public interface IShareControl
    {
        Common.Models.SocialActions.ISocialAction ThePostToShare { get; set; }

        bool ControlIsVisible { get; set; }

        ICommand AbortCommand { get; set; }

        ICommand ShareCommand { get; set; }
    }

    public interface ISocialConnectPopinShare
    {
        bool IsVisible { set; get; }
        bool IsBusy { set; get; }

        /// <summary>
        /// Takes the provider and authorization mode to connect with; the result arrives through
        /// the two events below.
        /// </summary>
        void Show(AccessProviderTypeSdo provider, SocialAuthorizationMode mode);
        event OAuthConnectionEvents.ValueChangedEventHandler OnConnectProviderCommand;
        event OAuthConnectionEvents.ValueChangedEventHandler OnConnectCancelCommand;
    }
}
