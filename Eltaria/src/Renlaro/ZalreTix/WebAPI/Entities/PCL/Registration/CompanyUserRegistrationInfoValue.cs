/*
 * Holds an Id with a sequence of selected value Guids for company user registration.
 */
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration
{
    public class CompanyUserRegistrationInfoValue
    {
        public Guid Id { get; set; }
        public IEnumerable<Guid> Values { get; set; }
    }
}
