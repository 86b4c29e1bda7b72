/*
 * Serializable request carrying several resumes as a string-to-string dictionary that is null
 * unless assigned.
 */
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaResumesRequestPcl
    {
        public Dictionary<string, string> Resumes { get; set; }
    }
}
