/*
 * Carries a request to perform one type of social action on one post for one social network,
 * published through the MvvmCross messenger with its sender; all values are fixed at construction.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Models.SocialActions;

namespace Eltaria.Mobile.Core.Services.SocialActions.Messages.Commands;

public class  RequestSocialActionCommand : MvxMessage
{
	public RequestSocialActionCommand(object sender, EltariaPostSdo post, SocialNetworkNameSdo networkType, SocialActionTypeEnum socialActionType) : base(sender)
	{
		Post = post;
		NetworkType = networkType;
		SocialActionType = socialActionType;
	}

	public SocialActionTypeEnum SocialActionType { get; }
	public SocialNetworkNameSdo NetworkType { get; }
	public EltariaPostSdo Post { get; }
}
