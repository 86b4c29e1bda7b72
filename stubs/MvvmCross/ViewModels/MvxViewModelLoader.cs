// Stands in for MvvmCross: builds a view model through the IoC container and runs its life cycle
// (Prepare, Prepare(parameter), then Initialize, whose task is kept in InitializeTask).
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using MvvmCross.Exceptions;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, object navigationArgs = null);
        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, object navigationArgs = null);
    }

    /// <summary>Finds the view model type a request names.</summary>
    public interface IMvxViewModelLocatorCollection
    {
        Type FindViewModelType(MvxViewModelRequest request);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public MvxViewModelLoader(IMvxViewModelLocatorCollection locatorCollection = null)
        {
            LocatorCollection = locatorCollection;
        }

        protected IMvxViewModelLocatorCollection LocatorCollection { get; }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, object navigationArgs = null)
        {
            // MvvmCross also passes the request's parameter values and the saved bundle to the
            // view model, through Init and ReloadState. This stub ignores savedState and
            // navigationArgs and makes neither call.
            var viewModel = Build(request);
            viewModel.Prepare();
            Start(viewModel);
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, object navigationArgs = null)
        {
            var viewModel = Build(request);
            viewModel.Prepare();
            if (viewModel is IMvxViewModel<TParameter> withParameter)
                withParameter.Prepare(param);
            Start(viewModel);
            return viewModel;
        }

        private IMvxViewModel Build(MvxViewModelRequest request)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest)
                return instanceRequest.ViewModelInstance;
            var type = LocatorCollection?.FindViewModelType(request) ?? request.ViewModelType;
            if (type == null || !typeof(IMvxViewModel).IsAssignableFrom(type))
                throw new MvxException("Cannot build a view model of type {0}", type);
            return (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(type);
        }

        private static void Start(IMvxViewModel viewModel)
        {
            viewModel.InitializeTask = RunInitialize(viewModel);
        }

        private static async Task RunInitialize(IMvxViewModel viewModel)
        {
            try
            {
                await viewModel.Initialize();
            }
            catch (Exception e)
            {
                // As in MvvmCross, a failed Initialize does not fail the navigation; it is reported.
                Trace.TraceError("{0}.Initialize failed: {1}", viewModel.GetType().Name, e);
                throw;
            }
        }
    }
}
