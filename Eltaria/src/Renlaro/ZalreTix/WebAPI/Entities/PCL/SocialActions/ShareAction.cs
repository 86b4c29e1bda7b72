using System;
using System.Collections.Generic;
using Eltaria.DataObject.Enums;
using Eltaria.DataObject.MicrosoftTeams;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.SocialNetwork.User;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions
{
    /// <summary>
    /// Share request for a post to a target network; many fields apply only to some networks.
    /// </summary>
    public class ShareAction
    {
        public Guid PostId { get; set; }

        /// <summary>
        /// Informations de planification de l'envoi d'un post.
        /// Si cet objet est fourni alors le post sera envoyé ultérieurement au réseau social en décalé.
        /// </summary>
        public ScheduleInfoSdo ScheduledInfo { get; set; }

        public SocialNetworkNameSdo TargetNetworkType { get; set; }

        public Guid? ChannelId { get; set; }

        public Eltaria.DataObject.ApiClients.ActionContextSdo Context { get; set; }

        /// <summary>
        /// Share mode chosen by the client.
        /// </summary>
        public PostShareModePCL PostShareMode { get; set; }

        /// <summary>
        /// Used only for Yammer targets; null otherwise.
        /// </summary>
        public long? YammerGroupId { get; set; }
        public bool IsEndorsementChecked { get; set; }

        /// <summary>
        /// POST_43 overide l'option éditorial
        /// Permet de dire que c'est UGC et non editorial
        /// </summary>
        public bool IsPostAsYourOwn { get; set; }

        /// <summary>
        /// POST_43 Clone du contenu
        /// Il doit avoit le même type
        /// </summary>
        public Guid? PostsocContentId { get; set; }

        /// <summary>
        /// POST_50 Mode Sendmore pour le lien Editable
        /// Cela permet de prendre en compte les ajouts et modifications du user
        /// </summary>
        public string ShareItEditedLink { get; set; }

        /// <summary>
        /// Texte saisie par le user au moment de partager le juste avant la liste contextuelle
        /// Seul LinkedIn utilise
        /// </summary>
        public string TargetShareComments { get; set; }

        public string SocialAccountShareTarget { get; set; }

        public Guid? ExecutiveId { get; set; }

        /// <summary>
        /// Zero when the client omits it, since there is no default.
        /// </summary>
        public int ShareVersion { get; set; }

        #region New VVV

        public string GroupTargetId { get; set; }

        /// <summary>
        /// Media chosen for the share; null means none was specified.
        /// </summary>
        public List<Eltaria.DataObject.Post.Share.ShareOption.ShareableMediaSdo> Medias { get; set; }

        public Eltaria.DataObject.Post.Share.ShareOption.MediasDisplayModeSdo MediasDisplayMode { get; set; }

        public string CustomTitle { get; set; }

        public string CustomDescription { get; set; }

        public string CustomImage { get; set; }

        /// <summary>
        /// Media id of a native video to upload, when there is one.
        /// </summary>
        public Guid? NativeVideoMedId { get; set; }

        #endregion New VVV

        #region Teams VVV

        /// <summary>
        /// Teams destination of the share; used when sharing to Teams.
        /// </summary>
        public TeamsShareTargetSdo TeamsShareTarget { get; set; }

        /// <summary>
        /// Liste des mentions à appliquer au partage
        /// Actuellement presque que pour Teams
        /// </summary>
        public List<SocialNetworkUserSdo> Mentions { get; set; }

        /// <summary>
        /// Kept as the raw string the client sends and not parsed here.
        /// </summary>
        public string TimeZone { get; set; }

        /// <summary>
        /// Links the share to an AI generation session, when there was one.
        /// </summary>
        public Guid? SessionPopinIdAI { get; set; }

        /// <summary>
        /// Set when AI-generated text was used in the share.
        /// </summary>
        public bool ContentGeneratedHasBeenUsed { get; set; }

        #endregion Teams VVV
    }
}
