/*
 * Media that carries upload metadata; the property is tagged with the Json.NET JsonIgnore
 * attribute.
 */
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Models.Upload;

namespace Eltaria.Mobile.Core.ViewModels.Upload
{
    public interface IUploadableMedia
    {
        [JsonIgnore]
        UploadMetadatas PrepareUploadDatas { get; set; }
    }
}
