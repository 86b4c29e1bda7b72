/*
 * Reports the outcome of an invitation check without the shared controller response base. The two
 * factory methods build its two shapes: a failure carrying an error code, or a success carrying
 * the company and host name.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation
{
    public class CheckResponse
    {
        public bool Suceeded { get; set; }
        public InvitationValidityError? Error { get; set; }
        public CompanyDetailForRegistration? Company { get; set; }
        public string? HostFullname { get; set; }

        /// <summary>
        /// Company and HostFullname stay null on failure; the error falls back to Unexpected when
        /// the caller passes none.
        /// </summary>
        public static CheckResponse Fail(InvitationValidityError error = InvitationValidityError.Unexpected)
        {
            return new CheckResponse
            {
                Suceeded = false,
                Error = error
            };
        }

        /// <summary>
        /// Error is set to null explicitly, so a response built here carries no error code.
        /// </summary>
        public static CheckResponse Success(string hostFullname, CompanyDetailForRegistration company)
        {
            return new CheckResponse
            {
                Suceeded = true,
                Error = null,
                Company = company,
                HostFullname = hostFullname
            };
        }
    }
}
