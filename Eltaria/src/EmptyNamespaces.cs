// Namespaces that files import but whose types none of them use, declared here once.
// Those imported only by this part are empty.
namespace Eltaria.Common.LinkAndContent.Media.Video { }
namespace Eltaria.Common.Public.Enumerations { }
namespace Eltaria.DataObject.Action { }
namespace Eltaria.DataObject.ApiRelation { }
namespace Eltaria.DataObject.Authentication.AuthenticationFlow { }
namespace Eltaria.DataObject.Category { }
namespace Eltaria.DataObject.Challenge { }
namespace Eltaria.DataObject.Collaboration.Copy { }
namespace Eltaria.DataObject.Common.Attributes { }
namespace Eltaria.DataObject.Common.Json { }
namespace Eltaria.DataObject.Company.CopSettings.Timezone { }
namespace Eltaria.DataObject.Content.Library { }
namespace Eltaria.DataObject.Endorsement { }
namespace Eltaria.DataObject.EngagementPushCampaigns { }
namespace Eltaria.DataObject.Facilitator.Prefill { }
namespace Eltaria.DataObject.FunctionalTrigram { }
namespace Eltaria.DataObject.Generic { }
namespace Eltaria.DataObject.Images { }
namespace Eltaria.DataObject.Import { }
namespace Eltaria.DataObject.InOutCOP.Picking { }
namespace Eltaria.DataObject.Ipuo3rd { }
namespace Eltaria.DataObject.Kpi { }
namespace Eltaria.DataObject.LinkedList { }
namespace Eltaria.DataObject.Media.Thumbnail { }
namespace Eltaria.DataObject.MediaInfo { }
namespace Eltaria.DataObject.Medias { }
namespace Eltaria.DataObject.MobileAppUserGroups { }
namespace Eltaria.DataObject.Newsletter.Lists { }
namespace Eltaria.DataObject.Newsletter.Smartfeed.Parameter { }
namespace Eltaria.DataObject.Post.Educational { }
namespace Eltaria.DataObject.Post.FacialCheck { }
namespace Eltaria.DataObject.Post.Link { }
namespace Eltaria.DataObject.Post.Retag { }
namespace Eltaria.DataObject.Post.TikTok { }
namespace Eltaria.DataObject.Posts.Post { }
namespace Eltaria.DataObject.Profile { }
namespace Eltaria.DataObject.ProjectBlock { }
namespace Eltaria.DataObject.Skills { }
namespace Eltaria.DataObject.Social.Post { }
namespace Eltaria.DataObject.Social.Wall { }
namespace Eltaria.DataObject.Social.Wall.Post { }
namespace Eltaria.DataObject.Social.Wall.Tile { }
namespace Eltaria.DataObject.Subscription { }
namespace Eltaria.DataObject.Survey { }
namespace Eltaria.DataObject.Tools.Pagination { }
namespace Eltaria.DataObject.TracabilityIndicators { }
namespace Eltaria.DataObject.Tracking { }
namespace Eltaria.DataObject.User.Web.Profile { }
namespace Eltaria.DataObject.UserRequest.Workflow { }
namespace Eltaria.DataObject.UserRequestForm { }
namespace Eltaria.DataObject.WebAPI.ApiRequests.Post { }
namespace Eltaria.DataObject.WebAPI.ApiResponses.Admin.History { }
namespace Eltaria.DataObject.WebAPI.ApiResponses.Wall.WallWebApp { }
namespace Eltaria.DataObject.WebAPI.Entities.Competition { }
namespace Renlaro.ZalreTix.Services.SocialNetworks.Entities { }
namespace Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses { }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.AController { }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Categories { }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Clients { }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.PrivacySettings { }

// Those imported by other parts hold an internal marker, since an empty namespace does not
// reach the assemblies that reference this one.
namespace Eltaria.Common.Conversion { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Account { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Activity { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Admin { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Analytics { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Appointment { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Base { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.BiometricAuth { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Channel.Common { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.ChannelContent { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.ChannelField.Apply { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Chat.Enums { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Chat.ResWebAPI { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Chat.ResponseSdo { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Chat.Results { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.ClientConfig { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Configs.ShareCMS { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Content.Ugc { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Contribution { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Device { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Enums { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Feedback { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.File { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.FileRendering { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Followers { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Globalization { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Holder { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Inbox { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Jolo { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Location { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Mandatory { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Match { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.MediaDescription { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Minisite { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Networks { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Party { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Place.ResponseSdo { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Platform { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Post.CreatedContent { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Post.CreatedContent.Template { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Post.CreatedContent.Template.Mobile { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Post.Guidelines { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Post.Preview { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.PostCategory { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.PostItems { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.PreDefined { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Preferences { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Promotion.Enums { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Push.Payload.Chat.Attachments.Pictures { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Push.Payload.Chat.Payloads { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.QuizzAnswer { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Resilience { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Response { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Search { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.SearchItems { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Segment { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Settings { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Signup.Signup { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Statistics { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Subscriptions { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Ugc { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Ugc.Entries { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.User.Account.Profile.Resources { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.User.Account.ResponseSdo { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.User.Common { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.User.ResponseSdo { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.UserProfilePost { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Users { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Util { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.Video { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WallPost { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.GenericFeatureRequest { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.HistoryLog { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.Notification { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.Signal { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.Ugc { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.Video { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiRequests.VideoNotification { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiResponses.Content.Api { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiResponses.Jobs { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiResponses.Livestreams { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiResponses.Moblocks { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.ApiResponses.SystemParameter { internal static class NamespaceMarker { } }
namespace Eltaria.DataObject.WebAPI.Enums.Admin { internal static class NamespaceMarker { } }
namespace Eltaria.Extensions.Business.Models.Posts { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Client.Api.Api10 { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Client.Api.Api20 { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.Common.Controls.Search { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.Elnorel { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.AccountResources { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Api.Files { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Common.Social { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Engagement { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Moblocks { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Content { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Mandatory { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult.Errors { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResults.Search { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResults.Theme { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Chat { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Constants.Timeline { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.IndexableDatas { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Links { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Moblock { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Profiles { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Search { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Search.ApiResponses { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Social.ArtificialIntelligence { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Twitter { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.UserInfos { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.UserRequests { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Users { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Users.NamedProfile { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.WavePush { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.WebApi { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.Portable.Library.Authentication { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.Portable.Library.Chat { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.Entities.Portable.Library.Search { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.Resources { internal static class NamespaceMarker { } }
namespace Renlaro.ZalreTix.WebAPI.PCL.Interface.ApiResponses { internal static class NamespaceMarker { } }
