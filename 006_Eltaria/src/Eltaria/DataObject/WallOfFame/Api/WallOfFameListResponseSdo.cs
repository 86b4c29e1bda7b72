namespace Eltaria.DataObject.WallOfFame.Api
{
    /// <summary>
    /// The walls of fame the user can see.
    /// </summary>
    public class WallOfFameListResponseSdo
    {
    }
}
