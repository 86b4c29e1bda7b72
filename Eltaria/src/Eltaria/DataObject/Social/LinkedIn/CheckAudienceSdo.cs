/*
 * Holds the outcome of an audience check as a success flag, a member count and a message; the
 * parameterless constructor leaves them at false, zero and null.
 */
namespace Eltaria.DataObject.Social.LinkedIn
{
    public class CheckAudienceSdo
    {
        public CheckAudienceSdo() { }
        public CheckAudienceSdo(bool isOk, long nbMembers, string message)
        {
            IsOk = isOk;
            NbMembers = nbMembers;
            Message = message;
        }

        public bool IsOk { get; set; }
        public string Message { get; set; }
        public long NbMembers { get; set; }
    }
}
