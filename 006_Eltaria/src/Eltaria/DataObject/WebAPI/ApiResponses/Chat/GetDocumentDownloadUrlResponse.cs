using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// A short-lived address to download a file sent in a chat.
    /// </summary>
    public class GetDocumentDownloadUrlResponse : ControllerResponsePcl
    {
        public string DocumentDownloadUrl { get; set; }
    }
}
