/*
 * Carries a user's first name, last name and username together with the user's Guid identifier as
 * one settable record.
 */
using System;

namespace Renlaro.ZalreTix.Services.Users.Entities
{
    public class UserBaseInfosSdo
    {
        public String Firstname { get; set; }
        public String Lastname { get; set; }
        public String Username { get; set; }
        public Guid Id { get; set; }
    }
}
