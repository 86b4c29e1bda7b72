/*
 * Asks to join a company by invitation key, OpenEltaria key, permalink or licence key. The
 * response returns a request key, the company details and the host's full name.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class RequestJoinCompanyRequest
    {
        public Guid? InvitationKey { get; set; }

        public string OpenEltariaKey { get; set; }

        public string Permalink { get; set; }

        public string LicenceKey { get; set; }
    }

    public class RequestJoinCompanyResponse
    {
        public bool Suceeded { get; set; }

        public ApiErrorCode? Error { get; set; }

        public string RequestKey { get; set; }

        public CompanyDetailForRegistration Company { get; set; }

        public string HostFullname { get; set; }

        /// <summary>
        /// Only failure has a factory here. It sets Suceeded to false and records the error,
        /// leaving RequestKey, Company and HostFullname null.
        /// </summary>
        public static RequestJoinCompanyResponse Fail(ApiErrorCode error)
        {
            return new RequestJoinCompanyResponse { Suceeded = false, Error = error };
        }
    }
}
