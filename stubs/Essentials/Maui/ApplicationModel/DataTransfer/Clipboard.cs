// Stand-in for Microsoft.Maui.ApplicationModel.DataTransfer's Clipboard: it keeps the last text
// set.
namespace Microsoft.Maui.ApplicationModel.DataTransfer
{
    public static class Clipboard
    {
        private static string _text;

        public static Task SetTextAsync(string text)
        {
            _text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(_text);
    }
}
