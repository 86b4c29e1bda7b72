/*
 * Describes media played through an external embed provider and rewrites its embed URL for
 * playback. Both URL helpers choose a query parameter name from EmbedProviderName, parse the URL's
 * query and set that parameter. They then rebuild the URL with UriBuilder, dropping ports 80 and
 * 443 and URL-encoding every query value. GetEmbedUrlStartingAtTime adds a start offset in
 * seconds. GetEmbedUrlAutostart first strips existing autoplay parameters by plain string
 * replacement, then writes the new value. Providers with no switch case get the URL back
 * unchanged, except where the host check in the autostart helper applies.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Eltaria.DataObject.Medias;
using System.Web;
using Eltaria.DataObject.Media.Embed;
using Eltaria.DataObject.MediaPlayers;

namespace Eltaria.DataObject.Media
{
    public class MediaEmbedSdo
    {
        public Guid Id { get; set; }
        public Guid MediaId { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid? UserId { get; set; }
        public Guid OrgId { get; set; }
        public Guid MepId { get; set; }
        public bool IsActive { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public string EmbedUrl { get; set; }
        /// <summary>
        /// required by embedProviderSdk to play media in embed mode
        /// </summary>
        public string EmbedVideoId { get; set; }
        public EmbedMediaProviderSdo EmbedProviderName { get; set; }

        /// <summary>
        /// Embed media provider group or automatic reconcilation if null
        /// </summary>
        public Guid? EmbedProviderGroupId { get; set; }

        /// <summary>
        /// helper to track the media embed processing state
        /// </summary>
        public MediaEmbedStateSdo EmbedState { get; set; }
        /// <summary>
        /// All informations on media at date (creation date);
        /// </summary>
        public string VideoInfos { get; set; }

        /// <summary>
        /// Generation de l'url pour une vidéo externe
        /// </summary>
        /// <param name="startTime">Start time in seconds</param>
        /// <returns></returns>
        public string GetEmbedUrlStartingAtTime(int startTime)
        {
            // Works on the stored EmbedUrl; a null or empty value is returned as it is.
            if(string.IsNullOrEmpty(EmbedUrl)) { return EmbedUrl; }
            return GetEmbedUrlStartingAtTime(EmbedUrl, startTime);
        }

        public string GetEmbedUrlStartingAtTime(string url, int startTime)
        {
            if (string.IsNullOrEmpty(url)) { return url; }

            // Stays empty for a provider with no case, which skips the rewrite and returns url
            // unchanged.
            string startTimeParameterName = "";
            switch (EmbedProviderName) {
                case EmbedMediaProviderSdo.Youtube:
                    startTimeParameterName = "start";
                    break;
                case EmbedMediaProviderSdo.Vimeo:
                    startTimeParameterName = "t";
                    break;
                case EmbedMediaProviderSdo.AzureVideo:
                    startTimeParameterName = "t";
                    break;
                case EmbedMediaProviderSdo.Brightcove:
                    startTimeParameterName = "t";
                    break;
            }
            
            if(!string.IsNullOrEmpty(startTimeParameterName))
            {
                // new Uri throws UriFormatException for a relative or malformed url, so an
                // absolute URL is required here.
                var uri = new Uri(url);
                var qs = HttpUtility.ParseQueryString(uri.Query);
                qs[startTimeParameterName] = startTime.ToString();

                var _uri = new UriBuilder(url);
                // Setting Port to -1 keeps a port number out of the rebuilt string; any URL on 80
                // or 443 loses its explicit port, whatever its scheme.
                if (_uri.Port == 80 || _uri.Port == 443)
                    _uri.Port = -1;
                // Keys are joined as parsed and only values are URL-encoded, so a space in a value
                // becomes +; the Query setter adds the leading question mark.
                string newqueryString = string.Join("&", qs.AllKeys.Select(a => a + "=" + HttpUtility.UrlEncode(qs[a])));
                _uri.Query = newqueryString;

                return _uri.ToString();
            }

            return url;
        }

        /// <summary>
        /// Generation de l'url pour une vidéo externe
        /// </summary>
        /// <param name="autostart">Autostart</param>
        /// <returns></returns>
        public string GetEmbedUrlAutostart(string url, bool autostart)
        {
            // These are the values written for true and false; the last provider case changes the
            // true value to any.
            string autoplayParameterTestTrue = "true";
            string autoplayParameterTestFalse = "false";

            if (string.IsNullOrEmpty(url)) { return url; }

            string autoplayParameterName = "";
            switch (EmbedProviderName)
            {
                case EmbedMediaProviderSdo.Youtube:
                    autoplayParameterName = "autoplay";
                    // Existing values are removed as plain substrings before the new one is set,
                    // so the parsed query ends with a single entry; leftover separators are tidied
                    // after the switch.
                    url = url.Replace("autoplay=true", "");
                    url = url.Replace("autoplay=false", "");
                    break;
                case EmbedMediaProviderSdo.Vimeo:
                    autoplayParameterName = "autoplay";
                    url = url.Replace("autoplay=true", "");
                    url = url.Replace("autoplay=false", "");
                    break;
                case EmbedMediaProviderSdo.AzureVideo:
                    autoplayParameterName = "Autostart";
                    url = url.Replace("Autostart=true", "");
                    url = url.Replace("Autostart=false", "");
                    break;
                case EmbedMediaProviderSdo.Brightcove:
                    autoplayParameterName = "autoplay";
                    // Both autostart and autoplay spellings with four possible values are
                    // stripped, but only autoplay is written back.
                    url = url.Replace("autostart=any", "");
                    url = url.Replace("autostart=muted", "");
                    url = url.Replace("autostart=true", "");
                    url = url.Replace("autostart=false", "");
                    url = url.Replace("autoplay=any", "");
                    url = url.Replace("autoplay=muted", "");
                    url = url.Replace("autoplay=true", "");
                    url = url.Replace("autoplay=false", "");
                    autoplayParameterTestTrue = "any";
                    break;
            }

            // Hosts matching these two domains override the provider choice. The parameter becomes
            // Autostart even when EmbedProviderName had no case, and true, false, 1 and 0 forms
            // are all stripped.
            if(url.Contains(".wedia.fr") || url.Contains(".wedia-group.com"))
            {
                autoplayParameterName = "Autostart";
                url = url.Replace("Autostart=true", "");
                url = url.Replace("Autostart=1", "");
                url = url.Replace("Autostart=false", "");
                url = url.Replace("Autostart=0", "");
            }

            url = url.Replace("?&", "?");
            url = url.Replace("&&", "&");

            // Skipped only for a provider with no case on other hosts; the URL then comes back
            // with just the separator cleanup applied.
            if (!string.IsNullOrEmpty(autoplayParameterName))
            {
                var uri = new Uri(url);
                var qs = HttpUtility.ParseQueryString(uri.Query);
                qs[autoplayParameterName] = autostart?autoplayParameterTestTrue: autoplayParameterTestFalse;

                var _uri = new UriBuilder(url);
                if (_uri.Port == 80 || _uri.Port == 443)
                    _uri.Port = -1;
                string newqueryString = string.Join("&", qs.AllKeys.Select(a => a + "=" + HttpUtility.UrlEncode(qs[a])));
                _uri.Query = newqueryString;

                return _uri.ToString();
            }

            return url;
        }
    }
}
