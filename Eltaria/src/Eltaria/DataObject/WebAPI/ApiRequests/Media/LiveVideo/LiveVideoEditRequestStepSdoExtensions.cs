/*
 * Encodes which live video edit step may follow the current, possibly null, step: it returns
 * whether the move is allowed, or throws for a step it has no rule for.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Media.LiveVideo
{
    public static class LiveVideoEditRequestStepSdoExtensions
    {
        /// <summary>
        /// Return true if I can go to targetStep from currentStep
        /// </summary>
        /// <exception cref="NotImplementedException"></exception>
        public static bool CanGoTo(this LiveVideoEditRequestStepSdo? currentStep, LiveVideoEditRequestStepSdo targetStep)
        {
            // From SetupNewLive, StartPreLive, StartLive or CheckIsReadyToStream itself, moving to
            // CheckIsReadyToStream is allowed through this flag.
            bool result = targetStep == LiveVideoEditRequestStepSdo.CheckIsReadyToStream;

            // With no current step, only SetupNewLive is accepted; result is ignored here, so
            // CheckIsReadyToStream returns false.
            if (currentStep == null)
                return targetStep == LiveVideoEditRequestStepSdo.SetupNewLive;
            else
                switch (currentStep)
                {
                    // Example: SetupNewLive to StartPreLive or StartLive returns true, while
                    // SetupNewLive to EndLiveStream returns false.
                    case LiveVideoEditRequestStepSdo.SetupNewLive:
                        {
                            return targetStep == LiveVideoEditRequestStepSdo.StartLive
                                   || targetStep == LiveVideoEditRequestStepSdo.StartPreLive
                                   || result;
                        }

                    case LiveVideoEditRequestStepSdo.StartPreLive:
                        {
                            return targetStep == LiveVideoEditRequestStepSdo.StartLive
                                   || result;
                        }

                    case LiveVideoEditRequestStepSdo.StartLive:
                        {
                            return targetStep == LiveVideoEditRequestStepSdo.EndLiveStream || result;
                        }

                    // From CheckIsReadyToStream the flow may go to StartLive or EndLiveStream, or
                    // repeat the check, since result is true for that target.
                    case LiveVideoEditRequestStepSdo.CheckIsReadyToStream:
                        {
                            return targetStep == LiveVideoEditRequestStepSdo.EndLiveStream || targetStep == LiveVideoEditRequestStepSdo.StartLive || result;
                        }

                    // EndLiveStream is terminal: every target, CheckIsReadyToStream included, is
                    // refused.
                    case LiveVideoEditRequestStepSdo.EndLiveStream:
                        {
                            return false;
                        }

                    // A value with no case, such as an undefined integer cast to the enum, throws
                    // instead of returning false.
                    default:
                        {
                            throw new NotImplementedException();
                        }
                }
        }
    }
}
