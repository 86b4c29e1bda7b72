/*
 * Returns translated texts as a string-to-string dictionary within the shared controller response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation
{
    public class TranslateTextsPcl : ControllerResponsePcl
    {
        public Dictionary<string, string> Texts { get; set; }
    }
}
