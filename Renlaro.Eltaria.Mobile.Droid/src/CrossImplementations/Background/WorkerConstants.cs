namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Background
{
    /// <summary>
    /// The keys of what the upload client hands the background upload worker, and of what the
    /// worker hands back.
    /// </summary>
    public static class WorkerConstants
    {
        // In: the file to upload, its media style and the SAS address of its blob.
        public const string FilePath = "FilePath";
        public const string Type = "Type";
        public const string SasKey = "SasKey";

        // In and out: the upload result (JSON) and, in, the media's description (JSON).
        public const string Result = "Result";
        public const string MediaDescription = "MediaDescription";

        // Out: what the server answers once the media is submitted.
        public const string ShortId = "ShortId";
        public const string MediaUrl = "MediaUrl";
    }
}
