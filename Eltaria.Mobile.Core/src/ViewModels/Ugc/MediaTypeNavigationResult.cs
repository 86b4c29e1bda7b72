namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    /// <summary>
    /// Wraps a MediaType so it can be returned as a navigation result.
    /// </summary>
    public class MediaTypeNavigationResult
    {
        public MediaTypeNavigationResult(MediaType value)
        {
            Value = value;
        }

        public MediaType Value { get; set; }
    }
}
