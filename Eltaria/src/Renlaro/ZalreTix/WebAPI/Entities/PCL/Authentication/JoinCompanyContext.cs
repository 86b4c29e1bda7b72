/*
 * Holds the user id, a type string, a context string and the eligible company for a join-company
 * step.
 */
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication
{
    public class JoinCompanyContext
    {
        public Guid UserId { get; set; }

        public string Type { get; set; }

        public string ContextInfo { get; set; }

        public CompanyDetailForRegistration EligibleCompany { get; set; }
    }
}
