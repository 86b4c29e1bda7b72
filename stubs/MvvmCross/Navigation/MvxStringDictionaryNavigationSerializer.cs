// Stands in for MvvmCross: named in the app's linker list only; nothing calls a member of it.
namespace MvvmCross.Navigation
{
    public class MvxStringDictionaryNavigationSerializer
    {
    }
}
