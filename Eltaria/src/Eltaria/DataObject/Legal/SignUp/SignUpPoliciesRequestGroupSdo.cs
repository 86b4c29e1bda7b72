/*
 * Pairs a group id with its top group id for a sign-up policies request.
 */
using System;

namespace Eltaria.DataObject.Legal.SignUp
{
    public class SignUpPoliciesRequestGroupSdo
    {
        public SignUpPoliciesRequestGroupSdo()
        {
        }

        public Guid TopGroupId { get; set; }

        public Guid GroupId { get; set; }
    }
}
