/*
 * Social button states: OFF is 0, ON is 1, SCHEDULED is 2.
 */
namespace Eltaria.DataObject.Post
{
    public enum SocialButtonStateSdo
    {
        OFF,
        ON,
        SCHEDULED
    }
}
