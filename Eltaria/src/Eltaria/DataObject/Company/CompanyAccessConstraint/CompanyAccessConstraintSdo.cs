/*
 * Company access rules, kept separately for registration and for connection. Each has a constraint
 * type and a list of provider types, and the rules carry creation and last-update times.
 */
using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.Entities.Company;
using Eltaria.DataObject.AuthAndRegister;

namespace Eltaria.DataObject.Company.CompanyAccessConstraint
{
    public class CompanyAccessConstraintSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// The register and connection settings are independent; each type goes with its own detail
        /// list.
        /// </summary>
        public CompanyAccessConstraintTypeSdo RegisterConstraintType { get; set; }
        public List<AccessProviderTypeExtendedSdo> RegisterConstraintDetail { get; set; }
        public CompanyAccessConstraintTypeSdo ConnectionConstraintType { get; set; }
        public List<AccessProviderTypeExtendedSdo> ConnectionConstraintDetail { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
