// Part of the web API stand-in (see Program.cs): the end-to-end encryption key bundles, kept per user.
namespace Stubs.WebApi
{
    public class PreKeyBundles
    {
        public static void Map(WebApplication app)
        {
        }
    }
}
