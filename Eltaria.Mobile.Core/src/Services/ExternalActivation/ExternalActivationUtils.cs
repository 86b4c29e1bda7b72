using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Users;

namespace Eltaria.Mobile.Core.Services.ExternalActivation
{
    /// <summary>
    /// Reads what opens the app from outside. A link has the form
    /// https://host/web/{company permalink}/{section}/{id}?..., or scheme://{section}/{id}?... for
    /// the app's own links; its section tells what it opens, e.g. .../acme/viewpost/{post id}
    /// opens that post of the company whose permalink is "acme". A push notification carries its
    /// parameters as a query string: notifId=...&amp;companyId=...&amp;roomId=...&amp;toastImage=....
    /// </summary>
    public static class ExternalActivationUtils
    {
        public enum ActivationType
        {
            None,
            ViewPost,
            Push,
            Invitation,
            /// <summary>
            /// Another name of Invitation.
            /// </summary>
            Invite = Invitation,
            Channel,
            ChallengeDetail,
            SMC,
            MediaDrive,
            Competition,
            ForgottenPassword,
            Oauth,
            /// <summary>
            /// Any other web link: it opens in the browser.
            /// </summary>
            OpenPage
        }

        /// <summary>
        /// The section names of links, lower case, and what they open.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, ActivationType> Sections = new Dictionary<string, ActivationType>
        {
            { "viewpost", ActivationType.ViewPost },
            { "push", ActivationType.Push },
            // A tapped notification opens the app with scheme://eltariapush/{ticks}.
            { "eltariapush", ActivationType.Push },
            { "invitation", ActivationType.Invitation },
            { "channel", ActivationType.Channel },
            { "challenge", ActivationType.ChallengeDetail },
            { "smc", ActivationType.SMC },
            { "front-media-library", ActivationType.MediaDrive },
            { "competition", ActivationType.Competition },
            { "forgottenpassword", ActivationType.ForgottenPassword },
            { "oauth", ActivationType.Oauth }
        };

        public class ToastInfo
        {
            public Guid NotifId { get; set; }

            public Guid CompanyId { get; set; }

            public Guid RoomId { get; set; }

            /// <summary>
            /// Address of the picture shown beside the notification, null when it has none.
            /// </summary>
            public string ToastImage { get; set; }

            /// <summary>
            /// The user's company with CompanyId, null when the user has none such.
            /// </summary>
            public Company Company { get; set; }
        }

        public class ViewPostInfo
        {
            public Guid PostId { get; set; }

            public Company Company { get; set; }

            /// <summary>
            /// Set when the link comes from a newsletter mail.
            /// </summary>
            public Guid? MailId { get; set; }
        }

        /// <summary>
        /// What a channel, challenge, project or document folder link points at, and in which
        /// company.
        /// </summary>
        public class LinkInfo
        {
            public Guid Id { get; set; }

            public Company Company { get; set; }
        }

        public static ActivationType GetActivationType(string url)
        {
            var link = Parse(url);
            if (link == null)
                return ActivationType.None;

            if (link.Section != null)
                return Sections[link.Section];

            return link.IsWeb ? ActivationType.OpenPage : ActivationType.None;
        }

