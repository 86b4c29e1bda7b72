/*
 * Immutable capture settings: a public flag, an authority string and an optional directory. The
 * two-argument constructor leaves Directory null.
 */
namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    public class CaptureStrategy
    {
        public CaptureStrategy(bool isPublic, string authority) : this(isPublic, authority, null)
        {
        }

        public CaptureStrategy(bool isPublic, string authority, string directory)
        {
            IsPublic = isPublic;
            Authority = authority;
            Directory = directory;
        }

        public bool IsPublic { get; }

        public string Authority { get; }

        public string Directory { get; }
    }
}
