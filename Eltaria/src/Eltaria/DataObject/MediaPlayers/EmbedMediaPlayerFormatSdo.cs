/*
 * Display formats for an embedded media player; Landscape is the default.
 */
namespace Eltaria.DataObject.MediaPlayers
{
    public enum EmbedMediaPlayerFormatSdo
    {
        Landscape,
        Portrait,
        LandscapeCustomRatio,
        OpenWebView
    }
}
