using System;
using System.ComponentModel;

namespace Eltaria.DataObject.SocialActions
{
    public enum SocialActionTypeSdo
    {
        /// <summary>
        /// For all posts shared by the current user
        /// </summary>
        Share = 0,

        /// <summary>
        /// For all item liked by the current user
        /// </summary>
        Like = 1,

        /// <summary>
        /// For all users invitation sent by current user
        /// </summary>
        Invitation = 2,

        /// <summary>
        /// For social action from someone we have invited
        /// </summary>
        Invited = 3,

        /// <summary>
        /// For all links clicked by the current user
        /// </summary>
        Click = 5,

        /// <summary>
        /// When an invited user became valid we save an action
        /// </summary>
        UscAccepted = 6,

        /// <summary>
        /// For all posts shared by the company
        /// </summary>
        CompanyShare = 7,
        /// <summary>
        /// Values 4, 31 and 32 are unused. None is 8, not 0, so default(SocialActionTypeSdo) is
        /// Share.
        /// </summary>
        None = 8,
        Comment = 9,
        MyPostIsCommented = 10,
        MyPostIsLiked = 11,
        MyPostIsShared = 12,
        QuizzFinished = 13,
        Badge = 14,
        PollFinished = 15,
        Custom = 16,

        /// <summary>
        /// The user has submit
        /// </summary>
        UgcSubmitted = 17,
        /// <summary>
        /// The explicit values continue in sequence from 18 up to 30.
        /// </summary>
        Prognosis = 18,
        CompanyPageUserPublishing = 19,
        UserPublishing = 20,
        NewsletterOpened = 21,
        Bookmark = 22,
        ShareBookmarkedUrl = 23,

        /// <summary>
        /// Lorsqu'un utilisateur a un post sur le mur, que ce post est vu par un autre utilisateur, plein de choses peuvent arriver
        /// ce qui peut arriver de pire, c'est qu'il y ait un retour, pour cela, faire un process async pour regrouper et comptabiliser ces impressions
        /// </summary>
        Impression = 24,

        /// <summary>
        /// Lorsqu'on a un post sur le mur, que ce post est vu par un autre utilisateur, qu'on a du retour du réseau social, on peut considérer qu'il s'agit d'une vue réelle
        /// Gotcha : meme traitement pour l'instant qu'une Impression
        /// </summary>
        ReadReceipt = 25,

        /// <summary>
        /// Action quand l'utilisateur a voté sur la smc
        /// </summary>
        SmcVote = 26,

        /// <summary>
        /// Action quand l'utilisateur a proposé sur la smc
        /// Pour l'instant, on ne propose rien
        /// </summary>
        SmcPropose = 27,

        /// <summary>
        /// Klout Score
        /// </summary>
        KloutBonus = 28,

        /// <summary>
        /// Evenement donnant droit à un bonus
        /// </summary>
        EventBonus = 29,

        /// <summary>
        /// The user ugc has been published
        /// </summary>
        UgcPublished = 30,
        /// <summary>
        /// The values jump to 33 here. Like_A_Comment = 34 is the highest.
        /// </summary>
        CopyInternalLink = 33,
        Like_A_Comment = 34
    }
}
