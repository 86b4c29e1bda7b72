/*
 * Request for sign-up policies: registration key, optional CopId and user, culture, groups and
 * user content cultures; the lists stay null unless set.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Legal.SignUp
{
    public class GetSignUpPoliciesRequestSdo
    {
        public GetSignUpPoliciesRequestSdo()
        {
        }

        public string RegistrationKey { get; set; }
        public Guid? CopId { get; set; }

        public string Culture { get; set; }

        public Guid? UserId { get; set; }

        public List<SignUpPoliciesRequestGroupSdo> Groups { get; set; }

        public List<string> UserContentCultures { get; set; }
    }
}
