/*
 * Plain payload with a list of image URL strings and no controller response base.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ImageGenerator
{
    public class GenerateNewImageResponse
    {
        public List<string> Urls { get; set; }
    }
}
