/*
 * Adds two extensions to the media embed state: whether a loading page is shown, and a translation
 * key built from the state's name.
 */
using System;

namespace Eltaria.DataObject.Media.Embed
{
    public static class MediaEmbedStateSdoExtensions
    {
        public static bool DisplayLoadingPage(this MediaEmbedStateSdo state)
        {
            // Uploaded and ProcessingError show the loading page and Processed does not; any other
            // value falls through to NotImplementedException.
            switch (state)
            {
                case MediaEmbedStateSdo.Uploaded:
                    return true;
                case MediaEmbedStateSdo.Processed:
                    return false;
                case MediaEmbedStateSdo.ProcessingError:
                    return true;
            }

            throw new NotImplementedException();
        }

        public static string GetTradKey(this MediaEmbedStateSdo state)
        {
            // E.g. Processed gives FRONT_MEDIA_EMBED_STATE_PROCESSED; invariant upper-casing keeps
            // the key the same in every culture.
            return "FRONT_MEDIA_EMBED_STATE_"+state.ToString().ToUpperInvariant();
        }
    }
}
