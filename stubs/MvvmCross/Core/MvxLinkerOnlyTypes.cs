// Stands in for MvvmCross: types named in the app's linker list only; nothing calls a member of them.
namespace MvvmCross.Core
{
    public class MvxSettings
    {
    }

    public class MvxStringToTypeParser
    {
    }
}
