/*
 * Carries the company, username, culture and country code for a mobile onboarding call; only the
 * company id is marked required.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Mobile
{
    public class InfosMobileOnBoardingRequest
    {
        [Required]
        public Guid CompanyId { get; set; }
        public string Username { get; set; }

        public string Culture { get; set; }

        public string CountryCode { get; set; }
    }
}
