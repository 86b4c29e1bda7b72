namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// Pages showing the company forest and the user's own.
    /// </summary>
    public class ForestUrlsSdo
    {
        public string OurForestUrl { get; set; }
        public string MyForestUrl { get; set; }
    }
}
