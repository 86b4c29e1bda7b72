/*
 * Turns the display flags of a CreateContentInfosSdo into two entry lists. Content entries each
 * close the sheet with their own EltariaActionType, and network entries are
 * UgcChooserNetworkViewModels that are given this sheet. The public NetworkSelected closes the
 * sheet with Network, and cancel closes it with null. Both lists are rebuilt whole in PrepareImpl.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.UserPublishing;
using KudosRes = Eltaria.Mobile.EmbeddedResources.Kudos;
using UgcRes = Eltaria.Mobile.EmbeddedResources.Ugc;
using UserRequestRes = Eltaria.Mobile.EmbeddedResources.UserRequest;

namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    /// <summary>
    /// Sheet listing the kinds of content the user may create and the networks the user may
    /// publish to, as the create-content context allows. It closes with the chosen action, Network
    /// once a network entry handled the choice, or null when dismissed.
    /// </summary>
    public class UgcChooserViewModel : BaseViewModel<UgcChooserViewModel.Navigation, EltariaActionTypeResult>
    {
        private ObservableCollection<UgcChooserEltariaActionViewModel> _contentChoices = new ObservableCollection<UgcChooserEltariaActionViewModel>();
        private ObservableCollection<UgcChooserNetworkViewModel> _networkChoices = new ObservableCollection<UgcChooserNetworkViewModel>();

        public ObservableCollection<UgcChooserEltariaActionViewModel> ContentChoices
        {
            get => _contentChoices;
            set => SetProperty(ref _contentChoices, value);
        }

        public ObservableCollection<UgcChooserNetworkViewModel> NetworkChoices
        {
            get => _networkChoices;
            set => SetProperty(ref _networkChoices, value);
        }

        /// <summary>
        /// False for an empty list, which includes the case of a null context.
        /// </summary>
        public bool HasNetworkChoices => NetworkChoices.Count > 0;

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close<EltariaActionTypeResult>(this, null));

        protected override void PrepareImpl(Navigation parameter)
        {
            var context = parameter.CreateContext;
            var contents = new ObservableCollection<UgcChooserEltariaActionViewModel>();
            var networks = new ObservableCollection<UgcChooserNetworkViewModel>();
            // With a null context, both lists stay empty.
            if (context != null)
            {
                if (context.DisplayUgcIdea)
                    contents.Add(Choice(EltariaActionType.Idea, UgcRes.TxtUgcAddIdeaLabel));
                if (context.DisplayUgcLink)
                    contents.Add(Choice(EltariaActionType.Link, UgcRes.TxtUgcAddLinkLabel));
                // Photo and video are merged. With both flags the gallery entry is labeled for
                // pictures or video and no separate Video entry appears, while video alone gives a
                // Video entry; photo on and video off gives a camera entry plus a pictures-only
                // gallery entry.
                if (context.DisplayUgcPhoto)
                {
                    contents.Add(Choice(EltariaActionType.TakePicture, UgcRes.TxtUgcTakePictureLabel));
                    contents.Add(Choice(EltariaActionType.Pictures, context.DisplayUgcVideo ? UgcRes.TxtUgcAddPictureOrVideoLabel : UgcRes.TxtUgcAddPictureLabel));
                }
                else if (context.DisplayUgcVideo)
                    contents.Add(Choice(EltariaActionType.Video, UgcRes.TxtUgcAddVideoLabel));
                if (context.DisplayUgcPoll)
                    contents.Add(Choice(EltariaActionType.QuickPoll, UgcRes.TxtShareQuikPollTitle));
                if (context.DisplayKudos)
                    contents.Add(Choice(EltariaActionType.Kudos, KudosRes.TxtKudosTitle));
                if (context.DisplayUserRequest)
                    contents.Add(Choice(EltariaActionType.UserRequest, UserRequestRes.TxtAddRequest));

                // Networks come in a fixed order, Facebook, Twitter, LinkedIn, each as its flag
                // allows.
                if (context.DisplayFacebook)
                    networks.Add(Network(SocialNetworkNameSdo.facebook));
                if (context.DisplayTwitter)
                    networks.Add(Network(SocialNetworkNameSdo.twitter));
                if (context.DisplayLinkedin)
                    networks.Add(Network(SocialNetworkNameSdo.linkedin));
            }

            ContentChoices = contents;
            NetworkChoices = networks;
            // HasNetworkChoices has no setter, so bound views learn of its new value only from
            // this call.
            RaisePropertyChanged(() => HasNetworkChoices);
        }

        /// <summary>
        /// A network entry was chosen and its publish view is about to open: the sheet closes with
        /// Network.
        /// </summary>
        public Task NetworkSelected()
        {
            return NavigationService.Instance.Close(this, new EltariaActionTypeResult(EltariaActionType.Network));
        }

        private UgcChooserEltariaActionViewModel Choice(EltariaActionType type, string displayName)
        {
            return new UgcChooserEltariaActionViewModel(type,
                new MvxAsyncCommand(() => NavigationService.Instance.Close(this, new EltariaActionTypeResult(type))), displayName);
        }

        private UgcChooserNetworkViewModel Network(SocialNetworkNameSdo network)
        {
            // The entry gets this sheet as parent, a true flag, the network's IsConnected state,
            // and a label made from the enum name by ToFirstLetterUpperCase.
            return new UgcChooserNetworkViewModel(this, network, true, network.IsConnected(), network.ToString().ToFirstLetterUpperCase());
        }

        public class Navigation
        {
            public Navigation(CreateContentInfosSdo createContext)
            {
                CreateContext = createContext;
            }

            public CreateContentInfosSdo CreateContext { get; set; }
        }
    }
}
