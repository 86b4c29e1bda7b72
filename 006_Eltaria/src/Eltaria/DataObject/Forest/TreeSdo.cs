namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// A tree planted for the user.
    /// </summary>
    public class TreeSdo
    {
    }
}
