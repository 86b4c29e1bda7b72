/*
 * Response describing the media registered by a deep-translate request: its id, MIME type, name,
 * short form and type strings.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class RegisterNewDeepTranslateResponse : ControllerResponsePcl
    {
        public Guid MediaId { get; set; }
        public String MimeType { get; set; }
        public String Name { get; set; }
        public String Short { get; set; }
        public String Type { get; set; }
    }
}
