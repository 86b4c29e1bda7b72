/*
 * Flat data object describing one post as shown in a grid: identity, type and state, dates,
 * author, text and media, display options, campaign, network, tags, stats and wall actions. It is
 * built with the parameterless constructor and filled through public setters. Nested objects stay
 * null unless assigned, and the only method reads StartDate back.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Link;
using Eltaria.DataObject.Post.UserActions;
using Eltaria.DataObject.Profile;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.Tag;
using Eltaria.DataObject.User;
using Eltaria.DataObject.WebAPI.ApiRequests.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.OpenAI;
using Eltaria.DataObject.Post.Retag;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost
{
    public class GridPostSdo : IPostAIScoringInfosContainer
    {
        //--------------------------------------------------------------------
        //-      Contructors
        //--------------------------------------------------------------------
        public GridPostSdo() { }

        //--------------------------------------------------------------------
        //-      properties
        //--------------------------------------------------------------------
        public Guid PotId { get; set; }
        /// <summary>
        /// Nullable, unlike PotId, so null means no value was set and callers must check HasValue
        /// before use.
        /// </summary>
        public Guid? PscId { get; set; }

        //------------------
        //-- main attributes
        //--
        public PostDisplayTypeSdo DisplayType { get; set; }
        public PostSocTypeSdo PostSocType { get; set; }
        /// <summary>
        /// PostSocSubtype and State are nullable while PostSocType is not, so a post always carries
        /// a type but may lack a subtype and a state.
        /// </summary>
        public PostSocSubtypeSdo? PostSocSubtype { get; set; }
        public PostSocStateSdo? State { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime UpdateDate { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// EndDate may be null while StartDate always holds a value, and a null EndDate only means
        /// none was set.
        /// </summary>
        public DateTime? EndDate { get; set; }

        //------------------
        //-- Authored informations(
        //--
        public Guid? CreatorId { get; set; }
        public string CreatorDisplayName { get; set; }
        /// <summary>
        /// Kept as a separate string from CreatorDisplayName; the two are set independently and may
        /// differ.
        /// </summary>
        public string UserView_CreatorDisplayName { get; set; }
        public string SocialAccountName { get; set; }
        //------------------
        //-- profile datas
        //--
        public string Title { get; set; }
        public string Text { get; set; }
        public string SubmittedUrl { get; set; }
        public string Image { get; set; }
        public string ImageDominantColor { get; set; }
        public bool HasVideo { get; set; }
        public bool HasAudio { get; set; }
        /// <summary>
        /// Explicitly starts as null rather than an empty list, so code reading it must tell null
        /// from empty.
        /// </summary>
        public List<Guid> ChannelIds { get; set; } = null;
        public PostAIScoringInfos AIScoringInfos { get; set; }

        /// <summary>
        /// Returns StartDate unchanged; EndDate, State and CreatedAt play no part in the result.
        /// </summary>
        public DateTime GetPublishStartDate()
        {
            return StartDate;
        }

        /// <summary>
        /// Liste des actions que l'utilisateur peut effectuer de post.
        /// </summary>
        public List<PostActionSdo> AvailableActions { get; set; }


        //----------------------------------------------
        //-- Images
        //-- web
        public ChainedMediaAccessListSdo ChainedMedias { get; set; }


        //----------------------------------------------
        //-- color Tint
        //-- web
        public GridPostColorsSdo Colors { get; set; }
        public GridPostContentOptionsSdo ContentOptions { get; set; }

        //----------------------------------------------
        //-- notifications
        //-- web
        public bool NotifyUsers { get; set; }
        /// <summary>
        /// The explicit false matches the bool default, so the flag stays off unless set.
        /// </summary>
        public bool ShowReadReceipt { get; set; } = false;
        public string AvatarIcon { get; set; }
        public bool IsOfficial { get; set; }

        //----------------------------------------------
        //-- Campaign
        //-- web
        public CampaignInfosSdo Campaign { get; set; }

        //----------------------------------------------
        //-- SocialNetwork
        //-- web
        public SocialNetworkNameSdo SocialNetwork { get; set; }

        //----------------------------------------------
        //-- posts tagues
        //-- web
        public List<PostTagLightSdo> Tags { get; set; }

        //------------------
        //-- Stats
        //--
        public GridPostStatsSdo Stats { get; set; }

        //------------------
        //-- Social Actions
        //--
        public GridPostActionsSdo WallActions { get; set; }

        /// <summary>
        /// Boolean is the same type as bool, so this defaults to false.
        /// </summary>
        public Boolean IsPdfPostThumbnails { get; set; }


    }
}
