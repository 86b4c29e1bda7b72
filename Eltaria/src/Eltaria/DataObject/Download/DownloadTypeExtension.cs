namespace Eltaria.DataObject.Download
{
    public static class DownloadTypeExtension
    {
        /// <summary>
        /// Get Relative path for download
        /// Ex : Url.Content("~") + "/" + "Api/1_0/Download/" + DownloadType
        /// </summary>
        /// <param name="downloadType"></param>
        /// <returns>Return relative path</returns>
        public static string GetBaseUrl(this DownloadType downloadType)
        {
            return string.Format("Api/1_0/Download/{0}", downloadType);
        }
    }
}
