/*
 * Serializable request holding one resume text and its language string.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    [Serializable]
    public class UpdateMediaResumeRequestPcl
    {
        public string Lang { get; set; }
        public string Resume { get; set; }
    }
}
