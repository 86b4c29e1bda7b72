// Stands in for MvvmCross: view-lookup types named in the app's linker list only; nothing calls a
// member of them beyond their constructors.
namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelByNameLookup
    {
    }

    public interface IMvxNameMapping
    {
    }

    public class MvxViewModelByNameLookup : IMvxViewModelByNameLookup
    {
    }

    public class MvxViewModelViewTypeFinder
    {
        public MvxViewModelViewTypeFinder(IMvxViewModelByNameLookup viewModelByNameLookup, IMvxNameMapping viewToViewModelNameMapping)
        {
        }
    }

    public class MvxViewModelViewLookupBuilder
    {
    }

    public class MvxChildViewModelCache
    {
    }
}