        /// <summary>
        /// Null when the link names no post. The user's companies are loaded first when they are
        /// not yet, so a link to another company's post finds that company.
        /// </summary>
        public static async Task<ViewPostInfo> GetViewPostInfos(string url)
        {
            var link = Parse(url);
            if (link == null || link.Section != "viewpost" || !Guid.TryParse(link.Id, out var postId))
                return null;

            if (EltariaApp.Instance.UserCompanies == null && link.Permalink != null)
            {
                try
                {
                    EltariaApp.Instance.UserCompanies = await UserService.Instance.GetUserAuthorizedCompaniesAsync(System.Threading.CancellationToken.None);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }

            return new ViewPostInfo
            {
                PostId = postId,
                Company = FindCompany(link.Permalink),
                MailId = Guid.TryParse(link.Query["mailId"], out var mailId) ? mailId : null
            };
        }

        public static LinkInfo GetChannelInfos(string url) => GetLinkInfo(url, "channel");

        public static LinkInfo GetChallengeInfo(string url) => GetLinkInfo(url, "challenge");

        public static LinkInfo GetSMCInfo(string url) => GetLinkInfo(url, "smc");

        public static LinkInfo GetMediaDriveInfos(string url) => GetLinkInfo(url, "front-media-library");

        /// <summary>
        /// The key follows the section, or comes as the "key" parameter. Guid.Empty when there is
        /// none.
        /// </summary>
        public static Guid GetInvitationKey(string url)
        {
            var link = Parse(url);
            if (link == null)
                return Guid.Empty;

            return Guid.TryParse(link.Id ?? link.Query["key"], out var key) ? key : Guid.Empty;
        }

        public static string GetForgottenPasswordKey(string url)
        {
            var link = Parse(url);
            return link?.Id ?? link?.Query["key"];
        }

        /// <summary>
        /// Reads a push notification's parameters. iOS hands them URL-encoded. Missing or
        /// unreadable values stay Guid.Empty.
        /// </summary>
        public static ToastInfo GetToastInfo(string parameters, bool isIos = false)
        {
            var info = new ToastInfo();
            if (string.IsNullOrWhiteSpace(parameters))
                return info;

            var text = isIos ? HttpUtility.UrlDecode(parameters) : parameters;
            var questionMark = text.IndexOf('?');
            var query = HttpUtility.ParseQueryString(questionMark >= 0 ? text.Substring(questionMark + 1) : text);

            info.NotifId = Guid.TryParse(query["notifId"], out var notifId) ? notifId : Guid.Empty;
            info.CompanyId = Guid.TryParse(query["companyId"], out var companyId) ? companyId : Guid.Empty;
            info.RoomId = Guid.TryParse(query["roomId"], out var roomId) ? roomId : Guid.Empty;
            info.ToastImage = query["toastImage"];
            info.Company = EltariaApp.Instance.UserCompanies?.FirstOrDefault(c => c.Id == info.CompanyId);
            return info;
        }

        private static LinkInfo GetLinkInfo(string url, string section)
        {
            var link = Parse(url);
            if (link == null || link.Section != section || !Guid.TryParse(link.Id, out var id))
                return null;

            return new LinkInfo { Id = id, Company = FindCompany(link.Permalink) };
        }

        /// <summary>
        /// A link without a permalink, or with the current company's, is in the current company.
        /// </summary>
        private static Company FindCompany(string permalink)
        {
            var current = EltariaApp.Instance.CurrentCompany;
            if (string.IsNullOrEmpty(permalink) || string.Equals(current?.Permalink, permalink, StringComparison.OrdinalIgnoreCase))
                return current;

            return EltariaApp.Instance.UserCompanies?
                .FirstOrDefault(c => string.Equals(c.Permalink, permalink, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// How many segments the web root takes in a link to this app's web site (1 for
        /// https://host/web/), 0 for another site.
        /// </summary>
        private static int RootSegmentCount(Uri uri)
        {
            if (!Uri.TryCreate(GlobalConfiguration.WebRootUrl, UriKind.Absolute, out var root)
                || !string.Equals(root.Host, uri.Host, StringComparison.OrdinalIgnoreCase))
                return 0;

            return root.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries).Length;
        }

        private class Link
        {
            public bool IsWeb { get; set; }
            public string Permalink { get; set; }
            public string Section { get; set; }
            public string Id { get; set; }
            public NameValueCollection Query { get; set; }
        }

        /// <summary>
        /// Null when the text is no absolute address. The section is the first segment that names
        /// one; the segment before it, on a web link, is the company's permalink.
        /// </summary>
        private static Link Parse(string url)
        {
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out var uri))
                return null;

            var isWeb = uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
            var segments = uri.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries)
                .Select(Uri.UnescapeDataString).ToList();
            if (!isWeb && !string.IsNullOrEmpty(uri.Host))
                segments.Insert(0, uri.Host);

            var link = new Link { IsWeb = isWeb, Query = HttpUtility.ParseQueryString(uri.Query) };
            var index = segments.FindIndex(s => Sections.ContainsKey(s.ToLowerInvariant()));
            if (index >= 0)
            {
                link.Section = segments[index].ToLowerInvariant();
                link.Id = index + 1 < segments.Count ? segments[index + 1] : null;
                link.Permalink = isWeb && index > RootSegmentCount(uri) ? segments[index - 1] : null;
            }

            return link;
        }
    }
}
