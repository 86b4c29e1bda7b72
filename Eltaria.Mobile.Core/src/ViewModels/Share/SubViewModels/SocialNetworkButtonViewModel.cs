/*
 * Models one social action button for a post, such as share, like, react, comment or internal link
 * copy, with its network, state and display label. The main constructor copies the network, state,
 * type, highlight flag and reaction type from a SocialPostButtonSdo and treats a null sdo as an
 * empty button. It then picks the label through a chain of checks. Reactions and Comment let a
 * button hold nested buttons of the same type, but this class never fills them.
 */
namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Utilities;
using System.Collections.Generic;
using ShareControlRes = Eltaria.Mobile.EmbeddedResources.ShareControl;

public class SocialNetworkButtonViewModel : MvxViewModel
{
    private bool _isEmpty;
    private bool _isInternalLinkCopy;
    private SocialButtonTypeSdo? _type;
    private SocialActionTypeEnum _socialActionType;
    private SocialButtonStateSdo? _state;
    private SocialNetworkNameSdo? _network;
    private bool _isEnabled;
    private bool _isHighlighted;
    private string _socialNetworkNameLabel;
    private string _iconUrl;
    private string _reactionType;
    private List<SocialNetworkButtonViewModel> _reactions;
    private SocialNetworkButtonViewModel _comment;

    public bool IsEmpty
    {
        get => _isEmpty;
        set => SetProperty(ref _isEmpty, value);
    }

    public bool IsInternalLinkCopy
    {
        get => _isInternalLinkCopy;
        set => SetProperty(ref _isInternalLinkCopy, value);
    }

    public SocialButtonTypeSdo? Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    public SocialActionTypeEnum SocialActionType
    {
        get => _socialActionType;
        set => SetProperty(ref _socialActionType, value);
    }

    public SocialButtonStateSdo? State
    {
        get => _state;
        set => SetProperty(ref _state, value);
    }

    public SocialNetworkNameSdo? Network
    {
        get => _network;
        set => SetProperty(ref _network, value);
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }

    public bool IsHighlighted
    {
        get => _isHighlighted;
        set => SetProperty(ref _isHighlighted, value);
    }

    public string SocialNetworkNameLabel
    {
        get => _socialNetworkNameLabel;
        set => SetProperty(ref _socialNetworkNameLabel, value);
    }

    public string IconUrl
    {
        get => _iconUrl;
        set => SetProperty(ref _iconUrl, value);
    }

    public string ReactionType
    {
        get => _reactionType;
        set => SetProperty(ref _reactionType, value);
    }

    public List<SocialNetworkButtonViewModel> Reactions
    {
        get => _reactions;
        set => SetProperty(ref _reactions, value);
    }

    public SocialNetworkButtonViewModel Comment
    {
        get => _comment;
        set => SetProperty(ref _comment, value);
    }

    /// <summary>
    /// Leaves every field at its default, so IsEmpty and IsEnabled are false and the label is null.
    /// This differs from passing a null sdo to the other constructor, which sets IsEmpty to true.
    /// </summary>
    public SocialNetworkButtonViewModel()
    {
    }

    /// <summary>
    /// With a null state, Network, State, Type and ReactionType are all null and IsHighlighted is
    /// false. The label can then only change from the formatted network name when isReactionBtn or
    /// isInternalCopyLink is set.
    /// </summary>
    public SocialNetworkButtonViewModel(SocialPostButtonSdo state, bool isEnabled, SocialActionTypeEnum socialActionType = SocialActionTypeEnum.Share, bool isReactionBtn = false, bool isInternalCopyLink = false)
    {
        this.IsEnabled = isEnabled;
        this.Network = state?.Network;
        this.State = state?.State;
        this.Type = state?.Type;
        this.SocialActionType = socialActionType;
        this.IsEmpty = state == null;
        // A missing sdo counts as not highlighted.
        this.IsHighlighted = state?.IsHighlighted ?? false;
        this.ReactionType = state?.ReactionType;
        this.IsInternalLinkCopy = isInternalCopyLink;

        // Each check below may overwrite the label, so the last matching check wins. The order of
        // precedence is Eltaria comment, then internal link copy, then reaction, then repost,
        // then like, then the network name.
        string label = Network.ToFormatedName();

        // Only scheduled Google display ad buttons get the scheduled suffix. Any later check that
        // matches replaces the whole label, including the suffix.
        if (this.Network == SocialNetworkNameSdo.GoogleDisplayAd)
        {
            if (this.State == SocialButtonStateSdo.SCHEDULED)
            {
                label += $" - {ShareControlRes.TxtNetworkNameScheduled}";
            }
        }

        // For example, a Like button that is neither a reaction button nor an internal link copy
        // ends with TxtLike.
        if (Type == SocialButtonTypeSdo.Like && !isReactionBtn)
        {
            label = ShareControlRes.TxtLike;
        }

        // A highlighted Share button reads as a repost. For example, a highlighted Share on any
        // network shows TxtRepost unless isReactionBtn or isInternalCopyLink is set.
        if (Type == SocialButtonTypeSdo.Share && IsHighlighted)
        {
            label = ShareControlRes.TxtRepost;
        }

        if (isReactionBtn)
        {
            label = ShareControlRes.TxtReact;
            // The reaction icon depends on both the network and the sdo's reaction type. This is
            // the only place the constructor sets IconUrl, so IconUrl stays null for buttons that
            // are not reaction buttons.
            this.IconUrl = EltariaMediaHelper.GetReactionIcon(Network, state?.ReactionType);
        }

        if (IsInternalLinkCopy)
        {
            label = ShareControlRes.TxtCopyInternalLinkNetworkName;
        }

        // Comment buttons get a special label only on the Eltaria network. On other networks they
        // keep whatever label the earlier checks produced.
        if (Type == SocialButtonTypeSdo.Comment)
        {
            if (Network == SocialNetworkNameSdo.eltaria)
            {
                // Falls back to an empty string, so the label is never null for a Eltaria
                // comment.
                label = ShareControlRes.TxtComment ?? "";
            }
        }

        // The label is built in a local and assigned once, so bound views receive a single change
        // notification carrying the final text.
        SocialNetworkNameLabel = label;
    }
}
