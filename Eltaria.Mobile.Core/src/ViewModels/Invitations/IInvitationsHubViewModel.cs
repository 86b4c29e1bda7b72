using MvvmCross.Commands;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Invitations
{
    /// <summary>
    /// Contract for the invitations hub: filter menu visibility, sending invites and loading
    /// invitations. The send command takes a string argument and is awaited asynchronously.
    /// </summary>
    public interface IInvitationsHubViewModel
    {
        /// <summary>
        /// Whether the InvitationsHub Filters Menu is visible or not
        /// </summary>
        public bool FiltersMenuVisibility { get; set; }

        /// <summary>
        /// Send the Invites to the Recipients and close this page
        /// </summary>
        IMvxAsyncCommand<string> SendInviteCommand { get; }

        /// <summary>
        /// Loads the Invitations
        /// </summary>
        /// <returns>Task</returns>
        Task LoadInvitations();
    }
}
