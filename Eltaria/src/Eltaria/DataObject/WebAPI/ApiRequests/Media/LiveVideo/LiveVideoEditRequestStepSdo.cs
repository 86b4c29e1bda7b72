/*
 * Five step values, numbered 0 to 4 in declared order, so StartPreLive is 4.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Media.LiveVideo
{
    public enum LiveVideoEditRequestStepSdo
    {
        SetupNewLive,
        StartLive,
        CheckIsReadyToStream,
        EndLiveStream,
        StartPreLive
    }
}
