/*
 * Turns progress from the shared DiagnosticService singleton into a growing log text and two busy
 * flags that the view binds to. The handlers for the service's four events are attached when the
 * view appears and detached when it disappears, so updates arrive only while the view is on
 * screen. Each start event sets its flag and each finished event clears it, and both kinds append
 * the event's info to the log. The command clears the log and then passes the view model's
 * cancellation token to the service, which runs the connectivity check.
 */
using Eltaria.Mobile.Core.Services.DiagnosticService;
using Eltaria.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Diagnostic
{
    public class DiagnosticViewModel : BaseViewModel
    {
        /// <summary>
        /// Each read of this property builds a new command object.
        /// </summary>
        public IMvxAsyncCommand StartConnectivityDiagCommand => new MvxAsyncCommand(DoStartConnectivityDiag);

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            RegisterEvents();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            UnregisterEvents();
        }

        /// <summary>
        /// Has no backing field, so the setters of both flags raise its change notification
        /// themselves. Without that, bindings to it would not refresh.
        /// </summary>
        public bool IsDoingDiagnostic { get => IsDoingUserDiagnostic || IsDoingConnectivityDiagnostic; }

        public string LogInfos
        {
            get { return _logInfos; }
            set { SetProperty(ref _logInfos, value); }
        }

        public bool IsDoingConnectivityDiagnostic
        {
            get => _isDoingConnectivityDiagnotic;
            set
            {
                this.SetProperty(ref _isDoingConnectivityDiagnotic, value);
                this.RaisePropertyChanged(() => this.IsDoingDiagnostic);
            }
        }

        public bool IsDoingUserDiagnostic
        {
            get => _isDoingUserDiagnotic;
            set
            {
                this.SetProperty(ref _isDoingUserDiagnotic, value);
                this.RaisePropertyChanged(() => this.IsDoingDiagnostic);
            }
        }

        private void RegisterEvents()
        {
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagConnectivityEvent += OnDiagConnectivity;
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagConnectivityFinishedEvent += OnDiagConnectivityFinished;
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagUserEvent += OnDiagUser;
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagUserFinishedEvent += OnDiagUserFinished;
        }

        /// <summary>
        /// Must remove exactly the handlers that RegisterEvents added. The singleton's events hold
        /// delegates to this instance, so any handler left attached keeps running after the view is
        /// gone.
        /// </summary>
        private void UnregisterEvents()
        {
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagConnectivityEvent -= OnDiagConnectivity;
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagConnectivityFinishedEvent -= OnDiagConnectivityFinished;
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagUserEvent -= OnDiagUser;
            Services.DiagnosticService.DiagnosticService.Instance.OnDiagUserFinishedEvent -= OnDiagUserFinished;
        }

        private void OnDiagConnectivity(object sender, Services.DiagnosticService.DiagEvent e)
        {
            IsDoingConnectivityDiagnostic = true;
            UpdateLogs(e.Info);
        }

        private void OnDiagConnectivityFinished(object sender, Services.DiagnosticService.DiagEvent e)
        {
            IsDoingConnectivityDiagnostic = false;
            UpdateLogs(e.Info);
        }


        private void OnDiagUser(object sender, Services.DiagnosticService.DiagEvent e)
        {
            IsDoingUserDiagnostic = true;
            UpdateLogs(e.Info);
        }

        private void OnDiagUserFinished(object sender, Services.DiagnosticService.DiagEvent e)
        {
            IsDoingUserDiagnostic = false;
            UpdateLogs(e.Info);
        }
        
        /// <summary>
        /// Puts a newline between entries. Example: log "A" and info "B" give "A\nB". After
        /// DoStartConnectivityDiag resets the log to an empty string, the first entry is stored
        /// without a leading newline. While the log is still null, the else branch runs and the
        /// entry is preceded by "\n".
        /// </summary>
        private void UpdateLogs(string infos)
        {
            if (this.LogInfos == String.Empty)
            {
                this.LogInfos = infos;
            }
            else
            {
                this.LogInfos = this.LogInfos + "\n" + infos;
            }
        }
        
        private Task DoStartConnectivityDiag()
        {
            // Only exceptions thrown before the task is returned are caught here. A failure inside
            // the returned task is not seen by this block.
            try
            {
                // Clearing first makes UpdateLogs treat the first incoming entry as the start of
                // the log.
                LogInfos = String.Empty;
                return Services.DiagnosticService.DiagnosticService.Instance.DiagnoseConnnectivity(CancellationToken);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }

            // Reached only after a caught exception, so the command still completes normally.
            return Task.CompletedTask;
        }

        private string _logInfos;
        private bool _isDoingConnectivityDiagnotic;
        private bool _isDoingUserDiagnotic;
    }
}
