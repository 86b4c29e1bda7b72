using Newtonsoft.Json;
using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Content.UserContent;
using System.Collections.Generic;

namespace Eltaria.DataObject.Content.PatchRequestBuilders.Extensions
{
    /// <summary>
    ///     Contains all extensions for <see cref="PatchOperationCombined"/> that determines the type of a value casting.
    ///     A string is generally used as a value so that this enables us to use a DTO in the REST documentation with a relevant example. 
    /// </summary>
    /// <remarks>
    ///     "Extension" syntax is used to cast the value of un operation to a specific type.
    /// </remarks>
    public static class PatchOperationCombinedExtensions
    {
        /// <summary>
        /// Each method reads Value as a JSON array and returns null when Value is the JSON literal
        /// null. Malformed JSON, or JSON that does not match the target type, raises a Json.NET
        /// exception rather than returning an empty list.
        /// </summary>
        public static List<LocalizedUserIdeaCreationSdo> GetValueAsLocalizedUserIdeaCreationSdos(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<List<LocalizedUserIdeaCreationSdo>>(operation.Value);
        }
        public static List<LocalizedUserPollCreationSdo> GetValueAsLocalizedUserPollCreationSdos(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<List<LocalizedUserPollCreationSdo>>(operation.Value);
        }
        public static List<LocalizedUserExternalContentCreationSdo> GetValueAsLocalizedUserExternalContentCreationSdos(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<List<LocalizedUserExternalContentCreationSdo>>(operation.Value);
        }
        public static List<LocalizedUserPhotoVideoContentCreationSdo> GetValueAsLocalizedUserPhotoVideoContentCreationSdos(this PatchOperationCombined operation)
        {
            return JsonConvert.DeserializeObject<List<LocalizedUserPhotoVideoContentCreationSdo>>(operation.Value);
        }
    }
}
