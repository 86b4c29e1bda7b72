// Stands in for MvvmCross: a hint asking the view presenter to change what it shows.
namespace MvvmCross.ViewModels
{
    public abstract class MvxPresentationHint
    {
        protected MvxPresentationHint(MvxBundle body)
        {
            Body = body ?? new MvxBundle();
        }

        public MvxBundle Body { get; }
    }
}
