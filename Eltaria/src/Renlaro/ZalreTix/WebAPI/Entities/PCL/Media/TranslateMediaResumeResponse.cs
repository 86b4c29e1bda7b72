/*
 * Serializable response returning translated resume content as one string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class TranslateMediaResumeResponse : ControllerResponsePcl
    {
        public string Content { get; set; }
    }
}
