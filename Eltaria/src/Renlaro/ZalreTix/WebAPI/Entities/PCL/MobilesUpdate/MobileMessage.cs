/*
 * Pairs a message text with the language it is written in, under its own Guid.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Localization;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.MobilesUpdate
{
    public class MobileMessage
    {
        public Guid Id { get; set; }

        public EltariaLanguage Language { get; set; }

        public string Content { get; set; }
    }
}
